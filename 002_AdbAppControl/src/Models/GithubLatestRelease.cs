namespace AdbAppControl.Models
{
    /// <summary>
    /// The part of GitHub's "releases/latest" JSON that ScrcpyLauncher reads; the property keeps
    /// the JSON field name.
    /// </summary>
    public class GithubLatestRelease
    {
        public string tag_name { get; set; }
    }
}
