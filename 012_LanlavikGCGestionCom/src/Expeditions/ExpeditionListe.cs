using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Modele Données liste d'Expedition avec en plus une date d'expedition
    /// </summary>
    [DataContract]
    public class ExpeditionListe
    {
        /// <summary>
        /// Id de l'Expedition exemple : CE2187C1-368E-221E-B967-FFED363318FD
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Numero de l'Expedition  exemple : 1072
        /// </summary>
        [DataMember]
        public int? NrExpedition { get; set; }

        /// <summary>
        /// Date de d'expedition
        /// </summary>
        [DataMember]
        public DateTime? DtExpedition { get; set; }

        /// <summary>
        /// Code du transporteur de l'expedition
        /// </summary>
        [DataMember]
        public string CodeTransporteur { get; set; }

        /// <summary>
        /// dt de livraison au debut
        /// </summary>
        [DataMember]
        public DateTime? DtLivraisonDebut { get; set; }

        /// <summary>
        /// dt de livraison a la fin
        /// </summary>
        [DataMember]
        public DateTime? DtLivraisonFin { get; set; }

        /// <summary>
        /// Nb totat de documents
        /// </summary>
        [DataMember]
        public int NbDocument { get; set; }

    }
}
