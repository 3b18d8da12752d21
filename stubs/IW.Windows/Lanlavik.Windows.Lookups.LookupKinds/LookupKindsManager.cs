// Stands in for the maker's lookup-kind register (Lanlavik.Windows.Lookups.LookupKinds.LookupKindsManager): a lookup kind
// is asked for by its id ("GC.GestionCom.ValeurZoneLibreListeListe"...), and the same kind is given back for the same id.
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Lookups.LookupKinds
{
    public static class LookupKindsManager
    {
        private static readonly Dictionary<string, LookupKind> _kinds = new Dictionary<string, LookupKind>(StringComparer.Ordinal);

        public static LookupKind GetKind(string id)
        {
            if (string.IsNullOrEmpty(id)) throw new ArgumentNullException("id");
            lock (_kinds)
            {
                LookupKind kind;
                if (!_kinds.TryGetValue(id, out kind)) _kinds[id] = kind = new LookupKind(id);
                return kind;
            }
        }
    }
}
