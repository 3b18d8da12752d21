/*
 * Serves the view's data needs from the module's data providers (article, product and the default
 * oenological depot of a billing company) and holds the two static handlers that the static
 * constructor wires up. When the additional product changes, default depot and lot are filled in.
 * Before the entity is saved, validation loads the chosen lot and runs the product rules against
 * it. The handlers act on the event's own view, so static state is not involved.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Vue Produit additionnel.
    /// </summary>
    public partial class MisesBtProduitAdditionnelView
    {
        public BusinessResult<Article> DonnerArticle(Guid articleId)
        {
            return this.Module.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(articleId);
        }

        public BusinessResult<Guid?> DonnerDepotDefautOeno(Guid entrepriseFacturanteId)
        {
            return this.Module.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription).ParamInterventionUIService.DonnerDepotDestockageOenologique(entrepriseFacturanteId);
        }

        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            return this.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(produitId);
        }

        /// <summary>
        /// Handles a change of product by filling in the default depot and then the default lot,
        /// both computed by the rules class.
        /// </summary>
        private static void ProduitAdditionnelIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, Guid> e)
        {
            var busDepot = MisesBtProduitAdditionnelRules.DonnerDepotParDefautDepuisProduitAdditionnelId(e.CurrentValue, e.EntityView, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);
            // If the depot result fails, neither DepotId nor LotId is changed and the lot lookup
            // is skipped.
            if (e.EntityView.CheckBusinessResult(busDepot))
            {
                e.EntityView.DepotId = busDepot.Value;

                // Runs only after DepotId has been assigned, so the view already holds the new
                // depot when the lot default is computed.
                var busLot = MisesBtProduitAdditionnelRules.DonnerLotIdParDefautPourProduitAdditionnelId(e.CurrentValue, e.EntityView);
                if (e.EntityView.CheckBusinessResult(busLot))
                {
                    e.EntityView.LotId = busLot.Value;
                }
            }
        }

        private static void MisesBtProduitAdditionnelViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView> e)
        {
            // Chargement Lot si présent (Mise)
            Lot lot = null;
            // The lot is loaded only when LotId has a value; otherwise lot stays null and is still
            // passed to the rules.
            if (!e.EntityView.LotId.IsNullOrEmpty())
            {
                BusinessResult busLot;
                lot = e.EntityView.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.LotUIService>(Lanlavik.GC.GestionCom.Produits.LotUIService.DefaultDescription).DonnerElement(e.EntityView.LotId.Value, out busLot);
                e.BusinessResult.Merge(busLot);
            }

            // The rule check is skipped once any merged result, such as a failed lot load, has
            // made the validation fail.
            if (e.BusinessResult.IsSuccess)
            {
                e.BusinessResult.Merge(MisesBtProduitAdditionnelRules.VerifierProduitAdditionnel(e.EntityView.UpdatingEntity, e.EntityView, lot));
            }
        }
    }
}
