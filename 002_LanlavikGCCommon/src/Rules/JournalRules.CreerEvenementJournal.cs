// Missing from the first commit, written from its callers (parts 005, 014, 015): the journal event whose treatment is
// either ended (Done, dated now) or still running (InProgress, no end date, as the PDF compression's report while it runs).
using System;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common
{
    public static partial class JournalRules
    {
        public static TreatmentReport CreerEvenementJournal(ContexteJournal contexteJournal, string titre, CommonCst.GCTreatmentTypeEnum typeTraitement, bool estTermine)
        {
            TreatmentReport evenement = CreerEvenementJournal(contexteJournal, titre, string.Empty, typeTraitement, DateTime.Now);
            if (!estTermine)
            {
                evenement.EndDate = null;
                evenement.TreatmentState = TreatmentState.InProgress;
            }
            return evenement;
        }
    }
}
