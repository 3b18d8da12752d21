// GC's own code, written from its callers (NomencConsoLigneView.Verifier_CoherenceGenerale, which gathers the checks
// of its supplies, and the bottling UI view, which ends a supply's edit from outside before the run is validated):
// the checks of one supply of a consumption line, with the consumption error kinds of part 012: a quantity below
// zero, and no location where the depot and the product are managed by location.
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using GCErrorKinds = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using GCErrorsRes = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoFournitureView
    {
        /// <summary>Checks the supply; the violations found are in gestionErreur.</summary>
        public void Verifier_CoherenceGenerale(out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();

            if (Qt.HasValue && Qt.Value < 0)
            {
                gestionErreur.AddError(() => Qt, GCErrorKinds.NomencConso.QtInferieurZero, GCErrorsRes.NomencConso.QtInferieurZero);
            }

            if (Module != null && !GuidHelper.IsNullOrEmpty(DepotId) && GuidHelper.IsNullOrEmpty(EmplacementId))
            {
                BusinessResult businessResult;
                Depot depot = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(DepotId, out businessResult);
                ThrowBusinessResult(businessResult);
                Produit produit = Produit;
                if (depot != null && depot.GestionEmplacement && produit != null && produit.GestionEmplacement)
                {
                    gestionErreur.AddError(() => EmplacementId, GCErrorKinds.NomencConso.EmplacementFournitureObligatoire, GCErrorsRes.NomencConso.EmplacementFournitureObligatoire);
                }
            }
        }

        /// <summary>
        /// Ends the supply's edit on behalf of another view: its checks go into businessResult, and the edit ends only
        /// when they found no error.
        /// </summary>
        public void ExterneEndEdit(BusinessResult businessResult)
        {
            BusinessResult coherence;
            Verifier_CoherenceGenerale(out coherence);
            businessResult.Merge(coherence);
            if (coherence.IsSuccess)
            {
                EndEdit();
            }
        }
    }
}
