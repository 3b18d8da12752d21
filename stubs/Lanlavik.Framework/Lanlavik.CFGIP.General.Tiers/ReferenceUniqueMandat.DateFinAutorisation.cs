// Stand-in for the maker's CFGIP SEPA mandate (Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat): the end of its
// authorisation (the customer/supplier record sets it when a mandate stops being the default one).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class ReferenceUniqueMandat
    {
        [DataMember] public DateTime? DateFinAutorisation { get; set; }
    }
}
