// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the customer and supplier
// roles of a third party in the shared directory (code, accounts, visibility).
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
