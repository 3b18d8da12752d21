// GC's own UI entity (Lanlavik GC client): the data that the TaxeGazole screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole
{
    public partial class TaxeGazoleUI
    {
        public System.DateTime AnneeCourante { get; set; }
        public System.Guid TransporteurId { get; set; }
        public List<TaxeGazole> ListeTaxeGazole { get; set; } = new List<TaxeGazole>();
    }
}
