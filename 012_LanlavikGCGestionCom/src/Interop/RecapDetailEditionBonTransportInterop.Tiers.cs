// GC's own interop entity (Lanlavik GC), written from its caller (the shipment entry's transport note, which sorts the note's
// lines by the customer's name, else the delivered party's, then by the same fallback on the postcode): the names and
// postcodes of a line's customer and delivered party.
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class RecapDetailEditionBonTransportInterop
    {
        [XmlElement]
        public string RaisonSocilateClient { get; set; }

        [XmlElement]
        public string RaisonSocilateLivre { get; set; }

        [XmlElement]
        public string CPClient { get; set; }

        [XmlElement]
        public string CPLivre { get; set; }
    }
}
