// Stands in for the maker's CFGIP entity of a company's accounting information (Lanlavik.CFGIP.General.Tiers.
// EntrepriseDescriptionInfosComptables): the label of the company's file in the accounting program, which the invoicing
// company screen (015) keeps equal to the company's name.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class EntrepriseDescriptionInfosComptables
    {
        [DataMember] public string LibelleDossierIsacompta { get; set; }
    }
}
