// GC's own UI entity (Lanlavik GC client): the invoicing company that its entry screen (SaisieEntrepriseFacturanteModule,
// EntrepriseFacturanteUIView in part 015) edits, written from what they read and write: the company itself, its bank
// accounts, its EDI settings with their comment, its legal notices, and its excise data (tax warehouses, production towns).
using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class EntrepriseFacturanteUI
    {
        public Lanlavik.GC.Common.Tiers.EntrepriseFacturante EntrepriseFacturante { get; set; }
        public BanquesUI BanquesUI { get; set; }
        public ParamEDISociete ParamEDI { get; set; }
        public string CommentaireParamEDI { get; set; }
        public string MentionsLegales { get; set; }
        public List<EntrFisc> EntrepotsFiscaux { get; set; } = new List<EntrFisc>();
        public List<CommuneProductionUI> CommunesProduction { get; set; } = new List<CommuneProductionUI>();
        public Guid IdFictifOutils { get; set; }
    }
}
