/*
 * Exported through MEF as an IDataProvider, this class gives one access point to the third-party
 * UI services of the commercial module, each resolved by InstanceFor from that service's
 * DefaultDescription. It also takes part in cached-query loading. RechercherDonneesManquantes asks
 * the Tiers and Fournisseur services which queries in a TiersRequetesCache still need data.
 * ChargerRequetesCache sends that same kind of container to the remote ITiersDataProviderService,
 * then hands each returned sub-query back to the service that owns it. Only those two services
 * take part in the cache exchange; the other accessors are plain lookups.
 */
using System.ComponentModel.Composition;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// The MEF export contract is IDataProvider, so composition finds this class through that
    /// interface, not through its concrete type.
    /// </summary>
    [Export(typeof(IDataProvider))]
    public class TiersDataProvider : DataProviderGCBase<TiersDataProvider, TiersRequetesCache>
    {
        #region Accesseurs
        public TiersUIService TiersUIService
        {
            // Every accessor below follows this pattern: the service type plus its own
            // DefaultDescription pick the instance, so two accessors never share a description.
            get { return InstanceFor<TiersUIService>(TiersUIService.DefaultDescription); }
        }

        public FournisseurUIService FournisseurUIService
        {
            get { return InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription); }
        }

        public ClientUIService ClientUIService
        {
            get { return InstanceFor<ClientUIService>(ClientUIService.DefaultDescription); }
        }

        public ContactListeUIService ContactListeUIService
        {
            get { return InstanceFor<ContactListeUIService>(ContactListeUIService.DefaultDescription); }
        }

        public RepreFiscUIService RepreFiscUIService
        {
            get { return InstanceFor<RepreFiscUIService>(RepreFiscUIService.DefaultDescription); }
        }

        public VendeurUIService VendeurUIService
        {
            get { return InstanceFor<VendeurUIService>(VendeurUIService.DefaultDescription); }
        }

        public CollaborateurUIService CollaborateurUIService
        {
            get { return InstanceFor<CollaborateurUIService>(CollaborateurUIService.DefaultDescription); }
        }

        public CollaborateurGCUIService CollaborateurGCUIService
        {
            get { return InstanceFor<CollaborateurGCUIService>(CollaborateurGCUIService.DefaultDescription); }
        }

        /// <summary>
        /// The TPV namespace qualifier picks the tariff-category service from that sub-namespace; a
        /// same-named type elsewhere would otherwise be ambiguous.
        /// </summary>
        public TPV.CategorieTarifaireUIService CategorieTarifaireUIService
        {
            get { return InstanceFor<TPV.CategorieTarifaireUIService>(TPV.CategorieTarifaireUIService.DefaultDescription); }
        }

        public TransporteurExpeditionUIService TransporteurExpeditionUIService
        {
            get { return InstanceFor<TransporteurExpeditionUIService>(TransporteurExpeditionUIService.DefaultDescription); }
        }

        public TypeFacturationPortUIService TypeFacturationPortUIService
        {
            get { return InstanceFor<TypeFacturationPortUIService>(TypeFacturationPortUIService.DefaultDescription); }
        }

        public TypeRegroupementDocumentUIService TypeRegroupementDocumentUIService
        {
            get { return InstanceFor<TypeRegroupementDocumentUIService>(TypeRegroupementDocumentUIService.DefaultDescription); }
        }

        public ParamGenTiersUIService ParamGenTiersUIService
        {
            get { return InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription); }
        }

        public ParamMailGRCUIService ParamMailGRCUIService
        {
            get { return InstanceFor<ParamMailGRCUIService>(ParamMailGRCUIService.DefaultDescription); }
        }

        public Compta.ParamGenComptaUIService ParamGenComptaUIService
        {
            get { return InstanceFor<Compta.ParamGenComptaUIService>(Compta.ParamGenComptaUIService.DefaultDescription); }
        }

        public ProfilCommercialUIService ProfilCommUIService
        {
            get { return InstanceFor<ProfilCommercialUIService>(ProfilCommercialUIService.DefaultDescription); }
        }
        #endregion

        protected override void ChargerRequetesCache(TiersRequetesCache requetesCache, out BusinessResult br)
        {
            // The container returned by the service, not the one passed in, is what gets pushed
            // into the UI caches; br comes straight from this call and is handed back to the
            // caller as is.
            TiersRequetesCache TRC = ServiceProviderHelper<ITiersDataProviderService>.Instance.Charger(requetesCache, out br);
            TiersUIService.AjouterRequeteCacheAuCache(TRC.TiersRequeteCache);
            // Each sub-query goes back to the service that owns it. A new sub-query added to
            // TiersRequetesCache needs a matching line here and in RechercherDonneesManquantes.
            FournisseurUIService.AjouterRequeteCacheAuCache(TRC.FournisseurRequeteCache);
            
        }
        protected override bool RechercherDonneesManquantes(TiersRequetesCache requetesCache)
        {
            bool retour = false;
            retour = TiersUIService.DonnerRequeteCacheACharger(requetesCache.TiersRequeteCache);
            // The call comes before "|| retour" so it always runs, even when the Tiers check
            // already returned true. For example, Tiers true and Fournisseur false gives true, and
            // both services still record what they must load. Writing "retour || ..." would
            // short-circuit and skip the Fournisseur call.
            retour = FournisseurUIService.DonnerRequeteCacheACharger(requetesCache.FournisseurRequeteCache) || retour;
            return retour;
        }

        #region code non décortiqué
        /// <summary>
        /// These accessors follow the same InstanceFor and DefaultDescription pattern as those in
        /// the Accesseurs region.
        /// </summary>
        public FamTiersUIService FamilleUIService { get { return InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription); } }

        public RepresentantUIService RepresentantUIService { get { return InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription); } }

        public FoireUIService FoireUIService { get { return InstanceFor<FoireUIService>(FoireUIService.DefaultDescription); } }

        public FonctionCollaborateurUIService FonctionCollaborateurUIService { get { return InstanceFor<FonctionCollaborateurUIService>(FonctionCollaborateurUIService.DefaultDescription); } }

        public MoyenContactUIService MoyenContactUIService { get { return InstanceFor<MoyenContactUIService>(MoyenContactUIService.DefaultDescription); } }

        #endregion
        public BaseCalculCommisionUIService BaseCalculCommisionUIService
        {
            get { return InstanceFor<BaseCalculCommisionUIService>(BaseCalculCommisionUIService.DefaultDescription); }
        }
        /// <summary>
        /// The Compta qualifier selects the accounting namespace's service, as with
        /// ParamGenComptaUIService above.
        /// </summary>
        public Compta.ParamComptaEntrepriseUIService ParamComptaEntrepriseUIService
        {
            get { return InstanceFor<Compta.ParamComptaEntrepriseUIService>(Compta.ParamComptaEntrepriseUIService.DefaultDescription); }
        }
    }
}
