// GC's own UI entity (Lanlavik GC client): the data that the manufacturing-order screen edits (the order and its
// consumption), written from what its view (OrdreFabricationUIView) and callers in part 015 read and write.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class OrdreFabricationUI
    {
        public OrdreFabrication OrdreFabrication { get; set; }
        public NomencConso Consommation { get; set; }
    }
}
