// Stands in for the maker's PropertiesChanged event of a view's instance description (EntityInstanceProperty.PropertiesChanged):
// raised after any property of a view of that kind changed, for the instance descriptions that the view's class declares
// (the shipment entry refreshes its commands when its shipment changes).
using System;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IEntityInstancePropertiesChanged
    {
        void OnPropertiesChanged(object view, string propertyName);
    }

    internal static class EntityInstancePropertiesChanged
    {
        // Set once a handler subscribes anywhere, so that views of no followed kind skip the search.
        internal static volatile bool Abonnes;

        internal static void Raise(object view, string propertyName)
        {
            if (!Abonnes) return;
            foreach (var description in ViewInstanceDescriptions.Of<IEntityInstancePropertiesChanged>(view)) description.OnPropertiesChanged(view, propertyName);
        }
    }

    public partial class EntityInstanceProperty<TEntity, TView> : IEntityInstancePropertiesChanged
    {
        private EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TView>> _propertiesChanged;

        public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TView>> PropertiesChanged
        {
            add { _propertiesChanged += value; EntityInstancePropertiesChanged.Abonnes = true; }
            remove { _propertiesChanged -= value; }
        }

        void IEntityInstancePropertiesChanged.OnPropertiesChanged(object view, string propertyName)
        {
            var v = view as TView;
            var handler = _propertiesChanged;
            if (v != null && handler != null) handler(this, new EntityInstancePropertyChangedEventArgs<TEntity, TView>(v, propertyName));
        }
    }

    /// <summary>A property of a view changed (its name; empty when all of them were read again).</summary>
    public partial class EntityInstancePropertyChangedEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyChangedEventArgs(TView view, string propertyName) { EntityView = view; PropertyName = propertyName; }

        public string PropertyName { get; private set; }
    }
}
