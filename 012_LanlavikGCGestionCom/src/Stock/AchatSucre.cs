// Members of the sugar purchase (columns Id and MvtComptaMatId of its table) that part 014's DAL and service read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AchatSucre
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid MvtComptaMatId { get; set; }
    }
}
