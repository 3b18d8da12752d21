using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité d'un type primitif nullable
    ///</summary>
    [DataContract(Namespace = "")]
    public class DateTimeInteropNullable
    {
        /// <summary>
        /// indique si est null
        /// </summary>
        [DataMember(Order = 0)]
        [XmlElement()]
        public bool EstNull { get; set; }

        /// <summary>
        /// DateValeur
        /// </summary>
        [DataMember(Order = 1)]
        [XmlElement()]
        public DateTime DateValeur { get; set; }
    }

}
