using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Static rules that turn one split import line into a barrel record; each call handles one
    /// line and reports per-line errors and warnings.
    /// </summary>
    public static class ImportBarriquesRules
    {
        /// <summary>
        /// Méthode qui permet de créer une entité barrique importée à partir d'une ligne à importer
        /// </summary>
        /// <param name="ligneAImporter">Ligne à importer</param>
        /// <param name="codesBarriqueImportee">liste des codes des barriques importées déjà traitées</param>
        /// <returns>Retourne un résultat métier qui contient ou pas l'entité à importer et un message d'erreur éventuellement</returns>
        public static BusinessResult<BarriqueImportee> CreerEntiteBarriqueImportee(string[] ligneAImporter, List<string> codesBarriqueImportee)
        {
            // On créé un résultat métier qui contiendra l'entité à retourner ou des erreurs
            var resultat = new BusinessResult<BarriqueImportee>();

            // On effectue une vérification du nombre de propriété à importer
            BusinessResult<string[]> ResultatVerificationNbProprietes = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportBarrique);
            resultat.Merge(ResultatVerificationNbProprietes);

            // Fields are read by index below, so a line with the wrong field count must stop here
            // before any indexing.
            if (!ResultatVerificationNbProprietes.IsSuccess)
                return resultat;

            // On Vérifie le respect des propriétés et on récupère si c'est réussi une instance de l'entité à l'intérieur
            BusinessResult<BarriqueImportee> resultatProprietes = VerifierProprietesBarriqueImportee(ResultatVerificationNbProprietes.Value, codesBarriqueImportee);
            resultat.Merge(resultatProprietes);

            // Only a bad mandatory field or a duplicate code rejects the line; errors on optional
            // fields still let the entity through, so the caller can import it with those fields
            // reported.
            if (resultatProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) || resultatProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            { // On ajoute un message d'erreur classique pour informer l'utilisateur de l'erreur avec le numéro de ligne
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
                resultat.Value = resultatProprietes.Value;

            return resultat;
        }

        /// <summary>
        /// Méthode qui permet de construire une entité barrique importée à partir du tableau contenant
        /// les informations
        /// </summary>
        /// <param name="champs">Un tableau de String qui contient les informations du fichier CSV à importer</param>
        private static BusinessResult<BarriqueImportee> VerifierProprietesBarriqueImportee(string[] champs, List<string> codesBarriqueImportee)
        {
            var resultat = new BusinessResult<BarriqueImportee>();

            BarriqueImportee barriqueImportee = new BarriqueImportee();

            #region Propriétés

            // The code is checked first because the duplicate test below depends on whether the
            // code itself was valid.
            BusinessResult<string> resultatCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE); //code     
            barriqueImportee.Code = resultatCode.Value;

            // On vérifie que son code n'a pas été rencontré dans les précédentes barriques importées
            if (!resultatCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && codesBarriqueImportee.Exists(x => string.Equals(x, barriqueImportee.Code, System.StringComparison.OrdinalIgnoreCase)))
            {
                // A duplicate returns at once without merging the code result, so the line carries
                // only the duplicate error and no other field of it is checked.
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, barriqueImportee.Code);
                return resultat;
            }

            // Merged only after the duplicate test, so a duplicated line never shows the code's
            // own messages.
            resultat.Merge(resultatCode);

            // On vérifie que si l'entreprise a été renseignée, elle est renseignée correctement
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                BusinessResult<string> resultatEntreprise = ImportEntitesRules.VerifierProprieteCodeReference(champs[1], CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), true);
                barriqueImportee.EntrepriseCode = resultatEntreprise.Value;
                resultat.Merge(resultatEntreprise);
            }
            else
            {
                // A blank company becomes an empty string, not null, so the record always has a
                // value here.
                barriqueImportee.EntrepriseCode = string.Empty;
            }

            // On vérifie que si le lieu a été renseigné, il est renseigné correctement
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[2]))
            {
                BusinessResult<string> resultatLieu = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), true);
                barriqueImportee.LieuCode = resultatLieu.Value;
                resultat.Merge(resultatLieu);
            }
            else
            {
                barriqueImportee.LieuCode = string.Empty;
            }

            // The building is checked even when blank, unlike the company and place above, and
            // uses the same size limit as the place.
            BusinessResult<string> resultatBatiment = ImportEntitesRules.VerifierProprieteCodeReference(champs[3], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeBatiment"), false); //Code du batiment
            barriqueImportee.BatimentCode = resultatBatiment.Value;
            resultat.Merge(resultatBatiment);

            // On vérifie que si le modele de barrique a été renseigné, il est renseigné correctement
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[4]))
            {
                // When blank, the barrel model code is left unset rather than set to an empty
                // string.
                BusinessResult<string> resultatProduit = ImportEntitesRules.VerifierProprieteCodeReference(champs[4], CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeModeleBarrique"), true);
                barriqueImportee.ModeleBarriqueCode = resultatProduit.Value;
                resultat.Merge(resultatProduit);
            }

            // On vérifie que la date d'utilisation est correcte si elle est renseignée, sinon elle prend la date 5 ans avant la date du jour
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[5]))
            {
                // A blank first-use date defaults to five years before today; for example, an
                // import run on 15 March 2024 stores 15 March 2019.
                barriqueImportee.DtPremUti = System.DateTime.Today.AddYears(-5);
            }
            else
            {
                BusinessResult<System.DateTime?> resultatDateUtilisation = ImportEntitesRules.VerifierProprieteDate(champs[5], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DatePremUtilisation"), true);
                barriqueImportee.DtPremUti = resultatDateUtilisation.Value;
                resultat.Merge(resultatDateUtilisation);
            }

            // date d'achat
            BusinessResult<System.DateTime?> resultatDateAchat = ImportEntitesRules.VerifierProprieteDate(champs[6], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateAchat"), false); //Date d'achat
            barriqueImportee.DtAchat = resultatDateAchat.Value;
            resultat.Merge(resultatDateAchat);

            // date de fabrication
            BusinessResult<System.DateTime?> resultatDateFabrication = ImportEntitesRules.VerifierProprieteDate(champs[7], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateFabrication"), false);  //Date de fabrication
            barriqueImportee.DtFabrication = resultatDateFabrication.Value;
            resultat.Merge(resultatDateFabrication);

            // date de reforme
            BusinessResult<System.DateTime?> resultatDateReforme = ImportEntitesRules.VerifierProprieteDate(champs[8], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateReforme"), false);//Date de reforme
            barriqueImportee.DtReforme = resultatDateReforme.Value;
            resultat.Merge(resultatDateReforme);

            // Copied raw first; the test below compares case-sensitively, so "neuf" is rejected
            // and cleared.
            barriqueImportee.EtatOrigineId = champs[9];

            // On vérifie que si l'état barrique est renseigné, il soit égal à NEUF ou à OCCAS sinon on le met à null
            if (!barriqueImportee.EtatOrigineId.Equals("NEUF") && !barriqueImportee.EtatOrigineId.Equals("OCCAS") && !champs[9].IsNullOrEmpty())
            {
                barriqueImportee.EtatOrigineId = null;
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EtatOrigine"), champs[9]);
            }
            else if (champs[9].IsNullOrEmpty())
            {
                barriqueImportee.EtatOrigineId = null;
            }

            barriqueImportee.Stockage = ImportEntitesRules.ConvertionTxtEnBooleen(champs[10]);
            barriqueImportee.Vinification = ImportEntitesRules.ConvertionTxtEnBooleen(champs[11]);

            // On vérifie que si le nombre de passage de vin a été renseigné, il est de type int
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[12]))
            {
                int nombrePassageVin;
                // On a failed parse TryParse sets the out value to 0, so after the error the
                // record still stores 0 passes.
                if (!System.Int32.TryParse(champs[12], out nombrePassageVin))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbPassagesVins"), champs[12]);
                }

                barriqueImportee.NbPassagesVins = nombrePassageVin;
            }

            // On vérifie que si le tiers a été renseigné, il l'a été correctement
            BusinessResult<string> resultatFournisseur = ImportEntitesRules.VerifierProprieteCodeReference(champs[13], Lanlavik.GC.Common.CommonCst.TailleDonnees.CODE_TIERS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFournisseur"), false);
            barriqueImportee.FournisseurCode = resultatFournisseur.Value;
            resultat.Merge(resultatFournisseur);

            // Observations de la barrique
            BusinessResult<string> resultatObservation = ImportEntitesRules.VerifierProprieteLibelle(champs[14], Lanlavik.GC.Common.CommonCst.TailleDonnees.OBSERVATIONS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"), false);
            barriqueImportee.Observations = resultatObservation.Value;
            resultat.Merge(resultatObservation);

            #endregion Propriétés

            // The entity is set even with errors; the caller decides from the violation kinds
            // whether to keep it.
            resultat.Value = barriqueImportee;
            return resultat;
        }
    }
}
