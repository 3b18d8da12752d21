using System.Linq;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common.MenuTreeView
{
    /// <summary>View of a node of a record screen's menu tree, as the tree shows it: its label looked up in
    /// the application's resources, its right, its icon and its child nodes.</summary>
    public partial class MenuTreeViewItemUIView : EntityViewBase<MenuTreeViewItemUI>
    {
        private ListView<MenuTreeViewItemUIView> _sousElements;

        public MenuTreeViewItemUIView() { }

        public MenuTreeViewItemUIView(MenuTreeViewItemUI item)
        {
            Entity = item;
        }

        public string Id
        {
            get { return Entity == null ? null : Entity.Id; }
        }

        /// <summary>The label shown: the text of the node's label resource (a text already looked up stays as it is).</summary>
        public string Libelle
        {
            get { return Entity == null ? null : ApplicationResources.Instance.GetString(Entity.LibelleResourceString); }
        }

        public string IconeResourceId
        {
            get { return Entity == null ? null : Entity.IconeResourceId; }
        }

        public RightType EstVisible
        {
            get { return Entity == null ? RightType.None : Entity.EstVisible; }
            set
            {
                if (Entity != null && Entity.EstVisible != value)
                {
                    Entity.EstVisible = value;
                    OnPropertyChanged("EstVisible");
                }
            }
        }

        public bool EstParentSansContenu
        {
            get { return Entity != null && Entity.EstParentSansContenu; }
        }

        /// <summary>The views of the node's children.</summary>
        public ListView<MenuTreeViewItemUIView> SousElements
        {
            get
            {
                if (_sousElements == null)
                {
                    _sousElements = new ListView<MenuTreeViewItemUIView>(Entity == null
                        ? Enumerable.Empty<MenuTreeViewItemUIView>()
                        : Entity.SousElements.Select(s => new MenuTreeViewItemUIView(s) { ParentView = this }));
                }
                return _sousElements;
            }
        }
    }
}
