// Missing from the first commit, written from its caller (part 015's till opening): the till's section of the machine's
// settings, Default.TPV: the code of the site whose till was opened last on this machine.
using System.Configuration;
using Lanlavik.Configuration;

namespace Lanlavik.GC.Common
{
    [SettingsGroupName("Default.TPV")]
    [SettingsProvider(typeof(GCComputerConnectedApplicationProvider))]
    public class TPVSection : ParameterSectionBase
    {
        public TPVSection()
        {
        }

        public TPVSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        [SettingValue]
        public string DernierSiteCaisseOuvert
        {
            get { return (string)this["DernierSiteCaisseOuvert"]; }
            set { this["DernierSiteCaisseOuvert"] = value; }
        }
    }
}
