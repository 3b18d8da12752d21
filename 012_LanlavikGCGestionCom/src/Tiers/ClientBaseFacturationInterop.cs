using Lanlavik.GC.Common.Interop;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de facturation interop de clients
    /// </summary>
    [DataContract]
    public class ClientBaseFacturationInterop
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public System.Guid ClientId { get; set; }

        /// <summary>
        /// Situation TVA
        /// </summary>
        [DataMember]
        [XmlElement]
        public string SituationTVA { get; set; }

        /// <summary>
        /// Taux de ristourne de pied de document
        /// </summary>
        [DataMember]
        [XmlElement]
        public double RistournePied { get; set; }

        /// <summary>
        /// Taux de réduction des lignes de document
        /// </summary>
        [DataMember]
        [XmlElement]
        public double RemiseLigne { get; set; }

        /// <summary>
        /// Indicateur HT/TTC
        /// </summary>
        [DataMember]
        [XmlElement]
        public string HtTtc { get; set; }

        /// <summary>
        /// Montant maximum d'encours autorisé, null si non défini (illimité)
        /// </summary>
        [DataMember]
        [XmlElement]
        public DoubleInteropNullable MontantEncoursAutorise { get; set; }

        /// <summary>
        /// Catégorie tarifaire associée
        /// </summary>
        [DataMember]
        [XmlElement]
        public string CategorieTarifaire { get; set; }

        /// <summary>
        /// Site internet
        /// </summary>
        [DataMember]
        [XmlElement]
        public string SiteInternet { get; set; }

        /// <summary>
        /// Numéro de TVA
        /// </summary>
        [DataMember]
        [XmlElement]
        public string NrTVA { get; set; }

        /// <summary>
        /// Numéro d'accise
        /// </summary>
        [DataMember]
        [XmlElement]
        public string NrAccise { get; set; }
    }
}
