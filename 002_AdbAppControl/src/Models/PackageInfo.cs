namespace AdbAppControl.Models
{
    /// <summary>
    /// Profile of the connected device's packages (Form1.deviceProfile). The form only declares
    /// it; no step fills or reads it yet, so it carries no members.
    /// </summary>
    public class PackageInfo
    {
    }
}
