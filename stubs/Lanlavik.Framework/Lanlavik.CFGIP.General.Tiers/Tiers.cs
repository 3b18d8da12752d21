// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the shared third-party
// entities (company, establishment, accounting folder) that the GC's entities point to.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class Entreprise
    {
    }

    [DataContract]
    public partial class Etablissement
    {
        [DataMember] public Guid Id { get; set; }
    }

    [DataContract]
    public partial class Dossier
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public Entreprise Entreprise { get; set; }
    }
}
