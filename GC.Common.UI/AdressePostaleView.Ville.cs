// GC's own view (Lanlavik GC client): the members of the postal-address view that the till's customer entry
// (SaisieClientModule: billing postal code, town and country) reads and writes.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common
{
    public partial class AdressePostaleView
    {
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> CodePostalProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("CodePostal");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> VilleProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Ville");
        public static readonly EntityValueProperty<AdressePostale, AdressePostaleView, string> PaysProperty = new EntityValueProperty<AdressePostale, AdressePostaleView, string>("Pays");

        public string CodePostal
        {
            get { return GetValue(CodePostalProperty); }
            set { SetValue(CodePostalProperty, value); }
        }

        public string Ville
        {
            get { return GetValue(VilleProperty); }
            set { SetValue(VilleProperty, value); }
        }

        public string Pays
        {
            get { return GetValue(PaysProperty); }
            set { SetValue(PaysProperty, value); }
        }
    }
}
