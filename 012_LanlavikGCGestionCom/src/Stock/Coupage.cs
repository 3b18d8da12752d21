// Members of the blending that part 014's CoupageDAL and CoupageService read and write (columns Id and MvtComptaMatId
// of GCGestCom.Coupage; EstSynchoniseIsacuve is set when the blending's stock movement has a synchronised line).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class Coupage
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid MvtComptaMatId { get; set; }
        [DataMember] public bool EstSynchoniseIsacuve { get; set; }
    }
}
