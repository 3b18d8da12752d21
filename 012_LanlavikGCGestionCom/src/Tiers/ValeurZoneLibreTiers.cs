using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>Informations relatives à une valeur d'une zone libre pour un Tiers </summary>
    [DataContract]
    public class ValeurZoneLibreTiers
    {
        /// <summary>Id Fictif permettant d'identifier rapidement l'objet dans les collections d'outils</summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
        /// <summary>
        /// Not a DataMember, so this id never crosses the wire. Each instance gets its own value,
        /// and it can only tell objects apart within one process.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();

        /// <summary>Valeur date</summary>
        [DataMember]
        public DateTime? ValeurDate { get; set; }

         /// <summary>Valeur de type Liste Id Type Zone Libre de la valeur de la zone libre</summary>
        [DataMember]
        public Guid? ValeurListeId { get; set; }

        /// <summary>Valeur num </summary>
        [DataMember]
        public decimal? ValeurNumerique { get; set; }
        
        /// <summary>Valeur texte</summary>
        [DataMember]
        public string ValeurTexte { get; set; }
            
        /// <summary>Id type de la zone libre de la valeur de la zone libre</summary>
        [DataMember]
        public Guid? TypeZoneLibreId { get; set; }	
        
        /// <summary>Type de la zone libre de la valeur de la zone libre</summary>
        [DataMember]
        public TypeZoneLibreTiersEnum TypeZoneLibre { get; set; }
        
        /// <summary>Libelle du type de la zone libre de la valeur de la zone libre</summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>Id de la zone libre </summary>
        [DataMember]
        public Guid ZoneLibreId { get; set; }
    }
}
