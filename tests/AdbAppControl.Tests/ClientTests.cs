/*
 * Checks Client's wire format against a one-shot TCP listener on loopback. A request goes out as a
 * 4-byte length followed by UTF-16 text carrying the greeting prefix. ANSWER holds whatever the
 * server writes until it closes, or null when the connection fails.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AdbAppControl;
using Xunit;

namespace AdbAppControl.Tests
{
    public class ClientTests
    {
        // Reads one length-prefixed UTF-16 request and answers with the given texts, a pause
        // between them.
        static Task<string> ServeOnce(TcpListener listener, params string[] answer)
        {
            return Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var size = new byte[4];
                    stream.Read(size, 0, 4);
                    // The prefix is a byte count, not a character count: "[H3LLO]version" is 14
                    // UTF-16 characters, so 28 bytes.
                    var data = new byte[BitConverter.ToInt32(size, 0)];
                    int read = 0;
                    while (read < data.Length) read += stream.Read(data, read, data.Length - read);
                    for (int i = 0; i < answer.Length; i++)
                    {
                        // The 200 ms pause makes a multi-part answer arrive in separate reads.
                        if (i > 0) System.Threading.Thread.Sleep(200);
                        var reply = Encoding.Unicode.GetBytes(answer[i]);
                        stream.Write(reply, 0, reply.Length);
                    }
                    return Encoding.Unicode.GetString(data);
                }
            });
        }

        [Fact]
        public void SendsTheGreetingWithALengthPrefixAndReadsTheAnswer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var served = ServeOnce(listener, "ok:1.2.3");

            var client = new Client("127.0.0.1", port, "version");

            Assert.Equal("ok:1.2.3", client.ANSWER);
            Assert.Equal("[H3LLO]version", served.Result);

            // An answer that comes in parts is read until the server closes.
            served = ServeOnce(listener, "ok:", "1.2.3");
            Assert.Equal("ok:1.2.3", new Client("127.0.0.1", port, "version").ANSWER);

            served = ServeOnce(listener, "");
            new Client("127.0.0.1", port, "1.0", "key", "data", "uid", 1000);
            // A report request joins its four texts with '|' after "report:"; the trailing number
            // is not part of the text sent.
            Assert.Equal("[H3LLO]report:1.0|key|data|uid", served.Result);
            listener.Stop();
        }

        [Fact]
        public void AnswerIsNullWhenNothingListens()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener leaves a port on which nothing accepts, so the connect fails.
            listener.Stop();

            Assert.Null(new Client("127.0.0.1", port, "version", 1000).ANSWER);
        }
    }
}
