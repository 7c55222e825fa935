using System.Collections.Generic;

namespace AdbAppControl.ProcessManager
{
    /// <summary>
    /// The server's answer to "processes": the running apps with their labels, categories, flags
    /// and memory use.
    /// </summary>
    public class ProcessResponse
    {
        public List<ProcessInfo> Processes { get; set; }
    }
}
