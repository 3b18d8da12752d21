// Missing from the first commit, written from its caller (part 013 RepartitionProduitRules): whether
// a label holds one of the given key words (the colour words of a product's label).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>True when the label contains one of the key words, ignoring case; false for a null label.</summary>
        public static bool EstDansLeLibelle(string libelle, IEnumerable<string> motsCles)
        {
            return libelle != null && motsCles.Any(mot => libelle.IndexOf(mot, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }
    }
}
