/*
 * Binds the rate view to its entity and defines rate equality as a matching amount and a matching
 * tariff zone.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class TarifsTransporteurUIView : EntityViewBase<TarifsTransporteurUI>
    {
    }

    public class TarifsTransporteurUIEqualityComparer : EqualityComparer<TarifsTransporteurUI>
    {
        public override bool Equals(TarifsTransporteurUI x, TarifsTransporteurUI y)
        {
            // The zone check is an ordinal, case-sensitive string comparison.
            return (x.Montant == y.Montant) && (x.ZoneTarifaire == y.ZoneTarifaire);
        }

        public override int GetHashCode(TarifsTransporteurUI obj)
        {
            // Hashing only the amount agrees with Equals, since equal rates share it.
            return obj.Montant.GetHashCode();
        }
    }
}
