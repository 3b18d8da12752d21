using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// View over a postal address (AdressePostale), as the ComptaMat and GestionCom views name it
    /// (Lanlavik.GC.Common.AdressePostaleView) for their address references: the address lines, post code, town,
    /// country and contact numbers of the entity, and, for the screens that pick the town from the postal-address
    /// lookups (the movement documents), the lookups' city ids of the post code and of the town.
    /// </summary>
    public partial class AdressePostaleView : EntityViewBase<AdressePostale>
    {
        public static readonly EntityInstanceProperty<AdressePostale, AdressePostaleView> AdressePostaleViewInstance = new EntityInstanceProperty<AdressePostale, AdressePostaleView>();

        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> LibelleProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Libelle");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> CodePostalProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("CodePostal");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> VilleProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Ville");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> PaysProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Pays");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Telephone1Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Telephone1");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Telephone2Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Telephone2");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Telephone3Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Telephone3");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Fax1Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Fax1");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> Fax2Property = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Fax2");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> EMailProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("EMail");

        public string Libelle
        {
            get { return GetValue<string>(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        public string CodePostal
        {
            get { return GetValue<string>(CodePostalProperty); }
            set { SetValue(CodePostalProperty, value); }
        }

        public string Ville
        {
            get { return GetValue<string>(VilleProperty); }
            set { SetValue(VilleProperty, value); }
        }

        public string Pays
        {
            get { return GetValue<string>(PaysProperty); }
            set { SetValue(PaysProperty, value); }
        }

        public string Telephone1
        {
            get { return GetValue<string>(Telephone1Property); }
            set { SetValue(Telephone1Property, value); }
        }

        public string Telephone2
        {
            get { return GetValue<string>(Telephone2Property); }
            set { SetValue(Telephone2Property, value); }
        }

        public string Telephone3
        {
            get { return GetValue<string>(Telephone3Property); }
            set { SetValue(Telephone3Property, value); }
        }

        public string Fax1
        {
            get { return GetValue<string>(Fax1Property); }
            set { SetValue(Fax1Property, value); }
        }

        public string Fax2
        {
            get { return GetValue<string>(Fax2Property); }
            set { SetValue(Fax2Property, value); }
        }

        public string EMail
        {
            get { return GetValue<string>(EMailProperty); }
            set { SetValue(EMailProperty, value); }
        }

        /// <summary>Whether the post code and town are picked from the postal-address lookups (their city ids below).</summary>
        public bool UtiliseCityId { get; set; }

        /// <summary>The city id of the post code picked in the postal-address lookup.</summary>
        public string CPCityId { get; set; }

        /// <summary>The city id of the town picked in the postal-address lookup.</summary>
        public string VilleCityId { get; set; }
    }
}
