// Members of the advanced stock printout's grouping column that part 015's generator sets: the group's name
// ("Regroup" and its break number) and its rank among the groups.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImpressionStockAvanceColonneARegrouper
    {
        [DataMember] public String NomRegroup { get; set; }
        [DataMember] public Int32 Id { get; set; }
    }
}
