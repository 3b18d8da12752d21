// Missing from the first commit, written from its callers (part 006's contents, inventories, parameters and history imports): the
// invoicing company an import line names by its code, and the report of an imported file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportEntitesRules
    {
        /// <summary>The id of the company whose dossier code (any case) the line names; an unknown code is a warning with the
        /// line number, as the inventories import reports it, and gives Guid.Empty.</summary>
        public static BusinessResult<Guid> RecupererEntrepriseId(List<EntrepriseFacturante> listeEntreprises, string codeEntreprise, int numeroLigne)
        {
            var result = new BusinessResult<Guid>();
            EntrepriseFacturante entreprise = listeEntreprises.Find(x => string.Equals(x.Dossier.Code, codeEntreprise, StringComparison.OrdinalIgnoreCase));
            if (entreprise == null)
            {
                result.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), codeEntreprise, numeroLigne);
            }
            else
            {
                result.Value = entreprise.Id;
            }
            return result;
        }

        /// <summary>The import report of a file (part 006's history import): a message per violation or error, the file's own
        /// errors apart from each line's; an error marks the import as failed (ImportErreurs), which keeps the file from being saved.</summary>
        public static void RenseignerErreursFichierRapportErreurFichierImport(RapportErreurFichierImport rapport, BusinessResult result)
        {
            rapport.ErreursFichier.AddRange(result.Violations.Select(MessageViolation));
            MarquerErreurs(rapport, !result.IsSuccess);
        }

        public static void RenseignerErreursLigneRapportErreurFichierImport(RapportErreurFichierImport rapport, BusinessResult resultLigne, int numeroLigne)
        {
            if (resultLigne.HasViolations())
            {
                AjouterErreursLigne(rapport, resultLigne.Violations.Select(MessageViolation), numeroLigne);
                MarquerErreurs(rapport, !resultLigne.IsSuccess);
            }
        }

        public static void AjouterListeErreurLigneARapportFichierImport(RapportErreurFichierImport rapport, List<string> erreurs, int numeroLigne)
        {
            AjouterErreursLigne(rapport, erreurs, numeroLigne);
            MarquerErreurs(rapport, true);
        }

        public static void AjouterListeErreursFichierARapportFichierImport(RapportErreurFichierImport rapport, List<string> erreurs)
        {
            rapport.ErreursFichier.AddRange(erreurs);
            MarquerErreurs(rapport, true);
        }

        private static string MessageViolation(BusinessViolation violation)
        {
            string texte = ApplicationResources.Instance.GetString(violation.Message);
            return violation.Arguments == null || violation.Arguments.Length == 0 ? texte : string.Format(CultureInfo.CurrentCulture, texte, violation.Arguments);
        }

        private static void AjouterErreursLigne(RapportErreurFichierImport rapport, IEnumerable<string> erreurs, int numeroLigne)
        {
            if (!rapport.ErreursLigne.ContainsKey(numeroLigne))
            {
                rapport.ErreursLigne.Add(numeroLigne, new List<string>());
            }
            rapport.ErreursLigne[numeroLigne].AddRange(erreurs);
        }

        private static void MarquerErreurs(RapportErreurFichierImport rapport, bool enErreur)
        {
            if (enErreur)
            {
                rapport.StatutImport = StatutImportEnum.ImportErreurs;
            }
        }
    }
}
