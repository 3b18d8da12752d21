// GC's own UI rules (Lanlavik GC client), missing from the first commit and written from their caller (part 015's
// ImprimerImages, the agenda's image printout): an element of a screen written as a PNG image of a given size.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanlavik.GC.Common.Impressions
{
    public static class TraitementPngUIRules
    {
        /// <summary>
        /// Draws the element at the given size (in pixels, 96 dpi) and writes it as PNG to the file the URI names
        /// (replaced when it exists).
        /// </summary>
        public static void ExportToPngTailleDefinie(Uri chemin, FrameworkElement element, int largeur, int hauteur)
        {
            Requires.NotNull(chemin, "chemin");
            Requires.NotNull(element, "element");

            var image = new RenderTargetBitmap(Math.Max(largeur, 1), Math.Max(hauteur, 1), 96d, 96d, PixelFormats.Pbgra32);
            image.Render(element);

            var encodeur = new PngBitmapEncoder();
            encodeur.Frames.Add(BitmapFrame.Create(image));
            using (var fichier = File.Create(chemin.LocalPath))
            {
                encodeur.Save(fichier);
            }
        }
    }
}
