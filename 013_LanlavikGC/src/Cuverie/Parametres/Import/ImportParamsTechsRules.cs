namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;

    using CommonCst = Lanlavik.GC.Common.CommonCst;
    using CoreRules = Lanlavik.GC.Common.Import.ImportEntitesRules;
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

    /// <summary>
    /// Utilitaire des règles métiers de l'import des paramètres techniques
    /// </summary>
    static public class ImportParamsTechsRules
    {
        /// <summary>
        /// Créé l'entité résultat ParamTechImporte à partir d'une ligne lue dans le fichier. 
        /// </summary>
        /// <param name="ligneAImporter">contenu de la ligne du fichier csv</param>
        /// <returns>resultat de l'opération avec en valeur l'entité ParamTechImporte</returns>
        public static BusinessResult<ParamTechImporte> CreerEntiteParamTechImporte(string[] ligneAImporter)
        {
            // Gathers errors of the field-count check and of each property.
            var result = new BusinessResult<ParamTechImporte>();

            // vérifie le nombre de propriétés du fichier txt importé : est-ce que la taille reçue correspond à la taille attendue.
            var resultatChamps = CoreRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportParamTech);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultatChamps);

            // si le résultat de l'opération est nul ou en erreur, on sort...
            if (resultatChamps.IsSuccess.Equals(false))
            {
                // A wrong field count stops the line before any field is read.
                return result;
            }

            // vérifie les propriétés.
            var resultProprietes = VerifierProprietesParamTechImporte(resultatChamps.Value);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultProprietes);

            // si on rencontre une erreur typage sur un champ obligatoire alors pas de creation d'element ligne en erreur 
            // sinon les autres types d'erreur on créé l'élement avec les erreurs en champ eux même.
            if (resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                // No code list is passed here, so only a blocking field error can reject a
                // parameter line.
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
        /// verifie les proprietes d'un paramètre technique acceptable pour l'import.
        /// </summary>
        /// <param name="champs">tableau des champs à vérifier</param>
        /// <returns>resultat de l'opération avec en valeur l'entité ParamTechImporte</returns>
        private static BusinessResult<ParamTechImporte> VerifierProprietesParamTechImporte(string[] champs)
        {
            var result = new BusinessResult<ParamTechImporte>();
            var paramTechImporte = new ParamTechImporte();
            // Each imported parameter gets a new identifier, since the file carries no code or id.
            paramTechImporte.Id = Guid.NewGuid();

            // vérifie le champs TyperParamTech
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[0]))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                    Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteVide,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeParamTech"));
            }
            else
            {
                // An unknown text maps to None, which is then treated as invalid.
                paramTechImporte.TypeParamTech = EnumHelper.GetValueOfEnum<TypeParamTechEnum>(champs[0]);

                // None is never accepted from the file, so an empty or unknown type always blocks
                // the line.
                if (paramTechImporte.TypeParamTech.Equals(TypeParamTechEnum.None))
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                        Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                        Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeParamTech"),
                        champs[0]);
                }
            }

            // vérifie le champs Libellé

            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                // Checked here before the shared rule so that an empty label yields a blocking
                // "empty" error.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte,
                    Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteVide,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"));
            }
            else
            {
                var resultLibelle = CoreRules.VerifierProprieteLibelle(
                    champs[1],
                    CommonCst.TailleDonnees.LIBELLE_TAILLE,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"),
                    true);
                paramTechImporte.Libelle = resultLibelle.Value;
                result.Merge(resultLibelle);
            }

            // Value is set even with errors; the caller drops the entity when a blocking error is
            // present.
            result.Value = paramTechImporte;

            return result;
        }
    }
}
