/*
 * Stock unit with a string key Id and its label, serialized as a data contract.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class UniteStock
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
