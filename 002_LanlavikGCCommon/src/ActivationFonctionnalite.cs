/*
 * Data contract holding one on/off flag per feature, keyed by the feature string, serialized under
 * WCF DataContract rules.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe représentant la table vin_activationfonctionnalite
    /// </summary>
    [DataContract]
    public class ActivationFonctionnalite
    {
		/// <summary>
		/// [Key] marks this string as the record's identifier.
		/// </summary>
		[DataMember]
        [Key]
        public string Fonctionnalite { get; set; }
		[DataMember]
        public bool EstActive  { get; set; }
    }
}
