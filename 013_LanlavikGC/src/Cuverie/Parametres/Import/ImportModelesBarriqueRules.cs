namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    using Lanlavik.GC.Cuverie.Import.Parametres;
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;

    using CommonCst = Lanlavik.GC.Common.CommonCst;
    using CoreRules = Lanlavik.GC.Common.Import.ImportEntitesRules;
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

    /// <summary>
    /// Utilitaire des règles métiers de l'import des modèles barrique
    /// </summary>
    static public class ImportModelesBarriqueRules
    {
        /// <summary>
        /// Créé l'entité ModeleBarriqueImporte à partir d'une ligne lue dans le fichier. 
        /// </summary>
        /// <param name="ligneAImporter">contenu de la ligne du fichier csv</param>
        /// <param name="codesModeleBarriqueImporte">Les codes des modele de barrique à importer.</param>
        /// <returns>resultat de l'opération avec en valeur l'entité ModeleBarriqueImporte</returns>
        public static BusinessResult<ModeleBarriqueImporte> CreerEntiteModeleBarriqueImporte(string[] ligneAImporter, List<string> codesModeleBarriqueImporte)
        {
            // Accumulates errors from the field-count check and every field check.
            var result = new BusinessResult<ModeleBarriqueImporte>();

            // vérifie le nombre de propriétés du fichier txt importé : est-ce que la taille reçue correspond à la taille attendue.
            var resultatChamps = CoreRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportModeleBarrique);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultatChamps);

            // si le résultat de l'opération est nul ou en erreur, on sort...
            if (resultatChamps.IsSuccess.Equals(false))
            {
                // A line with the wrong field count is rejected before any field is indexed.
                return result;
            }

            // vérifie les propriétés.
            var resultProprietes = VerifierProprietesModeleBarriqueImporte(resultatChamps.Value, codesModeleBarriqueImporte);

            // On ajoute les erreurs et informations au result.
            result.Merge(resultProprietes);

            // si on rencontre une erreur typage sur un champ obligatoire alors pas de creation d'element ligne en erreur 
            // sinon les autres types d'erreur on créé l'élement avec les erreurs en champ eux même.
            if (resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) ||
                resultProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                // A blocking field error or a duplicate code rejects the line without an entity.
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
        /// verifie les proprietes d'un modele barrique acceptable pour l'import.
        /// </summary>
        /// <param name="champs">tableau des champs à vérifier</param>
        /// <param name="codesModeleBarriqueImporte">Les codes des modele de barrique à importer.</param>
        /// <returns>resultat de l'opération avec en valeur l'entité ModeleBarriqueImporte</returns>
        private static BusinessResult<ModeleBarriqueImporte> VerifierProprietesModeleBarriqueImporte(string[] champs, List<string> codesModeleBarriqueImporte)
        {
            var result = new BusinessResult<ModeleBarriqueImporte>();
            var modeleBarriqueImporte = new ModeleBarriqueImporte();

            // vérifie le champs Code
            var resultCode = CoreRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            // Stored even if invalid so the entity holds the raw code read.
            modeleBarriqueImporte.Code = resultCode.Value;

            // on test l'existance du code dans le fichier
            if (!resultCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
            && codesModeleBarriqueImporte.Exists(x => string.Equals(x, modeleBarriqueImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // Codes are compared ignoring case; a code with its own blocking error is not
                // checked for duplicates.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, modeleBarriqueImporte.Code);
                // Returns early with a null Value, so no further field is validated for a
                // duplicate line.
                return result;
            }

            // Merged only when the code is not a duplicate.
            result.Merge(resultCode);

            // vérifie le champs Designation
            var resultDesignation = CoreRules.VerifierProprieteLibelle(
                champs[1],
                CuverieCst.TailleDonnees.DESIGNATION_MODELE_BARRIQUE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Designation"),
                true);
            // The designation is the only mandatory text field of a barrel model.
            modeleBarriqueImporte.Designation = resultDesignation.Value;

            result.Merge(resultDesignation);

            // vérifie le champs Capacité
            var resultCapacite = CoreRules.VerifierProprieteCapacite(champs[2]);
            // Capacity uses its own shared rule, without a size limit or field label passed here.
            modeleBarriqueImporte.Capacite = resultCapacite.Value;

            result.Merge(resultCapacite);


            // vérifie le champs Code fournisseur
            var resultCodeFournisseur = CoreRules.VerifierProprieteCodeReference(
                champs[3],
                CommonCst.TailleDonnees.CODE_TIERS_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFournisseur"),
                false);
            modeleBarriqueImporte.FournisseurCode = resultCodeFournisseur.Value;
            result.Merge(resultCodeFournisseur);


            // vérifie le champs Type de bois
            var resultTypeBois = CoreRules.VerifierProprieteLibelle(
                champs[4],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeBois"),
                false);
            modeleBarriqueImporte.TypeBoisLibelle = resultTypeBois.Value;
            result.Merge(resultTypeBois);

            // vérifie le champs Origine du bois
            var resultOrigineBois = CoreRules.VerifierProprieteLibelle(
                champs[5],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.OrigineBois"),
                false);
            modeleBarriqueImporte.OrigineBoisLibelle = resultOrigineBois.Value;
            result.Merge(resultOrigineBois);

            // vérifie le champs Type grain
            var resultTypeGrain = CoreRules.VerifierProprieteLibelle(
                champs[6],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeGrain"),
                false);
            modeleBarriqueImporte.TypeGrainLibelle = resultTypeGrain.Value;
            result.Merge(resultTypeGrain);

            // vérifie le champs Type chauffe
            var resultTypeChauffe = CoreRules.VerifierProprieteLibelle(
                champs[7],
                CommonCst.TailleDonnees.LIBELLE_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeChauffe"),
                false);
            modeleBarriqueImporte.TypeChauffeLibelle = resultTypeChauffe.Value;
            result.Merge(resultTypeChauffe);

            // vérifie le champ Fond brule            
            modeleBarriqueImporte.FondBrule = CoreRules.ConvertionTxtEnBooleen(champs[8]);

            // vérifie le champs Observation
            var resultObservation = CoreRules.VerifierProprieteLibelle(
                champs[9],
                CommonCst.TailleDonnees.OBSERVATIONS_TAILLE,
                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"),
                false);
            modeleBarriqueImporte.Observations = resultObservation.Value;
            result.Merge(resultObservation);

            // Value is returned alongside any non-blocking errors; the caller decides what to
            // keep.
            result.Value = modeleBarriqueImporte;
            return result;
        }
    }
}
