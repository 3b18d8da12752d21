using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Gives the screens the excise-accounting parameter caches (one UI service per reference list).
    /// </summary>
    public partial class ParametreComptaMatDataProvider : DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>
    {
        public VinAlcUIService VinAlcUIService
        {
            get { return InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription); }
        }

        public EntrFiscUIService EntrFiscUIService
        {
            get { return InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription); }
        }

        public MillesimeUIService MillesimeUIService
        {
            get { return InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription); }
        }

        public MisesBtMotifEcartUIService MisesBtMotifEcartUIService
        {
            get { return InstanceFor<MisesBtMotifEcartUIService>(MisesBtMotifEcartUIService.DefaultDescription); }
        }

        public CouleurCapsuleUIService CouleurCapsuleUIService
        {
            get { return InstanceFor<CouleurCapsuleUIService>(CouleurCapsuleUIService.DefaultDescription); }
        }

        public TypeCapsuleUIService TypeCapsuleUIService
        {
            get { return InstanceFor<TypeCapsuleUIService>(TypeCapsuleUIService.DefaultDescription); }
        }

        public ProduitDeriveUIService ProduitDeriveUIService
        {
            get { return InstanceFor<ProduitDeriveUIService>(ProduitDeriveUIService.DefaultDescription); }
        }

        public CouleurUIService CouleurUIService
        {
            get { return InstanceFor<CouleurUIService>(CouleurUIService.DefaultDescription); }
        }

        public QualiteAlcUIService QualiteAlcUIService
        {
            get { return InstanceFor<QualiteAlcUIService>(QualiteAlcUIService.DefaultDescription); }
        }

        public TypeVinAlcUIService TypeVinAlcUIService
        {
            get { return InstanceFor<TypeVinAlcUIService>(TypeVinAlcUIService.DefaultDescription); }
        }

        public EtatFiscalLogeUIService EtatFiscalLogeUIService
        {
            get { return InstanceFor<EtatFiscalLogeUIService>(EtatFiscalLogeUIService.DefaultDescription); }
        }

        public DetentionDroitUIService DetentionDroitUIService
        {
            get { return InstanceFor<DetentionDroitUIService>(DetentionDroitUIService.DefaultDescription); }
        }

        /// <summary>No request object is sent: each UI service loads its own list when first asked.</summary>
        protected override void ChargerRequetesCache(ParametreComptaMatRequetesCache requetesCache, out Lanlavik.Data.BusinessResult br)
        {
            br = new Lanlavik.Data.BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(ParametreComptaMatRequetesCache requetesCache)
        {
            return false;
        }
    }
}
