/*
 * Downloads a web page's text, either whole or only its first line, with a browser user-agent
 * header; both return null when the request fails.
 */
namespace AdbAppControl
{
	using System;

	internal class WebTextDownloader
	{
        public static string DownloadText(string url)
        {
            string text = null;
            try
            {
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    webClient.Encoding = System.Text.Encoding.GetEncoding(1251);
                    webClient.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.3; Win64; x64; rv:57.0) Gecko/20100101 Firefox/57.0");
                    using (System.IO.Stream stream = webClient.OpenRead(url))
                    {
                        text = new System.IO.StreamReader(stream).ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged here, while DownloadFirstLine discards them.
                AdbAppControl.Infrastructure.Logger.LogException(ex, null);
            }
            return text;
        }

        public static string DownloadFirstLine(string url)
        {
            string text = null;
            try
            {
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    webClient.Encoding = System.Text.Encoding.GetEncoding(1251);
                    webClient.Headers.Add("user-agent", "Mozilla/5.0 (Windows NT 6.3; Win64; x64; rv:57.0) Gecko/20100101 Firefox/57.0");
                    using (System.IO.Stream stream = webClient.OpenRead(url))
                    {
                        // ReadLine gives null for an empty body, the same result as a failed
                        // download.
                        text = new System.IO.StreamReader(stream).ReadLine();
                    }
                }
            }
            catch
            {
                text = null;
            }
            return text;
        }
    }
}
