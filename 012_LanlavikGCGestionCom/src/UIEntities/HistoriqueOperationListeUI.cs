// GC's own UI entity (Lanlavik GC client): the data that the HistoriqueOperationListe screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class HistoriqueOperationListeUI
    {
        public DateTime? DateOperation { get; set; }
        public TypeHistoriqueOperationEnum TypeOperation { get; set; }
        public string CodeClient { get; set; }
        public string CodeVendeur { get; set; }
        public string NrDocument { get; set; }
        public string CodeSiteFact { get; set; }
        public string CodeEntrepriseFacturante { get; set; }
        public double? TauxRemise { get; set; }
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }
        public string CodeArticle { get; set; }
        public Guid? DocDetailId { get; set; }
        public Guid Id { get; set; }
        public string LibelleArticle { get; set; }
        public decimal? MontantHT { get; set; }
        public decimal? MontantTTC { get; set; }
        public decimal? MontantTVA { get; set; }
        public int? NrLigne { get; set; }
        public double? PrixUnitaire { get; set; }
        public double? QuantiteUnitaire { get; set; }
        public decimal? TauxRemiseLigne { get; set; }
    }
}
