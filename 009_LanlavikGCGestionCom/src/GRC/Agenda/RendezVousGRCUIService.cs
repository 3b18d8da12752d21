// Missing from the first commit, written from its callers (part 015's GRC agenda: ConsultationAgendaRacineView and
// ConsultationAgendaModule): the client cache of the GRC appointments of the period the agenda shows, loaded through
// IGRCStreamingService.ChargerListeRendezVousGRC (hosted, part 014) and read back from its stream. Until the agenda gives its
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
    public class RendezVousGRCUIService : UIServiceListeCacheBase<RendezVousGRCUIService, Guid, RendezVousGRC>
    {
        private static readonly CacheDescription<Guid, RendezVousGRC> _cacheDescription = new CacheDescription<Guid, RendezVousGRC>(ObjectScope.Session);

        private DateTime _dateDebut = DateTime.Today;
        private DateTime _dateFin = DateTime.Today.AddDays(7);

        protected override CacheDescription<Guid, RendezVousGRC> GetCacheDescription()
        {
            return _cacheDescription;
        }

        /// <summary>
        /// The period whose appointments the list holds; a new period empties the list, reloaded on the next read.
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

        protected override BusinessResult<IEnumerable<RendezVousGRC>> ChargerListe()
        {
            var result = new BusinessResult<IEnumerable<RendezVousGRC>>();
            var parametres = new EvenementGRCParameters { DateDebut = _dateDebut, DateFin = _dateFin };

            using (var reponse = ServiceProviderHelper<IGRCStreamingService>.Instance.ChargerListeRendezVousGRC(parametres))
            {
                result.Merge(reponse.Br);
                if (result.IsSuccess && reponse.Stream != null)
                {
                    var serializer = new DataContractSerializer(typeof(List<RendezVousGRC>));
                    result.Value = (List<RendezVousGRC>)serializer.ReadObject(reponse.Stream);
                }
            }
            return result;
        }
    }
}
