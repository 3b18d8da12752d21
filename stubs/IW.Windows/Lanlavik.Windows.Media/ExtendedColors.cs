// Stands in for the maker's extended colour set (Lanlavik.Windows.Media.ExtendedColors): frozen brushes of the named colours.
using System.Windows.Media;

namespace Lanlavik.Windows.Media
{
    public static class ExtendedColors
    {
        public static readonly SolidColorBrush Teal = Figer(Colors.Teal);
        public static readonly SolidColorBrush Purple = Figer(Colors.Purple);
        public static readonly SolidColorBrush Green = Figer(Colors.Green);

        private static SolidColorBrush Figer(Color couleur)
        {
            var brush = new SolidColorBrush(couleur);
            brush.Freeze();
            return brush;
        }
    }
}
