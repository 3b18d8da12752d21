// GC's own rule, missing from the first commit, written from its callers (part 015's movement-title GAMMA messages): the
// reverse of ConvertirDateDouaneVersDate, a date written in the customs' format (XML date, yyyy-mm-dd).
using System;
using System.Xml;

namespace Lanlavik.GC.Gamma
{
    public static partial class FormatRules
    {
        /// <summary>
        /// Convertit une date en date au format de la douane (date XML, aaaa-mm-jj)
        /// </summary>
        public static string ConvertirDateVersDateDouane(DateTime date)
        {
            return XmlConvert.ToString(date, "yyyy-MM-dd");
        }
    }
}
