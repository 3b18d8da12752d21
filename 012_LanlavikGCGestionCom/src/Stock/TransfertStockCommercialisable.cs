// Members of the transfer to marketable stock (its movements, none until written; columns MvtStockId, MvtComptaMatId and NrPiece of its table) that part 014's DAL and service read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class TransfertStockCommercialisable
    {
        [DataMember] public Guid? MvtStockId { get; set; }
        [DataMember] public Guid? MvtComptaMatId { get; set; }
        [DataMember] public int NrPiece { get; set; }
    }
}
