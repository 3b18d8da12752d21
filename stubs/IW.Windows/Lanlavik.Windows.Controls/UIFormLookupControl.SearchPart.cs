// Stands in for the maker's lookup control's search part (UIFormLookupControl.SearchPart): the search element (a query
// control) shown above the lookup's content.
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class UIFormLookupControl
    {
        public static readonly DependencyProperty SearchPartProperty = DependencyProperty.Register("SearchPart", typeof(FrameworkElement), typeof(UIFormLookupControl),
            new FrameworkPropertyMetadata(null, (d, e) => ((UIFormLookupControl)d).AfficherPartieRecherche()));

        /// <summary>The search element shown above the content.</summary>
        public FrameworkElement SearchPart
        {
            get { return (FrameworkElement)GetValue(SearchPartProperty); }
            set { SetValue(SearchPartProperty, value); }
        }

        /// <summary>The content is shown under the search part (alone when there is none).</summary>
        private void AfficherPartieRecherche()
        {
            var panneau = new FrameworkElementFactory(typeof(DockPanel));
            panneau.SetValue(DockPanel.LastChildFillProperty, true);
            var recherche = new FrameworkElementFactory(typeof(ContentPresenter));
            recherche.SetValue(DockPanel.DockProperty, Dock.Top);
            recherche.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding("SearchPart") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            panneau.AppendChild(recherche);
            panneau.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(UIFormLookupControl)) { VisualTree = panneau };
        }
    }
}
