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
        // named by the contacts of a customer/supplier (a site other than the central one may only add); chosen
        AddButtonVisible = 32,
        // the navigator's usual buttons; no file shows them: chosen as the buttons above but adding
        Default = SearchButton | PreviousButton | NextButton | SortButton | ExportButton,
        // named by the movement-title entry (opened from a shipment: previous, next and close only); no file shows them:
        // Previous and Next are the buttons above under other names, Close the next free bit, All every button
        Previous = PreviousButton,
        Next = NextButton,
        Close = 64,
        All = SearchButton | PreviousButton | NextButton | SortButton | ExportButton | AddButtonVisible | Close,
        // named by the invoicing company screen (its fiscal warehouses' list): no button, the add button (as AddButtonVisible),
        // and the update button, the next free bit
        None = 0,
        Add = AddButtonVisible,
        Update = 128,
    }
}
