// Missing from the first commit, written from its callers (part 015's GRC agenda: ConsultationAgendaRacineView and
// ConsultationAgendaModule): the client cache of the GRC tasks of the period the agenda shows, loaded through
// IGRCStreamingService.ChargerListeTacheGRC (hosted, part 014).
namespace Lanlavik.GC.GestionCom.GRC
{
    public class TacheGRCUIService : EvenementGRCPeriodeUIServiceBase<TacheGRCUIService, TacheGRC>
    {
        protected override EvenementGRCStreamResponse ChargerFlux(IGRCStreamingService service, EvenementGRCParameters parametres)
        {
            return service.ChargerListeTacheGRC(parametres);
        }
    }
}
