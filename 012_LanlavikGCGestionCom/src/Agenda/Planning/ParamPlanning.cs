using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    /// <summary>
    /// Paramètres de planning
    /// </summary>
    [DataContract]
    public class ParamPlanning
    {
        /// <summary>
        /// Heure de début de la journée
        /// </summary>
        [DataMember]
        public TimeSpan HeureDebut { get; set; }

        /// <summary>
        /// Heure de fin de la journée
        /// </summary>
        [DataMember]
        public TimeSpan HeureFin { get; set; }

        /// <summary>
        /// Liste des jours de travail dans la semaine (du premier jour au dernier)
        /// </summary>
        [DataMember]
        public List<DayOfWeek> JoursTravail
        {
            // Never null after construction because the field starts as an empty list; an empty
            // list means no working days are set.
            get
            {
                return _joursTravail;
            }

            // Private so callers edit the existing list instead of replacing it; deserialization
            // still assigns through this setter.
            private set
            {
                _joursTravail = value;
            }
        }

        /// <summary>
        /// Périmètre de l'alerte (nombre de jours sur lesquels les rendez-vous apparaissent en alerte)
        /// </summary>
        [DataMember]
        public int? PorteeAlerteRDV { get; set; }

        /// <summary>
        /// Périmètre de l'alerte (nombre de jours sur lesquels les tâches apparaissent en alerte)
        /// </summary>
        [DataMember]
        public int? PorteeAlerteTaches { get; set; }

        /// <summary>
        /// Premier jour de la semaine de travail
        /// </summary>
        [DataMember]
        public DayOfWeek PremierJourTravail { get; set; }

        /// <summary>
        /// Activer l'affichage des tâches dans le planning.
        /// </summary>
        [DataMember]
        public bool EstAffichageTachesActif { get; set; }

        /// <summary>
        /// Identifiant associé aux outils gamma.
        /// Utilisé comme clé
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            // The key is created per instance, so a freshly built ParamPlanning always has a
            // distinct key until a deserialized value overwrites it.
            get
            {
                return _idFictifOutils;
            }

            // Only the serializer can replace the generated key, keeping the identity sent by the
            // other side.
            private set
            {
                _idFictifOutils = value;
            }
        }

        #region Variables privées

        /// <summary>
        /// Liste des jours travaillés d'une semaine
        /// </summary>
        private List<DayOfWeek> _joursTravail = new List<DayOfWeek>();

        /// <summary>
        /// Identifiant associé aux outils gamma.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
        #endregion
    }
}
