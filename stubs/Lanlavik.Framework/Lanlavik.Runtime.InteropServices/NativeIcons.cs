// Stands in for the framework's Lanlavik.Runtime.InteropServices.NativeIcons (maps a bitmap icon name to the
// key of its vector icon in the application resources, the "IconeXxx" keys the XAML and code use).
using System.IO;

namespace Lanlavik.Runtime.InteropServices
{
    public static class NativeIcons
    {
        public static string BitmapToVectorial(string nomBitmap)
        {
            if (string.IsNullOrEmpty(nomBitmap))
                return nomBitmap;
            string nom = Path.GetFileNameWithoutExtension(nomBitmap);
            // no file shows this mapping; chosen: the bitmap's bare name under the resources' "Icone" prefix
            return nom.StartsWith("Icone") ? nom : "Icone" + nom;
        }
    }
}
