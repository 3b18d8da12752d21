/*
 * Represents a till day: its date Dt, whether it is open, the collaborators recorded for opening
 * and closing, its sync state, and a per-company list of TPVJourneeCaisseSociete entries carrying
 * the cash movements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVJourneeCaisse
    {
        #region Properties

        [Key()]
        [DataMember()]
        public Guid Id { get; set; }

        /// <summary>
        /// SiteId is nullable here while CaisseId is not, so a day always names its till but may
        /// have no site.
        /// </summary>
        [DataMember()]
        public Guid? SiteId { get; set; }

        [DataMember()]
        public Guid CaisseId { get; set; }

        /// <summary>
        /// Both collaborator ids are non-nullable, so an unset one reads as Guid.Empty.
        /// </summary>
        [DataMember()]
        public Guid CollaborateurIdClo { get; set; }

        [DataMember()]
        public Guid CollaborateurIdOuv { get; set; }

        [DataMember()]
        public DateTime Dt { get; set; }

        [DataMember()]
        public bool EstOuverte { get; set; }

        [DataMember()]
        public CommonCst.EtatSynchro EtatSynchroId { get; set; }

        [DataMember()]
        public List<TPVJourneeCaisseSociete> ListeJourneeCaisseSociete
        {
            get { return _listeJourneeCaisseSociete; }
            private set { _listeJourneeCaisseSociete = value; }
        }

        private List<TPVJourneeCaisseSociete> _listeJourneeCaisseSociete = new List<TPVJourneeCaisseSociete>();

        #endregion

    }
}
