/*
 * Turns one split import line into a container-group record, checking its five fields and
 * collecting the errors. CreerEntiteGroupeContenantsImporte checks the field count through
 * ImportEntitesRules.VerifierLigne. VerifierProprietesGroupeContenantsImporte then reads code,
 * container type, company code, depot code and observations from fields 0 to 4. The list of codes
 * already imported is only read, to reject a code that is repeated in any letter case.
 * ConvertirTypeContenantEnTypeContenantId maps the type text to TypeContenantEnum and is public on
 * its own.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public static class ImportGroupeContenantsRules
    {
        /// <summary>
        /// Value carries the record only when no violation was merged; a rejected row also gets the
        /// generic ImportLigneErreur. The codes list is not updated here.
        /// </summary>
        public static BusinessResult<GroupeContenantsImporte> CreerEntiteGroupeContenantsImporte(string[] ligneAImporter, List<string> codesGroupesContenantsImportes)
        {
            BusinessResult<GroupeContenantsImporte> results = new BusinessResult<GroupeContenantsImporte>();

            BusinessResult<string[]> resultVerification = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportGroupeContenants);
            results.Merge(resultVerification);

            // Returning here keeps fields 0 to 4 from being read on a line with the wrong count;
            // no line summary error is added on this path.
            if (!resultVerification.IsSuccess)
            {
                return results;
            }

            BusinessResult<GroupeContenantsImporte> result = VerifierProprietesGroupeContenantsImporte(ligneAImporter, codesGroupesContenantsImportes);
            results.Merge(result);

            if (!results.HasViolations())
            {
                results.Value = result.Value;
            }
            else
            {
                results.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return results;
        }
        /// <summary>
        /// Vérifier la validité des propriétés du groupe de contenants importé
        /// </summary>
        /// <param name="champs">Valeurs des champs à valider provenant du fichier à importer</param>
        /// <param name="codesGroupesContenantsImportes">Liste des codes contenants à traiter</param>
        private static BusinessResult<GroupeContenantsImporte> VerifierProprietesGroupeContenantsImporte(string[] champs, List<string> codesGroupesContenantsImportes)
        {
            BusinessResult<GroupeContenantsImporte> results = new BusinessResult<GroupeContenantsImporte>();
            GroupeContenantsImporte groupeContenantsImporte = new GroupeContenantsImporte()
            {
                Id = Guid.NewGuid(),
            };

            BusinessResult<string> resultCode = ImportEntitesRules.VerifierProprieteCode(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE);
            groupeContenantsImporte.Code = resultCode.Value;

            // The duplicate lookup runs only when the code was not flagged as incorrect, and it
            // ignores letter case, so "G1" clashes with an earlier "g1".
            if (!resultCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                bool existeCode = codesGroupesContenantsImportes.Exists(x => string.Equals(x, groupeContenantsImporte.Code, StringComparison.OrdinalIgnoreCase));

                if (existeCode)
                {
                    results.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, groupeContenantsImporte.Code);
                    // This early return leaves resultCode unmerged, Value null and the remaining
                    // fields unchecked. The row then reports only the duplicate, plus the line
                    // error that the caller adds.
                    return results;
                }
            }
            results.Merge(resultCode);

            BusinessResult<string> resultTypeContenant = ImportEntitesRules.VerifierProprieteLibelle(champs[1], 3, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeGpeContenant"), true);
            groupeContenantsImporte.TypeContenant = resultTypeContenant.Value;
            results.Merge(resultTypeContenant);
            // Conversion is tried only after the text check passes, so a bad type yields a single
            // error; otherwise TypeContenantId keeps its default.
            if (!resultTypeContenant.HasViolations())
            {
                BusinessResult<TypeContenantEnum> resultTypeContenantEnum = ConvertirTypeContenantEnTypeContenantId(champs[1]);
                results.Merge(resultTypeContenantEnum);
                if (!resultTypeContenantEnum.HasViolations())
                {
                    groupeContenantsImporte.TypeContenantId = resultTypeContenantEnum.Value;
                }
            }
            BusinessResult<string> resultCodeEntreprise = ImportEntitesRules.VerifierProprieteLibelle(champs[2], CuverieCst.TailleDonnees.CODE_ENTREPRISE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"), true);
            groupeContenantsImporte.CodeEntreprise = resultCodeEntreprise.Value;
            results.Merge(resultCodeEntreprise);

            BusinessResult<string> resultCodeDepot = ImportEntitesRules.VerifierProprieteLibelle(champs[3], CuverieCst.TailleDonnees.CODE_BATIMENT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeDepot"), true);
            groupeContenantsImporte.CodeDepot = resultCodeDepot.Value;
            results.Merge(resultCodeDepot);

            BusinessResult<string> resultObservations = ImportEntitesRules.VerifierProprieteLibelle(champs[4], 1000, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Observations"), false);
            groupeContenantsImporte.Observations = resultObservations.Value;
            results.Merge(resultObservations);

            // Value is filled even when errors exist; CreerEntiteGroupeContenantsImporte drops it
            // in that case.
            results.Value = groupeContenantsImporte;

            return results;
        }

        public static BusinessResult<TypeContenantEnum> ConvertirTypeContenantEnTypeContenantId(string typeContenant)
        {
            BusinessResult<TypeContenantEnum> results = new BusinessResult<TypeContenantEnum>();
            if (!string.IsNullOrWhiteSpace(typeContenant))
            {

                // The text must match one of the two constants exactly, and EnumHelper maps that
                // same text to its enum member. Any other non-blank text is an error and leaves
                // Value at the enum default.
                if (string.Equals(typeContenant, CuverieCst.TypeContenant.GROUPECUVES) || string.Equals(typeContenant, CuverieCst.TypeContenant.GROUPEBARRIQUES))
                {
                    results.Value = EnumHelper.GetValueOfEnum<TypeContenantEnum>(typeContenant);
                }
                else
                {
                    results.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeGpeContenant"), typeContenant);
                }
            }
            else
            {
                // Blank or null input is not treated as an error here; it yields the GROUPECUVES
                // member.
                results.Value = EnumHelper.GetValueOfEnum<TypeContenantEnum>(CuverieCst.TypeContenant.GROUPECUVES);
            }
            return results;
        }
    }

}
