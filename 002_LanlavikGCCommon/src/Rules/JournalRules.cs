using System;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Évènements du journal du dossier : un évènement est un rapport de traitement terminé, daté,
    /// rattaché au poste et à l'utilisateur du contexte du journal.
    /// </summary>
    public static partial class JournalRules
    {
        /// <summary>Le poste de travail et l'utilisateur Windows, sous la forme POSTE\utilisateur.</summary>
        public static string FormaterComputerName(string nomMachine, string nomUtilisateur)
        {
            return nomMachine + "\\" + nomUtilisateur;
        }

        public static TreatmentReport CreerEvenementJournal(ContexteJournal contexteJournal, string titre, CommonCst.GCTreatmentTypeEnum typeTraitement)
        {
            return CreerEvenementJournal(contexteJournal, titre, string.Empty, typeTraitement, DateTime.Now);
        }

        public static TreatmentReport CreerEvenementJournal(ContexteJournal contexteJournal, string titre, string commentaire, CommonCst.GCTreatmentTypeEnum typeTraitement)
        {
            return CreerEvenementJournal(contexteJournal, titre, commentaire, typeTraitement, DateTime.Now);
        }

        /// <summary>
        /// L'évènement commence et finit à la date donnée ; son type est le numéro (sortOrder) du
        /// type de traitement.
        /// </summary>
        public static TreatmentReport CreerEvenementJournal(ContexteJournal contexteJournal, string titre, string commentaire, CommonCst.GCTreatmentTypeEnum typeTraitement, DateTime date)
        {
            Requires.NotNull(contexteJournal, "contexteJournal");
            var description = EnumHelper.GetValueDescription(typeTraitement);
            return new TreatmentReport
            {
                Id = Guid.NewGuid(),
                TreatmentTypeId = description != null ? description.sortOrder : (int)typeTraitement,
                Title = titre,
                Comment = commentaire?.ToCharArray(),
                UserCode = contexteJournal.UserCode,
                ComputerName = contexteJournal.ComputerName,
                CodeSite = contexteJournal.CodeSite,
                StartDate = date,
                EndDate = date,
                TreatmentState = TreatmentState.Done,
            };
        }
    }
}
