// Stands in for the maker's view of a third party's contact (Lanlavik.CFGIP.General.Tiers.ContactTiersView): whether the
// contact is active, as its callers read it (a nullable flag: a contact with no value counts as not usable).
namespace Lanlavik.CFGIP.General.Tiers
{
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class ContactTiersView
    {
        public static readonly EntityValueProperty<ContactTiers, ContactTiersView, bool?> ActifProperty = new EntityValueProperty<ContactTiers, ContactTiersView, bool?>("Actif");
        public bool? Actif { get { return GetValue(ActifProperty); } set { SetValue(ActifProperty, value); } }
    }
}
