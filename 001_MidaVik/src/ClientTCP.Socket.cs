using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MidaVik
{
    /// <summary>
    /// Класс обработки TCP подключения для клиента
    /// </summary>
    public class ClientTCP
    {
        /// <summary>
        /// Получение ответа от сервера удаленного сервера
        /// </summary>
        public string ANSWER { get; set; }
        /// <summary>
        /// Порт для подключения
        /// </summary>
        private int Port = 18005;
        /// <summary>
        /// Флаг завершения отправки запроса
        /// </summary>
        public bool RequestSent = false;
        /// <summary>
        /// Флаг подключения
        /// </summary>
        private bool IsConnected = false;
        /// <summary>
        /// Флаг отключения
        /// </summary>
        private bool IsDisconnected = false;
        /// <summary>
        /// Хэлоу для приема запросов сервером
        /// </summary>
        private string hello = "[H3LLO]";


        /// <summary>
        /// Инициализатор клиента
        /// </summary>
        /// <param name="ip">IP-адрес удаленного сервера</param>
        /// <param name="message">Сообщение для удаленного сервера</param>
        /// <param name="port">Порт для подключения</param>
        public ClientTCP(string ip, string message, int port = 18005)
        {
            ANSWER = null;
            if (port != Port) Port = port;

            ConnectToServer(ip);
            while (!IsConnected&&!IsDisconnected)
            {
            }
            SendRequest(hello + message);
        }


        /// <summary>
        /// Подключается к удаленному устройству.
        /// </summary>
        /// <param name="ip">IP-адрес принимающего устройства.</param>
        private void ConnectToServer(string ip)
        {
            var remoteEP = new IPEndPoint(IPAddress.Parse(ip), Port);
            var _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            //вводим таймаут для теста подключения
            //---------------------------------------------------------------------------------
            IAsyncResult result = null;
            try
            {
                result = _socket.BeginConnect(ip, Port, null, null);
                result.AsyncWaitHandle.WaitOne(5000, true);

                if (_socket.Connected)
                {
                    _socket.EndConnect(result);
                    SOCKET = _socket;
                    IsConnected = true;
                }
                else
                {
                    _socket.Close();
                    SOCKET = null;
                    IsDisconnected = true;
                }
            }
            catch
            {
                _socket = null;
                IsDisconnected = true;
                return;
            }

            //---------------------------------------------------------------------------------

        }

        private Socket SOCKET;
        /// <summary>
        /// Отсылает сообщение на удаленный сервер.
        /// </summary>
        /// <param name="message">Отправляемое сообщение.</param>
        private void SendRequest(string message)
        {
            if (SOCKET == null)
            {
                RequestSent = true;
                return;
            }
            Socket socket = SOCKET;
            RequestSent = false;

            try
            {
                byte[] msg = Encoding.Unicode.GetBytes(message);
                socket.Send(msg);

                msg = new byte[256];
                var bytesRec = 0;

                var builder = new StringBuilder();
                var decoder = Encoding.Unicode.GetDecoder();
                var chars = new char[msg.Length];

                do
                {
                    bytesRec = socket.Receive(msg, msg.Length, 0);
                    builder.Append(chars, 0, decoder.GetChars(msg, 0, bytesRec, chars, 0));
                }
                while (bytesRec > 0);

                ANSWER = builder.ToString();

                socket.Shutdown(SocketShutdown.Both);
                socket.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                socket.Close();
            }
            RequestSent = true;
        }

        /// <summary>
        /// Запрашивает ответ от удаленного сервера.
        /// </summary>
        /// <returns>В случае неудачного обращения возвращает null</returns>
        public string GetServerAnswer()
        {      
            while (ANSWER == null)
            {                
                if(RequestSent)
                {
                    break;
                }                    
            }
            return ANSWER;
        }
    }
}
