/*
 * Sets up the XAML form for entering a fabrication record. The constructor builds the form,
 * attaches a SaisieFabricationModule, and subscribes to the Initialize events of two lookups. When
 * either lookup opens, its filter is narrowed by the fabrication currently loaded in the module.
 * Products are limited to that fabrication's depot and company. Nomenclatures are limited to its
 * fabricated product.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.SaisieFabrication;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	public partial class SaisieFabricationForm : UIFormGC
	{
	    public new SaisieFabricationModule Module
	    {
            // The cast throws InvalidCastException if InternalModule holds any other module type.
            get { return (SaisieFabricationModule)InternalModule; }
            set { InternalModule = value; }
        }

	    private void InitializeModule()
	    {
	        Module = new SaisieFabricationModule();
        }

        public SaisieFabricationForm()
		{
            InitializeComponent();
			// The module must exist before either lookup opens, since both handlers read
			// Module.CurrentItem.
			InitializeModule();
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[this.xLkProduitUtilise].Initialize += this.SaisieFabricationForm_InitializeLkProduit;
            ExternalLookupModule<NomencInteropLookupModule, Nomenclature, Guid, NomenclatureListeLookupFilter>.LookupEvents[this.xLkNomenclature].Initialize += this.SaisieFabricationForm_InitializeLkNomenclature;
        }

        private void SaisieFabricationForm_InitializeLkNomenclature(object sender, InitializeLookupModuleEventArgs<NomenclatureListeLookupFilter> e)
        {
            // With no current item or fabrication, the nomenclature filter is left as received.
            if (this.Module.CurrentItem != null && this.Module.CurrentItem.Fabrication != null)
            {
                e.Params.TypeSortie = ProduitCst.NomencSortie.TYPE_PRODUIT;
                // Requires ProduitFabrique to be set whenever Fabrication is, as it is
                // dereferenced unchecked.
                e.Params.ProduitId = this.Module.CurrentItem.Fabrication.ProduitFabrique.Id;
            }
        }


        private void SaisieFabricationForm_InitializeLkProduit(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Defaults go first so the fabrication-specific values below override them.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            if (Module.CurrentItem != null && Module.CurrentItem.Fabrication != null)
            {
                e.Params.DepotId = Module.CurrentItem.Fabrication.DepotId;
                e.Params.SocieteId = Module.CurrentItem.Fabrication.SocieteId;
                // The product-list type depends on the product flavour: fabricated-product
                // materials when EstLogicielViti is true, finished products otherwise.
                if (FabricationView.EstLogicielViti)
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.MATIERE_EX_PRODUIT_FABRIQUE;
                }
                else
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.PRODUIT_FINI;
                }
            }

        }

    }
}
