using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour l'interface (non stocké en table)
    /// </summary>
    [DataContract]
    public class DRMLiquidationUI
    {

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of MoisDeclaration property here.
        /// </summary>
        [DataMember]
        public DateTime MoisDeclaration { get; set; }

        /// <summary>
        /// The same rule applies as for other entity lists: new instances start empty, but a
        /// deserialized one missing Lignes has null here. The private setter lets only the
        /// serializer replace the list.
        /// </summary>
        List<DRMLiquidation> _Lignes = new List<DRMLiquidation>();
        /// <summary>
        /// Write a description of Lignes property here.
        /// </summary>
        [DataMember]
        public List<DRMLiquidation> Lignes { get { return _Lignes; } private set { _Lignes = value; } }
    }
}
