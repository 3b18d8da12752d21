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
            // Except only looks for rates of x that are missing from y, so extra rates in y still
            // count as equal and swapping x and y can change the result.
            return
                !x.TarifsTransporteur.Except(y.TarifsTransporteur, new TarifsTransporteurUIEqualityComparer()).Any() &&
                (x.Quantite == y.Quantite) && (x.Forfait == y.Forfait);
        }

        public override int GetHashCode(TrancheQuantiteTarifTransporteurUI obj)
        {
            // Hashing on Quantite alone stays consistent with Equals, which also requires equal
            // quantities.
            return obj.Quantite.GetHashCode();
        }
    }
}
