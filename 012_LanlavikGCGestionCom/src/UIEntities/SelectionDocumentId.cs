// GC's own UI entity (Lanlavik GC client): the data that the SelectionDocumentId screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Entities.Expeditions
{
    public partial class SelectionDocumentId
    {
        public System.Guid DocumentId { get; set; }
        public ExpeditionCst.ChargementDocumentAppelantEnum? ChargementDocumentAppelant { get; set; }
        public bool EstLigneSelectionneeDocument { get; set; }
        public bool EstEtiquetteColisEditee { get; set; }
        public bool EstPreparationProduitsEditee { get; set; }
        public bool EstBordereauExpeditionEditee { get; set; }
        public bool EstPropositionColisageEditee { get; set; }
        public bool EstEtiquettePaletteEditee { get; set; }
        public bool EstPackingListEditee { get; set; }
        public bool EstAvisExpeditionEditee { get; set; }
        public bool EstDAADSAEditee { get; set; }
        public bool EstExpedie { get; set; }
        public int? NrOrdreInterne { get; set; }
        public int? NrOrdre { get; set; }
        public string RemarquesLivraison { get; set; }
        public string ConsignesPreparation { get; set; }
    }
}
