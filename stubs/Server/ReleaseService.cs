// Stand-in for the scrcpy release source that 002's ScrcpyLauncher asks (GitHub's releases API and tags
// page), on loopback (--release-port, default 18007; the program finds it with ADAC_SCRCPY_RELEASES=127.0.0.1).
// The releases are the scrcpy archives in the files folder (--files): every file whose name holds "scrcpy"
// and ends in "-v<version>.zip", e.g. scrcpy-win64-v2.5.zip; the latest is the highest version. The
// archives themselves are downloaded from FileService.
//   GET /repos/Genymobile/scrcpy/releases/latest  200 {"tag_name":"v<latest>"}; 404 {"message":"Not Found"}
//                                                 when the folder holds no release
//   GET /Genymobile/scrcpy/tags                   200 HTML, one line <a href="/Genymobile/scrcpy/releases/tag/v<version>">
//                                                 per release, newest first
//   anything else                                 404 {"message":"Not Found"}
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace StubServer
{
    public class ReleaseService : FileService
    {
        public ReleaseService(int port, string folder) : base(port, folder)
        {
        }

        /// <summary>
        /// The versions of the release archives in the folder, newest first.
        /// </summary>
        string[] Versions()
        {
            if (!Directory.Exists(folder)) return new string[0];
            return Directory.GetFiles(folder, "*scrcpy*.zip")
                .Select(f => Regex.Match(Path.GetFileName(f), @"-v(\d+(\.\d+)*)\.zip$"))
                .Where(m => m.Success)
                .Select(m => m.Groups[1].Value)
                .Distinct()
                .OrderByDescending(v => new Version(v.Contains('.') ? v : v + ".0"))
                .ToArray();
        }

        protected override void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string[] versions = Versions();
            int status = 200;
            string type = "application/json; charset=utf-8", body;
            if (path == "/repos/Genymobile/scrcpy/releases/latest" && versions.Length > 0)
                body = "{\"tag_name\":\"v" + versions[0] + "\"}";
            else if (path == "/Genymobile/scrcpy/tags")
            {
                type = "text/html; charset=utf-8";
                body = "<html><body>\n" + string.Concat(versions.Select(v =>
                    "<a href=\"/Genymobile/scrcpy/releases/tag/v" + v + "\">v" + v + "</a>\n")) + "</body></html>\n";
            }
            else
            {
                status = 404;
                body = "{\"message\":\"Not Found\"}";
            }
            Console.WriteLine("releases GET " + path + " -> " + status);
            byte[] answer = Encoding.UTF8.GetBytes(body);
            using (HttpListenerResponse response = context.Response)
            {
                response.StatusCode = status;
                response.ContentType = type;
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
            }
        }
    }
}
