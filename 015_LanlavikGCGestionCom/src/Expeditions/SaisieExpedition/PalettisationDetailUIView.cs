using System;
using System.Windows.Media;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    /// <summary>
    /// View of a packing line placed on a pallet group (PalettisationDetailUI): the entity's members and the row colour that the
    /// palletisation entry alternates from one parcel to the next. The counts are read as nullable values, over the entity's
    /// plain numbers, as the shipment entry reads them.
    /// </summary>
    public partial class PalettisationDetailUIView : EntityViewBase<PalettisationDetailUI>
    {
        public static readonly EntityInstanceProperty<PalettisationDetailUI, PalettisationDetailUIView> PalettisationDetailUIViewInstance = new EntityInstanceProperty<PalettisationDetailUI, PalettisationDetailUIView>();

        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> IdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("Id");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> PalettisationIdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("PalettisationId");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> ColisageIdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("ColisageId");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> DocumentIdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("DocumentId");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> ProduitIdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("ProduitId");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> EmballageIdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("EmballageId");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid> LotIdProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Guid>("LotId");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, int?> NbColisProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, int?>("NbColis");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, int?> NbColisRestantsProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, int?>("NbColisRestants");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, int?> NbColisTotalProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, int?>("NbColisTotal");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, double?> QtParColisProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, double?>("QtParColis");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal> PoidsBrutProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal>("PoidsBrut");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal> PoidsNetProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal>("PoidsNet");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal?> TareEmballageColisageProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal?>("TareEmballageColisage");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal?> QuantiteEq75Property = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, decimal?>("QuantiteEq75");
        public static readonly EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, bool?> EstPremiereLignePaletProperty = new EntityValueProperty<PalettisationDetailUI, PalettisationDetailUIView, bool?>("EstPremiereLignePalet");
        public static readonly ViewValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Brush> CouleurFondLigneProperty = new ViewValueProperty<PalettisationDetailUI, PalettisationDetailUIView, Brush>("CouleurFondLigne", ViewPropertyOptions.None);

        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public Guid PalettisationId { get { return GetValue(PalettisationIdProperty); } set { SetValue(PalettisationIdProperty, value); } }
        public Guid ColisageId { get { return GetValue(ColisageIdProperty); } set { SetValue(ColisageIdProperty, value); } }
        public Guid DocumentId { get { return GetValue(DocumentIdProperty); } set { SetValue(DocumentIdProperty, value); } }
        public Guid ProduitId { get { return GetValue(ProduitIdProperty); } set { SetValue(ProduitIdProperty, value); } }
        public Guid EmballageId { get { return GetValue(EmballageIdProperty); } set { SetValue(EmballageIdProperty, value); } }
        public Guid LotId { get { return GetValue(LotIdProperty); } set { SetValue(LotIdProperty, value); } }
        public int? NbColis { get { return GetValue(NbColisProperty); } set { SetValue(NbColisProperty, value); } }
        public int? NbColisRestants { get { return GetValue(NbColisRestantsProperty); } set { SetValue(NbColisRestantsProperty, value); } }
        public int? NbColisTotal { get { return GetValue(NbColisTotalProperty); } set { SetValue(NbColisTotalProperty, value); } }
        public double? QtParColis { get { return GetValue(QtParColisProperty); } set { SetValue(QtParColisProperty, value); } }
        public decimal PoidsBrut { get { return GetValue(PoidsBrutProperty); } set { SetValue(PoidsBrutProperty, value); } }
        public decimal PoidsNet { get { return GetValue(PoidsNetProperty); } set { SetValue(PoidsNetProperty, value); } }
        public decimal? TareEmballageColisage { get { return GetValue(TareEmballageColisageProperty); } set { SetValue(TareEmballageColisageProperty, value); } }
        public decimal? QuantiteEq75 { get { return GetValue(QuantiteEq75Property); } set { SetValue(QuantiteEq75Property, value); } }
        public bool? EstPremiereLignePalet { get { return GetValue(EstPremiereLignePaletProperty); } set { SetValue(EstPremiereLignePaletProperty, value); } }
        public Brush CouleurFondLigne { get { return GetValue(CouleurFondLigneProperty); } set { SetValue(CouleurFondLigneProperty, value); } }
    }
}
