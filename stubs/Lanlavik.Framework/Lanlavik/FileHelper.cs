// Stands in for the maker's Lanlavik.FileHelper: a file (a PDF help, a generated register) opened with the program the
// system associates with it.
using System.Diagnostics;

namespace Lanlavik
{
    public static partial class FileHelper
    {
        public static void OpenFileWithShell(string chemin)
        {
            Process.Start(new ProcessStartInfo(chemin) { UseShellExecute = true });
        }
    }
}
