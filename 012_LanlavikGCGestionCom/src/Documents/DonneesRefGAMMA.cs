/*
 * Serializable reference entry holding a label under a two-part key.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DonneesRefGAMMA 
    {
        /// <summary>
        /// The key is the pair Code and CodeTable, not Code alone.
        /// </summary>
        [DataMember, Key]
        public string Code { get; set; }

        [DataMember, Key]
        public string CodeTable { get; set; }
        
        [DataMember]
        public string Libelle { get; set; }
    }
}
