// Stand-in for the maker's CFGIP directory (Lanlavik.CFGIP.General.Tiers.EtablissementDescription.Adresse, NomCommercial): the
// address of an establishment's description and its trade name.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EtablissementDescription
    {
        [DataMember] public Adresse Adresse { get; set; }

        [DataMember] public string NomCommercial { get; set; }
    }
}
