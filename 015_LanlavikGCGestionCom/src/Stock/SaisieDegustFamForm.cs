/*
 * Code-behind for a tasting-entry form that narrows a product lookup to the products allowed for
 * the current line. The constructor creates the module and binds xUC to its manager's navigation
 * list. The first Loaded event hooks the Initialize event of the lkProduitStock lookup and then
 * unhooks itself. When the lookup initializes, the handler fills its filter from the current item
 * and installs FiltrerProduit. FiltrerProduit loads each candidate's product and article family
 * through services and accepts or rejects the candidate according to the current detail's
 * TypeSortie.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieDegustFamForm
	{
        #region Methodes

        /// <summary>
        /// Initialise le module
        /// </summary>
        private void InitializeModule()
        {
            // The typed Module property stores this instance in base.InternalModule, so it must be
            // set before anything reads Module.
            this.Module = new SaisieDegustFamModule();
        }

        #region Fonctions

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieDegustFamForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // This needs Module.Manager, which only exists once InitializeModule has run.
            this.xUC.DataContext = Module.Manager.ListeNavigation;   
            this.Loaded += new RoutedEventHandler(SaisieDegustFamForm_Loaded);
        }

        #endregion

        #region private void SaisieDegustFamForm_Loaded(object sender, RoutedEventArgs e)
        /// <summary>
        /// Chargé lors du chargement de la forme
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieDegustFamForm_Loaded(object sender, RoutedEventArgs e)
        {
            // LookupEvents is indexed by the control instance, so only this lookup's
            // initialization is intercepted.
            UILookupModuleBase<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>.LookupEvents[this.lkProduitStock].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(SaisieDegustFamForm_Initialize);
            // Removing a freshly built delegate works because delegate equality compares target
            // and method; without it, a repeated WPF Loaded event would attach a second Initialize
            // handler.
            this.Loaded -= new RoutedEventHandler(SaisieDegustFamForm_Loaded);
        }

        #endregion

        #region void SaisieDegustFamForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        /// <summary>
        /// void SaisieDegustFamForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        /// </summary>
        private void SaisieDegustFamForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // Defaults are applied first so that the current item's values below override them.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            // With no current item, only the defaults apply and no predicate is installed, so the
            // list is not narrowed.
            if (Module.CurrentItem != null)
            {
                // Guid.Empty means the value is unset, so the default depot or company is kept.
                if (Module.CurrentItem.DepotId != Guid.Empty)
                    e.Params.DepotId = Module.CurrentItem.DepotId;

                if (Module.CurrentItem.SocieteId != Guid.Empty)
                    e.Params.SocieteId = Module.CurrentItem.SocieteId;

                // The |= operator adds these types to the flags set by the defaults instead of
                // replacing them.
                e.Params.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.PRODUIT_CHAIS;
                e.Params.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.PRODUIT_VIN_VRAC;
                e.Params.TrierProduitListePredicate = FiltrerProduit; 
            }
        } 
        #endregion

        #region private bool FiltrerProduit(ProduitListe produitListe)
        /// <summary>
        /// Returns false for a null entry, a failed service call, a missing product or a product
        /// without a family; each candidate costs up to two service calls.
        /// </summary>
        private bool FiltrerProduit(ProduitListe produitListe)
        {
            bool produitValide = false;

            // Résultat métier de tous les appels service
            BusinessResult busResult = new BusinessResult();

            if (produitListe != null)
            {
                BusinessResult<Produit> busResultProduit = this.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitListe.Id);
                // The results are merged into one accumulator, so a failure in the first call also
                // fails the later check.
                busResult.Merge(busResultProduit);

                if (this.Module.CheckBusinessResult(busResult) && busResultProduit.Value != null)
                {
                    if (busResultProduit.Value.FamPdtId.HasValue)
                    {
                        BusinessResult<Produits.FamArt> busResultFamilleArticle = this.Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(busResultProduit.Value.FamPdtId.Value);
                        busResult.Merge(busResultFamilleArticle);

                        if (this.Module.CheckBusinessResult(busResult))
                        {
                            // Filtre les produits pour avoir en choix possibles : Vin dégustés au verre, vin dégustés au pied et bières dégustées au pied
                            if (this.Module.CurrentItem.Details.CurrentItem.TypeSortie == StockCst.DegustFamTypeSortie.VERRE)
                            {
                                // For VERRE, accepted entries are packaged products of an allowed
                                // type whose family has VinAlcId set, bulk wine or alcohol
                                // products, or the REBECHES code. For example, a bulk product
                                // passes even without packaging or a family VinAlcId.
                                produitValide = (busResultProduit.Value.CondiProduitId.HasValue && ProduitListeRules.EstTypeArticleAutoriseDegustationConso(produitListe.TypeProduitId) && !GuidHelper.IsNullOrEmpty(busResultFamilleArticle.Value.VinAlcId))
                                                    || produitListe.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC
                                                    || produitListe.Code == ProduitCst.CodeProduitCst.REBECHES; 
                            }
                            else
                            {
                                // Other exit types use the same rule but drop the REBECHES
                                // exception.
                                produitValide = (busResultProduit.Value.CondiProduitId.HasValue && ProduitListeRules.EstTypeArticleAutoriseDegustationConso(produitListe.TypeProduitId) && !GuidHelper.IsNullOrEmpty(busResultFamilleArticle.Value.VinAlcId))
                                                    || produitListe.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                            }                            
                        }
                    }
                }
            }

            return produitValide;
        }
        #endregion

        #endregion

        /// <summary>
        /// La forme CFG est-elle scrollable par défaut
        /// </summary>
        public override Boolean IsScrollableDefault
        {
            get
            {
                // The form is not scrollable by default.
                return false;
            }
        }
        /// <summary>
        /// Module falcade
        /// </summary>
        public new SaisieDegustFamModule Module
        {
            get
            {
                // The typed view of the module held by the base class; the setter writes to the
                // same storage.
                return (SaisieDegustFamModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }
		#endregion


    }
}
