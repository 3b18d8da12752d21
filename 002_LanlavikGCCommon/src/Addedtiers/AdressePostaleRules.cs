// Missing from the first commit, written from its callers (part 013 TransporteurInteropBaseRGTransformation,
// part 015 ParamDocItalie views, which name its inputs: Libelle, CodePostal, Ville): a postal address as text.
using System;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public static partial class AdressePostaleRules
    {
        /// <summary>The address lines, then the postal code and the town on one line; empty parts are left out.</summary>
        public static string AdresseVilleCp(AdressePostale adresse)
        {
            string cpVille = string.Join(" ", new[] { adresse.CodePostal, adresse.Ville }.Where(s => !string.IsNullOrWhiteSpace(s)));
            return string.Join(Environment.NewLine, new[] { adresse.Libelle, cpVille }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }
    }
}
