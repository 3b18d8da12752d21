using System;

namespace Lanlavik.GC.Common
{
    public static partial class PaysRules
    {
        /// <summary>
        /// True when the country code is France's ISO code (compared ignoring case), as the
        /// e-declaration rules read the taxation country of a movement.
        /// </summary>
        public static bool EstCodeIsoFrance(string codeIso)
        {
            return string.Equals(codeIso, CommonCst.Pays.France, StringComparison.OrdinalIgnoreCase);
        }
    }
}
