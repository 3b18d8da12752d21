// Stand-in for the maker's framework (Lanlavik.VersionHelper): two versions compared on their first digits numbers.
using System;

namespace Lanlavik
{
    public static class VersionHelper
    {
        /// <summary>-1, 0 or 1 as v1 is before, equal to or after v2 on Major, Minor, Build, Revision (the first digits; null first, unset 0).</summary>
        public static int CompareTo(Version v1, Version v2, int digits)
        {
            if (v1 == null || v2 == null)
            {
                return (v1 == null ? 0 : 1) - (v2 == null ? 0 : 1);
            }
            int[] n1 = { v1.Major, v1.Minor, Math.Max(v1.Build, 0), Math.Max(v1.Revision, 0) };
            int[] n2 = { v2.Major, v2.Minor, Math.Max(v2.Build, 0), Math.Max(v2.Revision, 0) };
            for (int i = 0; i < Math.Min(digits, 4); i++)
            {
                if (n1[i] != n2[i])
                {
                    return n1[i] < n2[i] ? -1 : 1;
                }
            }
            return 0;
        }
    }
}
