using System;
using System.Configuration;

using Lanlavik.Configuration;
using Lanlavik.Data.Client;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for section Default.TPV
    /// </summary>
    [SettingsGroupName("Default.TPV")]
    [SettingsProvider(typeof(ComputerApplicationProvider))]
    public class TPVSection : ParameterSectionBase
    {
        /// <summary>
        /// This section is saved through ComputerApplicationProvider, so the value is kept per
        /// workstation.
        /// </summary>
        private ParameterPropertyInfo _dernierSiteCaisseOuvertProperty;

        public TPVSection()
        {
        }

        public TPVSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// There is no default, so the value is null until a register has been opened on this
        /// workstation; callers must handle null.
        /// </summary>
        [SettingValue]
        public string DernierSiteCaisseOuvert
        {
            get { return (string)this["DernierSiteCaisseOuvert"]; }
            set { this["DernierSiteCaisseOuvert"] = value; }
        }

        public ParameterPropertyInfo DernierSiteCaisseOuvertProperty
        {
            get
            {
                if (_dernierSiteCaisseOuvertProperty == null)
                {
                    _dernierSiteCaisseOuvertProperty = new ParameterPropertyInfo(this.Properties["DernierSiteCaisseOuvert"]);
                }
                return _dernierSiteCaisseOuvertProperty;
            }
        }
    }
}
