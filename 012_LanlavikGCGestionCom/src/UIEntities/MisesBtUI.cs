// GC's own UI entity (Lanlavik GC client): the data that the MisesBt screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public partial class MisesBtUI
    {
        public System.Guid VinAlcVracUtiliseId { get; set; }
        public NomencConso Consommation { get; set; }
        public MisesBt MiseBt { get; set; }
        public MisesBtAdditionUI Addition { get; set; }
        public System.Guid VinAlcVracObtenuId { get; set; }
    }
}
