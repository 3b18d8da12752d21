/*
 * Serializable gap-reason entry keyed by a string id with a label, and with no behaviour of its
 * own.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class MisesBtMotifEcart
    {
        #region Propriétés

        [DataMember]
        [Key]
        public String Id { get; set; }

        [DataMember]
        public String Libelle { get; set; }

        #endregion //Propriétés




    }
}
