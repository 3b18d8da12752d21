// GC's own view of a sales document's line (DocDetailUI) that the till ticket and the sales-document entry edit, written
// from what SaisieDocumentVenteModuleBase, the till ticket module (SaisieTicketModule), TPVUIRules and DocumentUITransformation
// read and write on it: each property reads and writes the line's member of the same name.
using System;
using Lanlavik;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    public partial class DocDetailUIView : EntityViewBase<DocDetailUI>
    {
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, Guid> IdProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, Guid>("Id");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, string> TypeLigneProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, string>("TypeLigne");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, int> NrLigneProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, int>("NrLigne");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, Guid> DepotIdProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, Guid>("DepotId");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, Guid?> EmplacementIdProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, Guid?>("EmplacementId");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, string> CodeArticleProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, string>("CodeArticle");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, double?> QuantiteProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, double?>("Quantite");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, double?> QuantiteUnitaireProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, double?>("QuantiteUnitaire");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal> PrixUnitaireHTProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal>("PrixUnitaireHT");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?> PrixUnitaireTTCProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?>("PrixUnitaireTTC");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, double?> PourcentageRemiseProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, double?>("PourcentageRemise");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal> MontantRemiseHTProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal>("MontantRemiseHT");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal> MontantRemiseTTCProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal>("MontantRemiseTTC");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal> MontantHTProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal>("MontantHT");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?> MontantTTCProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?>("MontantTTC");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, Guid?> GratuiteIdProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, Guid?>("GratuiteId");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, string> UniteVenteCodeProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, string>("UniteVenteCode");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?> PoidsBrutProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?>("PoidsBrut");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?> PoidsNetProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?>("PoidsNet");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?> TareProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?>("Tare");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, ModeFonctionnementBalanceEnum> TypePeseeIdProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, ModeFonctionnementBalanceEnum>("TypePeseeId");
        public static readonly EntityListProperty<DocDetailUI, DocDetailUIView, DocDetailArtAss, DocDetailArtAssView> ArticlesAssociesProperty = new EntityListProperty<DocDetailUI, DocDetailUIView, DocDetailArtAss, DocDetailArtAssView>("ArticlesAssocies");
        public static readonly EntityInstanceProperty<DocDetailUI, DocDetailUIView> DocDetailUIViewInstance = new EntityInstanceProperty<DocDetailUI, DocDetailUIView>();

        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public string TypeLigne { get { return GetValue(TypeLigneProperty); } set { SetValue(TypeLigneProperty, value); } }
        public int NrLigne { get { return GetValue(NrLigneProperty); } set { SetValue(NrLigneProperty, value); } }
        public Guid DepotId { get { return GetValue(DepotIdProperty); } set { SetValue(DepotIdProperty, value); } }
        public Guid? EmplacementId { get { return GetValue(EmplacementIdProperty); } set { SetValue(EmplacementIdProperty, value); } }
        public string CodeArticle { get { return GetValue(CodeArticleProperty); } set { SetValue(CodeArticleProperty, value); } }
        public double? Quantite { get { return GetValue(QuantiteProperty); } set { SetValue(QuantiteProperty, value); } }
        public double? QuantiteUnitaire { get { return GetValue(QuantiteUnitaireProperty); } set { SetValue(QuantiteUnitaireProperty, value); } }
        public decimal PrixUnitaireHT { get { return GetValue(PrixUnitaireHTProperty); } set { SetValue(PrixUnitaireHTProperty, value); } }
        public decimal? PrixUnitaireTTC { get { return GetValue(PrixUnitaireTTCProperty); } set { SetValue(PrixUnitaireTTCProperty, value); } }
        public double? PourcentageRemise { get { return GetValue(PourcentageRemiseProperty); } set { SetValue(PourcentageRemiseProperty, value); } }
        public decimal MontantRemiseHT { get { return GetValue(MontantRemiseHTProperty); } set { SetValue(MontantRemiseHTProperty, value); } }
        public decimal MontantRemiseTTC { get { return GetValue(MontantRemiseTTCProperty); } set { SetValue(MontantRemiseTTCProperty, value); } }
        public decimal MontantHT { get { return GetValue(MontantHTProperty); } set { SetValue(MontantHTProperty, value); } }
        public decimal? MontantTTC { get { return GetValue(MontantTTCProperty); } set { SetValue(MontantTTCProperty, value); } }
        public Guid? GratuiteId { get { return GetValue(GratuiteIdProperty); } set { SetValue(GratuiteIdProperty, value); } }
        public string UniteVenteCode { get { return GetValue(UniteVenteCodeProperty); } set { SetValue(UniteVenteCodeProperty, value); } }
        public decimal? PoidsBrut { get { return GetValue(PoidsBrutProperty); } set { SetValue(PoidsBrutProperty, value); } }
        public decimal? PoidsNet { get { return GetValue(PoidsNetProperty); } set { SetValue(PoidsNetProperty, value); } }
        public decimal? Tare { get { return GetValue(TareProperty); } set { SetValue(TareProperty, value); } }
        public ModeFonctionnementBalanceEnum TypePeseeId { get { return GetValue(TypePeseeIdProperty); } set { SetValue(TypePeseeIdProperty, value); } }
        public ListView<DocDetailArtAssView> ArticlesAssocies { get { return GetValue(ArticlesAssociesProperty); } }

        /// <summary>Raised (sender: the line's view) each time an operation on a line is to be written to the till's operation history.</summary>
        public static event EventHandler HistoriqueOperationTracee;

        /// <summary>Asks the listeners to record the operation just made on this line.</summary>
        public void TracerHistoriqueOperation()
        {
            var handler = HistoriqueOperationTracee;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>The article of the line (null while none is chosen).</summary>
        public ProduitBase ProduitUtilise { get { return Entity == null ? null : Entity.ProduitBase; } }

        /// <summary>The article's short label.</summary>
        public string LibelleCourt { get { return ProduitUtilise == null ? null : ProduitUtilise.LibCourt; } }

    }
}
