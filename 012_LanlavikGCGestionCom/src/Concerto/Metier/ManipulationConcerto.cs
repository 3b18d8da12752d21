/*
 * Wraps one manipulation code, written in XML as attribute code and tagged with reference table
 * TAB_M09.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.GC.Gamma;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    [DataContract]
    public class ManipulationConcerto
    {
        [XmlAttribute(AttributeName = "code")]
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M09")]
        public string Code { get; set; }

        /// <summary>
        /// Starts Code as an empty string; the other constructor chains here and then overwrites
        /// it, so passing null leaves Code null.
        /// </summary>
        public ManipulationConcerto()
        {
            Code = "";
        }
        public ManipulationConcerto(string code)
        : this()
        {
            Code = code;
        }
    }
}
