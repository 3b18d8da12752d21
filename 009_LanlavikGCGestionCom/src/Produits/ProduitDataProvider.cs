/*
 * Exposes the product-area UI services through read-only properties and fills two of their caches
 * in one batch. Each property asks InstanceFor for its service by that type's DefaultDescription,
 * so no service is held in a field here. The two overrides share one ProduitRequetesCache.
 * RechercherDonneesManquantes reports whether the product list or product service still has a
 * request to load. ChargerRequetesCache sends the request set to IProduitDataProviderService in
 * one call and hands the two loaded requests back to those services.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitDataProvider : DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>
    {
        #region Proprietes

        //Services metier de la GestionCom

        public ProduitListeUIService ProduitListeUIService
        {
            // No backing field: every read calls InstanceFor with the DefaultDescription of the
            // service type, and every getter below follows the same pattern. What comes back for
            // repeated reads is up to InstanceFor.
            get { return InstanceFor<ProduitListeUIService>(ProduitListeUIService.DefaultDescription); }
        }

        public ConditionnementUIService ConditionnementUIService
        {
            get { return InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription); }
        }

        public EmballageUIService EmballageUIService
        {
            get { return InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription); }
        }

        public FamArtUIService FamArtUIService
        {
            get { return InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription); }
        }

        public ProduitUIService ProduitUIService
        {
            get { return InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription); }
        }

        public ProduitCaracUIService ProduitCaracUIService
        {
            get { return InstanceFor<ProduitCaracUIService>(ProduitCaracUIService.DefaultDescription); }
        }

        public ProduitStructUIService ProduitStructUIService
        {
            get { return InstanceFor<ProduitStructUIService>(ProduitStructUIService.DefaultDescription); }
        }

        public CompoCodeUIService CompoCodeUIService
        {
            get { return InstanceFor<CompoCodeUIService>(CompoCodeUIService.DefaultDescription); }
        }

        public LotUIService LotUIService
        {
            get { return InstanceFor<LotUIService>(LotUIService.DefaultDescription); }
        }

        public CapsuleUIService CapsuleUIService
        {
            get { return InstanceFor<CapsuleUIService>(CapsuleUIService.DefaultDescription); }
        }

        public ProduitVracVinAlcUIService ProduitVracVinAlcUIService
        {
            get { return InstanceFor<ProduitVracVinAlcUIService>(ProduitVracVinAlcUIService.DefaultDescription); }
        }

        public ProduitPreferentielUIService ProduitPreferentielUIService
        {
            get { return InstanceFor<ProduitPreferentielUIService>(ProduitPreferentielUIService.DefaultDescription); }
        }

        public UniteVenteUIService UniteVenteUIService
        {
            get { return InstanceFor<UniteVenteUIService>(UniteVenteUIService.DefaultDescription); }
        }

        public ProduitBaseUIService ProduitBaseUIService
        {
            get { return InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription); }
        }

        public PaletteUIService PaletteUIService
        {
            get { return InstanceFor<PaletteUIService>(PaletteUIService.DefaultDescription); }
        }

        public PaletteStdUIService PaletteStdUIService
        {
            get { return InstanceFor<PaletteStdUIService>(PaletteStdUIService.DefaultDescription); }
        }

        #endregion


        #region Overrides de DataProviderGCBase <ProduitDataProvider, ProduitRequetesCache>

        protected override void ChargerRequetesCache(ProduitRequetesCache requetesCache, out BusinessResult br)
        {
            // The whole request set goes to the data provider service in one call. Its
            // BusinessResult is passed straight out as br, and the loaded object is used below
            // without further checks.
            ProduitRequetesCache requeteCacheCharge = ServiceProviderHelper<IProduitDataProviderService>.Instance.Charger(requetesCache, out br);

            // Only these two of the loaded requests are used. Each goes back to the service that
            // owns that cache: the list request to ProduitListeUIService and the product request
            // to ProduitUIService.
            ProduitListeUIService.AjouterRequeteCacheAuCache(requeteCacheCharge.ProduitsListeRequeteCache);
            ProduitUIService.AjouterRequeteCacheAuCache(requeteCacheCharge.ProduitRequeteCache);
        }

        protected override bool RechercherDonneesManquantes(ProduitRequetesCache requetesCache)
        {
            // The || short-circuits. When the list service already reports a request to load, the
            // product service is not asked. The result is false only when neither service has
            // anything left to load.
            return ProduitListeUIService.DonnerRequeteCacheACharger(requetesCache.ProduitsListeRequeteCache)
                   || ProduitUIService.DonnerRequeteCacheACharger(requetesCache.ProduitRequeteCache)
            ;
        }

        #endregion
    }
}
