// The GC's filter and navigation list modules as editable objects of their screen (IUIModule): they show and filter the
// items of a list and record nothing of their own (the screen's item module records).
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.Common
{
    public abstract partial class FiltreListeModule<TFiltre, TFiltreView>
    {
        bool Lanlavik.Data.IEditableObject.IsRecordable
        {
            get { return false; }
        }
    }

    public abstract partial class NavigationListeModule<TEntity, TView>
    {
        bool Lanlavik.Data.IEditableObject.IsRecordable
        {
            get { return false; }
        }
    }
}
