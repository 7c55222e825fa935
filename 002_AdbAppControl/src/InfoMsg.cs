using System.Drawing;

namespace AdbAppControl
{
    /// <summary>
    /// One info message from the server. The server sends messages as
    /// "id|title|text|url|iconUrl|language|enabled" joined by '*'; an empty language means every
    /// language, and enabled is "1" or "true". Icon is null until the icon at IconUrl is loaded.
    /// </summary>
    public class InfoMsg
    {
        public InfoMsg(string id, string title, string text, string url, string iconUrl, string language, string enabled)
        {
            Id = id;
            Title = title;
            Text = text;
            Url = url;
            IconUrl = iconUrl;
            Language = language;
            Enabled = enabled == "1" || enabled.ToLowerInvariant() == "true";
        }

        public string Id { get; }
        public string Title { get; }
        public string Text { get; }
        public string Url { get; }
        public string IconUrl { get; }
        public string Language { get; }
        public bool Enabled { get; set; }
        public Image Icon { get; set; }
    }
}
