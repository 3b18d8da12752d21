/*
 * Reference entry with a Guid key and a label; MvtStockDetail points to it through NomenclatureId.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Nomenclature
    {
        #region Accès BD
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public String Libelle { get; set; }
        #endregion
    }

}
