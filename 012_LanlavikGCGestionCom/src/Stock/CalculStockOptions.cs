// Member of the stock computation's options that part 014's InventaireServices sets and CalculStockDAL reads: the
// computation also takes the products that are not visible.
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class CalculStockOptions
    {
        [DataMember] public bool ArtNonVisibles { get; set; }
    }
}
