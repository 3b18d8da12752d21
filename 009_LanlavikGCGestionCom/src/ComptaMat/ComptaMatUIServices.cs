using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    // Client caches of the excise-accounting reference lists, by technical key. Each list comes from
    // the ComptaMat part of the GestionCom data-provider service's answer (ComptaMatDonneesRef), alone or
    // in a grouped load (AjouterDonneesRefACharger, then ComptaMatDataProvider.ChargerDonneesRef).

    public partial class VinAlcUIService : UIServiceListeCacheBase<VinAlcUIService, Guid, VinAlc>
    {
        private static readonly CacheDescription<Guid, VinAlc> VinAlcCacheDescription = new CacheDescription<Guid, VinAlc>(ObjectScope.Session);

        protected override CacheDescription<Guid, VinAlc> GetCacheDescription()
        {
            return VinAlcCacheDescription;
        }

        protected override IEnumerable<VinAlc> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(VinAlc).Name }, out br);
            return donneesRef == null ? null : donneesRef.VinAlc;
        }

        /// <summary>The wine/spirit of that id, from the cached list.</summary>
        public VinAlc DonnerElementParId(Guid id, out BusinessResult br)
        {
            return DonnerElement(id, out br);
        }
    }

    public class EntrFiscUIService : UIServiceListeCacheBase<EntrFiscUIService, Guid, EntrFisc>
    {
        private static readonly CacheDescription<Guid, EntrFisc> EntrFiscCacheDescription = new CacheDescription<Guid, EntrFisc>(ObjectScope.Session);

        protected override CacheDescription<Guid, EntrFisc> GetCacheDescription()
        {
            return EntrFiscCacheDescription;
        }

        protected override IEnumerable<EntrFisc> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(EntrFisc).Name }, out br);
            return donneesRef == null ? null : donneesRef.EntrFisc;
        }
    }

    public partial class MillesimeUIService : UIServiceListeCacheBase<MillesimeUIService, Guid, Millesime>
    {
        private static readonly CacheDescription<Guid, Millesime> MillesimeCacheDescription = new CacheDescription<Guid, Millesime>(ObjectScope.Session);

        protected override CacheDescription<Guid, Millesime> GetCacheDescription()
        {
            return MillesimeCacheDescription;
        }

        protected override IEnumerable<Millesime> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(Millesime).Name }, out br);
            return donneesRef == null ? null : donneesRef.Millesime;
        }
    }

    public class MisesBtMotifEcartUIService : UIServiceListeCacheBase<MisesBtMotifEcartUIService, string, MisesBtMotifEcart>
    {
        private static readonly CacheDescription<string, MisesBtMotifEcart> MisesBtMotifEcartCacheDescription = new CacheDescription<string, MisesBtMotifEcart>(ObjectScope.Session);

        protected override CacheDescription<string, MisesBtMotifEcart> GetCacheDescription()
        {
            return MisesBtMotifEcartCacheDescription;
        }

        protected override IEnumerable<MisesBtMotifEcart> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(MisesBtMotifEcart).Name }, out br);
            return donneesRef == null ? null : donneesRef.MisesBtMotifEcarts;
        }
    }

    public class CouleurCapsuleUIService : UIServiceListeCacheBase<CouleurCapsuleUIService, string, CouleurCapsule>
    {
        private static readonly CacheDescription<string, CouleurCapsule> CouleurCapsuleCacheDescription = new CacheDescription<string, CouleurCapsule>(ObjectScope.Session);

        protected override CacheDescription<string, CouleurCapsule> GetCacheDescription()
        {
            return CouleurCapsuleCacheDescription;
        }

        protected override IEnumerable<CouleurCapsule> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(CouleurCapsule).Name }, out br);
            return donneesRef == null ? null : donneesRef.CouleurCapsule;
        }
    }

    public class TypeCapsuleUIService : UIServiceListeCacheBase<TypeCapsuleUIService, string, TypeCapsule>
    {
        private static readonly CacheDescription<string, TypeCapsule> TypeCapsuleCacheDescription = new CacheDescription<string, TypeCapsule>(ObjectScope.Session);

        protected override CacheDescription<string, TypeCapsule> GetCacheDescription()
        {
            return TypeCapsuleCacheDescription;
        }

        protected override IEnumerable<TypeCapsule> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(TypeCapsule).Name }, out br);
            return donneesRef == null ? null : donneesRef.TypeCapsule;
        }
    }

    public class ProduitDeriveUIService : UIServiceListeCacheBase<ProduitDeriveUIService, string, ProduitDerive>
    {
        private static readonly CacheDescription<string, ProduitDerive> ProduitDeriveCacheDescription = new CacheDescription<string, ProduitDerive>(ObjectScope.Session);

        protected override CacheDescription<string, ProduitDerive> GetCacheDescription()
        {
            return ProduitDeriveCacheDescription;
        }

        protected override IEnumerable<ProduitDerive> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(ProduitDerive).Name }, out br);
            return donneesRef == null ? null : donneesRef.ProduitDerive;
        }
    }

    public class CouleurUIService : UIServiceListeCacheBase<CouleurUIService, string, Couleur>
    {
        private static readonly CacheDescription<string, Couleur> CouleurCacheDescription = new CacheDescription<string, Couleur>(ObjectScope.Session);

        protected override CacheDescription<string, Couleur> GetCacheDescription()
        {
            return CouleurCacheDescription;
        }

        protected override IEnumerable<Couleur> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(Couleur).Name }, out br);
            return donneesRef == null ? null : donneesRef.Couleurs;
        }
    }

    public class QualiteAlcUIService : UIServiceListeCacheBase<QualiteAlcUIService, string, QualiteAlc>
    {
        private static readonly CacheDescription<string, QualiteAlc> QualiteAlcCacheDescription = new CacheDescription<string, QualiteAlc>(ObjectScope.Session);

        protected override CacheDescription<string, QualiteAlc> GetCacheDescription()
        {
            return QualiteAlcCacheDescription;
        }

        protected override IEnumerable<QualiteAlc> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(QualiteAlc).Name }, out br);
            return donneesRef == null ? null : donneesRef.QualitesAlc;
        }
    }

    public class TypeVinAlcUIService : UIServiceListeCacheBase<TypeVinAlcUIService, int, TypeVinAlc>
    {
        private static readonly CacheDescription<int, TypeVinAlc> TypeVinAlcCacheDescription = new CacheDescription<int, TypeVinAlc>(ObjectScope.Session);

        protected override CacheDescription<int, TypeVinAlc> GetCacheDescription()
        {
            return TypeVinAlcCacheDescription;
        }

        protected override IEnumerable<TypeVinAlc> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(TypeVinAlc).Name }, out br);
            return donneesRef == null ? null : donneesRef.TypesVinAlc;
        }
    }

    public class EtatFiscalLogeUIService : UIServiceListeCacheBase<EtatFiscalLogeUIService, string, EtatFiscalLoge>
    {
        private static readonly CacheDescription<string, EtatFiscalLoge> EtatFiscalLogeCacheDescription = new CacheDescription<string, EtatFiscalLoge>(ObjectScope.Session);

        protected override CacheDescription<string, EtatFiscalLoge> GetCacheDescription()
        {
            return EtatFiscalLogeCacheDescription;
        }

        protected override IEnumerable<EtatFiscalLoge> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(EtatFiscalLoge).Name }, out br);
            return donneesRef == null ? null : donneesRef.EtatFiscalLoges;
        }
    }

    public class DetentionDroitUIService : UIServiceListeCacheBase<DetentionDroitUIService, string, DetentionDroit>
    {
        private static readonly CacheDescription<string, DetentionDroit> DetentionDroitCacheDescription = new CacheDescription<string, DetentionDroit>(ObjectScope.Session);

        protected override CacheDescription<string, DetentionDroit> GetCacheDescription()
        {
            return DetentionDroitCacheDescription;
        }

        protected override IEnumerable<DetentionDroit> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ComptaMatDataProvider.ChargerDonneesRefComptaMat(new List<string> { typeof(DetentionDroit).Name }, out br);
            return donneesRef == null ? null : donneesRef.DetentionDroit;
        }
    }
}
