/*
 * Holds the same two settings as AfficheurClientSection, UtiliseAfficheur and PortCOM, but under
 * the group Default.AfficheurClientV2 and persisted through
 * GCComputerConnectedApplicationProvider. Unlike that section, it declares no DefaultSettingValue
 * for either value. The values go through the base indexer, and the ParameterPropertyInfo wrappers
 * are cached lazily.
 */
using System;
using System.Configuration;

using Lanlavik.Configuration;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for section Default.AfficheurClientV2
    /// </summary>
    [SettingsGroupName("Default.AfficheurClientV2")]
    [SettingsProvider(typeof(GCComputerConnectedApplicationProvider))]
    public class AfficheurClientV2Section : ParameterSectionBase
    {
        private ParameterPropertyInfo _utiliseAfficheurProperty;
        private ParameterPropertyInfo _portCOMProperty;

        public AfficheurClientV2Section()
        {
        }

        public AfficheurClientV2Section(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// With no declared default, the value depends entirely on what the provider returns; a
        /// null stored object reads as null through the bool? cast.
        /// </summary>
        [SettingValue]
        public bool? UtiliseAfficheur
        {
            get { return (bool?)this["UtiliseAfficheur"]; }
            set { this["UtiliseAfficheur"] = value; }
        }

        public ParameterPropertyInfo UtiliseAfficheurProperty
        {
            get
            {
                if (_utiliseAfficheurProperty == null)
                {
                    // Created only on first access and cached in the field, so every caller shares
                    // one wrapper for this setting.
                    _utiliseAfficheurProperty = new ParameterPropertyInfo(this.Properties["UtiliseAfficheur"]);
                }
                return _utiliseAfficheurProperty;
            }
        }

        [SettingValue]
        public string PortCOM
        {
            // No default port is declared here, so callers must handle a null or empty value
            // instead of assuming COM1.
            get { return (string)this["PortCOM"]; }
            set { this["PortCOM"] = value; }
        }

        public ParameterPropertyInfo PortCOMProperty
        {
            get
            {
                if (_portCOMProperty == null)
                {
                    _portCOMProperty = new ParameterPropertyInfo(this.Properties["PortCOM"]);
                }
                return _portCOMProperty;
            }
        }
    }
}
