using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    /// <summary>The node of a menu tree that was selected.</summary>
    public class MenuTreeViewItemUIEventArgs : EventArgs
    {
        public MenuTreeViewItemUIEventArgs(MenuTreeViewItemUI item)
        {
            Item = item;
        }

        public MenuTreeViewItemUI Item { get; private set; }
    }

    /// <summary>The node about to be selected; a handler sets CancelValue to keep the current one.</summary>
    public class MenuTreeViewItemUIChangingEventArgs : MenuTreeViewItemUIEventArgs
    {
        public MenuTreeViewItemUIChangingEventArgs(MenuTreeViewItemUI item) : base(item) { }

        public bool CancelValue { get; set; }
    }

    /// <summary>Raised before the current node is left; a handler sets CancelChange to stay on it (a list
    /// of the section still being edited that does not validate).</summary>
    public class MenuTreeViewItemUIChangeBeforeEventArgs : MenuTreeViewItemUIEventArgs
    {
        public MenuTreeViewItemUIChangeBeforeEventArgs(MenuTreeViewItemUI item) : base(item) { }

        public bool CancelChange { get; set; }
    }

    /// <summary>The root nodes of a menu tree, filled by the screen's module when the tree is first built.</summary>
    public class ListeMenuTreeViewItemUIEventArgs : EventArgs
    {
        private readonly List<MenuTreeViewItemUI> _items = new List<MenuTreeViewItemUI>();

        public List<MenuTreeViewItemUI> Items
        {
            get { return _items; }
        }
    }
}
