// GC's own view (Lanlavik GC client), written from its caller (the shipment entry's transport note, which reads the packing
// line's article through it): the packing line the view shows.
namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    public partial class ColisageUIView
    {
        public ColisageUI Item
        {
            get { return Entity; }
        }
    }
}
