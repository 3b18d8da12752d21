// Members of the dressing of bottles that part 013's HabillageRules and HabillageTransformation read and set.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class Habillage : IEnteteMvt
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? OrdreFabricationId { get; set; }
        [DataMember] public string NrOrdreFabrication { get; set; }
        [DataMember] public List<HabillageDetail> Detail { get; set; } = new List<HabillageDetail>();
    }
}
