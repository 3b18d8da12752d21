// Missing from the first commit, written from its callers (ChaptalisationView: its list of lines, their lot lookup, the
// quantity whose change recomputes the totals, the defaults of a new line), in the form of the other views of 015.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieChaptalisation
{
    /// <summary>
    /// Vue d'une ligne de chaptalisation (ChaptalisationDetail) : le produit ajouté pris sur un lot, sa quantité.
    /// </summary>
    public class ChaptalisationDetailView : EntityViewBase<ChaptalisationDetail>
    {
        public static readonly EntityInstanceProperty<ChaptalisationDetail, ChaptalisationDetailView> ChaptalisationDetailViewInstance = new EntityInstanceProperty<ChaptalisationDetail, ChaptalisationDetailView>();
        public static readonly EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid> IdProperty = new EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid>("Id");
        public static readonly EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid> EntrepriseFacturanteIdProperty = new EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid>("EntrepriseFacturanteId");
        public static readonly EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid> DepotIdProperty = new EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid>("DepotId");
        public static readonly EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid?> LotIdProperty = new EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid?>("LotId");
        public static readonly EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid?> FournisseurIdProperty = new EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, Guid?>("FournisseurId");
        public static readonly EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, decimal?> QuantiteProperty = new EntityValueProperty<ChaptalisationDetail, ChaptalisationDetailView, decimal?>("Quantite");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public Guid EntrepriseFacturanteId
        {
            get { return GetValue(EntrepriseFacturanteIdProperty); }
            set { SetValue(EntrepriseFacturanteIdProperty, value); }
        }

        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        public Guid? LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        public Guid? FournisseurId
        {
            get { return GetValue(FournisseurIdProperty); }
            set { SetValue(FournisseurIdProperty, value); }
        }

        public decimal? Quantite
        {
            get { return GetValue(QuantiteProperty); }
            set { SetValue(QuantiteProperty, value); }
        }

        public ChaptalisationDetailView() { }
    }
}
