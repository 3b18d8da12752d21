using System;
using System.Xml;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Règles de format des données échangées avec la douane
    /// </summary>
    public static partial class FormatRules
    {
        /// <summary>
        /// Convertit une date au format de la douane (date XML, aaaa-mm-jj) en date
        /// </summary>
        public static DateTime ConvertirDateDouaneVersDate(string dateDouane)
        {
            return XmlConvert.ToDateTime(dateDouane, XmlDateTimeSerializationMode.Unspecified);
        }
    }
}
