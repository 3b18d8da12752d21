namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;

    using CommonCst = Lanlavik.GC.Common.CommonCst;
    using CoreRules = Lanlavik.GC.Common.Import.ImportEntitesRules;
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

    /// <summary>
    /// Utilitaire des règles métiers de l'import des lots bouteilles
    /// </summary>
    static public class ImportLotsBouteillesRules
    {
        /// <summary>
        /// Créé l'entité LotBouteillesImporte à partir d'une ligne lue dans le fichier. 
        /// </summary>
        /// <param name="ligneAImporter">contenu de la ligne du fichier csv</param>
        /// <param name="codesLotBouteillesImporte">Les codes des lots bouteilles à importer.</param>
        /// <returns>resultat de l'opération avec en valeur l'entité LotBouteillesImporte</returns>
        public static BusinessResult<LotBouteillesImporte> CreerEntiteLotBouteillesImporte(string[] ligneAImporter, List<string> codesLotBouteillesImporte)
        {
            // The result gathers every error found on the line, so the caller sees all field
            // problems at once rather than only the first.
            var result = new BusinessResult<LotBouteillesImporte>();

            // vérifie le nombre de propriétés du fichier txt importé : est-ce que la taille reçue correspond à la taille attendue.
            var resultatChamps = CoreRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportLotBouteilles);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultatChamps);

            // si le résultat de l'opération est nul ou en erreur, on sort...
            if (resultatChamps.IsSuccess.Equals(false))
            {
                // When the field count is wrong no index into the fields can be trusted, so no
                // property is read.
                return result;
            }

            // vérifie les propriétés.
            var resultProprietes = VerifierProprietesLotBouteillesImporte(resultatChamps.Value, codesLotBouteillesImporte);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultProprietes);

            // si on rencontre une erreur typage sur un champ obligatoire alors pas de creation d'element ligne en erreur 
            // sinon les autres types d'erreur on créé l'élement avec les erreurs en champ eux même.
            if (resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                // Only a blocking error or a duplicate code rejects the line; errors of other
                // kinds are kept in the result while the entity is still returned with them.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
            {
                // on affecte la valeur renvoyée à l'entité métier.
                result.Value = resultProprietes.Value;
            }

            return result;
        }

        /// <summary>
        /// verifie les proprietes d'un lot bouteille acceptable pour l'import.
        /// </summary>
        /// <param name="champs">tableau des champs à vérifier</param>
        /// <param name="codesLotBouteillesImporte">Les codes des lots bouteilles à importer.</param>
        /// <returns>resultat de l'opération avec en valeur l'entité LotBouteillesImporte</returns>
        private static BusinessResult<LotBouteillesImporte> VerifierProprietesLotBouteillesImporte(string[] champs, List<string> codesLotBouteillesImporte)
        {
            var result = new BusinessResult<LotBouteillesImporte>();
            var lotBouteillesImporte = new LotBouteillesImporte();

            // vérifie le champs Code
            var resultCode = CoreRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            // The code is stored even when it failed validation, so the entity always carries what
            // was read.
            lotBouteillesImporte.Code = resultCode.Value;

            // on test l'existance du code dans le fichier
            if (!resultCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
            && codesLotBouteillesImporte.Exists(x => string.Equals(x, lotBouteillesImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // The comparison ignores case, so "ab1" and "AB1" count as the same code. A code
                // that failed validation is not looked up.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, lotBouteillesImporte.Code);
                // Returning here leaves Value null and skips every other field; the caller rejects
                // the line because of the duplicate error.
                return result;
            }

            // Merged only after the duplicate check, so a duplicate line reports the duplicate
            // error alone, not the code's own messages.
            result.Merge(resultCode);

            // vérifie le code de renvoi
            var resultCodeRenvoi = CoreRules.VerifierProprieteCodeReference(
                champs[1],
                CuverieCst.TailleDonnees.CODE_CONDI_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCondi"),
                true);
            lotBouteillesImporte.CondiBtCode = resultCodeRenvoi.Value;
            result.Merge(resultCodeRenvoi);

            // vérifie le nombre de bouteilles
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[2]))
            {
                int resultNbreBt;
                // A quantity that is not an integer, such as "12.5" or "douze", is blocking and
                // rejects the whole line. Negative or zero values still parse and are accepted
                // here.
                if (int.TryParse(champs[2], out resultNbreBt))
                {
                    lotBouteillesImporte.Quantite = resultNbreBt;
                }
                else
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbBouteilles"), champs[2]);
                }
            }
            else
            {
                // The bottle count is mandatory: a blank or whitespace-only value rejects the
                // line.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteVide,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NbBouteilles"));
            }

            // vérifie le code du lot de bouteilles
            var resultCodeLot = CoreRules.VerifierProprieteCodeReference(
                champs[3],
                CommonCst.TailleDonnees.LOT_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumeroLot"),
                true);
            lotBouteillesImporte.NumeroLotCode = resultCodeLot.Value;
            result.Merge(resultCodeLot);

            // vérifie le champs Code d'entreprise 
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[4]))
            {
                var resultCodeEntreprise = CoreRules.VerifierProprieteCodeReference(
                    champs[4],
                    CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                    true);
                lotBouteillesImporte.EntrepriseCode = resultCodeEntreprise.Value;

                result.Merge(resultCodeEntreprise);
            }
            else
            {
                // A missing company code is stored as an empty string, never null.
                lotBouteillesImporte.EntrepriseCode = string.Empty;
            }

            // vérifie le champs Code lieu de stockage
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[5]))
            {
                var resultCodeLieu = CoreRules.VerifierProprieteCodeReference(
                    champs[5],
                    CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLieu"),
                    true);
                lotBouteillesImporte.LieuCode = resultCodeLieu.Value;
                result.Merge(resultCodeLieu);
            }
            else
            {
                // A missing storage place is stored as an empty string, never null.
                lotBouteillesImporte.LieuCode = string.Empty;
            }

            // vérifie le type du lot de bouteilles
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[6]))
            {
                // The comparison is case-sensitive and only these two values are accepted; "tirag"
                // is rejected as invalid.
                if (string.Equals(champs[6], "TIRAG") ||
                    string.Equals(champs[6], "DEGOR"))
                {
                    lotBouteillesImporte.TypeLotBouteilles = EnumHelper.GetValueOfEnum<TypeLotBouteillesEnum>(champs[6]);
                }
                else
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeLotBt"), champs[6]);
                }
            }
            else
            {
                // No type given leaves the lot with the None value rather than an error.
                lotBouteillesImporte.TypeLotBouteilles = TypeLotBouteillesEnum.None;
            }

            // vérifie la date de première utilisation
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[7]))
            {
                // A missing first-use date defaults to five years before today, e.g. an import run
                // on 2024-03-10 stores 2019-03-10.
                lotBouteillesImporte.DtPremUti = System.DateTime.Today.AddYears(-5);
            }
            else
            {
                var resultDate = CoreRules.VerifierProprieteDate(
                    champs[7],
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DatePremUtilisation"),
                    true);
                lotBouteillesImporte.DtPremUti = resultDate.Value;
                result.Merge(resultDate);
            }

            // Value is set even when field errors were added; the caller decides whether to keep
            // it.
            result.Value = lotBouteillesImporte;
            return result;
        }
    }
}
