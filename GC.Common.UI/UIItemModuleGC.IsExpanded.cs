// Missing from the first commit, written from its caller (part 015's manufacturing entry, which sets it when its own
// IsExpanded changes: the module shown extended after the number of its synthesis lines): whether the screen of the
// module's navigation shows its extended part; the screen's bindings are told when it changes.
using System.ComponentModel;

namespace Lanlavik.GC.Common
{
    public abstract partial class UIItemModuleGC<TEntity, TView, TEntityList, TEntityListView, TModuleNavigation>
    {
        public partial class NavigationManager : INotifyPropertyChanged
        {
            private bool _isExpanded;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool IsExpanded
            {
                get { return _isExpanded; }
                set
                {
                    if (_isExpanded == value) return;
                    _isExpanded = value;
                    var handler = PropertyChanged;
                    if (handler != null) handler(this, new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }
    }
}
