namespace AdbAppControl
{
    /// <summary>
    /// State of one app-data load (LoadAppData), handed by ref to the bridge and icon steps: the
    /// form that runs it and whether the adb commands of this load are logged.
    /// </summary>
    public struct RunContext
    {
        public Form1 Form;
        public bool LoggingEnabled;
    }
}
