using System.Windows;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt
{
    /// <summary>
    /// View of a duty or tax row of a wine and alcohol family (DroitsTaxesDouaneVisuel): the duty, whether it is
    /// ticked, and the labels the rows are sorted and grouped by.
    /// </summary>
    public class DroitsTaxesDouaneVisuelView : EntityViewBase<DroitsTaxesDouaneVisuel>
    {
        public static readonly EntityInstanceProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView> DroitsTaxesDouaneVisuelViewInstance = new EntityInstanceProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView>();
        public static readonly EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, DroitsTaxesDouane> DroitsTaxesProperty = new EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, DroitsTaxesDouane>("DroitsTaxes");
        public static readonly EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, bool> SelectionneProperty = new EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, bool>("Selectionne");
        public static readonly EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, string> CategPdtImposableLibelleProperty = new EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, string>("CategPdtImposableLibelle");
        public static readonly EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, string> DroitTaxeDouaneTypeLibelleProperty = new EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, string>("DroitTaxeDouaneTypeLibelle");
        public static readonly EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, string> LibelleProperty = new EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, string>("Libelle");
        public static readonly EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, Visibility> VisibiliteProperty = new EntityValueProperty<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, Visibility>("Visibilite");

        public DroitsTaxesDouane DroitsTaxes
        {
            get { return GetValue(DroitsTaxesProperty); }
        }

        public bool Selectionne
        {
            get { return GetValue(SelectionneProperty); }
            set { SetValue(SelectionneProperty, value); }
        }

        public string CategPdtImposableLibelle
        {
            get { return GetValue(CategPdtImposableLibelleProperty); }
        }

        public string DroitTaxeDouaneTypeLibelle
        {
            get { return GetValue(DroitTaxeDouaneTypeLibelleProperty); }
        }

        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
        }

        public Visibility Visibilite
        {
            get { return GetValue(VisibiliteProperty); }
        }
    }
}
