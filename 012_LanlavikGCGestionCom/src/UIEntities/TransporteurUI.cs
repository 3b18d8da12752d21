// GC's own UI entity (Lanlavik GC client): the data that the Transporteur screen edits, written from what its view
// (TransporteurUIView) and callers in part 015 read and write: the carrier, its comment and its carriage-cost settings.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TransporteurUI
    {
        public Transporteur Tiers { get; set; }
        public string Commentaire { get; set; }
        public FraisPortTransporteurUI FraisPortUI { get; set; }
    }
}
