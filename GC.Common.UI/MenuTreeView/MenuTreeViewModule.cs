using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Lanlavik.GC.Common.MenuTreeView;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// The menu tree of a GC record screen (customer/supplier, carrier, invoicing company): the screen's
    /// module fills its nodes through Initialize when the tree is first built, and follows the selected
    /// node (the section shown) through SelectionChanging/PreviewSelectionChange (which can refuse the
    /// change) and SelectionChanged.
    /// </summary>
    public partial class MenuTreeViewModule : INotifyPropertyChanged
    {
        private ListView<MenuTreeViewItemUIView> _elementsRacines;
        private MenuTreeViewItemUIView _elementCourant;
        private Visibility _visibiliteTreeView = Visibility.Visible;

        public event EventHandler<ListeMenuTreeViewItemUIEventArgs> Initialize;
        public event EventHandler<MenuTreeViewItemUIChangeBeforeEventArgs> PreviewSelectionChange;
        public event EventHandler<MenuTreeViewItemUIChangingEventArgs> SelectionChanging;
        public event EventHandler<MenuTreeViewItemUIEventArgs> SelectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The root nodes, built through Initialize on first use.</summary>
        public ListView<MenuTreeViewItemUIView> ElementsRacines
        {
            get
            {
                if (_elementsRacines == null)
                {
                    var args = new ListeMenuTreeViewItemUIEventArgs();
                    var handler = Initialize;
                    if (handler != null)
                    {
                        handler(this, args);
                    }
                    _elementsRacines = new ListView<MenuTreeViewItemUIView>(args.Items.Select(i => new MenuTreeViewItemUIView(i)));
                    OnPropertyChanged("ElementsRacines");
                }
                return _elementsRacines;
            }
        }

        /// <summary>The selected node. Setting it asks the handlers first; a refused change keeps the current node.</summary>
        public MenuTreeViewItemUIView ElementCourant
        {
            get { return _elementCourant; }
            set
            {
                if (ReferenceEquals(_elementCourant, value))
                {
                    return;
                }
                if (value != null)
                {
                    if (_elementCourant != null)
                    {
                        var before = new MenuTreeViewItemUIChangeBeforeEventArgs(_elementCourant.Entity);
                        var preview = PreviewSelectionChange;
                        if (preview != null)
                        {
                            preview(this, before);
                            if (before.CancelChange)
                            {
                                OnPropertyChanged("ElementCourant");
                                return;
                            }
                        }
                    }
                    var changing = new MenuTreeViewItemUIChangingEventArgs(value.Entity);
                    var changingHandler = SelectionChanging;
                    if (changingHandler != null)
                    {
                        changingHandler(this, changing);
                        if (changing.CancelValue)
                        {
                            OnPropertyChanged("ElementCourant");
                            return;
                        }
                    }
                }
                _elementCourant = value;
                OnPropertyChanged("ElementCourant");
                if (value != null)
                {
                    var changed = SelectionChanged;
                    if (changed != null)
                    {
                        changed(this, new MenuTreeViewItemUIEventArgs(value.Entity));
                    }
                }
            }
        }

        /// <summary>Whether the tree is shown (the quick entry hides it).</summary>
        public Visibility VisibiliteTreeView
        {
            get { return _visibiliteTreeView; }
            set
            {
                if (_visibiliteTreeView != value)
                {
                    _visibiliteTreeView = value;
                    OnPropertyChanged("VisibiliteTreeView");
                }
            }
        }

        /// <summary>Selects the node of that id, at any depth (nothing happens when no node has it).</summary>
        public void SelectionnerElementParId(string id)
        {
            var element = TrouverElementParId(ElementsRacines, id);
            if (element != null)
            {
                ElementCourant = element;
            }
        }

        /// <summary>Shows or hides the node of that id: a hidden node has no right, a shown one is visible.</summary>
        public void AfficherOuMasquerElementParId(string id, bool visible)
        {
            var element = TrouverElementParId(ElementsRacines, id);
            if (element != null)
            {
                element.EstVisible = visible ? RightType.Visible : RightType.Hidden;
            }
        }

        private static MenuTreeViewItemUIView TrouverElementParId(ListView<MenuTreeViewItemUIView> elements, string id)
        {
            foreach (var element in elements)
            {
                if (string.Equals(element.Id, id, StringComparison.Ordinal))
                {
                    return element;
                }
                var sousElement = TrouverElementParId(element.SousElements, id);
                if (sousElement != null)
                {
                    return sousElement;
                }
            }
            return null;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
