// Stands in for the maker's access to a UI context by its type (Lanlavik.Windows.UIContext<T>.DefaultContext): the
// application's current context of that type.
namespace Lanlavik.Windows
{
    public static class UIContext<T> where T : UIContextBase<T>, new()
    {
        public static T DefaultContext
        {
            get { return UIContextBase<T>.DefaultContext; }
        }
    }
}
