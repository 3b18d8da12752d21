// A field that the advanced stock printout can show, as part 015's generator lists them (code, captions, kind of printout,
// column type and visibility) and its sort lookup reads them; the code is the key of the session cache.
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class ImpressionStockAvanceChampAEditer
    {
        [Key]
        [DataMember] public String ChampAEditerCode { get; set; }
        [DataMember] public String ChampAEditerLibelle { get; set; }
        [DataMember] public String ChampAEditerLibelleTableau { get; set; }
        /// <summary>"A" alphanumeric or "N" numeric, as the generator sets it.</summary>
        [DataMember] public String DataType { get; set; }
        [DataMember] public bool SpecifiqueViti { get; set; }
        [DataMember] public StockCst.TypeEditionAvanceeStockEnum TypeEditionAvanceeStock { get; set; }
        [DataMember] public StockCst.TypeColonneEditionAvanceeStockEnum TypeColonne { get; set; }
        [DataMember] public StockCst.TypeColonneEditionAvanceeVisibiliteEnum TypeVisibilite { get; set; }
    }
}
