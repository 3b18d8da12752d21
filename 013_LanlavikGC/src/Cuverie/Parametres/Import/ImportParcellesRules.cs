/*
 * Turns one split line of a parcel import text into a ParcelleImportee, wrapped in a
 * BusinessResult that gathers every validation message. CreerEntiteParcelleImportee first checks
 * the line shape through ImportEntitesRules.VerifierLigne, then routes on the type marker in the
 * first column. Lines marked p go to VerifierProprietesParcelleImportee, lines marked e are passed
 * over with no entity and no error, and any other marker is reported. The caller supplies the
 * codes already imported, which are read here to reject duplicates, and the caller gets a
 * line-level error whenever a blocking violation is found.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Classe regroupant les méthodes utilisées pour la gestion des imports des parcelles
    /// </summary>
    public static class ImportParcellesRules
    {
        /// <summary>
        /// Crée une entité ParcelleImportee à partir de la ligne
        /// </summary>
        /// <param name="ligneAImporter">ligne du txt à importer</param>
        /// <param name="codesParcelleImportee">liste des codes des parcelles déjà importées</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult<ParcelleImportee> CreerEntiteParcelleImportee(string[] ligneAImporter, List<string> codesParcelleImportee)
        {
            BusinessResult<ParcelleImportee> ret = new BusinessResult<ParcelleImportee>();
            BusinessResult<string[]> retVerifierLignes = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportParcelleEncepagement);
            ret.Merge(retVerifierLignes);
            // When the line shape is rejected, no column is read; the caller gets only the merged
            // messages and no entity.
            if (!retVerifierLignes.IsSuccess)
            {
                return ret;
            }

            BusinessResult<ParcelleImportee> retCreationEntiteParcelleImportee = new BusinessResult<ParcelleImportee>();
            // Column 0 holds the record type and is compared case-insensitively, so both "P" and
            // "p" build a parcel; the parcel's own fields start at column 1.
            if (ligneAImporter[0].Equals("p", System.StringComparison.OrdinalIgnoreCase))
            {
                retCreationEntiteParcelleImportee = VerifierProprietesParcelleImportee(retVerifierLignes.Value, codesParcelleImportee);
            }
            else
            {
                // A line marked e yields no entity and no message here; only other markers reach
                // the error branches below.
                if (!ligneAImporter[0].Equals("p", System.StringComparison.OrdinalIgnoreCase) &&
                    !ligneAImporter[0].Equals("e", System.StringComparison.OrdinalIgnoreCase))
                {
                    // A blank marker is reported as an empty property, and any other text is
                    // reported as an invalid value quoted back in the message.
                    if (StringHelperGc.IsNullOrEmptyWithTrim(ligneAImporter[0]))
                    {
                        retCreationEntiteParcelleImportee.AddError(
                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                            BusinessErrorResCommon.ErreursImport.ProprieteVide,
                            ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Type"));
                    }
                    else
                    {
                        retCreationEntiteParcelleImportee.AddError(
                            BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                            BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                            ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Type"),
                            ligneAImporter[0]);
                    }
                }
            }

            ret.Merge(retCreationEntiteParcelleImportee);
            // Only these two error kinds turn the whole line into an error; other violations stay
            // merged as messages and the entity is still returned. For example, a duplicate code
            // (CodeIdentiqueMultiple) suppresses the value, whereas a message of another kind does
            // not.
            if (retCreationEntiteParcelleImportee.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                retCreationEntiteParcelleImportee.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                ret.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                ret.Value = retCreationEntiteParcelleImportee.Value;
            }

            return ret;
        }

        /// <summary>
        /// Vérifier les propriétés de l'entité à importer
        /// </summary>
        /// <param name="champs">propriétés de l'entité à importer</param>
        /// <param name="codesParcelleImportee">liste des codes des parcelles déjà importées</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult<ParcelleImportee> VerifierProprietesParcelleImportee(string[] champs, List<string> codesParcelleImportee)
        {
            BusinessResult<ParcelleImportee> ret = new BusinessResult<ParcelleImportee>();
            ParcelleImportee parcelleImportee = new ParcelleImportee();

            // The code is read from column 1 and checked against the long internal code length.
            BusinessResult<string> retVerificationCode = ImportEntitesRules.VerifierProprieteCode(champs[1], CuverieCst.TailleDonnees.CODE_INTERNE_LONG_CV_TAILLE);
            parcelleImportee.Code = retVerificationCode.Value;
            // Duplicates are only searched for when the code itself passed the mandatory check.
            // The search ignores case, so an incoming "ab12" collides with an already imported
            // "AB12". The list is only read here and is not extended.
            if (!retVerificationCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                if (codesParcelleImportee.Exists(x => string.Equals(x, parcelleImportee.Code, System.StringComparison.OrdinalIgnoreCase)))
                {
                    ret.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, parcelleImportee.Code);
                    // Returning before the code result is merged leaves the entity unset and
                    // carries only the duplicate error, which the caller treats as blocking.
                    return ret;
                }
            }

            ret.Merge(retVerificationCode);
            BusinessResult<string> retVerificationLibelle = ImportEntitesRules.VerifierProprieteLibelle(champs[2], CommonCst.TailleDonnees.LIBELLE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
            parcelleImportee.Libelle = retVerificationLibelle.Value;
            ret.Merge(retVerificationLibelle);
            BusinessResult<string> retCodeApporteur = ImportEntitesRules.VerifierProprieteCodeReference(champs[3], CommonCst.TailleDonnees.CODE_TIERS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFournisseur"), false);
            parcelleImportee.ApporteurCode = retCodeApporteur.Value;
            ret.Merge(retCodeApporteur);
            // The entity is attached even when the label or supplier code produced errors;
            // CreerEntiteParcelleImportee decides from the error kinds whether to keep it.
            ret.Value = parcelleImportee;

            return ret;
        }
    }
}
