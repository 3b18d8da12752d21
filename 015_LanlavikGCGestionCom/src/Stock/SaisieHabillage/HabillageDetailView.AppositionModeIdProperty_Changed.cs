// Missing from the first commit, written from its callers: the defining declaration of the partial handler that
// HabillageDetailView.ConstructeurStatique.cs hooks on AppositionModeIdProperty.Changed and
// HabillageDetailView.ChangementModeApposition.cs implements.
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    public partial class HabillageDetailView
    {
        static partial void AppositionModeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, string> e);
    }
}
