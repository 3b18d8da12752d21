// Missing from the first commit, written from its callers (part 015's GRC agenda: ConsultationAgendaRacineView and
// ConsultationAgendaModule): the client cache of the GRC appointments of the period the agenda shows, loaded through
// IGRCStreamingService.ChargerListeRendezVousGRC (hosted, part 014).
namespace Lanlavik.GC.GestionCom.GRC
{
    public class RendezVousGRCUIService : EvenementGRCPeriodeUIServiceBase<RendezVousGRCUIService, RendezVousGRC>
    {
        protected override EvenementGRCStreamResponse ChargerFlux(IGRCStreamingService service, EvenementGRCParameters parametres)
        {
            return service.ChargerListeRendezVousGRC(parametres);
        }
    }
}
