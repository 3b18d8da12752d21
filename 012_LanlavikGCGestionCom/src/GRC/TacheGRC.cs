/*
 * Task kind of GRC event: it adds a priority, a reminder, progress, completion and a due date to
 * the shared EvenementGRC fields.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// TacheGRC is listed as a KnownType on EvenementGRC, so it can be serialized and deserialized
    /// where an EvenementGRC is declared; removing that attribute breaks this.
    /// </summary>
    [DataContract]
    public class TacheGRC : EvenementGRC
    {
        #region Attributs et Accesseurs

        #region Priorité de la tache [DataMember]
        /// <summary>
        /// Priorité de la tache [DataMember]
        /// </summary>
        [DataMember]
        public PrioriteEnum Priorite { get; set; }
        #endregion

        #region Rappel
        /// <summary>
        /// Rappel [DataMember]
        /// </summary>
        [DataMember]
        public bool Rappel { get; set; }
        #endregion

        #region Etat d'avancement [DataMember]
        /// <summary>
        /// Etat d'avancement [DataMember]
        /// </summary>
        [DataMember]
        public int EtatAvancement { get; set; }
        #endregion

        #region Termine [DataMember]
        /// <summary>
        /// Termine [DataMember]
        /// </summary>
        [DataMember]
        public bool EstTermine { get; set; }
        #endregion

        #region Date butoir [DataMember]
        /// <summary>
        /// Date butoir [DataMember]
        /// </summary>
        [DataMember]
        public DateTime DtEcheance { get; set; }
        #endregion

        #region Date de début
        /// <summary>
        /// Unlike DtEcheance, which always holds a value, the start and end dates are nullable and
        /// may be absent.
        /// </summary>
        [DataMember]
        public DateTime? DtDebut { get; set; }

        #endregion

        #region Date de fin
        [DataMember]
        public DateTime? DtFin { get; set; }

        #endregion

        #endregion
    }
}
