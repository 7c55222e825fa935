namespace AdbAppControl.ProcessManager
{
    /// <summary>
    /// Minimal app description: display label, package name, an icon of unfixed type and the
    /// app's category.
    /// </summary>
    public class AppItem
    {
        public enum AppCategory
        {
            User,
            System
        }

        public string Label { get; set; }
        public string Package { get; set; }
        public object Icon { get; set; }
        public AppCategory Category { get; set; }
    }
}
