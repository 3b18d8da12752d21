// GC's own UI entity (Lanlavik GC client), missing from the first commit and written from its callers (part 015's
// DRMMoisClotureLookupModule and the DRM help print's view ImpressionAideDRMDematUIView, which hands it the fiscal
// warehouse): the filter of the lookup of the closed DRM months.
using System;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    public partial class DRMMoisClotureFilter
    {
        /// <summary>The fiscal warehouse whose closed months are listed.</summary>
        public Guid EntrFiscId { get; set; }
    }
}
