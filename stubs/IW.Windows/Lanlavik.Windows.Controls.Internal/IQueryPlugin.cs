// Stands in for the maker's query-control plugin (Lanlavik.Windows.Controls.Internal.IQueryPlugin): what a QueryControl
// is given by AttachPlugins (the search plugins say what it searches).
namespace Lanlavik.Windows.Controls.Internal
{
    public interface IQueryPlugin
    {
    }
}
