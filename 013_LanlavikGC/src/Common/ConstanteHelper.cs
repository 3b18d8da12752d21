// Missing from the first commit, written from its callers (part 013's import rules): the values of the public
// static fields (constants and read-only fields) of a constants class, such as CuverieCst.TypeProduit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanlavik.GC.Common
{
    public static class ConstanteHelper
    {
        public static List<object> DonnerListeConstantes(Type typeConstantes)
        {
            return typeConstantes.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(champ => champ.IsLiteral || champ.IsInitOnly)
                .Select(champ => champ.GetValue(null))
                .ToList();
        }
    }
}
