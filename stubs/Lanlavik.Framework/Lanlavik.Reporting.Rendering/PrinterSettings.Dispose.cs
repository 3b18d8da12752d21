// Stands in for the maker's printer settings (Lanlavik.Reporting.Rendering.PrinterSettings) as a disposable, as the migration
// report's print (015) holds them in a using block: they hold nothing to release here.
using System;

namespace Lanlavik.Reporting.Rendering
{
    public partial class PrinterSettings : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
