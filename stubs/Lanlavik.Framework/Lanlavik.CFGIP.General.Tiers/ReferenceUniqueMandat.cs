// Stands in for the maker's direct-debit mandate entity (Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat): its
// authorisation start date, beside the members declared in the other parts of this stand-in.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class ReferenceUniqueMandat
    {
        [DataMember] public DateTime? DateDebutAutorisation { get; set; }
    }
}
