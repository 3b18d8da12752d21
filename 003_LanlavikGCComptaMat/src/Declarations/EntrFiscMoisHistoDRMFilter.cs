using System;

using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe EntrFiscMoisHistoDRM pour le filtre de recherche
    /// </summary>
    [DataContract]
    public class EntrFiscMoisHistoDRMFilter
    {

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

    }
}
