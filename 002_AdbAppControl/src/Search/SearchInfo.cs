using System.Drawing;

namespace AdbAppControl.Search
{
    /// <summary>
    /// One search-provider entry; Enable and Position set whether and where it shows.
    /// </summary>
    class SearchInfo
    {
        public string Name { get; set; }
        public string Id { get; set; }

        public string Url { get; set; }

        public Bitmap Icon { get; set; }

        public bool Enable { get; set; }
        public int Position { get; set; }
    }
}
