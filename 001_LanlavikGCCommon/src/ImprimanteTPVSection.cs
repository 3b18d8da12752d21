/*
 * Exposes the Default.ImprimanteTPV settings group, persisted through
 * GCComputerConnectedApplicationProvider, as three string values: NomImprimanteTicket,
 * NomImprimanteFacture and AncienModeOuvertureTiroirCaisse. Each value is read and written through
 * the base class indexer under a key equal to its property name. None of them declares a default.
 * For each value, a second property returns a ParameterPropertyInfo that wraps the Properties
 * entry with the same key. That wrapper is built the first time it is read and then kept in a
 * private field.
 */
using System;
using System.Configuration;
using Lanlavik.Configuration;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for section Default.ImprimanteTPV
    /// </summary>
    [SettingsGroupName("Default.ImprimanteTPV")]
    [SettingsProvider(typeof(GCComputerConnectedApplicationProvider))]
    public class ImprimanteTPVSection : ParameterSectionBase
    {
        /// <summary>
        /// Each of the three fields caches the wrapper for one setting; each stays null until its
        /// property is first read.
        /// </summary>
        private ParameterPropertyInfo _nomImprimanteTicketProperty;
        private ParameterPropertyInfo _nomImprimanteFactureProperty;
        private ParameterPropertyInfo _ancienModeOuvertureTiroirCaisseProperty;

        public ImprimanteTPVSection()
        {
        }

        public ImprimanteTPVSection(ParameterSectionBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Reading this value casts it to string, so a stored object of any other type throws
        /// InvalidCastException instead of being converted.
        /// </summary>
        [SettingValue]
        public string NomImprimanteTicket
        {
            get { return (string)this["NomImprimanteTicket"]; }
            set { this["NomImprimanteTicket"] = value; }
        }

        public ParameterPropertyInfo NomImprimanteTicketProperty
        {
            get
            {
                if (_nomImprimanteTicketProperty == null)
                {
                    // The key passed to Properties must match the indexer key in
                    // NomImprimanteTicket character for character, or the wrapper describes
                    // another entry.
                    _nomImprimanteTicketProperty = new ParameterPropertyInfo(this.Properties["NomImprimanteTicket"]);
                }
                return _nomImprimanteTicketProperty;
            }
        }

        [SettingValue]
        public string NomImprimanteFacture
        {
            get { return (string)this["NomImprimanteFacture"]; }
            set { this["NomImprimanteFacture"] = value; }
        }

        public ParameterPropertyInfo NomImprimanteFactureProperty
        {
            get
            {
                if (_nomImprimanteFactureProperty == null)
                {
                    _nomImprimanteFactureProperty = new ParameterPropertyInfo(this.Properties["NomImprimanteFacture"]);
                }
                return _nomImprimanteFactureProperty;
            }
        }

        /// <summary>
        /// Although AncienModeOuvertureTiroirCaisse reads like a switch, it is typed and stored as
        /// a string, not as bool?.
        /// </summary>
        [SettingValue]
        public string AncienModeOuvertureTiroirCaisse
        {
            get { return (string)this["AncienModeOuvertureTiroirCaisse"]; }
            set { this["AncienModeOuvertureTiroirCaisse"] = value; }
        }

        public ParameterPropertyInfo AncienModeOuvertureTiroirCaisseProperty
        {
            get
            {
                if (_ancienModeOuvertureTiroirCaisseProperty == null)
                {
                    // Built once and reused; later reads return this cached instance rather than a
                    // fresh wrapper.
                    _ancienModeOuvertureTiroirCaisseProperty = new ParameterPropertyInfo(this.Properties["AncienModeOuvertureTiroirCaisse"]);
                }
                return _ancienModeOuvertureTiroirCaisseProperty;
            }
        }
    }
}
