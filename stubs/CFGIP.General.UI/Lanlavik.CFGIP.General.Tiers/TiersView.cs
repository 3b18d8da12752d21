// Stand-in for the maker's CFGIP view of a third party (CFGIP.General.UI: TiersView<T>, the common base of the person's and
// the company's views): the third party's contact details (its entity's Coordonnees).
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public abstract partial class TiersView<T> : EntityViewBase<T> where T : class
    {
        public static readonly EntityReferenceProperty<T, TiersView<T>, Coordonnees, CoordonneesView> TiersCoordonneesProperty = new EntityReferenceProperty<T, TiersView<T>, Coordonnees, CoordonneesView>("Coordonnees");
        public CoordonneesView Coordonnees { get { return GetValue(TiersCoordonneesProperty); } set { SetValue(TiersCoordonneesProperty, value); } }
    }
}
