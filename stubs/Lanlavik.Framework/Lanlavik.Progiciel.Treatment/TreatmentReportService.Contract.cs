// Stand-in for the maker's framework (Lanlavik.Progiciel.Treatment.TreatmentReportService as a service): the journal
// store answers its contract ITreatmentReportService (Load, LoadByQuery, Save), so that the server start hosts it for the
// screens that read the journal (the integrity check's last run).
namespace Lanlavik.Progiciel.Treatment
{
    public partial class TreatmentReportService : ITreatmentReportService
    {
    }
}
