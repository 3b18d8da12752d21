// Stands in for the maker's folder dialog (Lanlavik.Windows.FileDialog.SelectFolder): the system's dialog, in which the user
// opens the folder wanted and confirms; the folder comes back in a BusinessResult (no value when the dialog is closed).
using System.IO;
using Lanlavik.Data;

namespace Lanlavik.Windows
{
    public static partial class FileDialog
    {
        public static BusinessResult<DirectoryInfo> SelectFolder()
        {
            var dialogue = new Microsoft.Win32.SaveFileDialog
            {
                FileName = "Dossier",
                CheckPathExists = true,
                OverwritePrompt = false,
                ValidateNames = false,
            };
            var result = new BusinessResult<DirectoryInfo>();
            if (dialogue.ShowDialog() == true)
            {
                result.Value = new DirectoryInfo(Path.GetDirectoryName(dialogue.FileName));
            }
            return result;
        }
    }
}
