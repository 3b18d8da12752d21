// GC's import rules (Lanlavik GC), written from the customer/supplier import wizard of part 015: the source column
// that a destination column takes by itself, the one of the same name (spaces round it and case aside).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common.Import
{
    public static class ImportRules
    {
        /// <summary>The source column named as the destination column, or null.</summary>
        public static ColumnSource ChercherCorrespondanceAutomatique(string nomColonneDestination, IEnumerable<ColumnSource> colonnesSource)
        {
            if (string.IsNullOrWhiteSpace(nomColonneDestination) || colonnesSource == null)
            {
                return null;
            }
            return colonnesSource.FirstOrDefault(c => c != null && string.Equals((c.Name ?? string.Empty).Trim(), nomColonneDestination.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }
}
