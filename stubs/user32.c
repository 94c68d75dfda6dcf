/* Stand-in for Windows' user32.dll: SystemParametersInfo only prints its arguments. */
#include <stdio.h>

int SystemParametersInfo(int uAction, int uParam, const char *lpvParam, int fuWinIni)
{
    printf("SystemParametersInfo(%d, %d, %s, %d)\n", uAction, uParam, lpvParam, fuWinIni);
    fflush(stdout);
    return 1;
}
