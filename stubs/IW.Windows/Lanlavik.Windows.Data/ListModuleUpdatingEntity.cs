// Stands in for more of the maker's list module (Lanlavik.Windows.Data.UIListModule): the entity it edits, the list of the
// entities its views show (ListOfEntities.CurrentItems), read when the module saves or checks its lines and emptied with
// them when it reloads them.
using System.Collections.Generic;

namespace Lanlavik.Windows.Data
{
    public partial class ListOfEntities<TEntity>
    {
        /// <summary>The entities of the list, in the order the list shows them.</summary>
        public ModuleEntityList<TEntity> CurrentItems { get; internal set; }
    }

    /// <summary>The entities of a list module's views; emptying it empties the module's lines too.</summary>
    public class ModuleEntityList<TEntity> : List<TEntity>
    {
        internal System.Action ClearModule;

        internal ModuleEntityList(IEnumerable<TEntity> entities) : base(entities) { }

        public new void Clear()
        {
            base.Clear();
            if (ClearModule != null) ClearModule();
        }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>The list the module edits: the entities of its current views.</summary>
        public ListOfEntities<TEntity> UpdatingEntity
        {
            get { return new ListOfEntities<TEntity> { CurrentItems = new ModuleEntityList<TEntity>(Entities) { ClearModule = CurrentItems.Clear } }; }
        }
    }
}
