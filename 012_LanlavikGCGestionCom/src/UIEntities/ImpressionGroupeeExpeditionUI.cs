// GC's own UI entity (Lanlavik GC client): the data that the ImpressionGroupeeExpedition screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ImpressionGroupeeExpeditionUI
    {
        public bool EstImprimePropositionColisage { get; set; }
        public bool EstImprimeBordereauExpedition { get; set; }
        public bool EstImprimeAvisExpedition { get; set; }
        public bool EstImprimePreparationProduit { get; set; }
        public bool EstImprimePackingList { get; set; }
        public bool EstImprimeCMR { get; set; }
        public bool EstImprimeBonTransport { get; set; }
        public bool EstImprimeEtiquetteColis { get; set; }
        public bool EstImprimeEtiquettePalette { get; set; }
        public bool EstImprimeEtiquetteArticle { get; set; }
    }
}
