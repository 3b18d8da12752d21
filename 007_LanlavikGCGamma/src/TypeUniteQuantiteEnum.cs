using System;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Liste des valeurs que le unite quantité peut prendre;
    /// </summary>
    public enum TypeUniteQuantiteEnum
    {
        /// <summary>
        /// Kg
        /// </summary>
        [XmlEnum(Name = "1")]
        [EnumValueDescription("Kg", "1")]
        Kg,

        /// <summary>
        /// Litres à 15 °C
        /// </summary>
        [XmlEnum(Name = "2")]
        [EnumValueDescription("Litre15", "2")]
        Litre15,

        /// <summary>
        /// Litres à 20 °C
        /// </summary>
        [XmlEnum(Name = "3")]
        [EnumValueDescription("Litre20", "3")]
        Litre20,

        /// <summary>
        /// Milliers
        /// </summary>
        [XmlEnum(Name = "4")]
        [EnumValueDescription("Milliers", "4")]
        Milliers
    }
}
