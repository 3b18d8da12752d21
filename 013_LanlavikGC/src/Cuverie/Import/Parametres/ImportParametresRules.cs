/*
 * Holds the rules around a parameter import: which files to take, in what order to insert them,
 * and how codes read from rows become entity Ids. VerifierListeFichiers keeps only CSV files whose
 * names match the constants of CuverieCst.ImportParametres and reports the others.
 * DefinirPrioriteImportParametrage groups those file names into two insertion waves, so referenced
 * data comes before the rows pointing to it. The three Recuperer methods search caller-supplied
 * lists by code, ignoring case. They report a missing match as a warning carrying the row number,
 * not as an error.
 */
namespace Lanlavik.GC.Cuverie.Import.Parametres
{
    using System.Collections.Generic;
    using System.IO;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;

    /// <summary>
    /// Classe définissant les règles metier pour l'feature Liste parametres import
    /// </summary>
    public static class ImportParametresRules
    {
        /// <summary>
        /// Vérification les fichiers sélectionnés.
        /// </summary>
        /// <param name="listeFichiersAControler">Liste des fichiers à controler.</param>
        /// <returns><see cref="BusinessResult{List}">BusinessResult contenant une liste de fichiers autorisé à l'import.</see></returns>
        public static BusinessResult<List<FileInfo>> VerifierListeFichiers(FileInfo[] listeFichiersAControler)
        {
            BusinessResult<List<FileInfo>> resultat = new BusinessResult<List<FileInfo>>();
            List<FileInfo> listeFichiersValidee = new List<FileInfo>();
            // The accepted file names are the constant values declared in
            // CuverieCst.ImportParametres, returned as objects and compared through ToString.
            List<object> nomDesFichiers = Common.ConstanteHelper.DonnerListeConstantes(typeof(CuverieCst.ImportParametres));

            // Every file is checked and errors accumulate, so one bad file does not stop the
            // others from being accepted.
            foreach (FileInfo fichier in listeFichiersAControler)
            {
                // The extension test ignores case, so an upper-case CSV extension still counts.
                if (string.Equals(fichier.Extension, Common.CommonCst.ExtensionFichier.FichierCSV, System.StringComparison.OrdinalIgnoreCase))
                {
                    // On test si c'est un fichier pour l'import
                    if (nomDesFichiers.Exists(x => string.Equals(x.ToString(), fichier.Name, System.StringComparison.OrdinalIgnoreCase)))
                    {
                        listeFichiersValidee.Add(fichier);
                    }
                    else
                    {
                        resultat.AddError(Common.BusinessErrorKindsCommon.ErreursImport.NomFichierNonValide, Common.BusinessErrorResCommon.ErreursImport.NomFichierNonValide, fichier.Name);
                    }
                }
                else
                {
                    // Files that are not CSV are never accepted. They are ignored silently when
                    // their extension equals FichierBAK, compared here with case, or when their
                    // name matches an expected import name. Every other one gets
                    // ExtensionFichierNonValide.
                    if (!string.Equals(fichier.Extension, Common.CommonCst.ExtensionFichier.FichierBAK) &&
                        !nomDesFichiers.Exists(x => string.Equals(x.ToString(), fichier.Name, System.StringComparison.OrdinalIgnoreCase)))
                    {
                        resultat.AddError(Common.BusinessErrorKindsCommon.ErreursImport.ExtensionFichierNonValide, Common.BusinessErrorResCommon.ErreursImport.ExtensionFichierNonValide, fichier.Name);
                    }
                }
            }

            // Value is set even when errors were added, holding only the accepted files, possibly
            // none.
            resultat.Value = listeFichiersValidee;
            return resultat;
        }

        /// <summary>
        /// Définir la priorité d'import du parametrage
        /// </summary>
        /// <returns><see cref="Dictionary{int, List{string}}"/></returns>
        public static Dictionary<int, List<string>> DefinirPrioriteImportParametrage()
        {
            Dictionary<int, List<string>> dicoPrioriteImport = new Dictionary<int, List<string>>
            {
                // Les fichiers de priorité 1 sont à inserer en premier !
                { 1, new List<string>() },
            };

            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierFamArt);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierClient);
            // Les lignes des fournisseurs sont dependante des lignes de FamArt ( pointe vers un LigCliGLI ) .
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierFournisseur);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierCuvee);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierProduitVinAlc);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierPreferences);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierDepot);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierBatiment);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierModeleBarrique);
            // Les lignes des ParamTech sont dependante des lignes de Depot .
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierParamTech);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierUnite);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierMateriel);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierCritereAnalytique);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierCriteresDegust);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierStade);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierCepage);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierCollaborateurs);
            dicoPrioriteImport[1].Add(CuverieCst.ImportParametres.NomFichierLotBouteilles);

            // Les fichiers de priorité 2 sont à inserer en second !
            dicoPrioriteImport.Add(2, new List<string>());
            // Group 2 is inserted after group 1. For example, tank rows carry location and
            // building codes that RecupererLieuId and RecupererBatimentId resolve against depots
            // and buildings, whose files are in group 1.
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierCuve);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierBarrique);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierPileBarriques);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierTypesGpeContenants);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierCompoGpeContenants);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierParcelleEncepagement);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierProfilAnalytique);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierProfilsDegust);
            dicoPrioriteImport[2].Add(CuverieCst.ImportParametres.NomFichierIntrant);

            return dicoPrioriteImport;
        }

        /// <summary>
        /// Récupérer l'Access ID du Lieu à partir de son code.
        /// </summary>
        /// <param name="listeDepots">Liste des Depots.</param>
        /// <param name="lieuCode">code du lieu.</param>
        /// <param name="numeroLigne">Le numéro de la ligne.</param>
        /// <returns>l'Id du lieu sinon System.Guid.Empty.</returns>
        public static BusinessResult<System.Guid> RecupererLieuId(List<Depot> listeDepots, string lieuCode, int numeroLigne)
        {
            // Only this lookup checks its list for null; the building and supplier lookups use
            // their lists directly.
            Lanlavik.Requires.NotNull(listeDepots, "listeDepots");
            BusinessResult<System.Guid> resultat = new BusinessResult<System.Guid>();
            // Guid.Empty, not null, is what comes back when no usable location is found.
            System.Guid lieuId = System.Guid.Empty;

            // Find returns the first depot whose code matches, ignoring case. A blank lieuCode is
            // searched like any other code, with no early exit.
            Depot depot = listeDepots.Find(x => string.Equals(x.Code, lieuCode, System.StringComparison.OrdinalIgnoreCase));
            if (depot is null)
            {
                // An unknown code gives a ProprieteObligatoireNonExistante warning carrying the
                // label, the code and numeroLigne; Value stays Guid.Empty.
                resultat.AddWarning(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, Common.BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), lieuCode, numeroLigne);
            }
            else if (depot.EstLieuCuverie)
            {
                lieuId = depot.Id;
            }
            else
            {
                resultat.AddWarning(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, Cuverie.BusinessErrorResCuverie.ImportCuverie.DepotNonLieuCuverie, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), lieuCode, numeroLigne);
            }

            resultat.Value = lieuId;
            return resultat;
        }

        /// <summary>
        /// Récupérer l'Access ID du Batiment à partir de son code.
        /// </summary>
        /// <param name="listeBatiments">Liste des Batiments.</param>
        /// <param name="batimentCode">code du Batiment.</param>
        /// <param name="numeroLigne">Le numéro de la ligne.</param>
        /// <returns>l'Id du Batiment sinon null.</returns>
        public static BusinessResult<System.Guid?> RecupererBatimentId(List<Cuverie.Parametres.Batiment> listeBatiments, string batimentCode, int numeroLigne)
        {
            // Unlike RecupererLieuId, the result type is nullable and null means no building.
            BusinessResult<System.Guid?> resultat = new BusinessResult<System.Guid?>();
            System.Guid? batimentId = null;

            // A blank or whitespace-only code returns null with no warning. An unknown code gives
            // a ProprieteNonObligatoireNonExistante warning and also null, so Value alone cannot
            // tell the two apart.
            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(batimentCode))
            {
                // The first building whose code matches, ignoring case, supplies the Id.
                Cuverie.Parametres.Batiment batiment = listeBatiments.Find(x => string.Equals(x.Code, batimentCode, System.StringComparison.OrdinalIgnoreCase));
                if (batiment is null)
                {
                    resultat.AddWarning(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireNonExistante, Common.BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeBatiment"), batimentCode, numeroLigne);
                }
                else
                {
                    batimentId = batiment.Id;
                }
            }

            resultat.Value = batimentId;

            return resultat;
        }

        /// <summary>
        /// Récupérer l'Access ID du Fournisseur à partir de son code.
        /// </summary>
        /// <param name="listeFournisseursExistants">Liste des Fournisseurs.</param>
        /// <param name="fournisseurCode">code du Fournisseur.</param>
        /// <param name="numeroLigne">Le numéro de la ligne.</param>
        /// <returns>l'Id du Fournisseur sinon null.</returns>
        public static BusinessResult<System.Guid?> RecupererFournisseurId(List<Fournisseur> listeFournisseursExistants, string fournisseurCode, int numeroLigne)
        {
            // Follows the same pattern as RecupererBatimentId: a blank code gives null silently,
            // an unknown code gives null plus a warning with numeroLigne, and a found code gives
            // the supplier's Id.
            BusinessResult<System.Guid?> resultat = new BusinessResult<System.Guid?>();
            System.Guid? fournisseurId = null;

            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(fournisseurCode))
            {
                // The list is searched without a null check, and the first case-insensitive code
                // match wins.
                Fournisseur fournisseur = listeFournisseursExistants.Find(x => string.Equals(x.Code, fournisseurCode, System.StringComparison.OrdinalIgnoreCase));
                if (fournisseur is null)
                {
                    resultat.AddWarning(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireNonExistante, Common.BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFournisseur"), fournisseurCode, numeroLigne);
                }
                else
                {
                    fournisseurId = fournisseur.Id;
                }
            }

            resultat.Value = fournisseurId;

            return resultat;
        }
    }
}
