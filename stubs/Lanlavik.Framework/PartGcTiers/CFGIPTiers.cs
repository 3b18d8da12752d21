// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the platform's client and
// supplier records that the GC's client and supplier point to, and the members of its third-party
// entities that the GestionCom rules read and write.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class ClientCFGIP
    {
        [DataMember] public Guid TiersId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public bool VisibleDansLesListes { get; set; }
        [DataMember] public string NumeroCompte { get; set; }
        [DataMember] public List<string> ListeNumeroCompte { get; set; }
    }

    [DataContract]
    public partial class FournisseurCFGIP
    {
        [DataMember] public Guid TiersId { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public bool VisibleDansLesListes { get; set; }
        [DataMember] public string NumeroCompte { get; set; }
        [DataMember] public List<string> ListeNumeroCompte { get; set; }
    }
}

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
