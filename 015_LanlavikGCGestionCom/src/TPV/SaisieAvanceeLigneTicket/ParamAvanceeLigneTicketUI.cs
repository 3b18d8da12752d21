// GC's own code (Lanlavik GC client), written from its callers: the parameter of the till's advanced ticket-line entry
// (SaisieAvanceeLigneTicketForm/Module), which the ticket fills from its current line and reads back once the entry is
// validated (lot and packaging). Its callers read it in Lanlavik.Windows (the module as Windows.ParamAvanceeLigneTicketUI,
// the form and the ticket through their using of Lanlavik.Windows), so it is declared there.
using System;

namespace Lanlavik.Windows
{
    public class ParamAvanceeLigneTicketUI
    {
        public Guid LotId { get; set; }
        public Guid EmballageId { get; set; }
        public Guid SocieteId { get; set; }
        public Guid DepotId { get; set; }
        public Guid? EmplacementId { get; set; }
        public Guid ProduitId { get; set; }
        public string UniteStockId { get; set; }
    }
}
