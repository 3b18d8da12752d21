// Stand-in for the maker's report renderer (Lanlavik.Reporting.Rendering): what the GC asks of a rendered document, its
// print settings, printing, preview and export to text or PDF. The renderer is not in these sources and cannot be had: no
// document is ever rendered, so printing and previewing throw, and the exports answer with an error.
using System;
using Lanlavik.Data;

namespace Lanlavik.Reporting.Rendering
{
    public partial class DocumentRender
    {
        /// <summary>Error kind of a rendering the absent renderer cannot do.</summary>
        public const int RenduIndisponible = 1;

        private readonly RenderSettings _renderSettings = new RenderSettings();

        public RenderSettings RenderSettings
        {
            get { return _renderSettings; }
        }

        /// <summary>Prints the document on the settings' print queue: refused, no renderer is installed.</summary>
        public void Print()
        {
            throw new NotSupportedException("No report renderer is installed: the document cannot be printed");
        }

        /// <summary>Shows the document's preview: refused, no renderer is installed.</summary>
        public void ShowDialog()
        {
            throw new NotSupportedException("No report renderer is installed: the document cannot be previewed");
        }

        /// <summary>Exports the document to a text file: refused with an error, no renderer is installed.</summary>
        public BusinessResult ExportToTxt(ExportTxtSettings settings)
        {
            return Refus(settings == null ? null : settings.ExportFilePath);
        }

        /// <summary>Exports the document to a PDF file: refused with an error, no renderer is installed.</summary>
        public BusinessResult ExportToPdf(ExportPdfSettings settings)
        {
            return Refus(settings == null ? null : settings.ExportFilePath);
        }

        private static BusinessResult Refus(string chemin)
        {
            var result = new BusinessResult();
            result.AddError(RenduIndisponible, "No report renderer is installed: the document cannot be exported to '{0}'", chemin);
            return result;
        }
    }
}
