// Stands in for the maker's module of a custom screen (Lanlavik.Windows.Data.UICustomModule<TEntity>):
// a view over one entity of the screen's own, made new with the module.
namespace Lanlavik.Windows.Data
{
    public partial class UICustomModule<TEntity> : EntityViewBase<TEntity> where TEntity : class, new()
    {
        public UICustomModule() { var entity = new TEntity(); PropertyDescription.EntityInstanceDefaults.Raise(this, entity); Entity = entity; }

        /// <summary>The question asked before the screen's data is saved; a screen gives its own.</summary>
        public virtual string SaveRequestMessage { get { return "Enregistrer les modifications ?"; } }
    }
}
