/*
 * Validates one line of a stage import and builds a StadeImporte with code, label, colour and
 * visibility. CreerEntiteStadeImporte checks the line shape, then VerifierProprietesStadeImporte
 * reads fields 0 to 3 and rejects a code already present in the list of codes seen in the current
 * import. That list is only read here. A blocking error or a duplicate code leaves Value unset and
 * adds a summary line error.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public static class ImportStadesRules
    {
        /// <summary>
        /// Controle puis creation des stades importés
        /// </summary>
        /// <param name="ligneAImporter"> ligne a importer</param>
        /// <param name="codesStadeImporte"> liste des stade déjà importé</param>
        /// <returns></returns>
        public static BusinessResult<StadeImporte> CreerEntiteStadeImporte(string[] ligneAImporter, List<string> codesStadeImporte)
        {
            BusinessResult<StadeImporte> result = new BusinessResult<StadeImporte>();

            BusinessResult<string[]> resultVerifLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportStade);

            result.Merge(resultVerifLigne);

            if (!resultVerifLigne.IsSuccess)
            {
                // Fields are read by index only after VerifierLigne accepts the line for
                // ImportStade.
                return result;
            }

            BusinessResult<StadeImporte> resultVerifProp = VerifierProprietesStadeImporte(resultVerifLigne.Value, codesStadeImporte);

            result.Merge(resultVerifProp);

            // Only these two kinds block. Findings of any other kind, such as from the colour
            // check, stay in the result next to the stage.
            if (!resultVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && !resultVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                result.Value = resultVerifProp.Value;
            }
            else
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return result;
        }

        /// <summary>
        /// Verifier les propriétés de la ligne a importer
        /// </summary>
        /// <param name="champs">champs CMD</param>
        /// <param name="codesStadeImporte">liste code stade de la ligne a importer</param>
        /// <returns></returns>
        private static BusinessResult<StadeImporte> VerifierProprietesStadeImporte(string[] champs, List<string> codesStadeImporte)
        {
            BusinessResult<StadeImporte> result = new BusinessResult<StadeImporte>();
            StadeImporte stadeImporte = new StadeImporte();

            // Code Stade
            BusinessResult<string> codeResult = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.UNITE_UTILISATION_TAILLE);
            stadeImporte.Code = codeResult.Value;

            // Teste si le code éxiste déjà dans la liste des codes importés de l'import courant
            if (!codeResult.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && codesStadeImporte.Exists(x => string.Equals(x, stadeImporte.Code, StringComparison.OrdinalIgnoreCase)))
            {
                // The comparison ignores case, so 'ST1' after 'st1' counts as a duplicate. The
                // early return leaves out codeResult and the remaining fields.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, stadeImporte.Code);
                return result;
            }
            // Merged only after the duplicate test, so a duplicate line reports the duplicate
            // alone.
            result.Merge(codeResult);

            // Libellé Stade
            BusinessResult<string> libelleResult = ImportEntitesRules.VerifierProprieteLibelle(champs[1], CommonCst.TailleDonnees.LIBELLE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
            stadeImporte.Libelle = libelleResult.Value;
            result.Merge(libelleResult);

            // Couleur Stade
            BusinessResult<string> couleurResult = ImportEntitesRules.VerifierProprieteCouleur(champs[2]);
            // The colour is stored whatever the outcome of VerifierProprieteCouleur; its errors
            // only block if they are of the mandatory kind.
            stadeImporte.Couleur = couleurResult.Value;
            result.Merge(couleurResult);

            // Visibilite Stade
            stadeImporte.Visibilite = !ImportEntitesRules.ConvertionTxtEnBooleen(champs[3]);

            // Visibility above is the negation of the converted text field: a value that converts
            // to true makes the stage not visible, and one that converts to false makes it
            // visible.
            result.Value = stadeImporte;
            return result;
        }
    }
}
