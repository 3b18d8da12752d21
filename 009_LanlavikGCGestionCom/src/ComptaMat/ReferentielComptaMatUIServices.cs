// Missing from the first commit, written from the lookups of part 005: the client caches of the excise-accounting reference
// lists that the GestionCom data-provider answer does not carry, each loaded from its ComptaMat service (part 004).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class CepageUIService : UIServiceListeCacheBase<CepageUIService, int, Cepage>
    {
        private static readonly CacheDescription<int, Cepage> CepageCacheDescription = new CacheDescription<int, Cepage>(ObjectScope.Session);

        protected override CacheDescription<int, Cepage> GetCacheDescription()
        {
            return CepageCacheDescription;
        }

        protected override IEnumerable<Cepage> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeCepage(out br);
        }
    }

    public class CertificationVinAlcUIService : UIServiceListeCacheBase<CertificationVinAlcUIService, string, CertificationVinAlc>
    {
        private static readonly CacheDescription<string, CertificationVinAlc> CertificationVinAlcCacheDescription = new CacheDescription<string, CertificationVinAlc>(ObjectScope.Session);

        protected override CacheDescription<string, CertificationVinAlc> GetCacheDescription()
        {
            return CertificationVinAlcCacheDescription;
        }

        protected override IEnumerable<CertificationVinAlc> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeCertificationVinAlc(out br);
        }
    }

    public class EBacchusUIService : UIServiceListeCacheBase<EBacchusUIService, int, EBacchus>
    {
        private static readonly CacheDescription<int, EBacchus> EBacchusCacheDescription = new CacheDescription<int, EBacchus>(ObjectScope.Session);

        protected override CacheDescription<int, EBacchus> GetCacheDescription()
        {
            return EBacchusCacheDescription;
        }

        protected override IEnumerable<EBacchus> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeEBacchus(out br);
        }
    }

    public class DRMDematCodeINAOUIService : UIServiceListeCacheBase<DRMDematCodeINAOUIService, string, DRMDematCodeINAO>
    {
        private static readonly CacheDescription<string, DRMDematCodeINAO> DRMDematCodeINAOCacheDescription = new CacheDescription<string, DRMDematCodeINAO>(ObjectScope.Session);

        protected override CacheDescription<string, DRMDematCodeINAO> GetCacheDescription()
        {
            return DRMDematCodeINAOCacheDescription;
        }

        protected override IEnumerable<DRMDematCodeINAO> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeDRMDematCodeINAO(out br);
        }
    }

    public class DRMDematLibelleCielUIService : UIServiceListeCacheBase<DRMDematLibelleCielUIService, string, DRMDematLibelleCiel>
    {
        private static readonly CacheDescription<string, DRMDematLibelleCiel> DRMDematLibelleCielCacheDescription = new CacheDescription<string, DRMDematLibelleCiel>(ObjectScope.Session);

        protected override CacheDescription<string, DRMDematLibelleCiel> GetCacheDescription()
        {
            return DRMDematLibelleCielCacheDescription;
        }

        protected override IEnumerable<DRMDematLibelleCiel> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeDRMDematLibelleCiel(out br);
        }

        /// <summary>The labels marked as used.</summary>
        public BusinessResult<IEnumerable<DRMDematLibelleCiel>> DonnerListeUtilises()
        {
            BusinessResult<IEnumerable<DRMDematLibelleCiel>> resultat = DonnerListe();
            if (resultat.Value != null)
            {
                resultat.Value = resultat.Value.Where(l => l.Utilise).ToList();
            }
            return resultat;
        }
    }

    public class DRMDematLibelleFiscalUIService : UIServiceListeCacheBase<DRMDematLibelleFiscalUIService, string, DRMDematLibelleFiscal>
    {
        private static readonly CacheDescription<string, DRMDematLibelleFiscal> DRMDematLibelleFiscalCacheDescription = new CacheDescription<string, DRMDematLibelleFiscal>(ObjectScope.Session);

        protected override CacheDescription<string, DRMDematLibelleFiscal> GetCacheDescription()
        {
            return DRMDematLibelleFiscalCacheDescription;
        }

        protected override IEnumerable<DRMDematLibelleFiscal> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeDRMDematLibelleFiscal(out br);
        }
    }

    public class DRMPortailDematUIService : UIServiceListeCacheBase<DRMPortailDematUIService, ParametreCst.TypeDRMPortailDemat, DRMPortailDemat>
    {
        private static readonly CacheDescription<ParametreCst.TypeDRMPortailDemat, DRMPortailDemat> DRMPortailDematCacheDescription = new CacheDescription<ParametreCst.TypeDRMPortailDemat, DRMPortailDemat>(ObjectScope.Session);

        protected override CacheDescription<ParametreCst.TypeDRMPortailDemat, DRMPortailDemat> GetCacheDescription()
        {
            return DRMPortailDematCacheDescription;
        }

        protected override IEnumerable<DRMPortailDemat> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeDRMPortailDemat(out br);
        }
    }

    public class MvtComptaMatNatureUIService : UIServiceListeCacheBase<MvtComptaMatNatureUIService, string, MvtComptaMatNature>
    {
        private static readonly CacheDescription<string, MvtComptaMatNature> MvtComptaMatNatureCacheDescription = new CacheDescription<string, MvtComptaMatNature>(ObjectScope.Session);

        protected override CacheDescription<string, MvtComptaMatNature> GetCacheDescription()
        {
            return MvtComptaMatNatureCacheDescription;
        }

        protected override IEnumerable<MvtComptaMatNature> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeMvtComptaMatNature(out br);
        }

        /// <summary>The natures a miscellaneous movement takes: the members of ParametreCst.MvtComptaMatNature named Div….</summary>
        public IEnumerable<MvtComptaMatNature> DonnerListePourSaisieMvtDivers(out BusinessResult br)
        {
            IEnumerable<MvtComptaMatNature> liste = DonnerListe(out br);
            if (liste == null)
            {
                return null;
            }
            var codes = new HashSet<string>(Enum.GetValues(typeof(ParametreCst.MvtComptaMatNature)).Cast<ParametreCst.MvtComptaMatNature>()
                .Where(n => n.ToString().StartsWith("Div", StringComparison.Ordinal)).Select(n => EnumHelper.GetDataValue(n)), StringComparer.OrdinalIgnoreCase);
            return liste.Where(n => codes.Contains(n.Id)).ToList();
        }
    }

    public class RevendicCruUIService : UIServiceListeCacheBase<RevendicCruUIService, string, RevendicCru>
    {
        private static readonly CacheDescription<string, RevendicCru> RevendicCruCacheDescription = new CacheDescription<string, RevendicCru>(ObjectScope.Session);

        protected override CacheDescription<string, RevendicCru> GetCacheDescription()
        {
            return RevendicCruCacheDescription;
        }

        protected override IEnumerable<RevendicCru> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeRevendicCru(out br);
        }
    }

    public class ZoneViticoleUIService : UIServiceListeCacheBase<ZoneViticoleUIService, string, ZoneViticole>
    {
        private static readonly CacheDescription<string, ZoneViticole> ZoneViticoleCacheDescription = new CacheDescription<string, ZoneViticole>(ObjectScope.Session);

        protected override CacheDescription<string, ZoneViticole> GetCacheDescription()
        {
            return ZoneViticoleCacheDescription;
        }

        protected override IEnumerable<ZoneViticole> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IReferentielComptaMatService>.Instance.ChargerListeZoneViticole(out br);
        }
    }

    public class EntrFiscLookupUIService : UIServiceListeCacheBase<EntrFiscLookupUIService, Guid, EntrFiscLookup>
    {
        private static readonly CacheDescription<Guid, EntrFiscLookup> EntrFiscLookupCacheDescription = new CacheDescription<Guid, EntrFiscLookup>(ObjectScope.Session);

        protected override CacheDescription<Guid, EntrFiscLookup> GetCacheDescription()
        {
            return EntrFiscLookupCacheDescription;
        }

        protected override IEnumerable<EntrFiscLookup> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IEntrFiscService>.Instance.ChargerListeEntrFiscLookup(out br);
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public CepageUIService CepageUIService
        {
            get { return InstanceFor<CepageUIService>(CepageUIService.DefaultDescription); }
        }

        public CertificationVinAlcUIService CertificationVinAlcUIService
        {
            get { return InstanceFor<CertificationVinAlcUIService>(CertificationVinAlcUIService.DefaultDescription); }
        }

        public EBacchusUIService EBacchusUIService
        {
            get { return InstanceFor<EBacchusUIService>(EBacchusUIService.DefaultDescription); }
        }

        public DRMDematCodeINAOUIService DRMDematCodeINAOUIService
        {
            get { return InstanceFor<DRMDematCodeINAOUIService>(DRMDematCodeINAOUIService.DefaultDescription); }
        }

        public DRMDematLibelleCielUIService DRMDematLibelleCielUIService
        {
            get { return InstanceFor<DRMDematLibelleCielUIService>(DRMDematLibelleCielUIService.DefaultDescription); }
        }

        public DRMDematLibelleFiscalUIService DRMDematLibelleFiscalUIService
        {
            get { return InstanceFor<DRMDematLibelleFiscalUIService>(DRMDematLibelleFiscalUIService.DefaultDescription); }
        }

        public DRMPortailDematUIService DRMPortailDematUIService
        {
            get { return InstanceFor<DRMPortailDematUIService>(DRMPortailDematUIService.DefaultDescription); }
        }

        public MvtComptaMatNatureUIService MvtComptaMatNatureUIService
        {
            get { return InstanceFor<MvtComptaMatNatureUIService>(MvtComptaMatNatureUIService.DefaultDescription); }
        }

        public RevendicCruUIService RevendicCruUIService
        {
            get { return InstanceFor<RevendicCruUIService>(RevendicCruUIService.DefaultDescription); }
        }

        public ZoneViticoleUIService ZoneViticoleUIService
        {
            get { return InstanceFor<ZoneViticoleUIService>(ZoneViticoleUIService.DefaultDescription); }
        }

        public EntrFiscLookupUIService EntrFiscLookupUIService
        {
            get { return InstanceFor<EntrFiscLookupUIService>(EntrFiscLookupUIService.DefaultDescription); }
        }
    }
}
