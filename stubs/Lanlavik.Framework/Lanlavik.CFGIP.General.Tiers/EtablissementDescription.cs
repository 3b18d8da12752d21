// Stand-in for the maker's CFGIP directory (Lanlavik.CFGIP.General.Tiers.EtablissementDescription.Adresse): the address of an
// establishment's description.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EtablissementDescription
    {
        [DataMember] public Adresse Adresse { get; set; }
    }
}
