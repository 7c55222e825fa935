/*
 * Downloads a file from a URL to a local path with WebClient, optionally sending a user name and
 * password, and exposes progress and completion as properties that a caller polls.
 * DownloadFileFromFtp stores the user and then calls DownloadFile, which starts the transfer
 * asynchronously. WebClient events then update the percent, byte counts and total size. Completed
 * sets Complete and DownloadError and calls OnFailed when the transfer reported an error. Because
 * the transfer only starts here, the boolean returned by DownloadFileFromFtp reflects errors
 * thrown while starting it, not the final outcome.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace MidaVik
{
    public partial class Downloader
    {
        private FtpUser _user = new FtpUser();

        public Downloader()
        {
            Complete = false;
            ProgressInPercents = 0;
            // With _user null, a direct call to DownloadFile sends no credentials.
            _user = null;
            DownloadError = false;
        }

        public int ProgressInPercents { get; set; }
        public long FileSizeInBytes { get; set; }
        public double FileSizeInKBytes
        {
            // For example, 1,572,864 bytes gives 1536 KB, and then 1.5 MB. Each step rounds to
            // three decimals, so the MB value is computed from the already rounded KB value.
            get { return Math.Round(FileSizeInBytes / 1024d, 3); }
        }

        public double FileSizeInMBytes
        {
            get { return Math.Round(FileSizeInKBytes / 1024d, 3); }
        }

        public long ProgressInBytes { get; set; }
        public double ProgressInKBytes { get { return Math.Round(ProgressInBytes / 1024d, 3); } }
        public double ProgressInMBytes { get { return Math.Round(ProgressInKBytes / 1024d, 3); } }
        public bool Complete { get; set; }
        public bool DownloadError { get; set; }

        public bool DownloadFileFromFtp(string fileFtpUrl, FtpUser ftpUser, string destinationPath)
        {
            _user = ftpUser;
            DownloadFile(fileFtpUrl, destinationPath);
            if(!DownloadError) return true;
            return false;
        }

        public void DownloadFile(string fileUrl, string destinationPath)
        {
            Uri fileUri = new Uri(fileUrl);
            if(!Directory.Exists(Path.GetDirectoryName(destinationPath))) Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
            using (var webClient = new WebClient())
            {
                if(_user != null) webClient.Credentials = new NetworkCredential(_user.Name, _user.Password);
                webClient.DownloadFileCompleted += Completed;
                webClient.DownloadProgressChanged += ProgressChanged;
                try
                {
                    webClient.DownloadFileAsync(fileUri, destinationPath);
                }
                catch (Exception ex)
                {
                   Logger.Log(ex);
                   DownloadError = true;
                }
            }
        }

        public Action OnFailed { get; set; } = null;

        void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            ProgressInPercents = e.ProgressPercentage;
            ProgressInBytes = e.BytesReceived;
            // The total size is taken from the first progress event that reports a positive size.
            // When the server gives no size, TotalBytesToReceive is -1 and the check repeats on
            // later events.
            if (FileSizeInBytes <= 0) FileSizeInBytes = e.TotalBytesToReceive;
        }

        void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Complete is set on both success and failure so a polling loop always stops waiting.
            // OnFailed runs only when the event carries an error.
            DownloadError = e.Error != null;
            Complete = true;
            if (e.Error != null)
            {
                OnFailed?.Invoke();
            }
        }

        public partial class FtpUser
        {
            public string Name { get; set; }
            public string Password { get; set; }

            public FtpUser()
            {

            }

            /// <summary>
            /// Password defaults to empty, so a user can be created from a name alone.
            /// </summary>
            public FtpUser(string name, string password = "")
            {
                Name = name;
                Password = password;
            }
        }
    }
}
