// Stands in for the maker's command re-evaluation trigger (Lanlavik.Windows.Input.CanExecuteTrigger, the namespace the quick
// catalogue names it in, and the ViewCommandProperty constructor
// that takes one): with EntityPropertyChanged, a view's command asks CanExecute again whenever a property of its view
// changes.
using System;
using System.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Input
{
    [Flags]
    public enum CanExecuteTrigger
    {
        // named by callers; no file shows its code
        EntityPropertyChanged = 1,
        // named by the connector's customer correspondences: the same trigger
        OnEntityChange = EntityPropertyChanged,
        // named by callers (the connector list's Excel export): also asked again when a property of its view changes
        PropertyOrCollectionsChanged = 2,
        // named by callers (the connector settings' save command): asked again when a property of its view changes
        PropertyChanged = 4,
        // named by callers (the connector history's commands): asked again when the view changes, and when the screen asks
        EntityView = 8,
        ExplicitRaise = 16,
        // named by callers (the campaign statistics' export): asked again once the view's validation has run
        ValidationChecked = 32,
        // named by the wine/alcohol record's commands: asked again when the view enters or leaves its edit
        IsEditingChanged = 64,
        // named by the third-party role commands (CommunTiersModule): asked again when a property of its view changes
        OnPropertyChanged = PropertyChanged,
        // named by the till's opening/closing command: the framework's usual trigger, asked again when the view changes
        Default = EntityView,
        // named by the quick catalogue's product steps: asked again on every change the view tells (its properties, its edit, its validation)
        Always = EntityPropertyChanged | EntityView | ValidationChecked | IsEditingChanged,
        // named by the disgorging entry's commands: asked again once the view's validation has run
        IsValidChanged = ValidationChecked,
        // named by the CRM planning dashboard's Excel export: asked again when a property of its view changes
        DependsProperty = PropertyChanged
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
                if (_declencheur.HasValue && (_declencheur.Value & (CanExecuteTrigger.EntityPropertyChanged | CanExecuteTrigger.PropertyOrCollectionsChanged | CanExecuteTrigger.PropertyChanged | CanExecuteTrigger.EntityView)) != 0)
                {
                    ((INotifyPropertyChanged)view).PropertyChanged += (s, e) => command.Refresh();
                }
                var validee = view as IValidationChecked;
                if (_declencheur.HasValue && (_declencheur.Value & CanExecuteTrigger.ValidationChecked) != 0 && validee != null)
                {
                    validee.ValidationChecked += (s, e) => command.Refresh();
                }
                if (_declencheur.HasValue && (_declencheur.Value & CanExecuteTrigger.IsEditingChanged) != 0)
                {
                    ((INotifyPropertyChanged)view).PropertyChanged += (s, e) => { if (e.PropertyName == "IsEditing") command.Refresh(); };
                }
            }
        }
    }
}
