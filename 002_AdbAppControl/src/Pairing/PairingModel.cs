namespace AdbAppControl.Pairing
{
    /// <summary>
    /// What "Pair device with pairing code" on the phone shows: its IP address, the pairing port
    /// and the six-digit code.
    /// </summary>
    public class PairingModel
    {
        public string Ip { get; set; }
        public string Port { get; set; }
        public string Code { get; set; }
    }
}
