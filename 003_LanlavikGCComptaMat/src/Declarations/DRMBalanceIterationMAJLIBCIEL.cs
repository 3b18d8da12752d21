/*
 * Pairs a wine or alcohol identifier, its key, with an old and a new label, describing one label
 * change as serializable data.
 */
using System;

using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMBalanceIterationMAJLIBCIEL
    {
        /// <summary>
        /// As the key, one change record per identifier is expected here.
        /// </summary>
        [DataMember]
        [Key]
        public Guid VinAlcId
        {
            get;
            set;
        }
        [DataMember]
        public String AncienLibelleCiel
        {
            get;
            set;
        }
        [DataMember]
        public String NouveauLibelleCiel
        {
            get;
            set;
        }
    }
}
