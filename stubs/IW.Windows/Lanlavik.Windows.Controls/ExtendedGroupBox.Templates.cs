// Stands in for the maker's group box (Lanlavik.Windows.Controls.ExtendedGroupBox.DetailsTemplate/CollapsedTemplate): the
// templates of what the group box shows in its details state and when collapsed; the stand-in keeps them for the code
// that reads them and always shows its content.
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedGroupBox
    {
        public static readonly DependencyProperty DetailsTemplateProperty = DependencyProperty.Register("DetailsTemplate", typeof(DataTemplate), typeof(ExtendedGroupBox));
        public static readonly DependencyProperty CollapsedTemplateProperty = DependencyProperty.Register("CollapsedTemplate", typeof(DataTemplate), typeof(ExtendedGroupBox));

        /// <summary>What the group box shows in its details state.</summary>
        public DataTemplate DetailsTemplate { get { return (DataTemplate)GetValue(DetailsTemplateProperty); } set { SetValue(DetailsTemplateProperty, value); } }

        /// <summary>What the group box shows when collapsed.</summary>
        public DataTemplate CollapsedTemplate { get { return (DataTemplate)GetValue(CollapsedTemplateProperty); } set { SetValue(CollapsedTemplateProperty, value); } }
    }
}
