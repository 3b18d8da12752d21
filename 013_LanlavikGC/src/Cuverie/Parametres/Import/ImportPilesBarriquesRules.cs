/*
 * Turns one split line of a barrel-stack import text into a PileBarriquesImportee, wrapped in a
 * BusinessResult that collects every validation message. CreerEntitePileBarriquesImportee checks
 * the line shape and delegates column-by-column parsing to
 * VerifierProprietesPileBarriquesImportee. It then either flags the whole line when a blocking
 * error kind is present, or completes the entity with its total barrel count from
 * PileBarriquesRules. The list of codes already imported is read to reject duplicates regardless
 * of case, and is not modified here. Several blank optional columns receive defaults instead of
 * errors: empty strings, a count of 1, an undefined stack type, or a first-use date five years
 * back.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Classe regroupant les méthodes utilisées pour la gestion des imports des piles de barriques
    /// </summary>
    public static class ImportPilesBarriquesRules
    {
        /// <summary>
        /// Crée une entité PileBarriquesImportee à partir de la ligne
        /// </summary>
        /// <param name="ligneAImporter">ligne du txt à importer</param>
        /// <param name="codesPileBarriquesImportee">liste des codes des piles de barriques déjà importées</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult<PileBarriquesImportee> CreerEntitePileBarriquesImportee(string[] ligneAImporter, List<string> codesPileBarriquesImportee)
        {
            BusinessResult<PileBarriquesImportee> ret = new BusinessResult<PileBarriquesImportee>();
            BusinessResult<string[]> retVerifierLignes = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportPileBarriques);
            ret.Merge(retVerifierLignes);
            // When the line shape is rejected, the columns are never indexed and no entity is
            // returned.
            if (!retVerifierLignes.IsSuccess)
            {
                return ret;
            }

            BusinessResult<PileBarriquesImportee> retCreationEntitePileBarriquesImportee = VerifierProprietesPileBarriquesImportee(retVerifierLignes.Value, codesPileBarriquesImportee);
            ret.Merge(retCreationEntitePileBarriquesImportee);
            // ProprieteObligatoireIncorrecte covers failed integer parses and unknown stack types
            // as well as missing mandatory fields, so any of these blocks the line.
            if (retCreationEntitePileBarriquesImportee.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                retCreationEntitePileBarriquesImportee.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                ret.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                // The total is only derived on the non-blocking path, where the floor count, tier
                // count and stack type parsed without a blocking error. It combines those three
                // values through PileBarriquesRules.DonnerNombreTotalBarriques.
                if (retCreationEntitePileBarriquesImportee.Value != null)
                {
                    retCreationEntitePileBarriquesImportee.Value.NbBarriquesTotal = PileBarriquesRules.DonnerNombreTotalBarriques(
                        retCreationEntitePileBarriquesImportee.Value.NbBarriquesSol, retCreationEntitePileBarriquesImportee.Value.NbEtages, retCreationEntitePileBarriquesImportee.Value.TypePileBarriques);
                }

                ret.Value = retCreationEntitePileBarriquesImportee.Value;
            }

            return ret;
        }

        /// <summary>
        /// Vérifier les propriétés de l'entité à importer
        /// </summary>
        /// <param name="champs">propriétés de l'entité à importer</param>
        /// <param name="codesPileBarriquesImportee">liste des codes des piles de barriques déjà importées</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult<PileBarriquesImportee> VerifierProprietesPileBarriquesImportee(string[] champs, List<string> codesPileBarriquesImportee)
        {
            BusinessResult<PileBarriquesImportee> retValeur = new BusinessResult<PileBarriquesImportee>();
            PileBarriquesImportee pileBarriquesImportee = new PileBarriquesImportee();

            // The stack code is column 0 and is checked against the container code length. A
            // duplicate returns at once with only that error and no entity.
            BusinessResult<string> retVerificationCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            pileBarriquesImportee.Code = retVerificationCode.Value;
            if (!retVerificationCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                if (codesPileBarriquesImportee.Exists(x => string.Equals(x, pileBarriquesImportee.Code, System.StringComparison.OrdinalIgnoreCase)))
                {
                    retValeur.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, pileBarriquesImportee.Code);
                    return retValeur;
                }
            }

            retValeur.Merge(retVerificationCode);
            // Company and location codes are optional: a blank column stores an empty string and
            // adds no message.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                BusinessResult<string> retVerificationLien = ImportEntitesRules.VerifierProprieteCodeReference(champs[1], CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), true);
                pileBarriquesImportee.EntrepriseCode = retVerificationLien.Value;
                retValeur.Merge(retVerificationLien);
            }
            else
            {
                pileBarriquesImportee.EntrepriseCode = string.Empty;
            }

            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[2]))
            {
                BusinessResult<string> retVerificationLieuCode = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"), true);
                pileBarriquesImportee.LieuCode = retVerificationLieuCode.Value;
                retValeur.Merge(retVerificationLieuCode);
            }
            else
            {
                pileBarriquesImportee.LieuCode = string.Empty;
            }

            // The building code is always verified, even when blank, unlike the two preceding
            // optional codes.
            BusinessResult<string> retVerificationBatiment = ImportEntitesRules.VerifierProprieteCodeReference(champs[3], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeBatiment"), false);
            pileBarriquesImportee.BatimentCode = retVerificationBatiment.Value;
            retValeur.Merge(retVerificationBatiment);
            int nombreSol;
            // For the floor count, a blank column gives 1 and digits are parsed. Unparsable text
            // leaves the out value at 0 from int.TryParse and adds a blocking error. For example,
            // "8" gives 8, "" gives 1, and "huit" gives 0 and flags the line.
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[4]))
            {
                nombreSol = 1;
            }
            else if (!int.TryParse(champs[4], out nombreSol))
            {
                retValeur.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbBarriquesSol"), champs[4]);
            }

            pileBarriquesImportee.NbBarriquesSol = nombreSol;
            int nombreEtages;
            // The tier count follows the same rule as the floor count, defaulting to 1 when blank
            // and falling to 0 with a blocking error on unparsable text.
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[5]))
            {
                nombreEtages = 1;
            }
            else if (!int.TryParse(champs[5], out nombreEtages))
            {
                retValeur.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbEtages"), champs[5]);
            }

            pileBarriquesImportee.NbEtages = nombreEtages;
            // Without a barrel model column, ModeleBarriqueCode is left as the new entity holds
            // it, and no message is added.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[6]))
            {
                BusinessResult<string> retVerificationModeleBarrique = ImportEntitesRules.VerifierProprieteCodeReference(champs[6], CommonCst.TailleDonnees.CODE_PRODUIT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeModeleBarrique"), true);
                pileBarriquesImportee.ModeleBarriqueCode = retVerificationModeleBarrique.Value;
                retValeur.Merge(retVerificationModeleBarrique);
            }

            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[7]))
            {
                // Only these five codes are accepted, and they are compared case-sensitively, so
                // "pyram" is rejected. An accepted code is then mapped to TypePileBarriquesEnum by
                // EnumHelper.
                if (string.Equals(champs[7], "COL2B") ||
                    string.Equals(champs[7], "DORAL") ||
                    string.Equals(champs[7], "PYRAM") ||
                    string.Equals(champs[7], "QUINC") ||
                    string.Equals(champs[7], "RANDR"))
                {
                    pileBarriquesImportee.TypePileBarriques = EnumHelper.GetValueOfEnum<TypePileBarriquesEnum>(champs[7]);
                }
                else
                {
                    // On rejection the stack type is not assigned, but the blocking error stops
                    // the caller from computing a total with it.
                    retValeur.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeEmpilage"), champs[7]);
                }
            }
            else
            {
                pileBarriquesImportee.TypePileBarriques = TypePileBarriquesEnum.AutreNonDefini;
            }

            // A blank first-use date defaults to five years before today, while a supplied date
            // goes through the date check.
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[8]))
            {
                pileBarriquesImportee.DtPremUti = System.DateTime.Today.AddYears(-5);
            }
            else
            {
                BusinessResult<System.DateTime?> retVerificationDtPremUti = ImportEntitesRules.VerifierProprieteDate(champs[8], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DatePremUtilisation"), true);
                pileBarriquesImportee.DtPremUti = retVerificationDtPremUti.Value;
                retValeur.Merge(retVerificationDtPremUti);
            }

            // The retirement date is always checked, unlike the first-use date, which is only
            // checked when present.
            BusinessResult<System.DateTime?> retVerificationDateReforme = ImportEntitesRules.VerifierProprieteDate(champs[9], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateReforme"), false);
            pileBarriquesImportee.DtReforme = retVerificationDateReforme.Value;
            retValeur.Merge(retVerificationDateReforme);
            // The storage and vinification flags are converted without producing any validation
            // message.
            pileBarriquesImportee.Stockage = ImportEntitesRules.ConvertionTxtEnBooleen(champs[10]);
            pileBarriquesImportee.Vinification = ImportEntitesRules.ConvertionTxtEnBooleen(champs[11]);
            BusinessResult<string> retVerificationObservations = ImportEntitesRules.VerifierProprieteLibelle(champs[12], CommonCst.TailleDonnees.OBSERVATIONS_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"), false);
            pileBarriquesImportee.Observations = retVerificationObservations.Value;
            retValeur.Merge(retVerificationObservations);
            // The entity is returned even when errors were collected; the caller's error-kind test
            // decides whether it is kept.
            retValeur.Value = pileBarriquesImportee;
            return retValeur;
        }
    }
}
