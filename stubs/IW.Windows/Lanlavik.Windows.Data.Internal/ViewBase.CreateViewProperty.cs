// Stands in for the maker's factory methods of a view's own values and commands
// (ViewBase.CreateViewValueProperty / CreateViewCommandProperty): a value kept on the view (with its
// default value) and a command whose handler is subscribed afterwards (ViewCommandProperty.Execute).
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        protected static ViewValueProperty<TView, T> CreateViewValueProperty<TView, T>(string name) where TView : ViewBase<TEntity>
        {
            return new ViewValueProperty<TView, T>(name);
        }

        protected static ViewValueProperty<TView, T> CreateViewValueProperty<TView, T>(string name, T defaultValue) where TView : ViewBase<TEntity>
        {
            return new ViewValueProperty<TView, T>(name, defaultValue, PropertyDescription.ViewPropertyOptions.None);
        }

        protected static ViewCommandProperty<TView> CreateViewCommandProperty<TView>(string name) where TView : ViewBase<TEntity>
        {
            return new ViewCommandProperty<TView>(name, null);
        }

        public partial class ViewCommandProperty<TView>
        {
            /// <summary>The command's handler, for a command created without one.</summary>
            public event System.EventHandler<PropertyDescription.ViewCommandExecutedEventArgs<TView>> Execute
            {
                add { _execute += value; }
                remove { _execute -= value; }
            }
        }
    }
}
