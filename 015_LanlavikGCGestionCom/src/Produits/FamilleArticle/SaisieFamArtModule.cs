/*
 * Drives the article family entry screen. It supplies the rights codes and wires handlers onto the
 * inherited Manager for navigation, selection, save and delete, and each of these handlers
 * persists through the interop service proxy. The constructor loads the family code list into a
 * navigation memory and starts in add mode. Saving goes to AjouterFamArt or EnregistrerFamArt
 * depending on whether the current item is new or modified, then updates the navigation list and
 * invalidates the cached family list. EnCreationRightType tracks create versus modify mode and is
 * changed by save, navigation and the static default-values handler.
 */
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public class SaisieFamArtModule : UIItemModuleGC<FamArt, SaisieFamArt.FamArtView, FamArtListe, FamVinAlcNavigationModule>
    {
        /// <summary>
        /// Holds the family codes; it is reloaded after a successful add, and the code is removed
        /// after a successful delete.
        /// </summary>
        private NavigationMemoire<string> _navigationMemoire;

	    public override string CodeFonctionnaliteConsultation
	    {
	        get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ArticlesFamillesDiversConsultation; }
	    }

	    public override string CodeFonctionnaliteCreation
	    {
	        get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ArticlesFamillesDiversCreation; }
	    }

	    public override string CodeFonctionnaliteModification
	    {
	        get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ArticlesFamillesDiversModification; }
	    }

	    public override string CodeFonctionnaliteSuppression
	    {
	        get { return Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.General.ArticlesFamillesDiversSuppression; }
	    }

        /// <summary>
        /// Defaults to RightCreate, which matches the add mode the constructor enters.
        /// </summary>
        public static readonly ViewValueProperty<SaisieFamArtModule, RightType> EnCreationRightTypeProperty = new ViewValueProperty<SaisieFamArtModule, RightType>("EnCreationRightType", RightType.RightCreate);
        /// <summary>
        /// Permet de savoir si on creer un article FamVinAlc
        /// </summary>
        public RightType EnCreationRightType
        {
            get { return this.GetValue(EnCreationRightTypeProperty); }
            set { this.SetValue(EnCreationRightTypeProperty, value); }
        }

        [DependOnUICulture]
        public static string Titre
        {
            get
            {
                // Evaluated on every read, so the title follows the current software flag and UI
                // culture.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Produits.SaisieFamArt.FamArtVitiTitre");
                    
                }

                return ApplicationResources.Instance.GetString("GestionCom.Produits.SaisieFamArt.FamArtTitre");
            }
        }

        public ProduitDataProvider ProduitDataProvider
	    {
	        get { return this.InstanceFor<ProduitDataProvider>(DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>.DefaultDescription); }
	    }

        static SaisieFamArtModule()
        {
            // Subscribes once to the shared static view instance; the handler acts on the module of the view.
            Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt.FamArtView.FamArtViewInstance.SetDefaultValues += FamArtViewInstance_SetDefaultValues;
        }

        public SaisieFamArtModule()
            : base()
        {
            Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            // Restricts navigation to FAMILLE_ARTICLE families, the same type that the
            // default-values handler stamps on new entities.
            Manager.ListeNavigation.TypeFamille = ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE;

            Manager.OnNavigationChanged += new NavigationListeHandler<FamArtListe, EntityViewBase<FamArtListe>>(Manager_OnNavigationChanged);
            Manager.OnNeedSelection += new NavigationListeSelectionHandler<FamArtListe, EntityViewBase<FamArtListe>>(Manager_OnNeedSelection);

            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);

            _navigationMemoire = new NavigationMemoire<string>();
            // Loaded once here and reloaded only by AjouterFamArt after a successful insert.
            _navigationMemoire.Liste = FamArtInteropServiceProxy.Instance.ChargeListeFamilleArticleParCode();
            // Starts the screen on a new entry, so the first save takes the IsAdded branch.
            Manager.Add();

        }
        
        
        /// <summary>
        /// Called only after a successful save or delete.
        /// </summary>
        void NotifierChangementCache()
        {
            this.ProduitDataProvider.FamArtUIService.InvaliderListe();
        }

        /// <summary>
        /// AjouterFamArt and EnregistrerFamArt overwrite e.Success with the service outcome, so it
        /// is tested again after them. Example: if the service rejects an add, e.Success becomes
        /// false, no list row is added, the mode stays RightCreate and the cache is not
        /// invalidated.
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                // An item that is neither added nor modified keeps e.Success true and still
                // invalidates the cache below.
                if (CurrentItem.IsAdded)
                {
                    AjouterFamArt(e);
                    if( e.Success )
                    {
                        // Built after AjouterFamArt has copied the generated Id onto
                        // CurrentEntity, so the row carries the stored Id.
                        Manager.AjouterElement(new FamArtListe() { Code = CurrentEntity.Code, Libelle = CurrentEntity.Libelle, Id = CurrentEntity.Id });
                        EnCreationRightType = RightType.RightModify;
                    }
                    
                }
                else if (CurrentItem.IsModified)
                {
                    EnregistrerFamArt(e);
                }

                if( e.Success )
                {
                    NotifierChangementCache();
                }
            }
        }

        /// <summary>
        /// Recherche des elements dans la lsite déroulante par FamArt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<FamArtListe, EntityViewBase<FamArtListe>> e)
        {
            // The comparison ignores case, so code ab selects an entry coded AB.
            if (String.Equals(e.Entity.Code, CurrentItem.Code, StringComparison.OrdinalIgnoreCase))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Chargement un FamArt au clic sur l'article permettant la navigation de la listBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<FamArtListe, EntityViewBase<FamArtListe>> e)
        {
            // The mode switches to RightModify whatever the load returns.
            e.Sucess = ChargerUneFamille(e.Entity.Code);
            EnCreationRightType = RightType.RightModify;
        }
        /// <summary>
        /// Suppression d'un FamArt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            BusinessResult resultat;
            // The code is captured before the service call, which receives the entity itself.
            var code = CurrentEntity.Code;
            FamArtInteropServiceProxy.Instance.SupprimerFamArt(CurrentEntity, out resultat);
            if (resultat.HasViolations())
            {
                ThrowBusinessResult(resultat);
                e.Success = false;
            }
            else
            {
                e.Success = true;
                // On success, the navigation memory, the list entry and the cache are updated in
                // that order.
                _navigationMemoire.Supprimer(code);
                Manager.SupprimerElementCourant();
                NotifierChangementCache();
            }
        }

        /// <summary>
        /// Saves an existing family. When the edit hides the family, the stored copy is read first
        /// to see whether it was visible. Only that visible-to-hidden change later asks the user
        /// whether to also hide the family's articles.
        /// </summary>
        void EnregistrerFamArt(ExecutedEventArgs e)
        {
            FamArt my=null;
            BusinessResult myresult;

            bool visibiliteArticleRecuperee = false;
            if (!CurrentEntity.Visibilite)
            {
                BusinessResult resultatVisibilite;
                my = this.ProduitDataProvider.FamArtUIService.DonnerElement(CurrentEntity.Id, out resultatVisibilite);
                ThrowBusinessResult(resultatVisibilite);
                // Example: stored Visibilite true with edited false gives true; stored false, or
                // no stored copy, gives false and no question is asked.
                visibiliteArticleRecuperee = (my != null) && (my.Visibilite) && (!CurrentEntity.Visibilite);
            }

            // Manager_SaveExecuted reads this value back after the call.
            e.Success = FamArtInteropServiceProxy.Instance.ModifierFamArt(CurrentEntity, out myresult);
            if (e.Success)
            {
                Manager.ModifierElement(new FamArtListe() { Code = CurrentEntity.Code, Libelle = CurrentEntity.Libelle, Id = CurrentEntity.Id });
                // The question is asked only after a successful update. Its result is merged into
                // myresult, so violations from both calls are reported together below.
                if (visibiliteArticleRecuperee && (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Produits.SaisieFamArt.NePlusMonterArticle"), System.Windows.MessageBoxButton.YesNo) == MessageBoxResult.Yes))
                {
                    BusinessResult resultatNePlusMonter;
                    ArticleInteropServiceProxy.Instance.NePlusMontrerArticleFamille(CurrentEntity.Id, out resultatNePlusMonter);
                    myresult.Merge(resultatNePlusMonter);
                }
            }

            if (myresult.HasViolations())
            {
                ThrowBusinessResult(myresult);
            }
            
        }

        /// <summary>
        /// Copies the generated Id onto the entity on success. The navigation memory is refreshed
        /// only when the insert succeeded with no violations.
        /// </summary>
        void AjouterFamArt(ExecutedEventArgs e)
        {
            Guid id;
            BusinessResult result;
            e.Success = FamArtInteropServiceProxy.Instance.AjouterFamArt(CurrentEntity, out id, out result);
            if (e.Success)
            {
                CurrentEntity.Id = id;
            }
            if (result.HasViolations())
            {
                ThrowBusinessResult(result);
            }
            else
            {
                if (e.Success)
                {
                    _navigationMemoire.Liste = FamArtInteropServiceProxy.Instance.ChargeListeFamilleArticleParCode();
                }
            }
        }

        /// <summary>
        /// Returns false on violations or when no family has that code, and true otherwise.
        /// </summary>
        bool ChargerUneFamille(string codeACharger)
        {
            BusinessResult resultat;
            var famArtVinAlc = FamArtInteropServiceProxy.Instance.ChargeFamArtParCode(codeACharger, out resultat);
            if (resultat.HasViolations())
            {
                ThrowBusinessResult(resultat);
                return false;
            }

            if (famArtVinAlc != null)
            {
                //On force à null les propriétés qui conitenne la fiche VinAlc afin d'avoir une fiche indéppendante de la famille
                famArtVinAlc.VinAlc = null;
                famArtVinAlc.VinAlcId = Guid.Empty;

                // The entity is replaced only when the code differs, so reloading the family
                // already shown keeps the current instance and its pending edits.
                if ((CurrentEntity == null) ||
                    (CurrentEntity != null && CurrentEntity.Code != famArtVinAlc.Code)
                    )
                {
                    CurrentEntity = famArtVinAlc;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Views whose module is not a SaisieFamArtModule are left untouched. Otherwise each new
        /// entity is typed FAMILLE_ARTICLE and the module goes back to create mode.
        /// </summary>
        static void FamArtViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FamArt, Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt.FamArtView> e)
        {
            var module = e.EntityView.Module as SaisieFamArtModule;
            if (module == null)
                return;
            e.NewEntity.TypeFamArt = ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE;
            module.EnCreationRightType = RightType.RightCreate;
        }
    }
}
