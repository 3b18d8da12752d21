// Stands in for the framework's PDF and printer helpers (PDFHelper, PrinterHelper, RawPrinterHelper,
// AppositionFiligraneParams): merging and watermarking go through the PDFsharp package; a PDF is printed by the
// shell's "printto" verb; raw bytes go to a Windows print queue through winspool. The Factur-X logo is in no file:
// its apposition is refused.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Lanlavik.Data;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Lanlavik.Tools
{
    public class AppositionFiligraneParams
    {
        public string FileName { get; set; }
        public string Text { get; set; }
        public double Angle { get; set; }
    }

    public static class PDFHelper
    {
        // no file shows this value; chosen (next free id of the stand-ins' range)
        public static readonly int ErreurPDF = BusinessErrorKinds.GetNewId(990000, 16);

        /// <summary>Writes the files' pages, in the given order, into one new PDF.</summary>
        public static BusinessResult MergePDF(List<string> fichiers, string fichierResultat)
        {
            var br = new BusinessResult();
            try
            {
                using (var resultat = new PdfDocument())
                {
                    foreach (string fichier in fichiers)
                    {
                        using (PdfDocument source = PdfReader.Open(fichier, PdfDocumentOpenMode.Import))
                        {
                            foreach (PdfPage page in source.Pages)
                            {
                                resultat.AddPage(page);
                            }
                        }
                    }
                    resultat.Save(fichierResultat);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is PdfReaderException || ex is UnauthorizedAccessException)
            {
                br.AddError(ErreurPDF, ex.Message);
            }
            return br;
        }

        /// <summary>Draws the text across each page, turned by the angle, into a copy; gives the copy's path.</summary>
        public static string ApposerFiligrane(AppositionFiligraneParams parametres)
        {
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            string copie = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            using (PdfDocument document = PdfReader.Open(parametres.FileName, PdfDocumentOpenMode.Modify))
            {
                var police = new XFont("Arial", 72);
                var pinceau = new XSolidBrush(XColor.FromArgb(64, 128, 128, 128));
                foreach (PdfPage page in document.Pages)
                {
                    using (XGraphics graphique = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                    {
                        graphique.TranslateTransform(page.Width.Point / 2, page.Height.Point / 2);
                        graphique.RotateTransform(-parametres.Angle);
                        graphique.DrawString(parametres.Text, police, pinceau, new XPoint(0, 0), XStringFormats.Center);
                    }
                }
                document.Save(copie);
            }
            return copie;
        }

        public static void ApposerLogoFacturX(string cheminFichier)
        {
            throw new NotSupportedException("The Factur-X logo is not in these sources: " + cheminFichier);
        }
    }

    public static class PrinterHelper
    {
        /// <summary>Sends the PDF to the printer (the default one when none is named) through the shell's print verb.</summary>
        public static BusinessResult PrintPDF(string cheminFichier, string imprimante)
        {
            var br = new BusinessResult();
            var demarrage = new ProcessStartInfo(cheminFichier)
            {
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = string.IsNullOrEmpty(imprimante) ? "print" : "printto",
                Arguments = string.IsNullOrEmpty(imprimante) ? string.Empty : "\"" + imprimante + "\"",
            };
            try
            {
                using (Process.Start(demarrage))
                {
                }
            }
            catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is FileNotFoundException)
            {
                br.AddError(PDFHelper.ErreurPDF, ex.Message);
            }
            return br;
        }
    }

    public static class RawPrinterHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int dwCount, out int dwWritten);

        /// <summary>Writes the bytes as one RAW document of one page to the printer's queue; true when all were written.</summary>
        public static bool SendBytesToPrinter(string nomImprimante, string nomDocument, IntPtr octets, int nombre)
        {
            IntPtr imprimante;
            if (!OpenPrinter(nomImprimante, out imprimante, IntPtr.Zero))
            {
                return false;
            }
            int ecrits = 0;
            try
            {
                var document = new DOCINFO { pDocName = nomDocument, pDataType = "RAW" };
                if (StartDocPrinter(imprimante, 1, document))
                {
                    if (StartPagePrinter(imprimante))
                    {
                        WritePrinter(imprimante, octets, nombre, out ecrits);
                        EndPagePrinter(imprimante);
                    }
                    EndDocPrinter(imprimante);
                }
            }
            finally
            {
                ClosePrinter(imprimante);
            }
            return ecrits == nombre;
        }
    }
}
