// GC's own UI entity (Lanlavik GC client), missing from the first commit, written from its caller: the parameter with which
// the third-party import wizard opens the column-adding form (SaisieAjoutChampForm, part 015): the column to add, which
// the form edits, and the columns the file already has, against which its name is checked and numbered.
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Import
{
    public class ParamAjoutColonneUI
    {
        /// <summary>La colonne à ajouter.</summary>
        public ColonneUI Colonne { get; set; }

        /// <summary>Les colonnes déjà présentes.</summary>
        public List<ColonneUI> ListeColonne { get; set; } = new List<ColonneUI>();
    }
}
