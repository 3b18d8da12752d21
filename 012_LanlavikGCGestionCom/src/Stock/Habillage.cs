// Members of the dressing (its excise movement, none when it has not made one) that part 014's DAL and service read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class Habillage
    {
        [DataMember] public Guid? MvtComptaMatId { get; set; }
    }
}
