/*
 * Records the result of one purge step. It is keyed by concept and company, and holds record
 * counts, a treatment state and a list of sub-step details.
 */
namespace Lanlavik.GC.Common.Utilitaires.PurgeDonnees
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Treatment;

    /// <summary>
    /// Donnée mise à jour à la fin du traitement d'une étape de purge
    /// </summary>
    [DataContract]
    public class EtapePurge
    {
        [DataMember(), Key()]
        public ConceptPurgeEnum Concept { get; set; }

        [DataMember(), Key()]
        public Guid EntrepriseId { get; set; }

        [DataMember()]
        public int NombreEnregistrement { get; set; }

        [DataMember()]
        public TreatmentState Etat { get; set; }

        [DataMember()]
        public int NombreEnregistrementSupprimes { get; set; }

        /// <summary>
        /// Sub-step details; the setter is private, so only the constructor assigns the list.
        /// </summary>
        [DataMember()]
        public List<EtapePurgeDetail> ListeSousEtape { get; private set; }

        /// <summary>
        /// Le constructeur
        /// </summary>
        public EtapePurge()
        {
            // Creates the empty sub-step list so callers can add details right away, and starts
            // the step as NotStarted until the purge updates it.
            this.ListeSousEtape = new List<EtapePurgeDetail>();

            this.Etat = TreatmentState.NotStarted;
        }
    }
}
