using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité du type TreatmentType.
    ///</summary>
    [DataContract]
    public class TreatmentTypeInterop
    {
        /// <summary>
        /// Accesseurs des propriétés du type de traitement.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Accesseurs des propriétés du type de traitement.
        /// </summary>
        [DataMember]
        public string TreatmentApplicationKey { get; set; }

        /// <summary>
        /// Accesseurs des propriétés du type de traitement.
        /// </summary>
        [DataMember]
        public string TreatmentApplicationValue { get; set; }

        /// <summary>
        /// Accesseurs des propriétés du type de traitement.
        /// </summary>
        [DataMember]
        public string TreatmentTypeKey { get; set; }

        /// <summary>
        /// Accesseurs des propriétés du type de traitement.
        /// </summary>
        [DataMember]
        public string TreatmentTypeValue { get; set; }

    }
}
