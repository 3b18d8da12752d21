// Stands in for the maker's view layer (Lanlavik.Windows.Data.EntityViewBase<TEntity>.EntityListPrimitiveProperty<TView, T>):
// a list of plain values read from and written to the entity, declared inside the view's entity scope (as a module names it
// without its entity type).
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        /// <summary>A list of plain values of the entity, declared inside the view's entity scope.</summary>
        public partial class EntityListPrimitiveProperty<TView, T> : PropertyDescription.EntityListPrimitiveProperty<TEntity, TView, T>
            where TView : EntityViewBase<TEntity>
        {
            public EntityListPrimitiveProperty(string name) : base(name) { }
        }
    }
}
