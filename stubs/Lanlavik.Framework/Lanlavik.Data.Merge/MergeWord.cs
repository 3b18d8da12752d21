// Stands in for the maker's Word mail merge (Lanlavik.Data.Merge.MergeWord), which drove Microsoft Word through its COM
// automation to merge a letter model with the recipients' CSV file, open the model for editing, print the merged letters
// or send them by e-mail. Word is not driven here: VerifierVersionOffice answers whether Word's automation is registered
// on this machine, and a merge, edit, print or mailing asked anyway is refused with an error in its BusinessResult.
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;

namespace Lanlavik.Data.Merge
{
    public partial class MergeWord : IDisposable
    {
        private const string Refus = "Le publipostage Word n'est pas disponible sur ce poste.";

        /// <summary>A merge; visible when Word is to be shown to the user.</summary>
        public MergeWord(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; private set; }

        /// <summary>True when Word's automation is registered on this machine.</summary>
        public bool VerifierVersionOffice()
        {
            return Type.GetTypeFromProgID("Word.Application", false) != null;
        }

        /// <summary>Merges the model with the recipients' CSV file.</summary>
        public void Merge(string cheminModele, string cheminFichierDonnees, out BusinessResult br)
        {
            br = Refuser();
        }

        /// <summary>Opens the model for editing, joined to the recipients' CSV file.</summary>
        public void EditModel(string cheminModele, string cheminFichierDonnees, out BusinessResult br)
        {
            br = Refuser();
        }

        /// <summary>Prints the merged letters on this printer.</summary>
        public void Print(string nomImprimante, out BusinessResult br)
        {
            br = Refuser();
        }

        /// <summary>Sends the merged letters by e-mail to the recipients, at the address of this column.</summary>
        public void InternalSendMail<T>(IEnumerable<T> destinataires, string nomColonneEMail, BusinessResult br, string sujet)
        {
            br.AddError(0, Refus);
        }

        /// <summary>Closes Word.</summary>
        public void Quit(WdSaveOptions options)
        {
        }

        public void Dispose()
        {
        }

        private static BusinessResult Refuser()
        {
            var br = new BusinessResult();
            br.AddError(0, Refus);
            return br;
        }
    }
}
