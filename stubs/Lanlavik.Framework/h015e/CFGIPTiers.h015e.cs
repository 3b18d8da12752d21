// Stand-in for the maker's framework (Lanlavik.CFGIP.General.Tiers entities): a bank account's holder and a contact's
// function, which the GC's tier screens show through the CFGIP views.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class ContactTiers
    {
        [DataMember] public System.Guid? FonctionInterlocuteurId { get; set; }
    }

    public partial class CompteBancaire
    {
        [DataMember] public string Titulaire { get; set; }
    }
}
