// GC's own UI entity (Lanlavik GC client): the SSCC traceability screen's data, written from what its module
// (TracabiliteSSCCModule, part 015) reads and fills: the documents found for the searched SSCC number.
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.TracabiliteSSCC
{
    public partial class InfosTracabiliteUI
    {
        public InfosTracabiliteUI()
        {
            Informations = new List<InfosTracabiliteDocumentUI>();
        }

        /// <summary>The documents (invoiced and delivered customers, addresses, numbers, dates) of the searched SSCC.</summary>
        public List<InfosTracabiliteDocumentUI> Informations { get; set; }
    }
}
