// Stands in for the maker's controls (Lanlavik.Windows.Controls.DataInformationBlockDisplayMode): how a screen's
// information banner shows (its description, an information that the list is out of date, a warning, an error).
namespace Lanlavik.Windows.Controls
{
    public enum DataInformationBlockDisplayMode
    {
        Normal,
        Description,
        Information,
        Warning,
        ErrorWarning,
        // named by callers (the connector history's filter banner): no banner
        None,
        // named by callers (the CRM planning dashboard's filter banner: the list no longer matches the filter): the error banner
        Error = ErrorWarning,
        // named by the customer and supplier lookups (015): the banner of a list up to date with its filter (only read
        // errors would show); no file shows its code: the next free value
        ReadError = 6,
    }
}
