// Stand-in for the maker's CFGIP view of a file (CFGIP.General.UI's DossierView): its id and its company, which the
// invoicing company screen (015) edits through the company's view.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class DossierView
    {
        public static readonly EntityValueProperty<Dossier, DossierView, Guid> IdProperty = new EntityValueProperty<Dossier, DossierView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityReferenceProperty<Dossier, DossierView, Entreprise, EntrepriseView> EntrepriseProperty = new EntityReferenceProperty<Dossier, DossierView, Entreprise, EntrepriseView>("Entreprise");
        public EntrepriseView Entreprise { get { return GetValue(EntrepriseProperty); } }
    }
}
