// GC's own UI entity (Lanlavik GC client): the data that the AvanceeLigneTicket screen edits, written from what its view and
// callers in part 015 read and write. In TPV.UIEntities, where its module names it (UIEntities.AvanceeLigneTicketUI) and the till ticket opens it.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV.UIEntities
{
    public partial class AvanceeLigneTicketUI
    {
        public Guid LotId { get; set; }
        public Guid EmballageId { get; set; }
        public Guid SocieteId { get; set; }
        public Guid DepotId { get; set; }
        public Guid? EmplacementId { get; set; }
        public Guid ProduitId { get; set; }
        public String UniteStockId { get; set; }
    }
}
