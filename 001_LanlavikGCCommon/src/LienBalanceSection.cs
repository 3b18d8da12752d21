/*
 * Exposes the Default.LienBalance settings group, persisted through
 * GCComputerConnectedApplicationProvider, as two values: UtiliserBalance and PortCOM. Both declare
 * defaults. Reads and writes go through the base class indexer under keys equal to the property
 * names. Each value also has a lazily built ParameterPropertyInfo wrapper over its Properties
 * entry.
 */
using System;
using System.Configuration;

using Lanlavik.Configuration;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for section Default.LienBalance
    /// </summary>
    [SettingsGroupName("Default.LienBalance")]
    [SettingsProvider(typeof(GCComputerConnectedApplicationProvider))]
    public class LienBalanceSection : ParameterSectionBase
    {
        private ParameterPropertyInfo _utiliserBalanceProperty;
        private ParameterPropertyInfo _portCOMProperty;

        public LienBalanceSection()
        {
        }

        public LienBalanceSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The declared default is "False". It is given as a string and read back through a bool?
        /// cast.
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("False")]
        public bool? UtiliserBalance
        {
            get { return (bool?)this["UtiliserBalance"]; }
            set { this["UtiliserBalance"] = value; }
        }

        public ParameterPropertyInfo UtiliserBalanceProperty
        {
            get
            {
                if (_utiliserBalanceProperty == null)
                {
                    _utiliserBalanceProperty = new ParameterPropertyInfo(this.Properties["UtiliserBalance"]);
                }
                return _utiliserBalanceProperty;
            }
        }

        /// <summary>
        /// The default port is "COM2", while AfficheurClientSection declares "COM1" as its default.
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("COM2")]
        public string PortCOM
        {
            get { return (string)this["PortCOM"]; }
            set { this["PortCOM"] = value; }
        }

        public ParameterPropertyInfo PortCOMProperty
        {
            get
            {
                if (_portCOMProperty == null)
                {
                    // Created on the first read of PortCOMProperty only; the "PortCOM" key must
                    // stay the same as in the accessors above.
                    _portCOMProperty = new ParameterPropertyInfo(this.Properties["PortCOM"]);
                }
                return _portCOMProperty;
            }
        }
    }
}
