// GC's own view of the sales document (DocumentUI) that the till ticket and the sales-document entry edit, written
// from what SaisieDocumentVenteModuleBase, the till ticket module (SaisieTicketModule), TPVUIRules and DocumentUITransformation
// read and write on it: each property reads and writes the document's member of the same name.
using System;
using Lanlavik;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    public partial class DocumentUIView : EntityViewBase<DocumentUI>
    {
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid> IdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid>("Id");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, DateTime> DtProperty = new EntityValueProperty<DocumentUI, DocumentUIView, DateTime>("Dt");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, DateTime> DtLivraisonProperty = new EntityValueProperty<DocumentUI, DocumentUIView, DateTime>("DtLivraison");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, string> NrDocumentProperty = new EntityValueProperty<DocumentUI, DocumentUIView, string>("NrDocument");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid> SocieteIdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid>("SocieteId");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, string> SocieteCodeProperty = new EntityValueProperty<DocumentUI, DocumentUIView, string>("SocieteCode");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid> TiersIdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid>("TiersId");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, DocumentCst.TypeDocumentEnum> TypeDocumentProperty = new EntityValueProperty<DocumentUI, DocumentUIView, DocumentCst.TypeDocumentEnum>("TypeDocument");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, int> NrPieceProperty = new EntityValueProperty<DocumentUI, DocumentUIView, int>("NrPiece");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, string> CommentaireProperty = new EntityValueProperty<DocumentUI, DocumentUIView, string>("Commentaire");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal> MontantBrutHTProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal>("MontantBrutHT");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal> MontantHTProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal>("MontantHT");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal> MontantTVAProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal>("MontantTVA");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal> MontantTTCProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal>("MontantTTC");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal> MontantRemiseProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal>("MontantRemise");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, double?> PourcentageRemiseProperty = new EntityValueProperty<DocumentUI, DocumentUIView, double?>("PourcentageRemise");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid?> VendeurIdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid?>("VendeurId");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid> SiteIdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid>("SiteId");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid> CollaborateurIdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid>("CollaborateurId");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, string> ModeReglementProperty = new EntityValueProperty<DocumentUI, DocumentUIView, string>("ModeReglement");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, string> CategorieTarifaireProperty = new EntityValueProperty<DocumentUI, DocumentUIView, string>("CategorieTarifaire");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, bool> EstLienBalanceUtiliseProperty = new EntityValueProperty<DocumentUI, DocumentUIView, bool>("EstLienBalanceUtilise");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, Guid?> ActionCommercialePeriodeIdProperty = new EntityValueProperty<DocumentUI, DocumentUIView, Guid?>("ActionCommercialePeriodeId");
        public static readonly EntityListProperty<DocumentUI, DocumentUIView, DocDetailUI, DocDetailUIView> DetailsProperty = new EntityListProperty<DocumentUI, DocumentUIView, DocDetailUI, DocDetailUIView>("Details");
        public static readonly EntityListProperty<DocumentUI, DocumentUIView, DocDetailConsigne, DocDetailConsigneView> ConsignesProperty = new EntityListProperty<DocumentUI, DocumentUIView, DocDetailConsigne, DocDetailConsigneView>("Consignes");
        public static readonly EntityReferenceProperty<DocumentUI, DocumentUIView, Vendeur, VendeurView> VendeurProperty = new EntityReferenceProperty<DocumentUI, DocumentUIView, Vendeur, VendeurView>("Vendeur");
        public static readonly EntityInstanceProperty<DocumentUI, DocumentUIView> DocumentUIViewInstance = new EntityInstanceProperty<DocumentUI, DocumentUIView>();

        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public DateTime Dt { get { return GetValue(DtProperty); } set { SetValue(DtProperty, value); } }
        public DateTime DtLivraison { get { return GetValue(DtLivraisonProperty); } set { SetValue(DtLivraisonProperty, value); } }
        public string NrDocument { get { return GetValue(NrDocumentProperty); } set { SetValue(NrDocumentProperty, value); } }
        public Guid SocieteId { get { return GetValue(SocieteIdProperty); } set { SetValue(SocieteIdProperty, value); } }
        public string SocieteCode { get { return GetValue(SocieteCodeProperty); } set { SetValue(SocieteCodeProperty, value); } }
        public Guid TiersId { get { return GetValue(TiersIdProperty); } set { SetValue(TiersIdProperty, value); } }
        public DocumentCst.TypeDocumentEnum TypeDocument { get { return GetValue(TypeDocumentProperty); } set { SetValue(TypeDocumentProperty, value); } }
        public int NrPiece { get { return GetValue(NrPieceProperty); } set { SetValue(NrPieceProperty, value); } }
        public string Commentaire { get { return GetValue(CommentaireProperty); } set { SetValue(CommentaireProperty, value); } }
        public decimal MontantBrutHT { get { return GetValue(MontantBrutHTProperty); } set { SetValue(MontantBrutHTProperty, value); } }
        public decimal MontantHT { get { return GetValue(MontantHTProperty); } set { SetValue(MontantHTProperty, value); } }
        public decimal MontantTVA { get { return GetValue(MontantTVAProperty); } set { SetValue(MontantTVAProperty, value); } }
        public decimal MontantTTC { get { return GetValue(MontantTTCProperty); } set { SetValue(MontantTTCProperty, value); } }
        public decimal MontantRemise { get { return GetValue(MontantRemiseProperty); } set { SetValue(MontantRemiseProperty, value); } }
        public double? PourcentageRemise { get { return GetValue(PourcentageRemiseProperty); } set { SetValue(PourcentageRemiseProperty, value); } }
        public Guid? VendeurId { get { return GetValue(VendeurIdProperty); } set { SetValue(VendeurIdProperty, value); } }
        public Guid SiteId { get { return GetValue(SiteIdProperty); } set { SetValue(SiteIdProperty, value); } }
        public Guid CollaborateurId { get { return GetValue(CollaborateurIdProperty); } set { SetValue(CollaborateurIdProperty, value); } }
        public string ModeReglement { get { return GetValue(ModeReglementProperty); } set { SetValue(ModeReglementProperty, value); } }
        public string CategorieTarifaire { get { return GetValue(CategorieTarifaireProperty); } set { SetValue(CategorieTarifaireProperty, value); } }
        public bool EstLienBalanceUtilise { get { return GetValue(EstLienBalanceUtiliseProperty); } set { SetValue(EstLienBalanceUtiliseProperty, value); } }
        public Guid? ActionCommercialePeriodeId { get { return GetValue(ActionCommercialePeriodeIdProperty); } set { SetValue(ActionCommercialePeriodeIdProperty, value); } }
        public ListView<DocDetailUIView> Details { get { return GetValue(DetailsProperty); } }
        public ListView<DocDetailConsigneView> Consignes { get { return GetValue(ConsignesProperty); } }
        public VendeurView Vendeur { get { return GetValue(VendeurProperty); } }

        /// <summary>Active while the footer discount is being set from the document's discount (the module then recomputes the lines).</summary>
        public static readonly State RemisePiedInitState = new State("RemisePiedInitState");

        /// <summary>The client rules of the kind of document being entered (invoice, ticket); set by the entry module.</summary>
        public DocumentVenteClientRules DocumentVenteClientRules { get; set; }

        /// <summary>The document's client.</summary>
        public Lanlavik.GC.GestionCom.Tiers.Client ClientCourant { get { return Entity == null ? null : Entity.Client; } }

    }
}
