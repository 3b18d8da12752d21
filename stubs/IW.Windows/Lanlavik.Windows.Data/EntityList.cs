// Stands in for the framework's list module entities (Lanlavik.Windows.Data.UIListModule.EntityList) as a list: the entities
// shown, by position, as the screens hand them to their services (an IList of the entities), each change going through the
// list's views (see ViewEditing.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        public partial class EntityList : IList<TEntity>
        {
            public TEntity this[int index]
            {
                get { return _module.CurrentItems[index].Entity; }
                set { _module.CurrentItems[index].Entity = value; }
            }

            public bool IsReadOnly { get { return false; } }

            public int IndexOf(TEntity entity)
            {
                for (int i = 0; i < _module.CurrentItems.Count; i++)
                {
                    if (ReferenceEquals(_module.CurrentItems[i].Entity, entity)) return i;
                }
                return -1;
            }

            /// <summary>Inserts a new entity at that position.</summary>
            public void Insert(int index, TEntity entity)
            {
                var view = CreerVue(_module, null);
                view.MarkAsNew();
                view.Entity = entity;
                _module.CurrentItems.Insert(index, view);
            }

            public void RemoveAt(int index) { _module.RemoveView(_module.CurrentItems[index]); }

            public bool Contains(TEntity entity) { return IndexOf(entity) >= 0; }

            public void CopyTo(TEntity[] array, int arrayIndex)
            {
                foreach (var entity in this) array[arrayIndex++] = entity;
            }
        }
    }
}
