/*
 * Validates one line of a unit import and builds a UniteImportee with a new identifier, a label
 * and an optional weight. CreerEntiteUniteImportee checks the line shape, then
 * VerifierProprietesUniteImportee reads field 0 as the label and field 1 as the weight. A missing
 * label or one over 90 characters blocks the line; a weight that does not parse is only a
 * non-blocking finding.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public static class ImportUnitesRules
    {
        /// <summary>
        /// Controle puis création d'une unité importée.
        /// </summary>
        /// <param name="ligneAImporter">champs CMD</param>
        /// <returns></returns>
        public static BusinessResult<UniteImportee> CreerEntiteUniteImportee(string[] ligneAImporter)
        {
            BusinessResult<UniteImportee> result = new BusinessResult<UniteImportee>();

            BusinessResult<string[]> resultVerifLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportUnite);

            result.Merge(resultVerifLigne);

            if (!resultVerifLigne.IsSuccess)
            {
                return result;
            }

            BusinessResult<UniteImportee> resultVerifProp = VerifierProprietesUniteImportee(resultVerifLigne.Value);

            result.Merge(resultVerifProp);

            // Only blocking kinds reject the line; an unparsable weight does not.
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
        /// <returns></returns>
        private static BusinessResult<UniteImportee> VerifierProprietesUniteImportee(string[] champs)
        {
            BusinessResult<UniteImportee> result = new BusinessResult<UniteImportee>();
            UniteImportee uniteImportee = new UniteImportee();
            // Each call draws a new Guid, so importing the same line twice gives two different
            // identifiers.
            uniteImportee.Id = Guid.NewGuid();


            // Libellé Unité
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[0]))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"));
            }
            else
            {
                uniteImportee.Libelle = champs[0];
                // The label is stored before the length test, so a label over 90 characters stays
                // in the object even though its error blocks the line.
                if (uniteImportee.Libelle.Length > 90)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), champs[0]);
                }
            }

            //Poids Unité
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                Double poids;
                // Parsing uses the invariant culture with NumberStyles.Any. '2.5' gives 2.5, and
                // the comma is read as a thousands separator, so '1,250' gives 1250.
                if (!Double.TryParse(champs[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out poids))
                {
                    // On failure Poids keeps its initial value and the line is still accepted.
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Poids"), champs[1]);
                }
                else
                {
                    uniteImportee.Poids = poids;
                }
            }

            // Value is set in every case; CreerEntiteUniteImportee keeps it only if no blocking
            // error was found.
            result.Value = uniteImportee;
            return result;
        }
    }
}
