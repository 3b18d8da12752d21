// Stands in for the framework's GuidEqualityComparer: compares identifiers by value (joins, sets, Except).
using System;
using System.Collections.Generic;

namespace Lanlavik.Data
{
    public partial class GuidEqualityComparer : IEqualityComparer<Guid>
    {
        public bool Equals(Guid x, Guid y) { return x == y; }
        public int GetHashCode(Guid obj) { return obj.GetHashCode(); }
    }
}
