// Stand-in for the maker's framework (Lanlavik.Data.BusinessResult, CSVDataReader, EnumerableHelper; Lanlavik.CFGIP.General.Tiers.Etablissement):
// the warnings of a result, a CSV reader's field delimiter, a sequence's emptiness, and the description of an establishment (its
// name), as part 013's connector rules read them.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        /// <summary>The warnings of the result, in a list of their own (the caller may remove them from the result meanwhile).</summary>
        public List<BusinessViolation> AllWarnings()
        {
            return Violations.Where(v => v.Level == BusinessViolationLevel.Warning).ToList();
        }
    }
}

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Etablissement
    {
        [DataMember] public EtablissementDescription Description { get; set; }
    }

    [DataContract]
    public partial class EtablissementDescription
    {
        [DataMember] public string Denomination { get; set; }
    }
}

namespace Lanlavik.Data
{
    // Lanlavik.Data.CSVDataReader: the character that encloses a field (a double quote unless set).
    public partial class CSVDataReader
    {
        public char TextFieldDelimitor { get; set; } = '"';
    }

    // Lanlavik.Data.EnumerableHelper: whether a sequence (or string) holds an item.
    public static partial class EnumerableHelper
    {
        public static bool IsNotNullOrEmpty(System.Collections.IEnumerable values)
        {
            return !IsEmpty(values);
        }
    }
}
