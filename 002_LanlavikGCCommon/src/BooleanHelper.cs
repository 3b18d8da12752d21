// GC's own helper (Lanlavik GC, written from its caller, part 013's ImportTiersRules): reads a yes/no value of an
// imported file.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class BooleanHelper
    {
        /// <summary>True for "1", "O", "OUI", "Y", "YES", "TRUE" and "VRAI" (any case); false otherwise.</summary>
        public static bool ConvertirStringEnBooleen(string valeur)
        {
            switch ((valeur ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "1":
                case "O":
                case "OUI":
                case "Y":
                case "YES":
                case "TRUE":
                case "VRAI":
                    return true;
                default:
                    return false;
            }
        }
    }
}
