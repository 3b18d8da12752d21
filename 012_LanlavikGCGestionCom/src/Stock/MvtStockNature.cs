/*
 * Reference entry with a string key, the kind of value MvtStock.MvtStockNatureId holds, and its
 * label.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MvtStockNature
    {
        #region Accès BD
        [DataMember, Key]
        public String Id { get; set; }

        [DataMember]
        public String Libelle { get; set; }
        #endregion
    }

}
