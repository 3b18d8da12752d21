// Stands in for more of the maker's module layer (Lanlavik.Windows.Data): a list view's sort order (the
// SortDescriptions of its default collection view, which the bound grids show), an item module's Add
// (a new entity becomes the current item), and the hand-over of an item module's manager to a derived one.
using System;
using System.ComponentModel;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>The sort order of the list as its bound controls show it.</summary>
        public SortDescriptionCollection SortDescriptions { get { return CollectionViewSource.GetDefaultView(this).SortDescriptions; } }
    }

    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>Makes this manager the module's one (a derived module's own manager, set in its constructor).</summary>
        protected void UseManager(ItemModuleManager manager)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            Manager = manager;
        }

        public partial class ItemModuleManager
        {
            /// <summary>Makes a new entity the module's current item.</summary>
            public TView Add()
            {
                var module = (UIItemModule<TEntity, TView>)Owner;
                module.CurrentItem.MarkAsNew();
                module.CurrentEntity = Activator.CreateInstance<TEntity>();
                return module.CurrentItem;
            }

            /// <summary>The default behaviour of the screen's New command: a new entity becomes the current item.</summary>
            public void AppendExecutedDefault(object sender)
            {
                Add();
            }
        }
    }
}
