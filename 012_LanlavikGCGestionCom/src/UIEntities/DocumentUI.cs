// GC's own UI entities (Lanlavik GC client): the sales document the till and the sales entry screens edit and its lines,
// written from what their rules, modules and DocumentUITransformation (part 015) read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class DocumentUI : IDocument<DocDetailUI>
    {
        public Guid Id { get; set; }
        public DateTime Dt { get; set; }
        public DateTime DtLivraison { get; set; }
        public bool GestionStock { get; set; }
        public string LieuTaxation { get; set; }
        public string NrDocument { get; set; }
        public string SocieteCode { get; set; }
        public Guid SocieteId { get; set; }
        public Guid TiersId { get; set; }
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }
        public int NrPiece { get; set; }
        public string Commentaire { get; set; }
        public DateTime DtSysteme { get; set; }
        public Guid? MvtStockId { get; set; }
        public Guid? MvtComptaMatId { get; set; }
        public string StatutMvtAcciseClient { get; set; }
        public string CPVente { get; set; }
        public string RaisonSocialeTiersDoc { get; set; }
        public string SituationTVA { get; set; }
        public string PaysTaxation { get; set; }
        public Guid? SocieteDestinationId { get; set; }
        public decimal MontantBrutHT { get; set; }
        public decimal MontantTaxesHT { get; set; }
        public decimal MontantHT { get; set; }
        public decimal MontantTVA { get; set; }
        public decimal MontantTaxesTTC { get; set; }
        public decimal MontantTTC { get; set; }
        public double PourcentageRemise { get; set; }
        public decimal MontantRemise { get; set; }
        public string TypeFacturation { get; set; }
        public Guid? VendeurId { get; set; }
        public Client Client { get; set; }
        public Vendeur Vendeur { get; set; }
        public string CategorieTarifaire { get; set; }
        public bool EstRemiseQuantitative { get; set; }
        public double QuantiteRemisee { get; set; }
        public Guid SiteId { get; set; }
        public Guid CollaborateurId { get; set; }
        public string ModeReglement { get; set; }
        public Guid? ActionCommercialePeriodeId { get; set; }
        public string ActCom { get; set; }
        public bool EstLienBalanceUtilise { get; set; }

        /// <summary>Starts empty so that a new document takes lines at once.</summary>
        public List<DocDetailUI> Details { get; set; } = new List<DocDetailUI>();

        public List<DocDetailConsigne> Consignes { get; set; } = new List<DocDetailConsigne>();
    }

    public partial class DocDetailUI : IDocDetail
    {
        public Guid Id { get; set; }
        public string TypeLigne { get; set; }
        public int NrLigne { get; set; }
        public DateTime DtLivraison { get; set; }
        public Guid DepotId { get; set; }
        public Guid? EmplacementId { get; set; }
        public Guid? DepotDestinationId { get; set; }
        public Guid? EmplacementDestinationId { get; set; }
        public Guid? EmballageId { get; set; }
        public Guid? CapsuleId { get; set; }
        public double? Degre { get; set; }
        public Guid? NomenclatureId { get; set; }
        public double? Quantite { get; set; }
        public double QuantiteUnitaire { get; set; }
        public double QuantiteEnUniteStock { get; set; }
        public decimal? Volume { get; set; }
        public int? NbColis { get; set; }
        public Guid? MvtComptaMatDetailId { get; set; }
        public Guid? MvtComptaMatDetailDestId { get; set; }
        public string OriNrDoc { get; set; }
        public string OriTypDoc { get; set; }
        public int OriNrLigne { get; set; }
        public string TypeTitreMvtId { get; set; }
        public decimal PrixUnitaireHT { get; set; }
        public decimal MontantDroits { get; set; }
        public decimal PrixUnitaireTTC { get; set; }
        public double PourcentageRemise { get; set; }
        public decimal MontantRemiseHT { get; set; }
        public decimal MontantRemiseTTC { get; set; }
        public decimal MontantHT { get; set; }
        public decimal MontantTTC { get; set; }
        public Guid? GratuiteId { get; set; }
        public string UniteVenteCode { get; set; }
        public decimal? PoidsBrut { get; set; }
        public decimal? PoidsNet { get; set; }
        public decimal? Tare { get; set; }
        public ModeFonctionnementBalanceEnum TypePeseeId { get; set; }

        /// <summary>Each new line starts with its own empty article, which the code building the line fills in.</summary>
        public StockProduit Produit { get; set; } = new StockProduit();

        public List<DocDetailArtAss> ArticlesAssocies { get; } = new List<DocDetailArtAss>();
    }
}
