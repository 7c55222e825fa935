namespace AdbAppControl.ProcessManager
{
    /// <summary>
    /// Minimal app description: display label, package name and an icon of unfixed type.
    /// </summary>
    public class AppSummary
    {
        public string Label { get; set; }
        public string Package { get; set; }
        public object Icon { get; set; }
    }
}
