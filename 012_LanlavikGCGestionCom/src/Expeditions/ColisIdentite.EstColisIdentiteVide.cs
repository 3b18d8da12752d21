// GC's own entity (Lanlavik GC), written from its caller (the shipment entry's parcel-label recap, which marks the recap as
// having SSCC as soon as one parcel identity is not empty): a parcel identity is empty while it holds no SSCC number.
namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ColisIdentite
    {
        public bool EstColisIdentiteVide()
        {
            return string.IsNullOrWhiteSpace(SSCC);
        }
    }
}
