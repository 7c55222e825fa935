namespace AdbAppControl.Http.Models
{
    /// <summary>
    /// Answer of "update": the newest version of the program and the oldest one the server still
    /// serves, both dotted ("1.8.2").
    /// </summary>
    public class UpdateModel
    {
        public string Version { get; set; }
        public string MinVersion { get; set; }
    }
}
