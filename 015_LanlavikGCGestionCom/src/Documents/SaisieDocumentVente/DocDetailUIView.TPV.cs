// GC's own view of a sales document's line (DocDetailUIView): the members the till ticket (SaisieTicketModule) reads and
// writes besides those of DocDetailUIView.cs, written from its callers: the line's article in stock (its view), its
// packaging and volume, what the customer display shows of it (the discounted unit price, the quantity and the sale unit
// as text), its discount's right, the states the ticket sets while it changes the line, and the line's history entry.
using System;
using System.Globalization;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    public partial class DocDetailUIView
    {
        public static readonly EntityReferenceProperty<DocDetailUI, DocDetailUIView, StockProduit, StockProduitView> ProduitProperty = new EntityReferenceProperty<DocDetailUI, DocDetailUIView, StockProduit, StockProduitView>("Produit");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, Guid?> EmballageIdProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, Guid?>("EmballageId");
        public static readonly EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?> VolumeProperty = new EntityValueProperty<DocDetailUI, DocDetailUIView, decimal?>("Volume");

        private readonly State _enChangementQuantiteUnitaire = new State("EnChangementQuantiteUnitaire");
        private readonly State _enChangementParCodeBarresInfoMultiples = new State("EnChangementParCodeBarresInfoMultiples");

        /// <summary>The line's article in stock (its product, lot and units).</summary>
        public StockProduitView Produit { get { return GetValue(ProduitProperty); } }

        public Guid? EmballageId { get { return GetValue(EmballageIdProperty); } set { SetValue(EmballageIdProperty, value); } }

        public decimal? Volume { get { return GetValue(VolumeProperty); } set { SetValue(VolumeProperty, value); } }

        /// <summary>The tax-inclusive unit price once the line's discount rate is taken off (rounded to the cent).</summary>
        [DependOn("PrixUnitaireTTC", "PourcentageRemise")]
        public decimal? PrixUnitaireTTCRemise
        {
            get
            {
                if (!PrixUnitaireTTC.HasValue) return null;
                decimal taux = (decimal)(PourcentageRemise ?? 0d);
                return System.Math.Round(PrixUnitaireTTC.Value * (1m - taux / 100m), 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>The line's quantity as the till shows it (up to three decimals, none when whole).</summary>
        [DependOn("Quantite")]
        public string QuantiteFormatTPV
        {
            get { return Quantite.HasValue ? Quantite.Value.ToString("0.###", CultureInfo.CurrentCulture) : string.Empty; }
        }

        /// <summary>The line's sale unit as the till shows it.</summary>
        [DependOn("UniteVenteCode")]
        public string UniteVenteCodeTPV
        {
            get { return UniteVenteCode ?? string.Empty; }
        }

        /// <summary>The discount of a line can be entered once the line holds an article; not on an empty line.</summary>
        [DependOn("CodeArticle")]
        public RightType RemiseRightType
        {
            get { return ProduitUtilise != null || !string.IsNullOrEmpty(CodeArticle) ? RightType.ReadWrite : RightType.ReadOnly; }
        }

        /// <summary>Active while the ticket recomputes the line after its unit quantity changed.</summary>
        public State EnChangementQuantiteUnitaire { get { return _enChangementQuantiteUnitaire; } }

        /// <summary>Active while the ticket fills the line from a barcode that holds several values (no automatic recomputing).</summary>
        public State EnChangementParCodeBarresInfoMultiples { get { return _enChangementParCodeBarresInfoMultiples; } }

        /// <summary>The history entry of an operation made on this line by this vendor.</summary>
        public HistoriqueOperationMetaDocDetail DocDetailUIVersHistoriqueOperationMetaDocDetail(TypeHistoriqueOperationEnum typeOperation, string codeVendeur)
        {
            return DocumentUITransformation.DocDetailUIVersHistoriqueOperationMetaDocDetail(this, typeOperation, codeVendeur);
        }
    }
}
