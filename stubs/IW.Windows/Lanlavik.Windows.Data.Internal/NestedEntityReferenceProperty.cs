// Stands in for the maker's reference description declared inside a view's entity scope
// (ViewBase<TEntity>.EntityReferenceProperty<TView, TRef, TRefView>): the view of an entity that the scope's entity references.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public partial class EntityReferenceProperty<TView, TRef, TRefView> : PropertyDescription.EntityReferenceProperty<TEntity, TView, TRef, TRefView>
            where TView : EntityViewBase<TEntity> where TRef : class where TRefView : EntityViewBase<TRef>
        {
            public EntityReferenceProperty(string name) : base(name) { }
        }
    }
}
