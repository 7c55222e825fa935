namespace AdbAppControl.Services
{
    /// <summary>
    /// Reports device property changes of the connected device (Form1.shellRunner). The form only
    /// declares it; nothing creates or reads it yet, so it carries no members.
    /// </summary>
    public class DevicePropertyNotifier
    {
    }
}
