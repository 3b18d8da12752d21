// Stands in for the maker's item display inside a lookup's screen (Lanlavik.Windows.Controls.DisplayDataItemsControl, as the
// till's touch lookups use it): given no ItemsSource, it shows the items of the lookup module it is bound to; an item
// pressed (mouse, touch or key) becomes the module's chosen item before its button's own handler runs (that handler
// confirms the lookup), and an item shown with no template, or by a button with no content of its own, shows the item's text.
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Controls
{
    public partial class DisplayDataItemsControl
    {
        public DisplayDataItemsControl()
        {
            DataContextChanged += (s, e) =>
            {
                var module = e.NewValue as ILookupModule;
                if (module != null && ReadLocalValue(ItemsSourceProperty) == DependencyProperty.UnsetValue)
                {
                    SetCurrentValue(ItemsSourceProperty, module.Items);
                }
            };
            PreviewMouseLeftButtonDown += (s, e) => ChoisirElement(e.OriginalSource as DependencyObject);
            PreviewKeyDown += (s, e) => { if (e.Key == Key.Enter || e.Key == Key.Space) ChoisirElement(e.OriginalSource as DependencyObject); };
        }

        private ILookupModule ModuleLookup
        {
            get { return DataContext as ILookupModule; }
        }

        /// <summary>The item whose element is pressed becomes the module's only chosen item.</summary>
        private void ChoisirElement(DependencyObject source)
        {
            var module = ModuleLookup;
            var conteneur = source == null ? null : ContainerFromElement(source);
            if (module == null || conteneur == null)
            {
                return;
            }
            object element = ItemContainerGenerator.ItemFromContainer(conteneur);
            foreach (object autre in module.Items.Cast<object>().Where(i => !ReferenceEquals(i, element)).ToList())
            {
                module.MarkItem(autre, false);
            }
            module.MarkItem(element, true);
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var presentation = element as System.Windows.Controls.ContentPresenter;
            if (presentation != null && ItemTemplate == null && string.IsNullOrEmpty(DisplayMemberPath) && ModuleLookup != null)
            {
                presentation.Content = ModuleLookup.ItemText(item);
                return;
            }
            var conteneur = element as FrameworkElement;
            if (conteneur != null)
            {
                conteneur.Loaded += (s, e) =>
                {
                    var module = ModuleLookup;
                    var bouton = PremierBouton(conteneur);
                    if (module != null && bouton != null && bouton.Content == null
                        && DependencyPropertyHelper.GetValueSource(bouton, System.Windows.Controls.ContentControl.ContentProperty).BaseValueSource == BaseValueSource.Default)
                    {
                        bouton.Content = module.ItemText(item);
                    }
                };
            }
        }

        private static ButtonBase PremierBouton(DependencyObject parent)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject enfant = VisualTreeHelper.GetChild(parent, i);
                var bouton = enfant as ButtonBase ?? PremierBouton(enfant);
                if (bouton != null)
                {
                    return bouton;
                }
            }
            return null;
        }
    }
}
