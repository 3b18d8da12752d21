using System;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Liste des valeurs que la zone d'élevage peut prendre;
    /// </summary>
    public enum ZoneElevageEnum
    {
        /// <summary>
        /// ZoneA
        /// </summary>
        [XmlEnum(Name = "1")]
        [EnumValueDescription("ZoneA", "1")]
        ZoneA,

        /// <summary>
        /// ZoneB
        /// </summary>
        [XmlEnum(Name = "2")]
        [EnumValueDescription("ZoneB", "2")]
        ZoneB,

        /// <summary>
        /// ZoneCI
        /// </summary>
        [XmlEnum(Name = "3")]
        [EnumValueDescription("ZoneCI", "3")]
        ZoneCI,

        /// <summary>
        /// ZoneCII
        /// </summary>
        [XmlEnum(Name = "4")]
        [EnumValueDescription("ZoneCII", "4")]
        ZoneCII,

        /// <summary>
        /// ZoneCIIIa
        /// </summary>
        [XmlEnum(Name = "5")]
        [EnumValueDescription("ZoneCIIIa", "5")]
        ZoneCIIIa,

        /// <summary>
        /// ZoneCIIIb
        /// </summary>
        [XmlEnum(Name = "6")]
        [EnumValueDescription("ZoneCIIIb", "6")]
        ZoneCIIIb
       
    }
}
