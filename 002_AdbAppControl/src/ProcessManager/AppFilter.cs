/*
 * Holds filter settings for a list of AppItem entries and tests one app at a time against them.
 * Properties are set first; MatchesCategory, MatchesSearchText and IsIncluded then each check a
 * single app, and none of them calls another.
 */
using System;

namespace AdbAppControl.ProcessManager
{
    public class AppFilter
    {
        // Filter for search in packages and labels
        string searchText = string.Empty;

        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                // Lower-cased when stored, so MatchesSearchText only has to lower the label and
                // package before comparing.
                searchText = value.ToLower();
            }
        }

        // Filter for application category
        public AppItem.AppCategory? CategoryFilter { get; set; } = null;

        public bool RandomSamplingEnabled { get; set; } = false;


        public bool MatchesCategory(AppItem app)
        {
            return CategoryFilter == null ? true : app.Category == CategoryFilter.Value;
        }

        public bool MatchesSearchText(AppItem app)
        {
            return SearchText == "" || app.Label.ToLower().Contains(SearchText) || app.Package.ToLower().Contains(SearchText);
        }

        public bool IsIncluded(AppItem app)
        {
            return app.Package != "" && PassesRandomSampling();
        }

        private bool PassesRandomSampling()
        {
            // Next(1, 6) yields 1 to 5, so with sampling on about four in five apps pass; a new
            // Random is seeded from the clock ticks on every call.
            return RandomSamplingEnabled ? new Random((int)DateTime.Now.Ticks).Next(1, 6) <= 4 : true;
        }
    }
}
