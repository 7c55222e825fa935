using System;
using System.Drawing;
using System.IO;
using System.Net;
using AdbAppControl.Http;
using AdbAppControl.Http.Models;

namespace AdbAppControl.Validation
{
    /// <summary>
    /// The server's captcha ("captcha"): GET gives a new image, POST {Code} checks the typed code.
    /// The server answers "banned" (403) after too many wrong codes; ValidationFailed then stays
    /// set. Both calls wait for the server (ApiClient does not return to the UI context).
    /// </summary>
    public static class Captcha
    {
        /// <summary>
        /// The image last fetched; null makes the form fetch a new one.
        /// </summary>
        public static Image CaptchaImage { get; set; }

        public static bool ValidationFailed { get; private set; }

        /// <summary>
        /// Fetches a new captcha and keeps it in CaptchaImage; null when the server gives none.
        /// </summary>
        public static Image GetCaptchaImage()
        {
            ServerResult<string> result = ApiClient.Get<string>(ApiClient.BuildUrl("captcha"), null).GetAwaiter().GetResult();
            CheckBanned(result);
            CaptchaImage = null;
            if (result.Status == HttpStatusCode.OK && result.Data != null)
            {
                try
                {
                    CaptchaImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(result.Data)));
                }
                catch (Exception ex)
                {
                    Infrastructure.Logger.LogException(ex, null);
                }
            }
            return CaptchaImage;
        }

        /// <summary>
        /// True only when the server accepts the code.
        /// </summary>
        public static bool SendCodeToServer(string code)
        {
            ServerResult<string> result = ApiClient.Post<string>(ApiClient.BuildUrl("captcha"), new { Code = code }).GetAwaiter().GetResult();
            CheckBanned(result);
            return result.Status == HttpStatusCode.OK && result.Message == "success";
        }

        private static void CheckBanned(ServerResult<string> result)
        {
            if (result.Message == "banned")
                ValidationFailed = true;
        }
    }
}
