// Stands in for more of the maker's list module (Lanlavik.Windows.Data.UIListModule): the entity it edits, the list of the
// entities its views show (ListOfEntities.CurrentItems), read when the module saves or checks its lines.
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Windows.Data
{
    public partial class ListOfEntities<TEntity>
    {
        /// <summary>The entities of the list, in the order the list shows them.</summary>
        public List<TEntity> CurrentItems { get; internal set; }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>The list the module edits: the entities of its current views.</summary>
        public ListOfEntities<TEntity> UpdatingEntity
        {
            get { return new ListOfEntities<TEntity> { CurrentItems = Entities.ToList() }; }
        }
    }
}
