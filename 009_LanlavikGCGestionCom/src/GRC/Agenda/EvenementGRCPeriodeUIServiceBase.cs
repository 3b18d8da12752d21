// Missing from the first commit, written from its callers (part 015's GRC agenda: ConsultationAgendaRacineView and
// ConsultationAgendaModule): what the client caches of the agenda's GRC events (RendezVousGRCUIService, TacheGRCUIService)
// share: the period the agenda shows, and the list of that period read back from IGRCStreamingService's stream (hosted,
// part 014). Until the agenda gives its period, the period is the seven days from today (chosen: no file shows it).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    public abstract class EvenementGRCPeriodeUIServiceBase<TSelf, TEvenement> : UIServiceListeCacheBase<TSelf, Guid, TEvenement>
        where TSelf : EvenementGRCPeriodeUIServiceBase<TSelf, TEvenement>, new()
        where TEvenement : class
    {
        private static readonly CacheDescription<Guid, TEvenement> _cacheDescription = new CacheDescription<Guid, TEvenement>(ObjectScope.Session);

        private DateTime _dateDebut = DateTime.Today;
        private DateTime _dateFin = DateTime.Today.AddDays(7);

        protected override CacheDescription<Guid, TEvenement> GetCacheDescription()
        {
            return _cacheDescription;
        }

        /// <summary>
        /// The period whose events the list holds; a new period empties the list, reloaded on the next read.
        /// </summary>
        public void ChangerDatesLimites(DateTime dateDebut, DateTime dateFin)
        {
            if (dateDebut == _dateDebut && dateFin == _dateFin)
            {
                return;
            }
            _dateDebut = dateDebut;
            _dateFin = dateFin;
            InvaliderListe();
        }

        /// <summary>The streaming service's load of this kind of event for the period.</summary>
        protected abstract EvenementGRCStreamResponse ChargerFlux(IGRCStreamingService service, EvenementGRCParameters parametres);

        protected override BusinessResult<IEnumerable<TEvenement>> ChargerListe()
        {
            var result = new BusinessResult<IEnumerable<TEvenement>>();
            var parametres = new EvenementGRCParameters { DateDebut = _dateDebut, DateFin = _dateFin };

            using (var reponse = ChargerFlux(ServiceProviderHelper<IGRCStreamingService>.Instance, parametres))
            {
                result.Merge(reponse.Br);
                if (result.IsSuccess && reponse.Stream != null)
                {
                    var serializer = new DataContractSerializer(typeof(List<TEvenement>));
                    result.Value = (List<TEvenement>)serializer.ReadObject(reponse.Stream);
                }
            }
            return result;
        }
    }
}
