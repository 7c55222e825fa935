/*
 * Sends one text request to a TCP server and returns the server's whole reply as a string. It
 * returns null when the connection does not open within five seconds or when any step throws. The
 * request is prefixed with a fixed marker and encoded as UTF-16. It is written in a single call,
 * and the reply is then read until the server closes its side of the connection.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MidaVik
{
    static class ClientTcp
    {
        public static string Request(string ip, int port, string request)
        {
            var hello = "[H3LLO]";
            TcpClient tcpClient = null;
            try
            {
                tcpClient = new TcpClient();
                // The connect is started asynchronously and waited on through its handle, so a
                // server that does not answer costs at most five seconds and yields null instead
                // of an exception.
                var asyncResult = tcpClient.BeginConnect(ip, port, null, null);
                if (!asyncResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5)))
                {
                    tcpClient.Close();
                    return null;
                }

                tcpClient.EndConnect(asyncResult);

                var bytes = Encoding.Unicode.GetBytes(hello + request);
                var ns = tcpClient.GetStream();
                string incomingMessage = string.Empty;
                try
                {
                    ns.Write(bytes, 0, bytes.Length);
                    byte[] buffer = new byte[256];
                    // A Decoder keeps state between reads, so a UTF-16 character split across two
                    // 256-byte chunks is still decoded whole. The chars array has one slot per
                    // buffer byte, which is more than enough because every char takes two bytes.
                    var decoder = Encoding.Unicode.GetDecoder();
                    var chars = new char[buffer.Length];
                    int read = 0;
                    // The loop ends only when Read returns 0, meaning the server has closed the
                    // connection. While the socket stays open, Read keeps blocking.
                    do
                    {
                        read = ns.Read(buffer, 0, buffer.Length);
                        incomingMessage += new string(chars, 0, decoder.GetChars(buffer, 0, read, chars, 0));
                        Thread.Sleep(10);
                    } while (read > 0);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    // A failure while writing or reading discards any partial reply, so callers
                    // get null and never a truncated message.
                    incomingMessage = null;
                }


                tcpClient.Close();
                ns.Close();
                return incomingMessage;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                tcpClient?.Close();
                return null;
            }
        }
    }
}
