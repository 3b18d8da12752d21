using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Misc;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour SaisieCoupageForm.xaml
    /// </summary>
    public partial class SaisieCoupageForm : UIFormGC
    {
        #region Initialisations

        public SaisieCoupageModule Module
        {
            get { return (SaisieCoupageModule)InternalModule; }
        }

        private void InitializeModule()
        {
            // Module is the cast of InternalModule, so it stays null until this runs.
            InternalModule = UIModuleFactory.CreateModule<SaisieCoupageModule>();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieCoupageForm()
        {
            // A placer avant InitializeModule, car si par hasard le constructeur de la ViewModel
            // lance un évènement de changement de propriété avant que le design du composant ait été chargé, ça fera un Nullref
            InitializeComponent();

            InitializeModule();

            // The lookup for the wine produced hands its filter setup to the current blend, so the
            // blend decides which products can be picked.
            ProduitListeLookupModule.LookupEvents[xLkProduitObtenu].Initialize +=
                LkProduitObtenu_Initialize;

            // The product column of the grid is initialised by the current blend line instead of
            // the blend as a whole.
            ProduitListeLookupModule.LookupEvents[xColonneProduit].Initialize +=
                LkProduitUtilise_Initialize;
        }

        private void LkProduitUtilise_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // The column lookup may initialise before any blend or line is selected, so each level
            // is checked for null before forwarding.
            if (Module != null && Module.CurrentItem != null && Module.CurrentItem.Coupage.Lignes.CurrentItem != null)
            {
                Module.CurrentItem.Coupage.Lignes.CurrentItem.LkProduitInitialize(sender, e);
            }
        }

        private void LkProduitObtenu_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // There is no line-level check here, because this lookup depends only on the blend.
            if (Module != null && Module.CurrentItem != null)
            {
                Module.CurrentItem.Coupage.LkProduitObtenuInitialize(sender, e);
            }
        }

        #endregion Initialisations
    }
}
