// Member of the advanced stock printout's grouping column that part 015's generator sets and part 014's
// printout DAL reads: the name of the column grouped by (a field code such as "DepotCode").
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImpressionStockAvanceColonneARegrouper
    {
        [DataMember] public String NomColonneARegrouper { get; set; }
    }
}
