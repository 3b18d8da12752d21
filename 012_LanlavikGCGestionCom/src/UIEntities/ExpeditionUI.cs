// GC's own UI entity (Lanlavik GC client): the data that the Expedition screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ExpeditionUI
    {
        public Guid Id { get; set; }
        public int? Nr { get; set; }
        public DateTime DtExpedition { get; set; }
        public string ConsignesExpedition { get; set; }
        public string CMR { get; set; }
        public string CommentairePalette { get; set; }
        public List<SelectionDocumentId> LignesBonTransportDetail { get; set; } = new List<SelectionDocumentId>();
        public List<LigneBonTransportUI> LignesBonTransportRecap { get; set; } = new List<LigneBonTransportUI>();
        public List<PalettisationUI> PalettisationsUI { get; set; } = new List<PalettisationUI>();
        public List<ColisageUI> ColisageUI { get; set; } = new List<ColisageUI>();
        public List<ColisageUI> ColisNonPalettises { get; set; } = new List<ColisageUI>();
        public List<SelectionDocumentId> Documents { get; set; } = new List<SelectionDocumentId>();
        public RecapArticlesUI RecapArticlesUI { get; set; }
    }
}
