// Missing from the first commit (GC's own rule), written from its caller (part 009's PurgeParadoxInteropService): at the
// end of a purge step, the treatment report gets one information line for the step's concept, commented with the
// messages of the step's violations.
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common.Utilitaires.PurgeDonnees
{
    public static class PurgeHistoriqueRapportTraitementRules
    {
        public static void CompleterRapportTraitementFinEtape(TreatmentReport rapport, BusinessResult resultatEtape, string concept)
        {
            rapport.TreatmentReportInformations.Add(new TreatmentReportInformation
            {
                Id = concept,
                Comment = string.Join(Environment.NewLine, resultatEtape.Violations.Select(v => v.Message)),
            });
        }
    }
}
