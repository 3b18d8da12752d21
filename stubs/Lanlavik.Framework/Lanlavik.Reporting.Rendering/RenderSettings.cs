// Stand-in for the maker's report renderer (Lanlavik.Reporting.Rendering): the settings a document is rendered with (its
// printer, print ticket and copies) and the export settings. Plain holders of what the GC sets; the renderer itself is
// not to be had (see DocumentRender).
using System;

namespace Lanlavik.Reporting.Rendering
{
    /// <summary>Where the printer settings of a rendering come from.</summary>
    public enum PrinterSettingsSelection
    {
        Default,
        FromPrintTicket,
    }

    public partial class PrintTicket
    {
        public int? CopyCount { get; set; }
    }

    public partial class PrinterSettings
    {
        /// <summary>The name of the print queue printed on.</summary>
        public string PrintQueue { get; set; }

        /// <summary>The print ticket of the queue (none until a queue's ticket is read).</summary>
        public PrintTicket PrintTicket { get; set; }

        /// <summary>The print queue of that name: here its name, as no print system is reached.</summary>
        public static string GetPrintQueue(string nomImprimante)
        {
            return nomImprimante;
        }
    }

    public partial class RenderSettings : IDisposable
    {
        private PrinterSettings _printerSettings = new PrinterSettings();

        public PrinterSettings PrinterSettings
        {
            get { return _printerSettings; }
            // named by the migration report's print (015), which renders on the printer chosen in the printer dialog
            set { _printerSettings = value; }
        }

        public PrinterSettingsSelection PrinterSettingsSelection { get; set; }

        public void Dispose()
        {
        }
    }

    public partial class ExportTxtSettings
    {
        public string ExportFilePath { get; set; }
    }

    public partial class ExportPdfSettings
    {
        public string ExportFilePath { get; set; }
        public bool ExportAndPrint { get; set; }
    }
}
