using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class for GC Langue Entity needs in GC
    /// </summary>
    [DataContract]
    public class Langue
    {
        /// <summary>
        /// Text (label) associated to the row
        /// </summary>
        [DataMember]
        public String Libelle { get; set; }
        
        /// <summary>
        /// The identifier of the entity
        /// </summary>
        [DataMember]
        [Key]
        public string Id { get; set; }
    }
}
