/*
 * Downloads the image address from getBing into the temp folder, then hands that file path to
 * ClassDesktop.
 */
using System.IO;
using System.Net;

namespace WindowsFormsApplication2
{
    static class Program
    {
        static void Main()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "bing.jpg");
            WebClient client = new WebClient();
            // A relative address from GetBingImg is resolved against this base.
            client.BaseAddress = "http://www.bing.com";
            client.DownloadFile(new getBing().GetBingImg(), strPath);
            new ClassDesktop(strPath).setDesktop();
        }
    }
}
