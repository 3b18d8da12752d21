using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Rules on countries.
    /// </summary>
    public static partial class PaysRules
    {
        /// <summary>
        /// True when the country belongs to the European Union on the given day: it joined on or
        /// before that day and has not left by then (it is out from its exit day on).
        /// </summary>
        public static bool EstPaysUE(this Pays pays, DateTime date)
        {
            return pays.DateEntreeUE.HasValue && pays.DateEntreeUE.Value.Date <= date.Date
                && (!pays.DatesortieUE.HasValue || date.Date < pays.DatesortieUE.Value.Date);
        }

        /// <summary>
        /// True when the code is one of France's ISO codes (alpha-2, alpha-3 or numeric), whatever
        /// its case.
        /// </summary>
        public static bool EstCodeIsoFrance(string codePays)
        {
            return Array.Exists(CommonCst.Pays.Pays_France, code => string.Equals(code, codePays, StringComparison.OrdinalIgnoreCase));
        }
    }
}
