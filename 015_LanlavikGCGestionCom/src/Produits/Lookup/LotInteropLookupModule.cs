using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>
    /// Liste de choix des lots (clé : Id du lot) dont la liste est celle du CFGIP (LotInteropServiceProxy.OuvrirListeLot),
    /// ouverte avec le filtre des appelants (LotListeFilter) ; le lot est lu par le service des lots du client
    /// (LotUIService), par son Id ou par son numéro.
    /// </summary>
    public class LotInteropLookupModule : ExternalLookupModule<LotInteropLookupModule, Lot, Guid, LotListeFilter>
    {
        protected override string EntityToText(Lot entity)
        {
            return entity.NrLot;
        }

        protected override Lot KeyToEntity(Guid key)
        {
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }
            BusinessResult res;
            Lot lot = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).LotUIService.DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return lot;
        }

        protected override Lot TextToEntity(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            BusinessResult res;
            Lot lot = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).LotUIService.DonnerElementParCode(text, out res);
            ThrowBusinessResult(res);
            return lot;
        }

        protected override bool Show()
        {
            Guid lotId = LotInteropServiceProxy.Instance.OuvrirListeLot(DonnerListeLotParam(Entity.Params));
            // Guid.Empty : l'utilisateur n'a rien choisi
            if (GuidHelper.IsNullOrEmpty(lotId))
            {
                return false;
            }
            AddSelection(lotId);
            return true;
        }

        /// <summary>
        /// Le filtre de la liste des lots du CFGIP : celui des appelants, le produit et le dépôt par leur code.
        /// </summary>
        private ListeLotParam DonnerListeLotParam(LotListeFilter filtre)
        {
            ListeLotParam param = new ListeLotParam();
            if (filtre == null)
            {
                return param;
            }
            if (!GuidHelper.IsNullOrEmpty(filtre.ProduitId))
            {
                BusinessResult brProduit;
                Produit produit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(filtre.ProduitId.Value, out brProduit);
                ThrowBusinessResult(brProduit);
                if (produit != null)
                {
                    param.Artic = produit.Code;
                }
            }
            if (!GuidHelper.IsNullOrEmpty(filtre.DepotId))
            {
                BusinessResult brDepot;
                Depot depot = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(filtre.DepotId.Value, out brDepot);
                ThrowBusinessResult(brDepot);
                if (depot != null)
                {
                    param.Depot = depot.Code;
                }
                param.DepotId = filtre.DepotId.Value;
            }
            param.TypUnite = filtre.UniteStockId;
            param.LotId = filtre.LotId.GetValueOrDefault();
            param.MillesimeId = filtre.MillesimeId.GetValueOrDefault();
            param.CuveeId = filtre.CuveeId.GetValueOrDefault();
            param.CondiId = filtre.CondiId.GetValueOrDefault();
            param.EtatFiscalId = filtre.EtatFiscalId;
            param.DetentionDroitId = filtre.DetentionDroitId;
            param.SocieteId = filtre.SocieteId.GetValueOrDefault();
            param.EmplacementId = filtre.EmplacementId.GetValueOrDefault();
            param.DateCreation = filtre.DateCreation;
            param.SurchargerParametrage = filtre.SurchargerParametrage;
            param.TypeCommercialisation = EnumHelper.GetNumericValue(filtre.TypeCommercialisation ?? filtre.TypeCommercialisationPourCreation);
            param.DtTirage = filtre.DtTirage.GetValueOrDefault();
            param.EstSansSelectionStockSocieDepotAutorise = filtre.EstSansSelectionStockSocieDepotAutorise;
            param.FiltrerSelonTypeCommercialisation = filtre.FiltrerSelonTypeCommercialisation;
            param.ExclureTypeCommercialisationStandard = filtre.ExclureTypeCommercialisationStandard;
            param.AutoriserModificationTypeCommercialisation = filtre.AutoriserModificationTypeCommercialisation;
            param.DateInventaire = filtre.DateInventaire.GetValueOrDefault();
            return param;
        }
    }
}
