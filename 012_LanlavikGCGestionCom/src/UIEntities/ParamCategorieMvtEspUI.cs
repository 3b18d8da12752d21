// GC's own UI entity (Lanlavik GC client), written from its callers (part 015's cash-movement entry and the quick entry of a
// cash-movement category): what the quick entry is opened with, the kind of category, the invoicing company and the site.
using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParamCategorieMvtEspUI
    {
        public TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse { get; set; }
        public Guid EntrepriseFacturanteId { get; set; }
        public Guid SiteId { get; set; }
    }
}
