namespace AdbAppControl.Http.Models
{
    /// <summary>
    /// Sent to "activation" with the typed key and this computer's id; the answer carries the
    /// same model back with the UID the server assigned.
    /// </summary>
    public class ActivationRequest
    {
        public string Key { get; set; }
        public string UID { get; set; }
    }
}
