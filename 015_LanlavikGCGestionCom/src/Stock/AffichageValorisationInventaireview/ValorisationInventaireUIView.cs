using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.AffichageValorisationInventaireview
{
    /// <summary>View of the stock valuation's settings: its start date and whether it was interrupted.</summary>
    public class ValorisationInventaireUIView : EntityViewBase<ValorisationInventaireUI>
    {
        public static readonly EntityInstanceProperty<ValorisationInventaireUI, ValorisationInventaireUIView> ValorisationInventaireUIViewInstance = new EntityInstanceProperty<ValorisationInventaireUI, ValorisationInventaireUIView>();

        public static readonly EntityValueProperty<ValorisationInventaireUI, ValorisationInventaireUIView, Nullable<DateTime>> DtDebutProperty = new EntityValueProperty<ValorisationInventaireUI, ValorisationInventaireUIView, Nullable<DateTime>>("DtDebut");

        public static readonly EntityValueProperty<ValorisationInventaireUI, ValorisationInventaireUIView, bool> EstTraitementInterrompuProperty = new EntityValueProperty<ValorisationInventaireUI, ValorisationInventaireUIView, bool>("EstTraitementInterrompu");

        public Nullable<DateTime> DtDebut
        {
            get { return GetValue<Nullable<DateTime>>(DtDebutProperty); }
            set { SetValue(DtDebutProperty, value); }
        }

        public bool EstTraitementInterrompu
        {
            get { return GetValue<bool>(EstTraitementInterrompuProperty); }
            set { SetValue(EstTraitementInterrompuProperty, value); }
        }
    }
}
