// Missing from the first commit (GC's own rule), written from its callers (part 009's PurgeParadoxInteropService, part 015's
// history purge): at the end of a purge step, the treatment report gets one information line for the step's concept,
// commented with the messages of the step's violations; before a step, its title is added to the report's comment.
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

        /// <summary>
        /// Adds a text to the report's comment (the history purge writes each step's title there before the step runs),
        /// on a line of its own when <paramref name="aLaLigne"/> is true and the comment already holds text.
        /// </summary>
        public static void CompleterRapportTraitementCommentaire(TreatmentReport rapport, string texte, bool aLaLigne)
        {
            string commentaire = rapport.Comment == null ? string.Empty : new string(rapport.Comment);
            if (aLaLigne && commentaire.Length > 0)
            {
                commentaire += Environment.NewLine;
            }
            rapport.Comment = (commentaire + texte).ToCharArray();
        }
    }
}
