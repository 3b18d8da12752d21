// Stands in for the maker's default values of a new entity (EntityInstanceProperty<TEntity, TView>.SetDefaultValues): a
// module's new entity is handed to the SetDefaultValues handlers of the instance descriptions its class declares.

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal interface IEntityInstanceDefaults
    {
        void SetDefaults(object view, object newEntity);
    }

    public partial class EntityInstanceProperty<TEntity, TView> : IEntityInstanceDefaults
    {
        void IEntityInstanceDefaults.SetDefaults(object view, object newEntity)
        {
            var v = view as TView;
            var entity = newEntity as TEntity;
            if (v != null && entity != null) OnSetDefaultValues(v, entity);
        }
    }

    internal static class EntityInstanceDefaults
    {
        /// <summary>Raises SetDefaultValues for the new entity on the instance descriptions declared by the view's class and its bases.</summary>
        internal static void Raise(object view, object newEntity)
        {
            foreach (var description in ViewInstanceDescriptions.Of<IEntityInstanceDefaults>(view)) description.SetDefaults(view, newEntity);
        }
    }
}
