// GC's own module base (Lanlavik GC client), missing from the first commit, written from its callers (part 015's
// contributors' and inventories' imports): a module that imports files and keeps the report of what it met, one
// message a file (its errors, and its lines' errors by line number), as RapportImportUIRules writes it.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common.Import
{
    public abstract partial class GestRapportImportModule : UICustomModule<ParamMessageRapportErreurUI>
    {
        protected GestRapportImportModule()
        {
            Entity = new ParamMessageRapportErreurUI();
        }

        /// <summary>The report's messages, one a file imported.</summary>
        public List<MessageRapportErreurUI> ListeMessagesErreurs
        {
            get { return Entity.ListeMessagesErreurs; }
        }

        /// <summary>Adds an error of the file's line to its message (created in error if the file has none yet).</summary>
        public static void AjouterMessageErreurLigne(List<MessageRapportErreurUI> listeMessages, string libelleFichier, int numeroLigne, string message)
        {
            MessageRapportErreurUI messageFichier = DonnerMessageFichierEnErreur(listeMessages, libelleFichier);
            List<string> erreurs;
            if (!messageFichier.ErreursLigne.TryGetValue(numeroLigne, out erreurs))
            {
                erreurs = new List<string>();
                messageFichier.ErreursLigne.Add(numeroLigne, erreurs);
            }
            erreurs.Add(message);
        }

        /// <summary>Adds an error of the whole file to its message (created in error if the file has none yet).</summary>
        public static void AjouterMessageErreurFichier(List<MessageRapportErreurUI> listeMessages, string libelleFichier, string message)
        {
            DonnerMessageFichierEnErreur(listeMessages, libelleFichier).ErreursFichier.Add(message);
        }

        private static MessageRapportErreurUI DonnerMessageFichierEnErreur(List<MessageRapportErreurUI> listeMessages, string libelleFichier)
        {
            MessageRapportErreurUI messageFichier = listeMessages.FirstOrDefault(m => string.Equals(m.Libelle, libelleFichier));
            if (messageFichier == null)
            {
                messageFichier = new MessageRapportErreurUI { Libelle = libelleFichier };
                listeMessages.Add(messageFichier);
            }
            messageFichier.StatutImport = StatutImportEnum.Erreur;
            return messageFichier;
        }
    }
}
