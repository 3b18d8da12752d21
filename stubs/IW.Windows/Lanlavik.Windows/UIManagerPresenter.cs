// Stands in for the framework's screen manager (Lanlavik.Windows.UIManager): the presentation a form is shown in, set on
// the form and read by any element inside it (an inherited attached value).
using System.Windows;

namespace Lanlavik.Windows
{
    public sealed partial class UIManager
    {
        public static readonly DependencyProperty PresenterProperty = DependencyProperty.RegisterAttached("Presenter",
            typeof(UIPresenterBase), typeof(UIManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetPresenter(DependencyObject element, UIPresenterBase presenter)
        {
            element.SetValue(PresenterProperty, presenter);
        }

        public static UIPresenterBase GetPresenter(DependencyObject element)
        {
            return (UIPresenterBase)element.GetValue(PresenterProperty);
        }
    }
}
