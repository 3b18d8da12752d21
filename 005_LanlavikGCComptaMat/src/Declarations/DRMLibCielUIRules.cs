/*
 * Checks one CIEL label row entered by the user and turns entered rows into the customs form.
 * ControlerDRMLibCielUI runs every check and collects all missing-field errors in one
 * BusinessResult rather than stopping at the first. It validates the degree only when the fiscal
 * label takes one, and hands the range check to VinAlcRules against the supplied fiscal label.
 * DRMLibCielUIVersDRMLibCielDouanes copies fields one to one, with a null stock becoming zero.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Rules du module DRMLibCielUI
    /// </summary>
    public static class DRMLibCielUIRules
    {
        /// <summary>
        /// Méthode de contrôle du DRMLibCielUI
        /// </summary>
        /// <param name="dRMLibCielUI">La ligne de libellé CIEL à contrôler</param>
        /// <param name="drmDematLibelleFiscal">Le libellé fiscal à contrôler</param>
        /// <returns>Résultat du traitement</returns>
        public static BusinessResult ControlerDRMLibCielUI(DRMLibCielUI dRMLibCielUI, DRMDematLibelleFiscal drmDematLibelleFiscal)
        {
            // The fiscal label is needed only by the degree range check, but it is required on
            // every call, even when the degree is never checked.
            Requires.NotNull(drmDematLibelleFiscal, "drmDematLibelleFiscal");

            // The errors of all the checks below build up in this one result, so the user sees
            // every missing field at once.
            BusinessResult businessResult = new BusinessResult();

            //LibelleCielSurPortail obligatoire
            if (StringHelper.IsNullOrEmpty(dRMLibCielUI.LibelleCielSurPortail))
            {
                businessResult.AddError(() => dRMLibCielUI.LibelleCielSurPortail, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResComptaMat.DRMLibCiel.LibelleCielSurPortailObligatoire);
            }

            //StockFinMoisPrecedent obligatoire
            if (dRMLibCielUI.StockFinMoisPrecedent <= 0)
            {
                // Zero or a negative stock counts as missing, so a stock of 0 is rejected.
                businessResult.AddError(() => dRMLibCielUI.StockFinMoisPrecedent, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResComptaMat.DRMLibCiel.StockFinMoisPrecedentObligatoire);
            }

            //LibelleFiscal obligatoire
            if (StringHelper.IsNullOrEmpty(dRMLibCielUI.LibelleFiscal))
            {
                businessResult.AddError(() => dRMLibCielUI.LibelleFiscal, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResComptaMat.DRMLibCiel.LibelleFiscalObligatoire);
            }

            //DetentionDroitId obligatoire
            if (StringHelper.IsNullOrEmpty(dRMLibCielUI.DetentionDroitId))
            {
                // The error message comes from the DetentionDroit group rather than DRMLibCiel.
                businessResult.AddError(() => dRMLibCielUI.DetentionDroitId, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResComptaMat.DetentionDroit.DetentionDroitObligatoire);
            }

            //Si le libellé fiscal a besoin d'une valeur pour le degré saisie
            if (DematerialisationRules.EstLibelleFiscalDegreSaisissable(dRMLibCielUI.LibelleFiscal))
            {
                //Degré obligatoire
                if (dRMLibCielUI.Degre.HasValue == false || dRMLibCielUI.Degre == 0)
                {
                    // Both null and 0 count as missing. For example, Degre = 0 records
                    // DegreObligatoire and skips the range check. Only a non-zero degree reaches
                    // VinAlcRules, and any errors it returns are merged under the Degre field.
                    businessResult.AddError(() => dRMLibCielUI.Degre, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                }
                else
                {
                    //Vérification de la validité de la valeur du degré
                    businessResult.Merge(() => dRMLibCielUI.Degre, VinAlcRules.ControlerDegresLibelleFiscal((double)dRMLibCielUI.Degre, drmDematLibelleFiscal));
                }
            }

            // The result can hold up to five errors: four required fields plus one degree error.
            return businessResult;
        }

        /// <summary>
        /// Méthode de conversion dune collection de DRMLibCielUI en DRMLibCielDouanes
        /// </summary>
        /// <param name="listeDRMLibCielUI">La liste des DRMLibCielUI à convertir</param>
        /// <returns>La liste des DRMLibCielDouane</returns>
        public static List<DRMLibCielDouanes> DRMLibCielUIVersDRMLibCielDouanes(List<DRMLibCielUI> listeDRMLibCielUI)
        {
            Requires.NotNull(listeDRMLibCielUI, "listeDRMLibCielUI");

            List<DRMLibCielDouanes> listeDRMLibCielDouanes = new List<DRMLibCielDouanes>();

            // The output keeps the input order, one record per row. An empty list gives an empty
            // list.
            foreach (DRMLibCielUI drmLibCielUI in listeDRMLibCielUI)
            {
                // No validation happens here. StockFinMoisPrecedent uses GetValueOrDefault, so a
                // null stock becomes 0, while Degre stays nullable.
                DRMLibCielDouanes drmMisesAConsommation = new DRMLibCielDouanes()
                {
                    LibelleCielSurPortail = drmLibCielUI.LibelleCielSurPortail,
                    LibelleFiscal = drmLibCielUI.LibelleFiscal,
                    DetentionDroitId = drmLibCielUI.DetentionDroitId,
                    StockFinMoisPrecedent = drmLibCielUI.StockFinMoisPrecedent.GetValueOrDefault(),
                    Degre = drmLibCielUI.Degre
                };

                listeDRMLibCielDouanes.Add(drmMisesAConsommation);            
            }

            return listeDRMLibCielDouanes;
        }
    }
}
