using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour l'interface
    /// </summary>
    [DataContract]
    public class DRMClotureMoisAncienUI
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
        /// Field initializers do not run when WCF's DataContractSerializer rebuilds this object.
        /// After a service call this is null unless the payload carries MoisACloturer, so the
        /// default only protects instances created locally.
        /// </summary>
        DRMClotureMoisAncienCloturable _moisACloturer = new DRMClotureMoisAncienCloturable(); // Pour gérer la dll en cours
        /// <summary>
        /// Write a description of MoisACloturer property here.
        /// </summary>
        [DataMember]
        public DRMClotureMoisAncienCloturable MoisACloturer
        {
            // This can return null after deserialization, or after a caller assigns null, so check
            // it before reading Mois or MoisLib.
            get { return _moisACloturer; }
            // The setter stays public, so a caller can replace or clear the month to close.
            set { _moisACloturer = value; }
        }

    }

    /// <summary>
    /// Pour l'IHM
    /// </summary>
    [DataContract]
    public class DRMClotureMoisAncienCloturable
    {

        /// <summary>
        /// Write a description of Mois property here.
        /// </summary>
        [DataMember, KeyAttribute]
        public DateTime Mois { get; set; }

        /// <summary>
        /// Write a description of MoisLib property here.
        /// </summary>
        [DataMember]
        public string MoisLib { get; set; }
    }

    /// <summary>
    /// Pour l'IHM
    /// </summary>
    public class DRMClotureMoisAncienCloturableFilter
    {

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of MoisDeclaration property here.
        /// </summary>
        public DateTime MoisDeclaration { get; set; }

    }

}
