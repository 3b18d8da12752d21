// Stand-in for the maker's framework (Lanlavik.CFGIP.General.Tiers entities): the registration numbers of a company
// (trade and crafts registers, SEPA creditor id, national issuer number), its activity label and a bank account's
// holder, a contact's function, which the GC's tier screens show through the CFGIP views.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Entreprise
    {
        [DataMember] public string NrRCS { get; set; }
        [DataMember] public string LieuInscriptionRM { get; set; }
        [DataMember] public string NrRM { get; set; }
        [DataMember] public string Ics { get; set; }
        [DataMember] public string NrNationalEmetteur { get; set; }
    }

    public partial class EntrepriseDescription
    {
        [DataMember] public string LibelleActivite { get; set; }
    }

    public partial class ContactTiers
    {
        [DataMember] public System.Guid? FonctionInterlocuteurId { get; set; }
    }

    public partial class CompteBancaire
    {
        [DataMember] public string Titulaire { get; set; }
    }
}
