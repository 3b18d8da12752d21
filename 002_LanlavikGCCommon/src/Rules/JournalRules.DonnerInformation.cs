using System.Linq;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common
{
    public static partial class JournalRules
    {
        /// <summary>La valeur de l'information du code donné portée par le rapport de traitement (null s'il ne la porte pas).</summary>
        public static string DonnerInformation(TreatmentReport treatmentReport, string code)
        {
            Requires.NotNull(treatmentReport, "treatmentReport");
            var information = treatmentReport.TreatmentReportInformations?.FirstOrDefault(x => x.Id == code);
            return information?.Comment;
        }
    }
}
