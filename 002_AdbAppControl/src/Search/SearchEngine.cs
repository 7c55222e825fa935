/*
 * Plain data for one search engine entry, filled and sorted by SearchEngineCatalog.
 */
using System.Drawing;

namespace AdbAppControl.Search
{
    internal class SearchEngine
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string Url { get; set; }
        public Bitmap Icon { get; set; }
        public bool Enable { get; set; }
        public int Position { get; set; }
    }
}
