// Members of the delivery to a distillery that part 014's DistillerieDAL and DistillerieService read and write
// (columns Id and MvtComptaMatId of GCGestCom.Distillerie).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class Distillerie
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid MvtComptaMatId { get; set; }
    }
}
