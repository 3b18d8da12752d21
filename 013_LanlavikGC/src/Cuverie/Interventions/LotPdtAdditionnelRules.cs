/*
 * Validates one lot of an additional product against its product definition. Depot, quantity and
 * lot are checked independently, so several errors can come back together.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public static class LotPdtAdditionnelRules
    {
        public static BusinessResult Controler(LotPdtAdditionnel lotPdtAdditionnel, PdtAdditionnel produit, bool indicationLot)
        {
            var br = new BusinessResult();

            // A depot is required only for stock-managed products.
            if (produit.GestionStock && lotPdtAdditionnel.DepotId.IsNullOrEmpty())
            {
                br.AddError(() => lotPdtAdditionnel.DepotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                            BusinessErrorResCuverie.Interventions.DepotObligatoire);
            }

            // A quantity of zero or less fails with the same required-data kind as a missing
            // value.
            if (lotPdtAdditionnel.Quantite <= 0)
            {
                br.AddError(() => lotPdtAdditionnel.Quantite, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                            BusinessErrorResCuverie.ErreursCommunesCV.QuantiteObligatoire);
            }

            // A lot is required only when indicationLot is true.
            if (indicationLot && lotPdtAdditionnel.LotId.IsNullOrEmpty())
            {
                br.AddError(() => lotPdtAdditionnel.LotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                           BusinessErrorResCuverie.Interventions.LotObligatoire);
            }

            return br;
        }
    }
}
