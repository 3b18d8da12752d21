// GC's own UI entity (Lanlavik GC client): what the till settings hand to the barcode illustration window, written from
// what its callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ParamIllustrationCodeBarresUI
    {
        public Guid SiteId { get; set; }
        public CodeBarreInfoMultDescription CodeBarreInfoMultDescription { get; set; }
    }
}
