namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    using System.Collections.Generic;
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;

    using CommonCst = Lanlavik.GC.Common.CommonCst;
    using CoreRules = Lanlavik.GC.Common.Import.ImportEntitesRules;
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

    /// <summary>
    /// Utilitaire des règles métiers de l'import des materiels
    /// </summary>
    static public class ImportMaterielsRules
    {
        /// <summary>
        /// Créé l'entité MaterielImporte à partir d'une ligne lue dans le fichier. 
        /// </summary>
        /// <param name="ligneAImporter">contenu de la ligne du fichier csv</param>
        /// <param name="codesMaterielImporte">Les codes des materiels à importer.</param>
        /// <returns>resultat de l'opération avec en valeur l'entité MaterielImporte</returns>
        public static BusinessResult<MaterielImporte> CreerEntiteMaterielImporte(string[] ligneAImporter, List<string> codesMaterielImporte)
        {
            // Collects the errors of every check so the whole line is reported in one pass.
            var result = new BusinessResult<MaterielImporte>();

            // vérifie le nombre de propriétés du fichier txt importé : est-ce que la taille reçue correspond à la taille attendue.
            var resultatChamps = CoreRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportMateriel);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultatChamps);

            // si le résultat de l'opération est nul ou en erreur, on sort...
            if (resultatChamps.IsSuccess.Equals(false))
            {
                // With the wrong number of fields the line is not split into properties at all.
                return result;
            }

            // vérifie les propriétés.
            var resultProprietes = VerifierProprietesMaterielImporte(resultatChamps.Value, codesMaterielImporte);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultProprietes);

            // si on rencontre une erreur typage sur un champ obligatoire alors pas de creation d'element ligne en erreur 
            // sinon les autres types d'erreur on créé l'élement avec les erreurs en champ eux même.
            if (resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                // Blocking or duplicate errors turn into a line error and no entity is returned;
                // other errors let the entity through.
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
        /// verifie les proprietes d'un materiel acceptable pour l'import.
        /// </summary>
        /// <param name="champs">tableau des champs à vérifier</param>
        /// <param name="codesMaterielImporte">Les codes des materiels à importer.</param>
        /// <returns>resultat de l'opération avec en valeur l'entité MaterielImporte</returns>
        private static BusinessResult<MaterielImporte> VerifierProprietesMaterielImporte(string[] champs, List<string> codesMaterielImporte)
        {
            var result = new BusinessResult<MaterielImporte>();
            var materielImporte = new MaterielImporte();

            // vérifie le champs Code
            var resultCode = CoreRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE);
            // Kept even if invalid so the entity reflects the value read from the file.
            materielImporte.Code = resultCode.Value;

            // on test l'existance du code dans le fichier
            if (!resultCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
            && codesMaterielImporte.Exists(x => string.Equals(x, materielImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // Case-insensitive match against the codes already taken in this file; checked
                // only when the code itself is valid.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, materielImporte.Code);
                // Stops before any other field is read, leaving Value null.
                return result;
            }
            // Merged after the duplicate check so a duplicate is reported without the code's other
            // messages.
            result.Merge(resultCode);

            // vérifie le champs Libellé
            var resultLibelle = CoreRules.VerifierProprieteLibelle(
                champs[1],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"),
                true);
            // The label is mandatory, the category, brand, supplier and observations that follow
            // are optional.
            materielImporte.Libelle = resultLibelle.Value;

            result.Merge(resultLibelle);

            // vérifie le champs Libellé categorie
            var resultLibelleCategorie = CoreRules.VerifierProprieteLibelle(
                champs[2],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CategorieMateriel"),
                false);
            materielImporte.CategorieMaterielLibelle = resultLibelleCategorie.Value;
            result.Merge(resultLibelleCategorie);

            // vérifie le champ TypeMaterielId
            materielImporte.TypeMaterielId = champs[3];
            // Only "CAVE", "VDG" or an empty value are accepted, compared case-sensitively;
            // anything else blocks the line.
            if (!materielImporte.TypeMaterielId.Equals("CAVE") && !materielImporte.TypeMaterielId.Equals("VDG") && !materielImporte.TypeMaterielId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                    Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeMateriel"), materielImporte.TypeMaterielId);
            }
            else if (materielImporte.TypeMaterielId.IsNullOrEmpty())
            {
                // An empty material type defaults to "CAVE".
                materielImporte.TypeMaterielId = "CAVE";
            }

            // vérifie le champs Marque            
            var resultMarque = CoreRules.VerifierProprieteLibelle(
                champs[4],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Marque"),
                false);
            materielImporte.Marque = resultMarque.Value;

            result.Merge(resultMarque);

            // vérifie la date d'achat
            var resultDateAchat = CoreRules.VerifierProprieteDate(
                champs[5],
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateAchat"),
                false);
            // Dates here are optional, so an empty purchase date is not an error.
            materielImporte.DtAchat = resultDateAchat.Value;
            result.Merge(resultDateAchat);

            // vérifie le champs Code fournisseur
            var resultCodeFournisseur = CoreRules.VerifierProprieteCodeReference(
                champs[6],
                CommonCst.TailleDonnees.CODE_TIERS_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFournisseur"),
                false);
            materielImporte.FournisseurCode = resultCodeFournisseur.Value;
            result.Merge(resultCodeFournisseur);

            // vérifie le champs Observations
            var resultObservations = CoreRules.VerifierProprieteLibelle(
                champs[7],
                CommonCst.TailleDonnees.OBSERVATIONS_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"),
                false);
            materielImporte.Observations = resultObservations.Value;
            result.Merge(resultObservations);

            // vérifie la date de réforme
            var resultDateReforme = CoreRules.VerifierProprieteDate(
                champs[8],
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateReforme"),
                false);
            materielImporte.DtReforme = resultDateReforme.Value;
            result.Merge(resultDateReforme);

            // Value is set even with non-blocking errors present; the caller filters on error
            // kind.
            result.Value = materielImporte;
            return result;
        }
    }
}
