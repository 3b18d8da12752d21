/*
 * Turns one split CSV row into a BatimentImporte, returned inside a BusinessResult with every
 * message gathered along the way. CreerEntiteBatimentImporte first checks the row shape with
 * ImportEntitesRules.VerifierLigne. It then hands the fields to VerifierProprietesBatimentImporte,
 * which reads them in column order: code, name, location code, DtPremUti, DtReforme and
 * observations. The caller supplies the codes already taken, and nothing in this class adds to
 * that list.
 */
namespace Lanlavik.GC.Cuverie.Import.Parametres
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Import;

    /// <summary>
    /// Classe définissant les règles metier pour l'feature Import batiment
    /// </summary>
    public static class ImportBatimentsRules
    {
        /// <summary>
        /// A partir d'une ligne de format type BATITURE;BATI TURENNE; le résultat est un objet de type Batiment.
        /// </summary>
        /// <param name="ligneAImporter">Tableau de ligne à importer</param>
        /// <returns><see cref="BatimentImporte"/>Le batiment à importé.</returns>
        public static BusinessResult<BatimentImporte> CreerEntiteBatimentImporte(string[] ligneAImporter, System.Collections.Generic.List<string> codesBatimentImporte)
        {
            // Collects the messages of both stages, so the caller gets row-shape and field
            // problems in one result.
            BusinessResult<BatimentImporte> resultatBatimentImporte = new BusinessResult<BatimentImporte>();

            // VerifierLigne is given the expected field count for a building row; on success its
            // Value holds the fields that the property checks read by index.
            BusinessResult<string[]> resultatChampsLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportBatiment);
            resultatBatimentImporte.Merge(resultatChampsLigne);

            // Returning here keeps VerifierProprietesBatimentImporte from indexing fields 0 to 5
            // of a row whose shape was rejected.
            if (!resultatChampsLigne.IsSuccess)
            {
                return resultatBatimentImporte;
            }

            BusinessResult<BatimentImporte> resultatBatProprietes = VerifierProprietesBatimentImporte(resultatChampsLigne.Value, codesBatimentImporte);
            resultatBatimentImporte.Merge(resultatBatProprietes);

            // Only these two violation kinds add ImportLigneErreur and withhold the building; any
            // other message from the property checks is kept while the building is still returned
            // as Value.
            if (resultatBatProprietes.HasViolations(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                || resultatBatProprietes.HasViolations(Common.BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                resultatBatimentImporte.AddError(Common.BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, Common.BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                resultatBatimentImporte.Value = resultatBatProprietes.Value;
            }

            return resultatBatimentImporte;
        }

        /// <summary>
        /// Builds the building field by field, merging each field's result as soon as it is read so
        /// one row can report several bad columns at once.
        /// </summary>
        private static BusinessResult<BatimentImporte> VerifierProprietesBatimentImporte(string[] champs, System.Collections.Generic.List<string> codesBatimentImporte)
        {
            BusinessResult<BatimentImporte> resultatBatimentImporte = new BusinessResult<BatimentImporte>();
            BatimentImporte batimentImporte = new BatimentImporte();

            BusinessResult<string> resultatBatCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE);
            batimentImporte.Code = resultatBatCode.Value;
            // The duplicate test runs only when the code passed its mandatory check, and it
            // ignores case, so BAT1 against an existing bat1 is reported as CodeIdentiqueMultiple.
            if (!resultatBatCode.HasViolations(Common.BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && codesBatimentImporte.Exists(x => string.Equals(x, batimentImporte.Code, System.StringComparison.OrdinalIgnoreCase)))
            {
                // Leaving early skips the remaining columns, leaves Value unassigned and does not
                // merge the code's own result.
                resultatBatimentImporte.AddError(Common.BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, Common.BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, batimentImporte.Code);
                return resultatBatimentImporte;
            }

            resultatBatimentImporte.Merge(resultatBatCode);

            BusinessResult<string> resultatBatNom = ImportEntitesRules.VerifierProprieteLibelle(champs[1], CuverieCst.TailleDonnees.NOM_BATIMENT, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Nom"), true);
            batimentImporte.Nom = resultatBatNom.Value;
            resultatBatimentImporte.Merge(resultatBatNom);

            // A blank or whitespace-only location code is not validated and is stored as an empty
            // string.
            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(champs[2]))
            {
                BusinessResult<string> resultatBatLieuCode = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), true);
                batimentImporte.LieuCode = resultatBatLieuCode.Value;
                resultatBatimentImporte.Merge(resultatBatLieuCode);
            }
            else
            {
                batimentImporte.LieuCode = string.Empty;
            }

            BusinessResult<System.Nullable<System.DateTime>> resultatBatDtPremUti = ImportEntitesRules.VerifierProprieteDate(champs[3], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DatePremUtilisation"), false);
            batimentImporte.DtPremUti = resultatBatDtPremUti.Value;
            resultatBatimentImporte.Merge(resultatBatDtPremUti);

            BusinessResult<System.Nullable<System.DateTime>> resultatBatDtReforme = ImportEntitesRules.VerifierProprieteDate(champs[4], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateReforme"), false);
            batimentImporte.DtReforme = resultatBatDtReforme.Value;
            resultatBatimentImporte.Merge(resultatBatDtReforme);

            BusinessResult<string> resultatBatObs = ImportEntitesRules.VerifierProprieteLibelle(champs[5], Common.CommonCst.TailleDonnees.OBSERVATIONS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"), false);
            batimentImporte.Observations = resultatBatObs.Value;
            resultatBatimentImporte.Merge(resultatBatObs);

            // Value is assigned even when some fields failed; the caller decides from the
            // violation kinds whether to keep the building.
            resultatBatimentImporte.Value = batimentImporte;

            return resultatBatimentImporte;
        }
    }
}
