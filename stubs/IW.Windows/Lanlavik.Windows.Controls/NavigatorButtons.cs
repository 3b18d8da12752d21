// Stands in for the maker's NavigatorButtons (Lanlavik.Windows.Controls): the buttons a screen's record navigator shows,
// combined as flags by the views that choose them.
using System;

namespace Lanlavik.Windows.Controls
{
    [Flags]
    public enum NavigatorButtons
    {
        // no file shows these values; chosen (one bit per button)
        SearchButton = 1,
        PreviousButton = 2,
        NextButton = 4,
        SortButton = 8,
        ExportButton = 16,
    }
}
