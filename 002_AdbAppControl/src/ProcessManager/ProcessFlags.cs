using System;

namespace AdbAppControl.ProcessManager
{
    public class ProcessFlags
    {
        /// <summary>
        /// How the server classes a running process: Prog is this program's own bridge app,
        /// SysClear a system process that is safe to stop, SysNative one the system needs, and
        /// Stopped a process that holds no memory.
        /// </summary>
        [Flags]
        public enum ProcessFlag
        {
            None = 0,
            Prog = 1,
            SysClear = 2,
            SysNative = 4,
            Stopped = 8
        }
    }
}
