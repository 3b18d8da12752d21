// GC's own UI rules (Lanlavik GC client), missing from the first commit: written from their caller, the
// customer/supplier import wizard (AssistantImportTiersModule), which turns each line of the source file into a
// customer or supplier record of the screen, in the file's order, the line's import error kept on the record.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Tiers.Rules
{
    public static partial class ImportTiersUIRules
    {
        /// <summary>
        /// Reads the engine's source file (its header line skipped when it has one; a relative path is taken from the
        /// application's folder) and gives one customer/supplier record a line, through the import rules' line
        /// transformation, with the taxes of the dossier that the annex data holds. A line that the rules could not
        /// read keeps its error in ErreurImport. The file's IO errors go to the caller.
        /// </summary>
        public static IEnumerable<ClientFournisseurUI> TransformerFichierCsvEnClientFournisseur(string cheminApplication, ImportDonneesManager moteurImport,
            IObjectProvider moduleAppelant, ImportTiersAnnexes importTiersAnnexes, TypeTiersEnum typeTiers)
        {
            Requires.NotNull(moteurImport, "moteurImport");
            Requires.NotNull(importTiersAnnexes, "importTiersAnnexes");
            var resultat = new List<ClientFournisseurUI>();
            string chemin = moteurImport.CheminFichier;
            if (!string.IsNullOrEmpty(cheminApplication) && !string.IsNullOrEmpty(chemin) && !Path.IsPathRooted(chemin))
            {
                chemin = Path.Combine(cheminApplication, chemin);
            }
            var fournisseur = moduleAppelant == null ? null : new FournisseurDonneesImportTiersUI(moduleAppelant);
            string paysAppli = InfosAppliUIContext.DefaultContext.PaysAppli;
            using (var lecteur = new CSVDataReader(chemin, CultureInfo.CurrentCulture, Encoding.Default))
            {
                lecteur.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;
                if (moteurImport.AvecEnTete)
                {
                    lecteur.Read();
                }
                int numLigne = 1;
                while (lecteur.Read())
                {
                    TiersAImporter tiers = ImportTiersRules.AppliquerTransformationLigneSource(lecteur, importTiersAnnexes, moteurImport, paysAppli, typeTiers, fournisseur, numLigne);
                    tiers.NumeroLigne = numLigne;
                    numLigne++;
                    ClientFournisseurUI clientFournisseur;
                    if (tiers is FournisseurAImporter)
                    {
                        clientFournisseur = ClientFournisseurTransformation.FournisseurVersClientFournisseurUI(
                            ImportTiersTransformation.FournisseurAImporterVersFournisseurSaisie((FournisseurAImporter)tiers), importTiersAnnexes.DicoTaxesParCode.Values);
                    }
                    else
                    {
                        clientFournisseur = ClientFournisseurTransformation.ClientVersClientFournisseurUI(
                            ImportTiersTransformation.ClientAImporterVersClientSaisie((ClientAImporter)tiers), importTiersAnnexes.DicoTaxesParCode.Values);
                    }
                    clientFournisseur.ErreurImport = tiers.ErreurImport;
                    resultat.Add(clientFournisseur);
                }
            }
            return resultat;
        }
    }
}
