// Stand-in for the maker's framework (Lanlavik.Data.BusinessResult, Lanlavik.CFGIP.General.Tiers.Etablissement): the warnings
// of a result, and the description of an establishment (its name), as part 013's connector rules read them.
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
