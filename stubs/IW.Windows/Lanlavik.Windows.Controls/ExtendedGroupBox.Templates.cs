// Stands in for more of the maker's ExtendedGroupBox (Lanlavik.Windows.Controls): the templates of the box's details
// (DetailsTemplate) and of the box once collapsed (CollapsedTemplate), which a screen's XAML gives (the till mail
// settings give empty ones: no details, no collapse); while the box is collapsed its content shows with CollapsedTemplate.
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedGroupBox
    {
        public static readonly DependencyProperty DetailsTemplateProperty =
            DependencyProperty.Register("DetailsTemplate", typeof(DataTemplate), typeof(ExtendedGroupBox));
        public static readonly DependencyProperty CollapsedTemplateProperty =
            DependencyProperty.Register("CollapsedTemplate", typeof(DataTemplate), typeof(ExtendedGroupBox));
        public static readonly DependencyProperty IsCollapsedProperty =
            DependencyProperty.Register("IsCollapsed", typeof(bool), typeof(ExtendedGroupBox),
                new PropertyMetadata(false, (d, e) => ((ExtendedGroupBox)d).AppliquerModele()));

        public DataTemplate DetailsTemplate
        {
            get { return (DataTemplate)GetValue(DetailsTemplateProperty); }
            set { SetValue(DetailsTemplateProperty, value); }
        }

        public DataTemplate CollapsedTemplate
        {
            get { return (DataTemplate)GetValue(CollapsedTemplateProperty); }
            set { SetValue(CollapsedTemplateProperty, value); }
        }

        /// <summary>True while the box shows its collapsed form.</summary>
        public bool IsCollapsed
        {
            get { return (bool)GetValue(IsCollapsedProperty); }
            set { SetValue(IsCollapsedProperty, value); }
        }

        private void AppliquerModele()
        {
            ContentTemplate = IsCollapsed ? CollapsedTemplate : null;
        }
    }
}
