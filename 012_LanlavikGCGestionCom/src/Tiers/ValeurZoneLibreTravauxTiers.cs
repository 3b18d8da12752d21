using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>Valeur d'une zone libre pour un Tiers de travaux </summary>
    [DataContract]
    public class ValeurZoneLibreTravauxTiers
    {
       
        /// <summary>Id Fictif permettant d'identifier rapidement l'objet dans les collections d'outils</summary>
        [DataMember, Key]
        public Guid IdFictifOutils
        {
            // The private setter still lets DataContractSerializer overwrite the id. A received
            // copy therefore keeps the sender's id rather than a new one.
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        /// <summary>
        /// DataContractSerializer skips field initializers. This fresh Guid only applies to objects
        /// built with new; deserialized ones take the sent value.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();

        /// <summary>Libellé de la zone Libre du Tiers</summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>Liste des id des types de la zone libre de la valeur de la zone libre</summary>
        [DataMember]
        public List<Guid> ListeTypeZoneLibreId
        {
            // The private setter lets the serializer replace the whole list. Callers can only add
            // to or remove from it.
            get { return _listeTypeZoneLibreId; }
            private set { _listeTypeZoneLibreId = value; }
        }
        /// <summary>
        /// Starts empty so callers can add without a null check. After deserialization the list may
        /// be null if the member was absent from the payload.
        /// </summary>
        private List<Guid> _listeTypeZoneLibreId = new List<Guid>();

        /// <summary>Type d'un élément de zone libre</summary>
        [DataMember]
        public TypeZoneLibreTiersEnum TypeZoneLibre { get; set; }

        /// <summary>Valeur alphanumérique d'un élément de zone libre</summary>
        [DataMember]
        public string Valeur { get; set; }

        /// <summary>Valeur de date d'un élément de zone libre</summary>
        [DataMember]
        public DateTime? ValeurDate { get; set; }

        /// <summary>Valeur numérique d'un élément de zone libre</summary>
        [DataMember]
        public decimal? ValeurNumerique { get; set; }

        /// <summary>
        /// Zone Libre du Tiers 
        /// </summary>
        [DataMember]
        public Guid ZoneLibreId { get; set; }
    }
}
