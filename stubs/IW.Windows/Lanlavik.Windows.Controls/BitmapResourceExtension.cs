// Stands in for the maker's XAML markup extension BitmapResource (Lanlavik.Windows.Controls): it gives the image
// held at an assembly resource path ("/Assembly;component/Path/image.png").
using System;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace Lanlavik.Windows.Controls
{
    [MarkupExtensionReturnType(typeof(BitmapImage))]
    public class BitmapResourceExtension : MarkupExtension
    {
        public BitmapResourceExtension() { }

        public BitmapResourceExtension(string path) { Path = path; }

        [ConstructorArgument("path")]
        public string Path { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(Path)) return null;
            return new BitmapImage(new Uri("pack://application:,,," + (Path.StartsWith("/") ? Path : "/" + Path), UriKind.Absolute));
        }
    }
}
