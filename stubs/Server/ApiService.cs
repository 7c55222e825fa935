// Stand-in for the maker's HTTP API that AdbAppControl.Http.ApiClient calls, on loopback
// (--api-port, default 18080; the program finds it with ADAC_SERVER=127.0.0.1). Its answers come
// from the data file (--api-data, default api-data.json beside this file) and its own state.
//
// Every answer is JSON {"data": <payload or null>, "message": "<text>"} with an HTTP status.
// Paths are under /api/; "public/" and "auth/" are the same method without and with an account
// session (this stand-in opens no sessions, so both are answered as public).
//   POST public|auth/avada-kedavra-v2  body {"Command","CommandName","IsTv","AppVersion","Mode","Filters"}
//        200 data {"List":[packages]}  message "ok": the packages of levels 0..Mode of the brand
//            whose "match" texts one is found in Command (the device line of "adb devices -l",
//            without regard to case); "outdated" (AppVersion below minVersion), "brand not found",
//            "under_dev", "denied" (Mode not below freeLevels), "not found" (no such level),
//            each with an empty list
//   GET  update                        200 data {"MinVersion"} (oldest version served) message "ok"
//   GET  info?lang=xx                  200 data "id|title|text|url|iconUrl|language|enabled*..."
//        (messages of that language or of every language) message "ok"; "none" when there are none
//   POST activation  body {"Key","UID"}  403 data null message "refused" (licence: always refused)
//   GET  deactivate                    403 data null message "refused"
//   GET  captcha                       200 data "<base64 PNG>" message "ok": a new code for this client
//   POST captcha     body {"Code"}     200 message "success" | "failed"; 403 "banned" once
//        captchaAttempts wrong codes were sent (and for every later request of this client)
//   POST processes   body {"Processes":[{"Package","MemoryKb"}]}
//        200 data {"Processes":[{"Package","Label","Category","Flag","MemoryUsage"}]} message "ok":
//        label, category (User|System) and flag (None|Prog|SysClear|SysNative) from the data file
//        (unknown: the package, User, None), Stopped added for 0 KB, MemoryUsage "<MB> MB (<share>%)"
//   anything else                      404 message "unknown method"
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace StubServer
{
    public class ApiService
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, object> data;
        readonly JavaScriptSerializer json = new JavaScriptSerializer();
        readonly Random random = new Random();
        // Captcha state per client address: the code to type and the wrong answers so far.
        readonly Dictionary<string, string> captchaCodes = new Dictionary<string, string>();
        readonly Dictionary<string, int> captchaFailures = new Dictionary<string, int>();

        public ApiService(int port, string dataFile)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/api/");
            data = (Dictionary<string, object>)json.DeserializeObject(File.ReadAllText(dataFile));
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

        void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string method = request.Url.AbsolutePath.Substring("/api/".Length);
            int status = 200;
            object payload = null;
            string message;
            Dictionary<string, object> input = null;
            try
            {
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                if (body.Length > 0)
                    input = json.DeserializeObject(body) as Dictionary<string, object>;
                lock (this)
                    message = Answer(request.HttpMethod, method, request, input ?? new Dictionary<string, object>(), ref status, ref payload);
            }
            catch (Exception ex)
            {
                // A request the data or the formats above do not fit.
                status = 400;
                payload = null;
                message = ex.Message;
            }
            Console.WriteLine("api " + request.HttpMethod + " " + method + " -> " + status + " " + message);
            byte[] answer = Encoding.UTF8.GetBytes(json.Serialize(new Dictionary<string, object> { { "data", payload }, { "message", message } }));
            using (HttpListenerResponse response = context.Response)
            {
                response.StatusCode = status;
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
            }
        }

        string Answer(string verb, string method, HttpListenerRequest request, Dictionary<string, object> input, ref int status, ref object payload)
        {
            string client = request.RemoteEndPoint.Address.ToString();
            switch (verb + " " + method)
            {
                case "POST public/avada-kedavra-v2":
                case "POST auth/avada-kedavra-v2":
                    return Wizard(input, ref payload);
                case "GET update":
                    payload = data["update"];
                    return "ok";
                case "GET info":
                    string lang = request.QueryString["lang"] ?? "";
                    var messages = Items(data["messages"]).Cast<string>()
                        .Where(m => m.Split('|')[5] == "" || lang == "" || m.Split('|')[5] == lang).ToList();
                    payload = string.Join("*", messages);
                    return messages.Count > 0 ? "ok" : "none";
                case "POST activation":
                case "GET deactivate":
                    status = 403;
                    return "refused";
                case "GET captcha":
                case "POST captcha":
                    return Captcha(verb, client, input, ref status, ref payload);
                case "POST processes":
                    return Processes(input, ref payload);
                default:
                    status = 404;
                    return "unknown method";
            }
        }

        string Wizard(Dictionary<string, object> input, ref object payload)
        {
            var packages = new List<string>();
            payload = new Dictionary<string, object> { { "List", packages } };
            var brands = (Dictionary<string, object>)data["brands"];
            int mode = Convert.ToInt32(input.ContainsKey("Mode") ? input["Mode"] : 0);
            string command = (input.ContainsKey("Command") ? input["Command"] as string : null) ?? "";
            if (!Version.TryParse(Dotted(input.ContainsKey("AppVersion") ? input["AppVersion"] as string : null), out Version version)
                || version < new Version(Dotted((string)data["minVersion"])))
                return "outdated";
            var entry = brands.Values.Cast<Dictionary<string, object>>().FirstOrDefault(b => Items(b["match"]).Cast<string>()
                .Any(m => command.IndexOf(m, StringComparison.OrdinalIgnoreCase) >= 0));
            if (entry == null)
                return "brand not found";
            if (entry.ContainsKey("underDev") && (bool)entry["underDev"])
                return "under_dev";
            if (mode >= Convert.ToInt32(data["freeLevels"]))
                return "denied";
            var levels = Items(entry["levels"]);
            if (mode < 0 || mode >= levels.Count)
                return "not found";
            for (int level = 0; level <= mode; level++)
                packages.AddRange(Items(levels[level]).Cast<string>());
            return "ok";
        }

        static List<object> Items(object array) => ((IEnumerable)array).Cast<object>().ToList();

        static string Dotted(string version) => version == null ? null : version.Contains(".") ? version : version + ".0";

        string Captcha(string verb, string client, Dictionary<string, object> input, ref int status, ref object payload)
        {
            captchaFailures.TryGetValue(client, out int failures);
            if (failures >= Convert.ToInt32(data["captchaAttempts"]))
            {
                status = 403;
                return "banned";
            }
            if (verb == "GET")
            {
                string code = new string(Enumerable.Range(0, 5).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[random.Next(32)]).ToArray());
                captchaCodes[client] = code;
                payload = Convert.ToBase64String(Draw(code));
                return "ok";
            }
            string typed = input.ContainsKey("Code") ? input["Code"] as string : null;
            if (captchaCodes.TryGetValue(client, out string expected) && typed != null
                && string.Equals(typed.Trim(), expected, StringComparison.OrdinalIgnoreCase))
            {
                captchaCodes.Remove(client);
                captchaFailures.Remove(client);
                return "success";
            }
            captchaFailures[client] = failures + 1;
            if (failures + 1 >= Convert.ToInt32(data["captchaAttempts"]))
            {
                status = 403;
                return "banned";
            }
            return "failed";
        }

        byte[] Draw(string code)
        {
            using (var image = new Bitmap(160, 60))
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < 8; i++)
                    g.DrawLine(Pens.Silver, random.Next(160), random.Next(60), random.Next(160), random.Next(60));
                for (int i = 0; i < code.Length; i++)
                    g.DrawString(code[i].ToString(), font, Brushes.DarkSlateBlue, 8 + i * 29, 10 + random.Next(10));
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        string Processes(Dictionary<string, object> input, ref object payload)
        {
            var known = (Dictionary<string, object>)data["processes"];
            var running = input.ContainsKey("Processes") ? Items(input["Processes"]).Cast<Dictionary<string, object>>().ToList() : new List<Dictionary<string, object>>();
            double total = Math.Max(1, running.Sum(p => Convert.ToDouble(p["MemoryKb"])));
            var list = new List<object>();
            foreach (var process in running)
            {
                string package = (string)process["Package"];
                double kb = Convert.ToDouble(process["MemoryKb"]);
                var entry = known.ContainsKey(package) ? (Dictionary<string, object>)known[package] : new Dictionary<string, object>();
                string flag = entry.ContainsKey("flag") ? (string)entry["flag"] : "None";
                if (kb == 0)
                    flag = flag == "None" ? "Stopped" : flag + ", Stopped";
                list.Add(new Dictionary<string, object>
                {
                    { "Package", package },
                    { "Label", entry.ContainsKey("label") ? entry["label"] : package },
                    { "Category", entry.ContainsKey("category") ? entry["category"] : "User" },
                    { "Flag", flag },
                    { "MemoryUsage", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0} MB ({1:0.0}%)", kb / 1024, kb * 100 / total) }
                });
            }
            payload = new Dictionary<string, object> { { "Processes", list } };
            return "ok";
        }
    }
}
