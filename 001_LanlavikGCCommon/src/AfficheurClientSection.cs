/*
 * Exposes the Default.AfficheurClient settings group, persisted through
 * ComputerApplicationProvider, as two typed values: UtiliseAfficheur and PortCOM. Each value is
 * read and written through the base class indexer under a key equal to its property name. Each has
 * a companion property that wraps the matching Properties entry in a ParameterPropertyInfo, built
 * on first request and reused afterwards.
 */
using System;
using System.Configuration;

using Lanlavik.Configuration;
using Lanlavik.Data.Client;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for section Default.AfficheurClient
    /// </summary>
    [SettingsGroupName("Default.AfficheurClient")]
    [SettingsProvider(typeof(ComputerApplicationProvider))]
    public class AfficheurClientSection : ParameterSectionBase
    {
        /// <summary>
        /// Stays null until UtiliseAfficheurProperty is first read; after that the same instance is
        /// returned on every read.
        /// </summary>
        private ParameterPropertyInfo _utiliseAfficheurProperty;
        private ParameterPropertyInfo _portCOMProperty;

        public AfficheurClientSection()
        {
        }

        public AfficheurClientSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        [SettingValue]
        [DefaultSettingValue("False")]
        public bool? UtiliseAfficheur
        {
            // The cast gives null when the stored object is null, and throws InvalidCastException
            // if the stored object is not a bool.
            get { return (bool?)this["UtiliseAfficheur"]; }
            set { this["UtiliseAfficheur"] = value; }
        }

        public ParameterPropertyInfo UtiliseAfficheurProperty
        {
            get
            {
                if (_utiliseAfficheurProperty == null)
                {
                    // The "UtiliseAfficheur" key must stay identical to the one used by the
                    // accessors above, so that both describe the same setting.
                    _utiliseAfficheurProperty = new ParameterPropertyInfo(this.Properties["UtiliseAfficheur"]);
                }
                return _utiliseAfficheurProperty;
            }
        }

        /// <summary>
        /// The declared default is "COM1", whereas LienBalanceSection declares "COM2" for its own
        /// PortCOM.
        /// </summary>
        [SettingValue]
        [DefaultSettingValue("COM1")]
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
                    _portCOMProperty = new ParameterPropertyInfo(this.Properties["PortCOM"]);
                }
                return _portCOMProperty;
            }
        }
    }
}
