using System.Collections.Generic;
using Lanlavik.Rights;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// A node of the menu tree of a GC record screen (a section of the customer/supplier, carrier or
    /// invoicing company record): its id (the section's data value), its label and icon resources, its
    /// right (shown, read-only, hidden, only in creation) and its child nodes.
    /// </summary>
    public partial class MenuTreeViewItemUI
    {
        private readonly List<MenuTreeViewItemUI> _sousElements = new List<MenuTreeViewItemUI>();

        public MenuTreeViewItemUI()
        {
            EstVisible = RightType.Visible;
        }

        /// <summary>The node's id, the data value of the section it opens.</summary>
        public string Id { get; set; }

        /// <summary>The node's label: a resource name, or a text already looked up.</summary>
        public string LibelleResourceString { get; set; }

        /// <summary>The resource name of the node's icon.</summary>
        public string IconeResourceId { get; set; }

        /// <summary>The node's right: hidden (None), shown, or shown only while a record is created.</summary>
        public RightType EstVisible { get; set; }

        /// <summary>A node that only groups its children and opens no section of its own.</summary>
        public bool EstParentSansContenu { get; set; }

        /// <summary>The node's children.</summary>
        public List<MenuTreeViewItemUI> SousElements
        {
            get { return _sousElements; }
        }
    }
}
