using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Globalization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    public static class ImportEncepagementsRules
    {
        /// <summary>
        /// Crée une entité EncepagementImporte à partir d'une ligne CSV
        /// </summary>
        /// <param name="ligneAImporter">Ligne du CSV</param>
        /// <returns>un résultat</returns>
        public static BusinessResult<EncepagementImporte> CreerEntiteEncepagementImporte(string[] ligneAImporter)
        {
            BusinessResult<EncepagementImporte> resultat = new BusinessResult<EncepagementImporte>();

            BusinessResult<string[]> ligneVerifiee = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportParcelleEncepagement);
            // A line with the wrong column count returns an empty result, and the check's errors
            // are not merged, so the caller sees no error for it.
            if (!ligneVerifiee.IsSuccess)
            {
                return resultat;
            }
            //Si la case correspondante aux encepagements est cochée
            BusinessResult<EncepagementImporte> encepagementImporteResult = new BusinessResult<EncepagementImporte>();
            // Only lines whose first column is "e", in any case, are planting lines. For other
            // lines the inner result stays empty, has no violations, and so yields a null value
            // without an error.
            if (ligneAImporter[0].Equals("e", StringComparison.OrdinalIgnoreCase))
            {
                //on appelle la méthode de vérification des propriétés
                encepagementImporteResult = VerifierProprietesEncepagementImporte(ligneVerifiee.Value);
                resultat.Merge(encepagementImporteResult);
            }
            // Unlike the storage-site import, existing stored records are not checked here; only
            // required-value and duplicate errors reject the line.
            if (!encepagementImporteResult.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte)
                && !encepagementImporteResult.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            {
                resultat.Value = encepagementImporteResult.Value;
            }
            else
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return resultat;
        }

        #region Private Methods

        /// <summary>
        /// Méthode permettant de vérifier les proprietés d'une ligne de type Encepagement
        /// </summary>
        /// <param name="champs">Le tableau de chaine de caractères contenant les propriétés de la ligne</param>
        /// <returns>Résultat contenant l'entité EncepagementImporté</returns>
        private static BusinessResult<EncepagementImporte> VerifierProprietesEncepagementImporte(string[] champs)
        {
            BusinessResult<EncepagementImporte> resultat = new BusinessResult<EncepagementImporte>();

            EncepagementImporte encepagementImporte = new EncepagementImporte();

            // Vérification des propriétés obligatoires
            BusinessResult<string> codeParcelle = ImportEntitesRules.VerifierProprieteCodeReference(champs[1], CuverieCst.TailleDonnees.CODE_INTERNE_LONG_CV_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeParcelle"), true);
            encepagementImporte.ParcelleCode = codeParcelle.Value;
            resultat.Merge(codeParcelle);

            BusinessResult<string> codeCepage = ImportEntitesRules.VerifierProprieteCodeReference(champs[4], CuverieCst.TailleDonnees.CODE_INTERNE_CV_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCepage"), true);
            encepagementImporte.CepageCode = codeCepage.Value;
            resultat.Merge(codeCepage);

            // Vérification des propriétés non obligatoires
            BusinessResult<string> codeFamPdt = ImportEntitesRules.VerifierProprieteCodeReference(champs[5], CuverieCst.TailleDonnees.CODE_INTERNE_LONG_CV_TAILLE, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeFamPdt"), false);
            encepagementImporte.FamPdtCode = codeFamPdt.Value;
            resultat.Merge(codeFamPdt);

            BusinessResult<DateTime?> dtPlantation = ImportEntitesRules.VerifierProprieteDate(champs[6], Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DatePlantation"), false);
            encepagementImporte.DtPlantation = dtPlantation.Value;
            resultat.Merge(dtPlantation);

            BusinessResult<DateTime?> dtReforme = ImportEntitesRules.VerifierProprieteDate(champs[7], Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.DateReforme"), false);
            encepagementImporte.DtReforme = dtReforme.Value;
            resultat.Merge(dtReforme);

            if (!StringHelperGc.IsNullOrEmptyWithTrim(champs[8]))
            {
                double surface;
                // The surface is parsed with the invariant culture after a comma is turned into a
                // dot, so "1.25" and "1,25" both give 1.25. A blank cell leaves the surface
                // unset, and a value that cannot be parsed only adds a non-blocking error.
                if (double.TryParse(champs[8].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out surface))
                {
                    encepagementImporte.Surface = surface;
                }
                else
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Surface"), champs[8]);
                }
            }
            resultat.Value = encepagementImporte;
            return resultat;
        }

        #endregion Private Methods
    }
}
