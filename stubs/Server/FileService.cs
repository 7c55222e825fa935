// Stand-in for the download server: serves the files of one folder over HTTP on loopback.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace StubServer
{
    public class FileService
    {
        readonly HttpListener listener = new HttpListener();
        protected readonly string folder;

        public FileService(int port, string folder)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.folder = Path.GetFullPath(folder);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    new Thread(() => Serve(context)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        protected virtual void Serve(HttpListenerContext context)
        {
            string path = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath)));
            using (HttpListenerResponse response = context.Response)
            {
                if (!File.Exists(path))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] data = File.ReadAllBytes(path);
                response.ContentLength64 = data.Length;
                response.OutputStream.Write(data, 0, data.Length);
            }
            Console.WriteLine("sent " + path);
        }
    }
}
