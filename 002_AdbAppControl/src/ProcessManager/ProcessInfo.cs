namespace AdbAppControl.ProcessManager
{
    /// <summary>
    /// One running app as the server describes it; MemoryUsage is its text, e.g. "200.0 MB (12.5%)".
    /// </summary>
    public class ProcessInfo : AppItem
    {
        public ProcessFlags.ProcessFlag Flag { get; set; }
        public string MemoryUsage { get; set; }
    }
}
