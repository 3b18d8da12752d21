// Stand-in for the maker's CFGIP mandate view (CFGIP.General.UI): the end of the mandate's authorisation.
using System;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class ReferenceUniqueMandatView
    {
        public static readonly EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?> DateFinAutorisationProperty = new EntityValueProperty<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?>("DateFinAutorisation");
        public DateTime? DateFinAutorisation { get { return GetValue(DateFinAutorisationProperty); } set { SetValue(DateFinAutorisationProperty, value); } }
    }
}
