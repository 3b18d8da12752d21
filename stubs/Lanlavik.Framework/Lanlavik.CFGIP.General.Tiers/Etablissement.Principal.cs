// Stand-in for the maker's CFGIP establishment (Lanlavik.CFGIP.General.Tiers.Etablissement): whether it is the company's
// main establishment (the customer/supplier record marks the one it creates).
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Etablissement
    {
        [DataMember] public bool Principal { get; set; }
    }
}
