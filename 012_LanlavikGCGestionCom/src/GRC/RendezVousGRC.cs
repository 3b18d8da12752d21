using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Rendez-vous GRC
    /// </summary>
    [DataContract]
    public class RendezVousGRC : EvenementGRC
    {
        #region Accesseurs

        /// <summary>
        /// Pose un rappel le jour de la date butoir !: [DataMember]
        /// </summary>
        [DataMember]
        public bool Rappel { get; set; }

        /// <summary>
        /// Type de rendez vous : [DataMember]
        /// </summary>
        [DataMember]
        public GRCTypeRDVEnum TypeDeRdv { get; set; }

        /// <summary>
        /// Coordonnees rdv [DataMember]
        /// </summary>
        [DataMember]
        public Coordonnees CoordonneesRDV { get; set; }

        /// <summary>
        /// Adresses rdv [DataMember]
        /// </summary>
        [DataMember]
        public Adresse AdresseRDV { get; set; }

        /// <summary>
        /// Date debut rdv [DataMember]
        /// </summary>
        [DataMember]
        public DateTime DtDebut { get; set; }

        /// <summary>
        /// Date fin rdv [DataMember]
        /// </summary>
        [DataMember]
        public DateTime DtFin { get; set; }

        #endregion
    }
}
