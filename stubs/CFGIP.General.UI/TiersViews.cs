// Stands in for the maker's views of the shared third-party entities (Lanlavik.CFGIP.General.Tiers.AdresseView,
// CoordonneesView, PersonnePhysiqueView, assembly CFGIP.General.UI): each view reads and writes its entity's
// properties through the described properties that the GC screens set up and listen to.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class AdresseView : EntityViewBase<Adresse>
    {
        public static readonly EntityInstanceProperty<Adresse, AdresseView> AdresseViewInstance = new EntityInstanceProperty<Adresse, AdresseView>();
        public static readonly EntityValueProperty<Adresse, AdresseView, Guid> IdProperty = new EntityValueProperty<Adresse, AdresseView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityValueProperty<Adresse, AdresseView, string> LibelleAdresseProperty = new EntityValueProperty<Adresse, AdresseView, string>("LibelleAdresse");
        public string LibelleAdresse { get { return GetValue(LibelleAdresseProperty); } set { SetValue(LibelleAdresseProperty, value); } }
        public static readonly EntityValueProperty<Adresse, AdresseView, string> ComplementProperty = new EntityValueProperty<Adresse, AdresseView, string>("Complement");
        public string Complement { get { return GetValue(ComplementProperty); } set { SetValue(ComplementProperty, value); } }
        public static readonly EntityValueProperty<Adresse, AdresseView, string> CodePostalProperty = new EntityValueProperty<Adresse, AdresseView, string>("CodePostal");
        public string CodePostal { get { return GetValue(CodePostalProperty); } set { SetValue(CodePostalProperty, value); } }
        public static readonly EntityValueProperty<Adresse, AdresseView, string> CommuneProperty = new EntityValueProperty<Adresse, AdresseView, string>("Commune");
        public string Commune { get { return GetValue(CommuneProperty); } set { SetValue(CommuneProperty, value); } }
        public static readonly EntityValueProperty<Adresse, AdresseView, string> PaysProperty = new EntityValueProperty<Adresse, AdresseView, string>("Pays");
        public string Pays { get { return GetValue(PaysProperty); } set { SetValue(PaysProperty, value); } }
    }

    public partial class CoordonneesView : EntityViewBase<Coordonnees>
    {
        public static readonly EntityValueProperty<Coordonnees, CoordonneesView, Guid> IdProperty = new EntityValueProperty<Coordonnees, CoordonneesView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityValueProperty<Coordonnees, CoordonneesView, string> EmailProperty = new EntityValueProperty<Coordonnees, CoordonneesView, string>("Email");
        public string Email { get { return GetValue(EmailProperty); } set { SetValue(EmailProperty, value); } }
        public static readonly EntityValueProperty<Coordonnees, CoordonneesView, string> TelephoneFixeProperty = new EntityValueProperty<Coordonnees, CoordonneesView, string>("TelephoneFixe");
        public string TelephoneFixe { get { return GetValue(TelephoneFixeProperty); } set { SetValue(TelephoneFixeProperty, value); } }
        public static readonly EntityValueProperty<Coordonnees, CoordonneesView, string> TelephoneFaxProperty = new EntityValueProperty<Coordonnees, CoordonneesView, string>("TelephoneFax");
        public string TelephoneFax { get { return GetValue(TelephoneFaxProperty); } set { SetValue(TelephoneFaxProperty, value); } }
        public static readonly EntityValueProperty<Coordonnees, CoordonneesView, string> TelephonePortableProperty = new EntityValueProperty<Coordonnees, CoordonneesView, string>("TelephonePortable");
        public string TelephonePortable { get { return GetValue(TelephonePortableProperty); } set { SetValue(TelephonePortableProperty, value); } }
        public static readonly EntityValueProperty<Coordonnees, CoordonneesView, string> SiteWebProperty = new EntityValueProperty<Coordonnees, CoordonneesView, string>("SiteWeb");
        public string SiteWeb { get { return GetValue(SiteWebProperty); } set { SetValue(SiteWebProperty, value); } }
    }

    public partial class PersonnePhysiqueView : TiersView<PersonnePhysique>
    {
        public static readonly EntityInstanceProperty<PersonnePhysique, PersonnePhysiqueView> PersonnePhysiqueViewInstance = new EntityInstanceProperty<PersonnePhysique, PersonnePhysiqueView>();
        public static readonly EntityValueProperty<PersonnePhysique, PersonnePhysiqueView, string> PrenomProperty = new EntityValueProperty<PersonnePhysique, PersonnePhysiqueView, string>("Prenom");
        public string Prenom { get { return GetValue(PrenomProperty); } set { SetValue(PrenomProperty, value); } }
    }
}
