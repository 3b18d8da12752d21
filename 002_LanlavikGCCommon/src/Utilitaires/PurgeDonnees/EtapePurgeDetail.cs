namespace Lanlavik.GC.Common.Utilitaires.PurgeDonnees
{
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Treatment;

    /// <summary>
    /// Donnée mise à jour au cours du traitement d'une étape de purge
    /// </summary>
    [DataContract]
    public class EtapePurgeDetail
    {
        /// <summary>
        /// Le constructeur
        /// </summary>
        public EtapePurgeDetail()
        {
            // A new sub-step starts as NotStarted. NombreElementTraite is meant to count up toward
            // NombreElement as items are processed.
            this.Etat = TreatmentState.NotStarted;
        }

        [DataMember(), Key()]
        public string SousConcept { get; set; }

        [DataMember()]
        public int NombreElement { get; set; }

        [DataMember()]
        public int NombreElementTraite { get; set; }

        [DataMember()]
        public TreatmentState Etat { get; set; }
    }
}
