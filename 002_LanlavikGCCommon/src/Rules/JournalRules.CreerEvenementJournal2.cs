// Missing from the first commit, written from its caller (DocumentInteropService, which logs a treatment the native
// side reports): the journal event with a comment, ended or still running.
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common
{
    public static partial class JournalRules
    {
        public static TreatmentReport CreerEvenementJournal(ContexteJournal contexteJournal, string titre, string commentaire, CommonCst.GCTreatmentTypeEnum typeTraitement, bool estTermine)
        {
            TreatmentReport evenement = CreerEvenementJournal(contexteJournal, titre, typeTraitement, estTermine);
            evenement.Comment = commentaire?.ToCharArray();
            return evenement;
        }
    }
}
