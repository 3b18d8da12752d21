// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the members of its
// third-party entities that the GestionCom rules read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    using Lanlavik.CFGIP.General.Parametres.Tiers;

    public partial class Entreprise
    {
        [DataMember] public EntrepriseDescription Description { get; set; }
    }

    /// <summary>What describes a company: its kind of name among others.</summary>
    [DataContract]
    public partial class EntrepriseDescription
    {
        [DataMember] public TypeDenomination TypeEntreprise { get; set; }
    }

    public partial class Coordonnees
    {
        [DataMember] public string Email { get; set; }
    }

    public partial class ContactTiers
    {
        [DataMember] public Guid PersonnePhysiqueTiersId { get; set; }
        [DataMember] public bool Actif { get; set; }
    }
}
