using Lanlavik.GC.Common.Interop;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de zone libre Interop de clients
    /// </summary>
    [DataContract]
    public class ClientBaseZoneLibreInterop
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public System.Guid ClientId { get; set; }

        /// <summary>
        /// Zone liste 1 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlListe1 { get; set; }

        /// <summary>
        /// Zone liste 2 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlListe2 { get; set; }

        /// <summary>
        /// Zone liste 3 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlListe3 { get; set; }

        /// <summary>
        /// Zone liste 4 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlListe4 { get; set; }

        /// <summary>
        /// Zone liste 5 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlListe5 { get; set; }

        /// <summary>
        /// Zone liste 6 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlListe6 { get; set; }

        /// <summary>
        /// Zone alpha 1 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlAlpha1 { get; set; }

        /// <summary>
        /// Zone alpha 2 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlAlpha2 { get; set; }

        /// <summary>
        /// Zone alpha 3 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlAlpha3 { get; set; }

        /// <summary>
        /// Zone alpha 4 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ZlAlpha4 { get; set; }

        /// <summary>
        /// Zone numérique 1 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public DoubleInteropNullable ZlNum1 { get; set; }

        /// <summary>
        /// Zone numérique 2 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public DoubleInteropNullable ZlNum2 { get; set; }

        /// <summary>
        /// Zone numérique 3 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public DoubleInteropNullable ZlNum3 { get; set; }

        /// <summary>
        /// Zone numérique 4 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public DoubleInteropNullable ZlNum4 { get; set; }

        /// <summary>
        /// Zone date 1 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public DateTimeInteropNullable ZlDate1 { get; set; }

        /// <summary>
        /// Zone Date 2 pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public DateTimeInteropNullable ZlDate2 { get; set; }

        /// <summary>
        /// Bloc note pour le client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public string BlocNote { get; set; }
    }
}
