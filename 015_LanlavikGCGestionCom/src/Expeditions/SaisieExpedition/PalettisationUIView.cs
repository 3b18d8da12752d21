using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    /// <summary>
    /// View of one pallet group of a shipment (PalettisationUI), as the shipment entry's pallet tab, the palletisation entry and
    /// its navigation read it: the entity's members, its detail lines and its pallets' identities. The theoretical capacity is
    /// read as a nullable value (its callers test <c>.Value</c>), over the entity's plain number.
    /// </summary>
    public class PalettisationUIView : EntityViewBase<PalettisationUI>
    {
        public static readonly EntityInstanceProperty<PalettisationUI, PalettisationUIView> PalettisationUIViewInstance = new EntityInstanceProperty<PalettisationUI, PalettisationUIView>();

        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, Guid> IdProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, Guid>("Id");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, int?> NrDebutProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, int?>("NrDebut");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, int?> NrFinProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, int?>("NrFin");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, Guid> PaletteIdProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, Guid>("PaletteId");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, double?> CapaciteTheoriqueProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, double?>("CapaciteTheorique");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, int?> NbPalettesProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, int?>("NbPalettes");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, int?> NbPaletteMaxProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, int?>("NbPaletteMax");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, decimal?> TareProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, decimal?>("Tare");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, decimal> PoidsProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, decimal>("Poids");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, string> CommentaireProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, string>("Commentaire");
        public static readonly EntityValueProperty<PalettisationUI, PalettisationUIView, bool?> EstPaletteStdProperty = new EntityValueProperty<PalettisationUI, PalettisationUIView, bool?>("EstPaletteStd");
        public static readonly EntityListProperty<PalettisationUI, PalettisationUIView, PalettisationDetailUI, PalettisationDetailUIView> DetailsProperty = new EntityListProperty<PalettisationUI, PalettisationUIView, PalettisationDetailUI, PalettisationDetailUIView>("Details");
        public static readonly EntityListProperty<PalettisationUI, PalettisationUIView, PaletteIdentite, PaletteIdentiteView> PalettesIdentitesProperty = new EntityListProperty<PalettisationUI, PalettisationUIView, PaletteIdentite, PaletteIdentiteView>("PalettesIdentites");

        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public int? NrDebut { get { return GetValue(NrDebutProperty); } set { SetValue(NrDebutProperty, value); } }
        public int? NrFin { get { return GetValue(NrFinProperty); } set { SetValue(NrFinProperty, value); } }
        public Guid PaletteId { get { return GetValue(PaletteIdProperty); } set { SetValue(PaletteIdProperty, value); } }
        public double? CapaciteTheorique { get { return GetValue(CapaciteTheoriqueProperty); } set { SetValue(CapaciteTheoriqueProperty, value); } }
        public int? NbPalettes { get { return GetValue(NbPalettesProperty); } set { SetValue(NbPalettesProperty, value); } }
        public int? NbPaletteMax { get { return GetValue(NbPaletteMaxProperty); } set { SetValue(NbPaletteMaxProperty, value); } }
        public decimal? Tare { get { return GetValue(TareProperty); } set { SetValue(TareProperty, value); } }
        public decimal Poids { get { return GetValue(PoidsProperty); } set { SetValue(PoidsProperty, value); } }
        public string Commentaire { get { return GetValue(CommentaireProperty); } set { SetValue(CommentaireProperty, value); } }
        public bool? EstPaletteStd { get { return GetValue(EstPaletteStdProperty); } set { SetValue(EstPaletteStdProperty, value); } }
        public ListView<PalettisationDetailUIView> Details { get { return GetValue(DetailsProperty); } }
        public ListView<PaletteIdentiteView> PalettesIdentites { get { return GetValue(PalettesIdentitesProperty); } }
    }
}
