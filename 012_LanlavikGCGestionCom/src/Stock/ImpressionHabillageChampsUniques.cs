using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    // Members that the printout DAL (part 014, Impression*DAL.ChargerChampsUniques) writes: the company code and name, and the
    // "O"/"N" flags (CommonCst.CODE_OUI/CODE_NON) for tied-and-corked stock management and stock valuation.
    public partial class ImpressionHabillageChampsUniques
    {
        [DataMember]
        public string CodeSociete { get; set; }

        [DataMember]
        public string NomSociete { get; set; }

        [DataMember]
        public string GestionStockTiresBouches { get; set; }

        [DataMember]
        public string ValorisationStock { get; set; }
    }
}
