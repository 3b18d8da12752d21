// Stands in for the maker's bank-account view (Lanlavik.CFGIP.General.Tiers.CompteBancaireView, assembly CFGIP.General.UI):
// the account's id, its country and its mandates (ReferenceUniqueMandatView list), beside the members of TiersViews.cs.
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class CompteBancaireView
    {
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, System.Guid> IdProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, System.Guid>("Id");
        public System.Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> PaysProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("Pays");
        public string Pays { get { return GetValue(PaysProperty); } set { SetValue(PaysProperty, value); } }
        public static readonly EntityListProperty<CompteBancaire, CompteBancaireView, ReferenceUniqueMandat, ReferenceUniqueMandatView> ListeAutorisationsProperty = new EntityListProperty<CompteBancaire, CompteBancaireView, ReferenceUniqueMandat, ReferenceUniqueMandatView>("ListeAutorisations");
        public Lanlavik.Windows.Data.ListView<ReferenceUniqueMandatView> ListeAutorisations { get { return GetValue(ListeAutorisationsProperty); } }
    }
}
