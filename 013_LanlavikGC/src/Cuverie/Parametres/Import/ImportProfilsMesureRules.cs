/*
 * Validates one line of a measurement profile import and builds a ProfilMesureImporte holding a
 * label and at most one measurement criterion. CreerEntiteProfilMesureImporte checks the line
 * shape with VerifierLigne, then VerifierProprietesProfilMesureImporte reads field 0 as the label
 * and field 1 as a criterion code. Only ProprieteObligatoireIncorrecte errors block the line, and
 * no duplicate-code check is made.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public static class ImportProfilsMesureRules
    {
        /// <summary>
        /// Controle puis création d'un profil de mesure import.
        /// </summary>
        /// <param name="ligneAImporter">champs CMD</param>
        /// <returns></returns>
        public static BusinessResult<ProfilMesureImporte> CreerEntiteProfilMesureImporte(string[] ligneAImporter)
        {
            BusinessResult<ProfilMesureImporte> result = new BusinessResult<ProfilMesureImporte>();

            BusinessResult<string[]> resultVerifLigne = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportProfilAnalytique);

            result.Merge(resultVerifLigne);

            if (!resultVerifLigne.IsSuccess)
            {
                // Fields are read by index only after the line shape passes.
                return result;
            }

            BusinessResult<ProfilMesureImporte> resultVerifProp = VerifierProprietesProfilMesureImporte(resultVerifLigne.Value);

            result.Merge(resultVerifProp);

            // Findings of other kinds do not block; the profile is returned with them attached.
            if (!resultVerifProp.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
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
        private static BusinessResult<ProfilMesureImporte> VerifierProprietesProfilMesureImporte(string[] champs)
        {
            BusinessResult<ProfilMesureImporte> result = new BusinessResult<ProfilMesureImporte>();
            ProfilMesureImporte profilMesureImporte = new ProfilMesureImporte();

            // Libellé Profil de mesure
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[0]))
            {
                BusinessResult<string> libelleResult = ImportEntitesRules.VerifierProprieteLibelle(champs[0], CommonCst.TailleDonnees.LIBELLE_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), true);
                profilMesureImporte.Libelle = libelleResult.Value;
                result.Merge(libelleResult);
            }
            else
            {
                // An empty label is blocking, unlike an empty criterion field.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle"), profilMesureImporte.NumeroLigne);
            }

            // Critère de Mesure
            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                // A non-empty criterion field adds exactly one CritereMesureImporte. An empty
                // field leaves CriteresMesures empty and adds no error.
                BusinessResult<string> codeReferenceResult = ImportEntitesRules.VerifierProprieteCodeReference(champs[1], CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Code"), false);

                CritereMesureImporte critereMesureImporte = new CritereMesureImporte();
                critereMesureImporte.Code = codeReferenceResult.Value;
                // The criterion is added even when its code check reported an error, holding
                // whatever value that check returned.
                profilMesureImporte.CriteresMesures.Add(critereMesureImporte);

                result.Merge(codeReferenceResult);
            }

            // Value is set in every case; CreerEntiteProfilMesureImporte decides whether to keep
            // it.
            result.Value = profilMesureImporte;
            return result;
        }
    }
}
