using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Filtre pour la sélection des documents
    /// </summary>
    [DataContract]
    public class DocFiltreListeInterop
    {
        /// <summary>
        /// Multisélection possible
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public bool MultiSelection { get; set; }

        /// <summary>
        /// Document d'achat sélectionnables
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public bool DocumentAchat { get; set; }

        /// <summary>
        /// Document de vente sélectionnables 
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public bool DocumentVente { get; set; }

        /// <summary>
        /// Type de document factures possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocFacture { get; set; }

        /// <summary>
        /// Type de document livraisons possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocLivraison { get; set; }

        /// <summary>
        /// Type de document commandes possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocCommande { get; set; }

        /// <summary>
        /// Type de document Devis possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocDevis { get; set; }

        /// <summary>
        /// Type de document réservations possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocReservation { get; set; }

        /// <summary>
        /// Type document de transfert possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocTransfertDepot { get; set; }

        /// <summary>
        /// Type de document Ticket possibles
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable TypeDocTicket { get; set; }

		/// <summary>
		/// NrDoc pour la pre slection de document
		/// </summary>
		[System.Xml.Serialization.XmlElement]
		[DataMember]
		public string NrDocumentPreSelection { get; set; }

        /// <summary>
        /// Indique si on prend les documents inverses
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public Interop.BoolInteropNullable InclureDocInverses { get; set; }

        /// <summary>
        /// Filtre sur les documents comptabilisés
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public bool Comptabilises { get; set; }

        /// <summary>
        /// Filtre sur les documents non comptabilisés
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [DataMember]
        public bool NonComptabilises { get; set; }
    }
}
