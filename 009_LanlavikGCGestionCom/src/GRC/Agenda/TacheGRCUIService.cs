// Missing from the first commit, written from its callers (part 015's GRC agenda: ConsultationAgendaRacineView and
// ConsultationAgendaModule): the client cache of the GRC tasks of the period the agenda shows, loaded through
// IGRCStreamingService.ChargerListeTacheGRC (hosted, part 014) and read back from its stream. Until the agenda gives its
// period, the period is the seven days from today (chosen: no file shows it).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class TacheGRCUIService : UIServiceListeCacheBase<TacheGRCUIService, Guid, TacheGRC>
    {
        private static readonly CacheDescription<Guid, TacheGRC> _cacheDescription = new CacheDescription<Guid, TacheGRC>(ObjectScope.Session);

        private DateTime _dateDebut = DateTime.Today;
        private DateTime _dateFin = DateTime.Today.AddDays(7);

        protected override CacheDescription<Guid, TacheGRC> GetCacheDescription()
        {
            return _cacheDescription;
        }

        /// <summary>
        /// The period whose tasks the list holds; a new period empties the list, reloaded on the next read.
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

        protected override BusinessResult<IEnumerable<TacheGRC>> ChargerListe()
        {
            var result = new BusinessResult<IEnumerable<TacheGRC>>();
            var parametres = new EvenementGRCParameters { DateDebut = _dateDebut, DateFin = _dateFin };

            using (var reponse = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerListeTacheGRC(parametres))
            {
                result.Merge(reponse.Br);
                if (result.IsSuccess && reponse.Stream != null)
                {
                    var serializer = new DataContractSerializer(typeof(List<TacheGRC>));
                    result.Value = (List<TacheGRC>)serializer.ReadObject(reponse.Stream);
                }
            }
            return result;
        }
    }
}
