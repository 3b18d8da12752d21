/*
 * Turns one split line of an import file into a container-group movement record, collecting every
 * validation problem found on it. CreerEntiteGroupeContenantsMvtImporte first has
 * ImportEntitesRules.VerifierLigne check the field count.
 * VerifierProprietesGroupeContenantsMvtImporte then reads fields 0 to 3 as group code, movement
 * date, container code and movement type, and ConvertirTypeMouvementEnTypeMvtESId converts the
 * type. Rows accepted earlier arrive as a list that is only read, to reject a repeat of the same
 * container, group and date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public static class ImportGroupeContenantsMvtRules
    {
        /// <summary>
        /// Value holds the new record only when no violation was merged; otherwise it stays unset.
        /// The caller's list of earlier rows is used for duplicate detection but is not added to
        /// here.
        /// </summary>
        public static BusinessResult<GroupeContenantsMvtImporte> CreerEntiteGroupeContenantsMvtImporte(string[] ligneAImporter, List<GroupeContenantsMvtImporte> groupeContenantsMvtImportes)
        {
            BusinessResult<GroupeContenantsMvtImporte> results = new BusinessResult<GroupeContenantsMvtImporte>();

            BusinessResult<string[]> resultVerification = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportCompositionGroupesContenants);
            results.Merge(resultVerification);

            // A wrong field count stops here, so fields 0 to 3 are read only after the count has
            // been checked. This path also skips the generic line error added below.
            if (!resultVerification.IsSuccess)
            {
                return results;
            }

            BusinessResult<GroupeContenantsMvtImporte> result = VerifierProprietesGroupeContenantsMvtImporte(ligneAImporter, groupeContenantsMvtImportes);
            results.Merge(result);

            // HasViolations covers everything merged so far, so any field error rejects the row
            // and adds the ImportLigneErreur summary.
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
        /// Vérifier la validité des propriétés du mouvement de contenant importé
        /// </summary>
        /// <param name="champs">Valeurs des champs à valider provenant du fichier à importer</param>
        /// <param name="listeGroupeContenantsMvtImportes">Liste des mouvements de contenant </param>
        private static BusinessResult<GroupeContenantsMvtImporte> VerifierProprietesGroupeContenantsMvtImporte(string[] champs, List<GroupeContenantsMvtImporte> listeGroupeContenantsMvtImportes)
        {
            BusinessResult<GroupeContenantsMvtImporte> results = new BusinessResult<GroupeContenantsMvtImporte>();
            GroupeContenantsMvtImporte groupeContenantsMvtImporte = new GroupeContenantsMvtImporte();
            // Each call gets a fresh Id, so two identical rows still yield distinct records.
            groupeContenantsMvtImporte.Id = Guid.NewGuid();

            BusinessResult<string> resultCodeContenant = ImportEntitesRules.VerifierProprieteCodeReference(champs[0], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.GroupeContenants"), true);
            groupeContenantsMvtImporte.CodeGroupeContenant = resultCodeContenant.Value;
            results.Merge(resultCodeContenant);

            BusinessResult<DateTime?> resultDate = ImportEntitesRules.VerifierProprieteDate(champs[1], ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateMouvement"), true);
            // When the date text could not be read, Value is null, Dt keeps its default, and only
            // the errors from VerifierProprieteDate remain.
            if (resultDate.Value.HasValue)
            {
                DateTime dtMinSql = new DateTime(1735, 01, 01);
                if (DateHelper.IsGreaterThan(resultDate.Value.Value, dtMinSql))
                {
                    groupeContenantsMvtImporte.Dt = resultDate.Value.Value;
                }
                else
                {
                    // The range error is added only when that kind is not already on resultDate,
                    // so the field is not reported twice. For example, a date of 31/12/1700 is not
                    // later than 01/01/1735 and gets a ProprieteNonValide error quoting the raw
                    // text.
                    if (!resultDate.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
                    {
                        resultDate.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateMouvement"), champs[1]);
                    }
                }
            }
            results.Merge(resultDate);

            BusinessResult<string> resultCodeContenant2 = ImportEntitesRules.VerifierProprieteCodeReference(champs[2], CuverieCst.TailleDonnees.CODE_CONTENANT_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeContenant"), true);
            groupeContenantsMvtImporte.CodeContenant = resultCodeContenant2.Value;
            results.Merge(resultCodeContenant2);

            BusinessResult<TypeMouvementESEnum> resultTypeMouvementES = ConvertirTypeMouvementEnTypeMvtESId(champs[3]);
            // The raw text is kept next to the converted value; for an invalid type,
            // TypeMouvementES holds the enum's default.
            groupeContenantsMvtImporte.TypeMouvement = champs[3];
            groupeContenantsMvtImporte.TypeMouvementES = resultTypeMouvementES.Value;
            results.Merge(resultTypeMouvementES);

            // Rows clash when both codes match exactly (ordinal and case-sensitive) and the
            // DateTime values are equal to the tick, time of day included.
            bool existeCodeGpContenantMvt = listeGroupeContenantsMvtImportes.Exists(x => string.Equals(x.CodeContenant, groupeContenantsMvtImporte.CodeContenant) && string.Equals(x.CodeGroupeContenant, groupeContenantsMvtImporte.CodeGroupeContenant) && DateTime.Equals(x.Dt, groupeContenantsMvtImporte.Dt));
            if (existeCodeGpContenantMvt)
            {
                results.AddError(BusinessErrorKindsCommon.ErreursImport.DoublonCodeMouvementContenants, BusinessErrorResCommon.ErreursImport.DoublonCodeMouvementContenants,
                                    groupeContenantsMvtImporte.CodeContenant,
                                    groupeContenantsMvtImporte.CodeGroupeContenant,
                                    groupeContenantsMvtImporte.Dt.Date.ToString("dd/MM/yyyy", CultureInfo.CurrentCulture));
            }

            // Value is set even when errors exist; the public caller decides whether to expose it.
            results.Value = groupeContenantsMvtImporte;

            return results;
        }

        private static BusinessResult<TypeMouvementESEnum> ConvertirTypeMouvementEnTypeMvtESId(string typeMouvement)
        {
            BusinessResult<TypeMouvementESEnum> results = new BusinessResult<TypeMouvementESEnum>();
            if (!string.IsNullOrWhiteSpace(typeMouvement))
            {
                // Only the two constant spellings pass, and EnumHelper maps that same text to the
                // enum member. Blank input gets ProprieteVide, other text gets ProprieteNonValide,
                // and in both cases Value stays at the enum default.
                if (string.Equals(typeMouvement, CuverieCst.TypeMouvementES.ENTREE) || string.Equals(typeMouvement, CuverieCst.TypeMouvementES.SORTIE))
                {
                    results.Value = EnumHelper.GetValueOfEnum<TypeMouvementESEnum>(typeMouvement);
                }
                else
                {
                    results.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeGpeContenantMvt"), typeMouvement);
                }
            }
            else
            {
                results.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeGpeContenantMvt"));
            }

            return results;
        }
    }

}
