// Stands in for the maker's record navigator (Lanlavik.Windows.Controls.Navigator, assembly IW.Windows):
// the bar that moves between a list's records, placed around the screen's content in the screens' XAML.
using System.Windows;
using System.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    [ContentProperty("Content")]
    public partial class Navigator
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(Navigator));

        /// <summary>The screen's content that the navigator holds.</summary>
        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
    }
}
