// Stands in for the maker's directory entity (Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionInfosFiscales): a
// company's tax references (tax office SIE, file number and its key, CDI code, tax service code), as the invoicing
// company's entry screen (015) checks them (table CFGIP.EntrepriseDescriptionInfosFiscales).
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class EntrepriseDescriptionInfosFiscales
    {
        [DataMember] public string SIE { get; set; }
        [DataMember] public string NumeroDeDossier { get; set; }
        [DataMember] public string Cle { get; set; }
        [DataMember] public string CodeCDI { get; set; }
        [DataMember] public string CodeServiceImpots { get; set; }
    }
}
