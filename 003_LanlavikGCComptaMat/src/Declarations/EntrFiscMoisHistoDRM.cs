using System;

using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe EntrFiscMoisHistoDRM
    /// </summary>
    [DataContract]
    public class EntrFiscMoisHistoDRM
    {

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember, Key]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of Mois property here.
        /// </summary>
        [DataMember, Key]
        public DateTime? Mois { get; set; }

    }
}
