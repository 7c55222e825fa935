using System;

namespace AdbAppControl.Http
{
    /// <summary>
    /// Where the maker's servers are reached. The environment variable ADAC_SERVER ("host" or
    /// "host:port", e.g. 127.0.0.1 for the stand-in in stubs/Server) points both the HTTP API and
    /// the TCP service (Client.StaticIP) at another machine; unset, the code's own addresses stay.
    /// </summary>
    public static class ServerAddress
    {
        public const string Variable = "ADAC_SERVER";
        public const string DefaultApiUrl = "https://appcontrol.example/api/";
        public const int DefaultApiPort = 18080;

        static string Value => Environment.GetEnvironmentVariable(Variable)?.Trim();

        /// <summary>
        /// The host part of ADAC_SERVER, or null when it is unset.
        /// </summary>
        public static string Host => string.IsNullOrEmpty(Value) ? null : Value.Split(':')[0];

        public static string ApiBaseUrl
        {
            get
            {
                if (Host == null)
                    return DefaultApiUrl;
                string[] parts = Value.Split(':');
                return "http://" + Host + ":" + (parts.Length > 1 ? parts[1] : DefaultApiPort.ToString()) + "/api/";
            }
        }
    }
}
