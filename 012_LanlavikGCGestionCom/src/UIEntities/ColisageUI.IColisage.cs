// GC's own UI entity (Lanlavik GC client): a packing line of the shipment entry is a packing (IColisage: its id, document,
// number of parcels, first and last parcel numbers, packaging), as the shipment module hands it to the palletisation.
namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ColisageUI : IColisage
    {
    }
}
