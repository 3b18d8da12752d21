// Stands in for the maker's command re-evaluation trigger (CanExecuteTrigger and the ViewCommandProperty constructor
// that takes one): with EntityPropertyChanged, a view's command asks CanExecute again whenever a property of its view
// changes.
using System;
using System.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public enum CanExecuteTrigger
    {
        // named by callers; no file shows its code
        EntityPropertyChanged = 1,
        // named by callers (the connector list's Excel export): also asked again when a property of its view changes
        PropertyOrCollectionsChanged = 2
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public partial class ViewCommandProperty<TView>
        {
            private readonly CanExecuteTrigger? _declencheur;

            public ViewCommandProperty(string name, EventHandler<ViewCommandExecutedEventArgs<TView>> execute,
                EventHandler<ViewCommandCanExecuteEventArgs<TView>> canExecute, CanExecuteTrigger trigger)
                : this(name, execute, canExecute)
            {
                _declencheur = trigger;
            }

            partial void CommandeCreee(TView view, Input.ViewCommand command)
            {
                if (_declencheur == CanExecuteTrigger.EntityPropertyChanged || _declencheur == CanExecuteTrigger.PropertyOrCollectionsChanged)
                {
                    ((INotifyPropertyChanged)view).PropertyChanged += (s, e) => command.Refresh();
                }
            }
        }
    }
}
