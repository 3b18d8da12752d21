// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the establishment's NIC
// and the rule that gives a new establishment its identifier.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Etablissement
    {
        [DataMember] public string Nic { get; set; }
    }

    public static partial class EtablissementRules
    {
        public static void Initialiser(Etablissement etablissementAInitialiser)
        {
            etablissementAInitialiser.Id = Guid.NewGuid();
        }
    }
}
