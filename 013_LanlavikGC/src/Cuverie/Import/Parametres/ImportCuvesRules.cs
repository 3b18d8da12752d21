/*
 * Turns one split CSV row into a CuveImportee to import, in the same two steps as the building
 * import. First comes a row-shape check against the expected field count. Then
 * VerifierProprietesCuveImportee reads sixteen columns, from the code down to the observations,
 * merging each field result into one BusinessResult. Several blank columns get defaults instead of
 * errors. Apart from a bad row shape, only a mandatory-field failure or a code already in the
 * caller's list withholds the tank; other problems are reported while the tank is still returned.
 */
namespace Lanlavik.GC.Cuverie.Import.Parametres
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Import;

    /// <summary>
    /// Classe définissant les règles métier pour l'feature Import parametres cuves
    /// </summary>
    public static class ImportCuvesRules
    {
        /// <summary>
        /// A partir d'une ligne de format type CV10;CUVE INOX 10HL; ;BATITURE;10;CUVE INOX;VINI INOX;SANS;OCCAS;10;04/04/2000;10/10/2010;01/01/2005;0;0;A0055555;
        /// le résultat est un objet de type CuveImportee.
        /// </summary>
        /// <param name="ligneAImporter">Tableau de ligne à importer</param>
        /// <returns><see cref="CuveImportee"/>La cuve à importé.</returns>
        public static BusinessResult<CuveImportee> CreerEntiteCuveImportee(string[] ligneAImporter, System.Collections.Generic.List<string> codesCuveImportee)
        {
            BusinessResult<CuveImportee> resultatCuveImportee = new BusinessResult<CuveImportee>();

            // On success, the Value of VerifierLigne holds the fields that the property checks
            // read by index.
            BusinessResult<string[]> resultatChampsLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportCuve);
            resultatCuveImportee.Merge(resultatChampsLigne);

            // Returning before the property checks keeps them from indexing fields 0 to 15 of a
            // row whose shape was rejected.
            if (!resultatChampsLigne.IsSuccess)
            {
                return resultatCuveImportee;
            }

            BusinessResult<CuveImportee> resultatCuveProprietes = VerifierProprietesCuveImportee(resultatChampsLigne.Value, codesCuveImportee);
            resultatCuveImportee.Merge(resultatCuveProprietes);

            // The height and origin-state faults added in this class are
            // ProprieteNonObligatoireIncorrecte, so on their own they never withhold the tank.
            // They only leave Hauteur at 0 or EtatOrigineId null.
            if (resultatCuveProprietes.HasViolations(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                || resultatCuveProprietes.HasViolations(Common.BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                resultatCuveImportee.AddError(Common.BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, Common.BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                resultatCuveImportee.Value = resultatCuveProprietes.Value;
            }

            return resultatCuveImportee;
        }

        /// <summary>
        /// A partir d'un tableau de propriétés issues de la lecture d'une ligne de cuve,
        /// renvoie un objet CuveImportee si l'ensemble des proprietes sont valides ( Dto tests validation )
        /// </summary>
        /// <param name="champs">Tableau de proprietes à tester.</param>
        /// <param name="codesCuveImportee">Code des cuves.</param>
        /// <returns><see cref="CuveImportee"/>La cuve à importé.</returns>
        private static BusinessResult<CuveImportee> VerifierProprietesCuveImportee(string[] champs, System.Collections.Generic.List<string> codesCuveImportee)
        {
            // Each field result is merged as soon as it is read, so a single row can report
            // several bad columns together.
            BusinessResult<CuveImportee> resultatCuveImportee = new BusinessResult<CuveImportee>();
            CuveImportee cuveImportee = new CuveImportee();

            // Champ 1 : CNTCODE  
            BusinessResult<string> resultatCuveCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            cuveImportee.Code = resultatCuveCode.Value;

            // The duplicate test runs only when the code passed its mandatory check and ignores
            // case, so CV10 collides with an existing cv10; the list itself is not changed here.
            if (!resultatCuveCode.HasViolations(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                  && codesCuveImportee.Exists(x => string.Equals(x, cuveImportee.Code, System.StringComparison.OrdinalIgnoreCase)))
            {
                // Leaving early skips every other column, leaves Value unassigned and does not
                // merge the code's own result.
                resultatCuveImportee.AddError(Common.BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, Common.BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, cuveImportee.Code);
                return resultatCuveImportee;
            }

            resultatCuveImportee.Merge(resultatCuveCode);

            // Champ 2 : ENTREPCODE
            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                BusinessResult<string> resultatCuveEntCode = ImportEntitesRules.VerifierProprieteCodeReference(champs[1], CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), true);
                cuveImportee.EntrepriseCode = resultatCuveEntCode.Value;
                resultatCuveImportee.Merge(resultatCuveEntCode);
            }
            else
            {
                cuveImportee.EntrepriseCode = string.Empty;
            }

            // Champ 3 : LIEUCODE
            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(champs[2]))
            {
                // The location code is limited by CODE_BATIMENT_TAILLE, the same size used for
                // building codes; a blank one is stored as an empty string.
                BusinessResult<string> resultatCuveLieuCode = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), true);
                cuveImportee.LieuCode = resultatCuveLieuCode.Value;
                resultatCuveImportee.Merge(resultatCuveLieuCode);
            }
            else
            {
                cuveImportee.LieuCode = string.Empty;
            }

            // Champ 4 : BATCODE
            BusinessResult<string> resultatCuveBatCode = ImportEntitesRules.VerifierProprieteCodeReference(champs[3], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeBatiment"), false);
            cuveImportee.BatimentCode = resultatCuveBatCode.Value;
            resultatCuveImportee.Merge(resultatCuveBatCode);

            // Champ 5 : CAPACITE
            BusinessResult<decimal> resultatCuveCapacite = ImportEntitesRules.VerifierProprieteCapacite(champs[4]);
            cuveImportee.Capacite = resultatCuveCapacite.Value;
            resultatCuveImportee.Merge(resultatCuveCapacite);

            // Champ 6 : TPCONTLIB
            cuveImportee.TypeCuveLibelle = champs[5];
            // A blank type is replaced by the localized NonRenseigne resource text and skips
            // validation, so a missing type adds no message.
            if (Common.StringHelperGc.IsNullOrEmptyWithTrim(cuveImportee.TypeCuveLibelle))
            {
                cuveImportee.TypeCuveLibelle = ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NonRenseigne");
            }
            else
            {
                BusinessResult<string> resultatCuveTypeLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[5], Common.CommonCst.TailleDonnees.LIBELLE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeCuve"), true);
                cuveImportee.TypeCuveLibelle = resultatCuveTypeLibelle.Value;
                resultatCuveImportee.Merge(resultatCuveTypeLibelle);
            }

            // Champ 7 : MODELELIB
            BusinessResult<string> resultatCuveModelLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[6], Common.CommonCst.TailleDonnees.LIBELLE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleCuve"), false);
            cuveImportee.ModeleCuveLibelle = resultatCuveModelLibelle.Value;
            resultatCuveImportee.Merge(resultatCuveModelLibelle);

            // Champ 8 : FROIDLIB
            BusinessResult<string> resultatCuveFroidLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[7], Common.CommonCst.TailleDonnees.LIBELLE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeFroid"), false);
            cuveImportee.TypeFroidLibelle = resultatCuveFroidLibelle.Value;
            resultatCuveImportee.Merge(resultatCuveFroidLibelle);

            // Champ 9 : HAUTEUR
            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(champs[8]))
            {
                int valHauteurInt;
                // int.TryParse uses the current culture and sets valHauteurInt to 0 when it fails.
                // So 12a adds a ProprieteNonValide error and still stores Hauteur = 0, while 12
                // stores 12.
                if (!int.TryParse(champs[8], out valHauteurInt))
                {
                    resultatCuveImportee.AddError(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, Common.BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Hauteur"), champs[8]);
                }

                cuveImportee.Hauteur = valHauteurInt;
            }

            // Champ 10 : DT1UTI
            if (Common.StringHelperGc.IsNullOrEmptyWithTrim(champs[9]))
            {
                // A blank first-use date defaults to five years before the current local date,
                // taken when the row is read; a filled one goes through VerifierProprieteDate with
                // true as the last argument.
                cuveImportee.DtPremUti = System.DateTime.Today.AddYears(-5);
            }
            else
            {
                BusinessResult<System.Nullable<System.DateTime>> resultatCuveDt1Uti = ImportEntitesRules.VerifierProprieteDate(champs[9], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DatePremUtilisation"), true);
                cuveImportee.DtPremUti = resultatCuveDt1Uti.Value;
                resultatCuveImportee.Merge(resultatCuveDt1Uti);
            }

            // Champ 11 : DTREFORME
            BusinessResult<System.Nullable<System.DateTime>> resultatCuveDtReforme = ImportEntitesRules.VerifierProprieteDate(champs[10], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateReforme"), false);
            cuveImportee.DtReforme = resultatCuveDtReforme.Value;
            resultatCuveImportee.Merge(resultatCuveDtReforme);

            // Champ 12 : CETAT (cf. fonction VerifierContenant dans CreationParamCuveViewModel) .
            cuveImportee.EtatOrigineId = champs[11];
            // Only NEUF and OCCAS are accepted, compared exactly and with case. So occas gets
            // EtatOrigineId null and an error quoting the original text.
            if (!cuveImportee.EtatOrigineId.Equals("NEUF") && !cuveImportee.EtatOrigineId.Equals("OCCAS") && !cuveImportee.EtatOrigineId.IsNullOrEmpty())
            {  // Attention au cas où la propriété n'est pas renseignée ( NULL ) .
                cuveImportee.EtatOrigineId = null;
                resultatCuveImportee.AddError(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, Common.BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.EtatOrigine"), champs[11]);
            }
            else if (cuveImportee.EtatOrigineId.IsNullOrEmpty())
            {  // C'est le seul cas valide où la propriété peut avoir une valeur nulle ( Check SQL ).  
                cuveImportee.EtatOrigineId = null;
            }

            // Champ 13 : BSTOCKAG
            cuveImportee.Stockage = Common.Import.ImportEntitesRules.ConvertionTxtEnBooleen(champs[12]);

            // Champ 14 : BVINICUVE
            cuveImportee.Vinification = Common.Import.ImportEntitesRules.ConvertionTxtEnBooleen(champs[13]);

            // Champ 15 : FOUR
            BusinessResult<string> resultatCuveFour = ImportEntitesRules.VerifierProprieteCodeReference(champs[14], Common.CommonCst.TailleDonnees.CODE_TIERS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFournisseur"), false);
            cuveImportee.FournisseurCode = resultatCuveFour.Value;
            resultatCuveImportee.Merge(resultatCuveFour);

            // Champ 16 : OBSERVATIONS
            BusinessResult<string> resultatCuveObs = ImportEntitesRules.VerifierProprieteLibelle(champs[15], Common.CommonCst.TailleDonnees.OBSERVATIONS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"), false);
            cuveImportee.Observations = resultatCuveObs.Value;
            resultatCuveImportee.Merge(resultatCuveObs);

            // Value is assigned even when fields failed; CreerEntiteCuveImportee decides from the
            // violation kinds whether to keep it.
            resultatCuveImportee.Value = cuveImportee;

            return resultatCuveImportee;
        }
    }
}
