/*
 * Binds the quantity-tier view to its entity and defines tier equality as the same quantity,
 * flat-rate flag and rates, in any order.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class TrancheQuantiteTarifTransporteurUIView : EntityViewBase<TrancheQuantiteTarifTransporteurUI>
    {
    }

    public class TrancheQuantiteTarifTransporteurUIEqualityComparer : EqualityComparer<TrancheQuantiteTarifTransporteurUI>
    {
        public override bool Equals(TrancheQuantiteTarifTransporteurUI x, TrancheQuantiteTarifTransporteurUI y)
        {
            // Rates are compared as multisets: both tiers must hold the same rates, each the same number of times.
            var comparerTarifs = new TarifsTransporteurUIEqualityComparer();
            // Example: x {A,B} and y {A,A} pass the count test, but A occurs once in x and twice
            // in y, so All fails; each check rescans both lists.
            return
                x.TarifsTransporteur.Count() == y.TarifsTransporteur.Count() &&
                x.TarifsTransporteur.All(t => x.TarifsTransporteur.Count(u => comparerTarifs.Equals(t, u)) == y.TarifsTransporteur.Count(u => comparerTarifs.Equals(t, u))) &&
                (x.Quantite == y.Quantite) && (x.Forfait == y.Forfait);
        }

        public override int GetHashCode(TrancheQuantiteTarifTransporteurUI obj)
        {
            // Hashing only the quantity agrees with Equals; tiers with equal quantity but
            // different rates share a hash.
            return obj.Quantite.GetHashCode();
        }
    }
}
