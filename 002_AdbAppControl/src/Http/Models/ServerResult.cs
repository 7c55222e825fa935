using System.Net;

namespace AdbAppControl.Http.Models
{
    /// <summary>
    /// One answer of the API: the HTTP status, the server's message text ("success", "brand not
    /// found", "denied"...) and the payload. When the server cannot be reached, Status is 0 and
    /// Data and Message stay null.
    /// </summary>
    public class ServerResult<T>
    {
        public HttpStatusCode Status { get; set; }
        public T Data { get; set; }
        public string Message { get; set; }
    }
}
