/*
 * Adds an EntrFiscId, a CampagneId and a declaration month to the common single-field print data,
 * each serialized as a data member alongside the base contract.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat
{
    [DataContract]
    public class ImpressionComptaMatChampUniqueRG : ImpressionCommonChampUniqueRG
    {
        #region Méthodes publiques
        [DataMember]
        public Guid EntrFiscId
        {
            get;
            set;
        }

        [DataMember]
        public Guid CampagneId
        {
            get;
            set;
        }
        [DataMember]
        public DateTime MoisDeclaration
        { get; set; }
        #endregion
    }
}
