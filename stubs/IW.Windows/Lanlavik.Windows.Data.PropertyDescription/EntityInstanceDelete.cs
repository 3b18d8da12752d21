// Stands in for the maker's instance description of a view (EntityInstanceProperty<TEntity, TView>.Delete): raised for
// each item view a list deletes (the list property of its owner raises it once the items are gone).
using System;
using System.Reflection;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityInstanceProperty<TEntity, TView>
    {
        public event EventHandler<EntityInstancePropertyBaseEventArgs<TEntity, TView>> Delete;

        /// <summary>Tells the handlers that the view's entity was deleted from its list.</summary>
        public void OnDelete(TView view)
        {
            var handler = Delete;
            if (handler != null) handler(this, new EntityInstancePropertyDeleteEventArgs<TEntity, TView>(view));
        }

        /// <summary>Raises Delete on the instance descriptions that the view's class declares.</summary>
        internal static void SignalerSuppression(object view)
        {
            if (view == null) return;
            foreach (FieldInfo champ in view.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                var instance = champ.GetValue(null) as EntityInstanceProperty<TEntity, TView>;
                if (instance != null && view is TView) instance.OnDelete((TView)view);
            }
        }
    }

    public partial class EntityInstancePropertyDeleteEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyDeleteEventArgs(TView view) { EntityView = view; }
    }
}
