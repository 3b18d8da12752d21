/*
 * Record keyed by Id for a decimal Montant paid through a ModeReglement string. It links a caisse,
 * a journée, a société, a document and a collaborator by Guid.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [DataContract]
    public class Remboursement
    {
        [Key]
        [DataMember]
        public Guid Id { set; get; }

        [DataMember]
        public string ModeReglement { set; get; }

        [DataMember]
        public decimal Montant { set; get; }

        [DataMember]
        public Guid CaisseId { set; get; }

        [DataMember]
        public Guid JourneeCaisseId { set; get; }

        [DataMember]
        public Guid SocieteId { set; get; }

        /// <summary>
        /// Date and DateSysteme are independent values; nothing in this class sets one from the
        /// other.
        /// </summary>
        [DataMember]
        public DateTime Date { set; get; }

        [DataMember]
        public string Libelle { set; get; }

        /// <summary>
        /// Validation and EtatSynchroId are plain settable state with no rule tying them together
        /// here.
        /// </summary>
        [DataMember]
        public bool Validation { set; get; }

        [DataMember]
        public DateTime DateSysteme { set; get; }

        [DataMember]
        public Guid DocumentId { set; get; }

        [DataMember]
        public Guid CollaborateurTiersId { set; get; }

        [DataMember]
        public CommonCst.EtatSynchro EtatSynchroId { get; set; }
    }
}
