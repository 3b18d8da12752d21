using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Representent le filtre appliqué pour l'impression.
    /// Ce filtre est utilisé jusqu'à l'application des paramettres reportg
    /// </summary>
    /// <since>11.5.100</since>
    [DataContract]
    public class ExpeditionLookupFilter
    {
        /// <summary>
        /// Chooses which of the filter criteria below the print uses.
        /// </summary>
        [DataMember]
        public ExpeditionCst.ModeExpeditionEnum Mode { get; set; }

        /// <summary>
        /// Created with the object and settable only inside the class, so callers fill it rather
        /// than replace it; an unused filter gives an empty list.
        /// </summary>
        private List<Guid> _listeDocumentId = new List<Guid>();

        [DataMember]
        public List<Guid> ListeDocumentId
        {
            get { return _listeDocumentId; }
            set { _listeDocumentId = value; }
        }
        /// <summary>
        /// Permet de savoir si on doit filter par expedition id ou par document id
        /// </summary>
        [DataMember]
        public bool RechercheParExpeditionId { get; set; }

        /// <summary>
        /// Le numéro d'expédition
        /// </summary>
        /// <since>11.5.103</since>
        [DataMember]
        public string NrExped { get; set; }

        /// <summary>
        /// La date de l'expédition
        /// </summary>
        /// <since>11.5.103</since>
        [DataMember]
        public DateTime? DtExped { get; set; }

        /// <summary>
        /// Le numéro de documnet
        /// </summary>
        /// <since>11.5.103</since>
        [DataMember]
        public string NrDocument { get; set; }

        /// <summary>
        /// Same pattern as the document list: filled, never replaced, empty when no carrier is
        /// chosen.
        /// </summary>
        private List<Guid> _transporteurs = new List<Guid>();
        /// <summary>
        /// Les transporteurs
        /// </summary>
        /// <since>11.5.103</since>
        [DataMember]
        public List<Guid> Transporteurs { get { return _transporteurs; } private set { _transporteurs = value; } }

        /// <summary>
        /// Level at which the shipping print is produced.
        /// </summary>
        [DataMember]
        public ExpeditionCst.NiveauEditionExpedition NiveauEdition { get; set; }
    }
}
