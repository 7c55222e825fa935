using System.Collections.Generic;

namespace AdbAppControl.Http.Models
{
    /// <summary>
    /// The wizard request (avada-kedavra-v2). Mode is the level chosen in the wizard; Filters are
    /// sent only for levels above 0.
    /// </summary>
    public class InfoRequest
    {
        public string Command { get; set; }
        public string CommandName { get; set; }
        public bool IsTv { get; set; }
        public string AppVersion { get; set; }
        public int Mode { get; set; }
        public List<string> Filters { get; set; }
    }
}
