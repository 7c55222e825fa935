namespace AdbAppControl.Http.Models
{
    /// <summary>
    /// Answer of "update": the oldest version of the program the server still serves, dotted
    /// ("1.8.2").
    /// </summary>
    public class UpdateModel
    {
        public string MinVersion { get; set; }
    }
}
