// Stands in for the maker's tree (Lanlavik.Windows.Controls.ExtendedTreeView): IsExpandedChanging, a routed event raised
// from the node (TreeViewItem) that opens or closes, which the INAO list loads a node's children on (e.Source is the node);
// and the tree's level descriptors (Descriptors), which the INAO list's window declares by name only.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);

    /// <summary>A property of a node about to change (routed: Source is the node).</summary>
    public class PropertyChangingEventArgs : RoutedEventArgs
    {
        public PropertyChangingEventArgs(RoutedEvent routedEvent, object source, string propertyName)
            : base(routedEvent, source)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }

    /// <summary>A level of the tree, declared in its Descriptors.</summary>
    public class ExtendedTreeViewDescriptor : FrameworkContentElement
    {
    }

    public partial class ExtendedTreeView
    {
        public static readonly RoutedEvent IsExpandedChangingEvent = EventManager.RegisterRoutedEvent("IsExpandedChanging",
            RoutingStrategy.Bubble, typeof(PropertyChangingEventHandler), typeof(ExtendedTreeView));

        private readonly Collection<ExtendedTreeViewDescriptor> _descriptors = new Collection<ExtendedTreeViewDescriptor>();

        public ExtendedTreeView()
        {
            AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(Noeud_OuvertOuFerme));
            AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(Noeud_OuvertOuFerme));
        }

        public event PropertyChangingEventHandler IsExpandedChanging
        {
            add { AddHandler(IsExpandedChangingEvent, value); }
            remove { RemoveHandler(IsExpandedChangingEvent, value); }
        }

        public Collection<ExtendedTreeViewDescriptor> Descriptors
        {
            get { return _descriptors; }
        }

        private void Noeud_OuvertOuFerme(object sender, RoutedEventArgs e)
        {
            var noeud = e.OriginalSource as TreeViewItem;
            if (noeud != null)
            {
                noeud.RaiseEvent(new PropertyChangingEventArgs(IsExpandedChangingEvent, noeud, "IsExpanded"));
            }
        }
    }
}
