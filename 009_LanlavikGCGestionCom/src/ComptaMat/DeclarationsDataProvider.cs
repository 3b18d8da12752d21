// Missing from the first commit, written from its callers (part 005's DRM print screen, report base and history lookups,
// part 015's harvest/inventory screens): the client caches of the DRM declarations (campaigns, print history, declared
// months), loaded from the ComptaMat services ICampagneService and IImpressionDRMService (part 004).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DeclarationsDataProvider
    {
        public static readonly ObjectDescription<DeclarationsDataProvider> DefaultDescription = new ObjectDescription<DeclarationsDataProvider>(ObjectScope.Session);

        public CampagneUIService CampagneUIService { get; } = new CampagneUIService();

        public ImpressionDRMUIEditionHistoUIService ImpressionDRMUIEditionHistoUIService { get; } = new ImpressionDRMUIEditionHistoUIService();

        public EntrFiscMoisHistoDRMUIService EntrFiscMoisHistoDRMUIService { get; } = new EntrFiscMoisHistoDRMUIService();
    }

    /// <summary>Campagnes déjà lues ou créées pendant la session, par id.</summary>
    public partial class CampagneUIService
    {
        public static readonly ObjectDescription<CampagneUIService> DefaultDescription = new ObjectDescription<CampagneUIService>(ObjectScope.Session);

        private readonly Dictionary<Guid, Campagne> _cache = new Dictionary<Guid, Campagne>();

        /// <summary>La campagne de l'entrepôt fiscal qui contient la date (null si aucune), gardée en cache.</summary>
        public Campagne ChargerElementParEntrFiscDt(Guid entrFiscId, DateTime dt, out BusinessResult businessResult)
        {
            Campagne campagne = _cache.Values.FirstOrDefault(c => c.EntrFiscId == entrFiscId && c.DtDebut <= dt && dt <= c.DtFin);
            if (campagne != null)
            {
                businessResult = new BusinessResult();
                return campagne;
            }
            campagne = ServiceProviderHelper<ICampagneService>.Instance.ChercherCampagne(entrFiscId, dt, out businessResult);
            if (businessResult.IsSuccess && campagne != null)
            {
                AjouterElement(campagne);
            }
            return campagne;
        }

        public BusinessResult<Campagne> ChargerElementParEntrFiscDt(Guid entrFiscId, DateTime dt)
        {
            BusinessResult businessResult;
            var resultat = new BusinessResult<Campagne> { Value = ChargerElementParEntrFiscDt(entrFiscId, dt, out businessResult) };
            resultat.Merge(businessResult);
            return resultat;
        }

        /// <summary>La campagne la plus récente de l'entrepôt fiscal (Value nulle s'il n'en a pas), gardée en cache.</summary>
        public BusinessResult<Campagne> ChargerDerniereCampagne(Guid entrFiscId)
        {
            BusinessResult<Campagne> resultat = ServiceProviderHelper<ICampagneService>.Instance.ChargerDerniereCampagne(entrFiscId);
            if (resultat.IsSuccess && resultat.Value != null)
            {
                AjouterElement(resultat.Value);
            }
            return resultat;
        }

        /// <summary>Campagne de la session par son id (null si elle n'a pas été lue ni créée pendant la session).</summary>
        public Campagne DonnerElement(Guid id, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            Campagne campagne;
            _cache.TryGetValue(id, out campagne);
            return campagne;
        }

        public void AjouterElement(Campagne campagne)
        {
            _cache[campagne.Id] = campagne;
        }

        public void InvaliderCache()
        {
            _cache.Clear();
        }
    }

    /// <summary>Historique des éditions de DRM, par entrepôt fiscal et mois.</summary>
    public class ImpressionDRMUIEditionHistoUIService
    {
        private readonly Dictionary<Tuple<Guid, DateTime>, List<ImpressionDRMUIEditionHisto>> _cache = new Dictionary<Tuple<Guid, DateTime>, List<ImpressionDRMUIEditionHisto>>();

        /// <summary>Éditions du mois pour l'entrepôt fiscal ; un échec du service est levé.</summary>
        public IEnumerable<ImpressionDRMUIEditionHisto> ChargerListe(Guid entrFiscId, DateTime mois)
        {
            var cle = Tuple.Create(entrFiscId, mois);
            List<ImpressionDRMUIEditionHisto> liste;
            if (!_cache.TryGetValue(cle, out liste))
            {
                BusinessResult businessResult;
                liste = ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeEditionHisto(entrFiscId, mois, out businessResult);
                if (!businessResult.IsSuccess)
                {
                    throw new InvalidOperationException(businessResult.GetAllViolationMessages());
                }
                liste = liste ?? new List<ImpressionDRMUIEditionHisto>();
                _cache[cle] = liste;
            }
            return liste;
        }

        /// <summary>Édition de l'historique déjà chargé par son id (null si elle n'y est pas).</summary>
        public ImpressionDRMUIEditionHisto DonnerElement(Guid id, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return _cache.Values.SelectMany(l => l).FirstOrDefault(h => h.Id == id);
        }

        public void InvaliderCache()
        {
            _cache.Clear();
        }
    }

    /// <summary>Mois de DRM d'un entrepôt fiscal.</summary>
    public class EntrFiscMoisHistoDRMUIService
    {
        public List<EntrFiscMoisHistoDRM> ChargerEntrFiscMoisHistoDRM(Guid entrFiscId, out BusinessResult businessResult)
        {
            return ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeEntrFiscMoisHistoDRM(entrFiscId, out businessResult) ?? new List<EntrFiscMoisHistoDRM>();
        }

        /// <summary>Le premier mois de DRM de l'entrepôt fiscal après le mois donné (null s'il n'y en a pas).</summary>
        public EntrFiscMoisHistoDRM DonnerElementSuivantEntrFiscMois(Guid entrFiscId, DateTime mois, out BusinessResult businessResult)
        {
            return ChargerEntrFiscMoisHistoDRM(entrFiscId, out businessResult)
                .Where(m => m.Mois.HasValue && m.Mois.Value > mois)
                .OrderBy(m => m.Mois.Value)
                .FirstOrDefault();
        }
    }
}
