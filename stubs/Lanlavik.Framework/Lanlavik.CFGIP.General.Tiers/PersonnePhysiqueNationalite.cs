// Stands in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): a natural person's nationality in its
// description, a country given by its ISO codes, which the connectors' partner export writes out (alpha-3 code).
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class PaysIso
    {
        [DataMember] public string CodeIsoAlpha2 { get; set; }
        [DataMember] public string CodeIsoAlpha3 { get; set; }
    }

    public partial class PersonnePhysiqueDescription
    {
        [DataMember] public PaysIso PaysNationalite { get; set; }
    }
}
