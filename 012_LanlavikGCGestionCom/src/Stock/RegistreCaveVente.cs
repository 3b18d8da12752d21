// Members of the cellar-register sale and its lines that part 014's RegistreCaveVenteDAL reads and writes
// (columns Client of GCGestCom.RegistreCaveVente, PrixUnitaire and Commentaire of its detail table).
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class RegistreCaveVente
    {
        [DataMember] public string Client { get; set; }
    }

    public partial class RegistreCaveVenteDetail
    {
        [DataMember] public double? PrixUnitaire { get; set; }
        [DataMember] public string Commentaire { get; set; }
    }
}
