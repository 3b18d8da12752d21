// Stands in for the maker's file dialogs (Lanlavik.Windows.FileDialog.SelectFile): the system's open-file dialog, whose chosen
// paths come back in a BusinessResult (no value when the user closes it without choosing).
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Windows
{
    public static partial class FileDialog
    {
        /// <summary>Asks for one file (or several) from this folder; the title is the text of a resource key (or the text itself).</summary>
        public static BusinessResult<IEnumerable<string>> SelectFile(string dossierInitial, bool multiSelection, string titre, string filtre = null)
        {
            var dialogue = new Microsoft.Win32.OpenFileDialog
            {
                Multiselect = multiSelection,
                Title = ApplicationResources.Instance.GetString(titre),
            };
            if (!string.IsNullOrEmpty(dossierInitial))
            {
                dialogue.InitialDirectory = dossierInitial;
            }
            if (!string.IsNullOrEmpty(filtre))
            {
                dialogue.Filter = filtre;
            }
            var result = new BusinessResult<IEnumerable<string>>();
            if (dialogue.ShowDialog() == true)
            {
                result.Value = dialogue.FileNames;
            }
            return result;
        }
    }
}
