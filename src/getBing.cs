/*
 * Downloads the Bing home page and cuts out the address of its background image. GetBingImg calls
 * GetHtml, finds the g_img={url:' marker and keeps the text up to the first .jpg after it. GetHtml
 * reads the whole response as UTF-8 and releases the reader, stream and response even when the
 * request throws.
 */
using System;
using System.Net;
using System.IO;
using System.Text;


namespace WindowsFormsApplication2
{
    public class getBing
    {
        public string GetBingImg()
        {
            string str = GetHtml("http://www.bing.com");
            if (!str.Contains("g_img={url:'"))
                throw new WebException("The page names no image");
            // The 12 skips the marker text itself, so the result starts at the image address.
            str = str.Substring(str.IndexOf("g_img={url:'") + 12);
            // The search runs on the already trimmed text, so it finds the first .jpg after the
            // marker; with none, IndexOf gives -1 and the length becomes 3.
            str = str.Substring(0, str.IndexOf(".jpg") + 4);
            return str;
        }

        protected string GetHtml(string url)
        {
            string strRet = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Accept = "/";
            HttpWebResponse response = null;
            Stream stream = null;
            StreamReader read = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();
                read = new StreamReader(stream, Encoding.UTF8);
                // Only CRLF pairs are removed; a lone \n stays in the text.
                strRet = read.ReadToEnd().Replace("\r\n", "");

            }
            finally
            {

                if (read != null)
                {
                    read.Close();
                    read.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
            return strRet;

        }

       
    }
}
