// GC lookup parameters (no file of the first commit holds the class): the values its view JournalParamsView describes.
using System;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Journal
{
    /// <summary>Paramètres du lookup, renseignés par le module qui l'ouvre.</summary>
    public partial class JournalParams
    {
        public System.Nullable<System.Guid> Societe { get; set; }
        public System.Nullable<int> Exercice { get; set; }
        public System.Nullable<bool> JournauxMensuelsVisibles { get; set; }
        public System.Nullable<bool> EtalonVisible { get; set; }
        public System.Nullable<bool> ChangementSocieteInterdit { get; set; }
        public TypeJournal TypeJournal { get; set; }
        public System.Nullable<bool> AfficherTousLesJournaux { get; set; }
    }
}
