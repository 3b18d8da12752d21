/*
 * Saved state of one window, identified by a Guid Id. It holds a MainFormatState, the
 * CommonCst.Fenetre it belongs to, text labels, a default flag and a dictionary of string values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class EtatFenetre
    {
        [DataMember]
		[Key]
        public Guid Id { get; set; }

        [DataMember]
        public MainFormatState FormatVisuel { get; set; }

        [DataMember]
		public CommonCst.Fenetre FenetreId { get; set; }
        
        /// <summary>
        /// Nullable, so a state can exist with no SocieteId.
        /// </summary>
        [DataMember]
		public Guid? SocieteId { get; set; }

        [DataMember]
		public string Libelle { get; set; }

        [DataMember]
		public string Code { get; set; }

        [DataMember]
        public bool EstParDefaut { get; set; }

        /// <summary>
        /// Has no initializer, so the dictionary is null until a caller or the payload sets it.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ZoneDeSaisie { get; set; }
    }
}
