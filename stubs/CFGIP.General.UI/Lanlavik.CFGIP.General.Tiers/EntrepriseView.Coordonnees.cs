// Stand-in for the maker's CFGIP views of a company and of a person (CFGIP.General.UI): the contact details of the third
// party (its entity's Coordonnees), which the representative's view shows by kind.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EntrepriseView
    {
        public static readonly EntityReferenceProperty<Entreprise, EntrepriseView, Coordonnees, CoordonneesView> CoordonneesProperty = new EntityReferenceProperty<Entreprise, EntrepriseView, Coordonnees, CoordonneesView>("Coordonnees");
        public CoordonneesView Coordonnees { get { return GetValue(CoordonneesProperty); } set { SetValue(CoordonneesProperty, value); } }
    }

    public partial class PersonnePhysiqueView
    {
        public static readonly EntityReferenceProperty<PersonnePhysique, PersonnePhysiqueView, Coordonnees, CoordonneesView> CoordonneesProperty = new EntityReferenceProperty<PersonnePhysique, PersonnePhysiqueView, Coordonnees, CoordonneesView>("Coordonnees");
        public CoordonneesView Coordonnees { get { return GetValue(CoordonneesProperty); } set { SetValue(CoordonneesProperty, value); } }
    }
}
