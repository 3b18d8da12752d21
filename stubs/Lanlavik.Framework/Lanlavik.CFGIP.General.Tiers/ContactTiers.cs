// Stand-in for the maker's framework (Lanlavik.CFGIP.General.Tiers entities): a bank account's holder, a contact's
// function, and the rights settings' roles, which the GC's tier screens show through the CFGIP views.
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

namespace Lanlavik.CFGIP.General.Parametres.Droits
{
    /// <summary>A role of the rights settings (its id and label), which collaborators are given per company.</summary>
    [DataContract]
    public partial class Role
    {
        [DataMember] public System.Guid Id { get; set; }
        [DataMember] public string Libelle { get; set; }
    }
}
