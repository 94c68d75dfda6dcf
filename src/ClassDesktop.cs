/*
 * Sets the Windows desktop wallpaper to an image path given at construction. setDesktop applies it
 * through user32 SystemParametersInfo and also stores the path in the current user's Control
 * Panel\Desktop registry key.
 */
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace WindowsFormsApplication2
{
    public class ClassDesktop
    {
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
        public static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);
        public string strPath = "";
        public ClassDesktop(string strpath)
        {
            strPath = strpath;
        }

        public void setDesktop()
        {
            // If the file is missing, nothing changes and no error is raised.
            if (File.Exists(strPath))
            {
                // Action 20 is the Win32 set-desktop-wallpaper request, and flag 2 broadcasts the
                // settings change.
                SystemParametersInfo(20, 0, strPath, 2);
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop\");
                key.SetValue("Wallpaper", strPath);
                key.Close();
            }
        }


    }
}
