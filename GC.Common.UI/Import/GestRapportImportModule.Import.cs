// GC's own module base (Lanlavik GC client), missing from the first commit, written from its callers (part 015's
// inventories' import): the journal context an import writes its event with, the buttons of the question that launches
// an import, the folder of an import and its warning when no file is there, and the hand-over of an import's errors and warnings to the report.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common.Import
{
    public abstract partial class GestRapportImportModule
    {
        /// <summary>The folder of the open file's imports of that kind (NomDossier...), under the program's imports folder.</summary>
        protected static DirectoryInfo DonnerRepertoireImport(string nomDossier)
        {
            return new DirectoryInfo(Path.Combine(((Lanlavik.Progiciel.Windows.Application)Lanlavik.Progiciel.Windows.Application.Current).ProgramPath,
                Path.Combine(CommonCst.DossierImport.NomDossierRacineImports, Path.Combine(InfosDossierUIContext.DefaultContext.CodeDossier ?? string.Empty, nomDossier))));
        }

        /// <summary>Warns that there is no file to import.</summary>
        protected static void AvertirAucunFichierAImporter()
        {
            Lanlavik.Windows.DialogBox.Warning(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.AucunFichierAImporter"));
        }

        /// <summary>The journal context of the open file and the connected user.</summary>
        protected ContexteJournal ContexteJournal
        {
            get { return JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current); }
        }

        /// <summary>The button that launches the import (the question's answer Yes).</summary>
        protected DialogButtonDescription BoutonLancerImport
        {
            get
            {
                return new DialogButtonDescription
                {
                    Button = DialogHostFlags.Yes,
                    Content = Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.BoutonLancerImport"),
                    IsDefault = true,
                    WindowDialogResult = true,
                };
            }
        }

        /// <summary>The button that leaves without importing (the question's answer Cancel).</summary>
        protected DialogButtonDescription BoutonQuitter
        {
            get
            {
                return new DialogButtonDescription
                {
                    Button = DialogHostFlags.Cancel,
                    Content = Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.BoutonQuitter"),
                    IsCancel = true,
                    WindowDialogResult = false,
                };
            }
        }

        /// <summary>
        /// Puts the errors and warnings of the file's import into its message of the report: an error puts the file in
        /// error, a warning alone leaves it partly imported. Gives what is left to show once they are in the report: a
        /// result without them.
        /// </summary>
        protected static BusinessResult TraitementErreursApresImport(List<MessageRapportErreurUI> listeMessages, BusinessResult resultat, string libelleFichier)
        {
            if (resultat == null)
            {
                return new BusinessResult();
            }
            foreach (BusinessViolation violation in resultat.Violations.Where(v => v.Level == BusinessViolationLevel.Error))
            {
                AjouterMessageErreurFichier(listeMessages, libelleFichier, violation.Message);
            }
            foreach (BusinessViolation violation in resultat.Violations.Where(v => v.Level == BusinessViolationLevel.Warning))
            {
                MessageRapportErreurUI messageFichier = listeMessages.FirstOrDefault(m => string.Equals(m.Libelle, libelleFichier));
                if (messageFichier == null)
                {
                    messageFichier = new MessageRapportErreurUI { Libelle = libelleFichier };
                    listeMessages.Add(messageFichier);
                }
                if (messageFichier.StatutImport != StatutImportEnum.Erreur)
                {
                    messageFichier.StatutImport = StatutImportEnum.Partiel;
                }
                messageFichier.ErreursFichier.Add(violation.Message);
            }
            return new BusinessResult();
        }
    }
}
