/*
 * Downloads a remote file to a local path with WebClient, over FTP using FtpUser credentials or
 * over HTTP without credentials. Either way, failure comes back as false rather than as an
 * exception.
 */
using System;
using System.Net;

namespace MidaVik
{
    /// <summary>
    /// Класс, обеспечивающий загрузку файлов на клиентской стороне уделенного обновления.
    /// </summary>
    public partial class Downloader
    {
        /// <summary>
        /// Класс хранит в себе информацию для работы FTP.
        /// </summary>
        public partial class FtpUser
        {
            /// <summary>
            /// NAME and PASSWORD read and write Name and Password directly, so both names reach the
            /// same stored value.
            /// </summary>
            public string NAME { get { return Name; } set { Name = value; } }
            public string PASSWORD { get { return Password; } set { Password = value; } }
        }

        public static bool DownloadFTP(string ftpFile, string destination, FtpUser user)
        {
            // A null user throws inside this try, so it also yields false.
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(user.NAME, user.PASSWORD);
                    client.DownloadFile(ftpFile, destination);
                }
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// No credentials are set, so the URL is fetched anonymously.
        /// </summary>
        public static bool DownloadHTTP(string url, string localName)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.DownloadFile(url, localName);
                    webClient.Dispose();
                }
            }
            catch { return false; }
            return true;
        }
    }
}
