/*
 * Reference entry with a string key and a label, serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class NotionCuvee
    {
        #region Accès BD
        [DataMember, Key]
        public String Id { get; set; }

        [DataMember]
        public String Libelle { get; set; }
        #endregion
    }
}
