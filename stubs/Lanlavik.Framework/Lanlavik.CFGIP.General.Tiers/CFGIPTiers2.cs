// Stand-in for the maker's framework (Lanlavik.CFGIP.General.Tiers entities, Lanlavik.Data enum extensions): the
// third party that companies and natural persons are, the members of the CFGIP third-party entities that the GC's Tiers DALs read and write, and the data values of the
// flags set in a [Flags] enum value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    /// <summary>A third party of the directory: what a company and a natural person share (their id, their contact details).</summary>
    [DataContract]
    public partial class Tiers
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Coordonnees Coordonnees { get; set; }
    }

    public partial class Entreprise : Tiers
    {
    }

    public partial class PersonnePhysique : Tiers
    {
    }

    public partial class ContactTiers
    {
        /// <summary>The third party the contact person belongs to.</summary>
        [DataMember] public Guid TiersId { get; set; }
    }
}

namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        /// <summary>The data values of the single-bit flags set in value, in the enum's order.</summary>
        public static IEnumerable<string> GetFlagedDataValues<T>(this T value) where T : struct
        {
            long bits = Convert.ToInt64(value);
            return Enum.GetValues(typeof(T)).Cast<T>()
                .Where(flag =>
                {
                    long bit = Convert.ToInt64(flag);
                    return bit != 0 && (bit & (bit - 1)) == 0 && (bits & bit) == bit;
                })
                .Select(flag => EnumHelper.GetDataValue(flag))
                .ToList();
        }
    }
}
