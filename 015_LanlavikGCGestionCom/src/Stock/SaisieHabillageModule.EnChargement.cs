// Missing from the first commit, written from its caller (the dressing line's view,
// HabillageDetailView.ProduitHabilleIdProperty_Changed.cs, which does not replace the stored used product, lot and
// vintage by defaults while the module loads a dressing): whether the module is showing a loaded dressing in its
// current item.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieHabillageModule
    {
        public bool EnChargement
        {
            get { return IsLoadingEntity; }
        }
    }
}
