/*
 * Sends one text request over TCP and returns the server's text reply. SendRequest prefixes the
 * greeting, writes a four-byte length and the UTF-16 bytes, then reads until the server closes,
 * keeping both raw bytes and decoded text. One constructor sends a caller's request and stores the
 * reply in ANSWER; the other sends a report line built from its fields. Failures return null
 * instead of throwing.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using AdbAppControl.Infrastructure;
using System.Text;
using System.Collections.Generic;

namespace AdbAppControl
{
    public class Client
    {
        /// <summary>
        /// Falls back to the literal address when the HTTP server address has no host.
        /// </summary>
        public static String StaticIP = Http.ServerAddress.Host ?? "203.0.113.10";
        public static int StaticPORT = 18005;
        public static String StaticProIP = "";
        public static int StaticProPORT = 18005;

        string IP = "127.0.0.1";
        int Port = 18005;
        string hello = "[H3LLO]";

        public String ANSWER { get; set; } = null;

        private String Report { get; set; }
        private int Timeout { get; set; }

        private bool requestSent = false;

        private Socket SOCKET;

        private string[] FIELDS;
    
        public string Version { get; set; }
        public string AuxiliaryValue { get; set; }
        public string Payload { get; set; }
        public string Key { get; set; }
        public string UserId { get; set; }
        

        public byte[] ANSWER_BYTES { get; set; }

        public Client(String ip, int port, string request, int timeout = 5000)
        {
            ANSWER = null;
            Timeout = timeout;

            Port = port;
            IP = ip;

            ANSWER = SendRequest(request, timeout);
        }
        public Client(String ip, int port, string ver, string key, string data, string uid, int timeout)
        {
            // Each assignment sets a property and yields its value, so FIELDS holds version, key,
            // payload, user id in that order.
            FIELDS = new string[] { Version = ver, Key = key, Payload = data, UserId = uid };

            ANSWER = null;
            Timeout = timeout;

            Port = port;
            IP = ip;
            PrepareReport();
            SendRequest(Report, timeout);
        }

        /// <summary>
        /// Report starts null, and adding to null gives just the prefix. Example: fields "1", "k",
        /// "", "" give "report:1|k|||", which TrimEnd cuts to "report:1|k".
        /// </summary>
        private void PrepareReport()
        {
            Report += "report:";

            foreach (var field in FIELDS)
            {
                Report += field + "|";
            }
            Report = Report.TrimEnd('|');
        }
        public async void SendRequestAsync(String msg)
        {
            await Task.Run(() => SendRequest(msg));
        }
        public String SendRequest(String msg, int timeout = 5000)
        {
            msg = hello + msg;

            TcpClient client = new TcpClient();
            try
            {
                // Wait returns false when no connection is made within timeout milliseconds; a
                // refused connection throws from Wait and is caught below.
                var result = client.ConnectAsync(IP, Port).Wait(timeout);
                if (!result)
                {
                    client.Close();
                    return null;
                }
                client.ReceiveTimeout = timeout;
                client.SendTimeout = timeout;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
                client.Close();
                return null;
            }

            byte[] data = Encoding.Unicode.GetBytes(msg);
            NetworkStream stream = client.GetStream();
            string builder = null;

            // The prefix counts bytes, not characters, in the machine's byte order: the greeting
            // plus "ping" is 11 characters, so 22 bytes follow a prefix of 22.
            byte[] bytes_size = BitConverter.GetBytes(data.Length);
            try
            {
                stream.Write(bytes_size, 0, bytes_size.Length);
                stream.Write(data, 0, data.Length);

                byte[] buffer = new byte[128];
                List<byte> response_buffer = new List<byte>();
                int read_bytes = 0;

                // The server closes the connection after its answer, which may come in parts.
                do
                {
                    // A read that gets nothing within ReceiveTimeout throws, so a silent server
                    // leads to a null result.
                    read_bytes = stream.Read(buffer, 0, buffer.Length);

                    for (int i = 0; i < read_bytes; i++)
                        response_buffer.Add(buffer[i]);

                } while (read_bytes > 0);

                ANSWER_BYTES = response_buffer.ToArray();
                // Decoded whole, so a UTF-16 char split between two reads stays one char.
                builder = Encoding.Unicode.GetString(ANSWER_BYTES);

            }
            catch (Exception ex)
            {
                Logger.LogException(ex, null);
            }
            finally
            {
                stream.Close();
                client.Close();
            }

            return builder;
        }
    }
}
