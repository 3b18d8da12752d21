/*
 * Presents a quick product catalogue whose logic lives in a CatalogueRapideModule. The form
 * creates or obtains that module only when a ParamCatalogueRapideUI parameter arrives through
 * PrepareParamChanged. It then initialises the module, prefills the search box with the article
 * code and loads the ticket data. After that, query executions filter the module by code or label,
 * the cancel button clears the criteria and the weighed-product filter, and gestures on the
 * product sheet close it or move between products. On load, focus goes to the incremental filter,
 * and the host window is centred on its first render.
 */
using System;
using System.Windows;
using Lanlavik.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using System.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Touch;
using Lanlavik.Progiciel.Windows;
using Component = Lanlavik.ComponentModel.Component;
using Lanlavik.GC.GestionCom.TPV.Catalogue;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Logique d'interaction pour CatalogueRapideForm.xaml
    /// </summary>
    public partial class CatalogueRapideForm :UIForm
    {
        #region Propriétés

        /// <summary>
        /// Builds a fresh module for the given site through the factory; it is called only when the
        /// parameter carries no context.
        /// </summary>
        private void InitializeModule(Guid siteId)
        {
            this.Module = UIModuleFactory.CreateModule<CatalogueRapideModule>(new TPVModuleOption("TPVModuleOption", true) {SiteId = siteId});
        }

        public CatalogueRapideModule Module
        {
            get
            {
                // This is a direct cast of the base-class module, so it returns null until a
                // parameter has been applied, which is why the handlers test Module for null.
                return (CatalogueRapideModule) this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur.
        /// </summary>
        public CatalogueRapideForm()
        {
            InitializeComponent();
            // The handlers are wired here, but the module is not assigned until a parameter
            // reaches CatalogueRapideForm_PrepareParamChanged.
            this.Loaded += new System.Windows.RoutedEventHandler(CatalogueRapideForm_Loaded);
            xQueryProduit.QueryExecute += new EventHandler<TPV.QueryControlTPVExecuteEventArgs>(XQueryProduit_QueryExecute);
            xButtonAnnulerFiltre.Click += new System.Windows.RoutedEventHandler(XButtonAnnulerFiltre_Click);
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(CatalogueRapideForm_PrepareParamChanged);
        }

        #endregion
        #region Méthodes

        #region Events

        /// <summary>
        /// Gère la sélection simple et les gestures tactiles.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void XUcFicheProduit_SimpleGesture(object sender, GestureRoutedEventArgs e)
        {
            // Swipe up and single tap both close the product sheet, and any other gesture type
            // does nothing.
            if (e.TypeGesture == TypeGesture.SwipeUp || e.TypeGesture == TypeGesture.SingleTap)
            {
                Module.FermerFicheProduit();
            }
            else if (e.TypeGesture == TypeGesture.SwipeLeft)
            {
                Module.ProduitPrecedent();
            }
            else if (e.TypeGesture == TypeGesture.SwipeRight)
            {
                Module.ProduitSuivant();
            }
        }

        private void Win_ContentRendered(object sender, EventArgs e)
        {
            Window win = sender as Window;
            if (win != null)
            {
                TouchLookupHelper.CentrerFenetre(win);
                // Unsubscribing means the window is centred only on its first render, not on every
                // later ContentRendered.
                win.ContentRendered -= Win_ContentRendered;
            }
        }

        /// <summary>
        /// MAJ du viewList lors de l'execution de la requête
        /// </summary>        
        void XQueryProduit_QueryExecute(object sender, QueryControlTPVExecuteEventArgs e)
        {
            if (Module != null)
            {
                QueryControlTPV query = sender as QueryControlTPV;
                if (query != null)
                {
                    // The raw criteria text of the search control is handed to the module, which
                    // does the code-or-label filtering itself.
                    Module.FiltrerSuivantCodeLibelle(query.Criteria);
                    e.CompletedValue = null;
                }
            }
        }

        /// <summary>
        /// Annule les filtres du Catalogue Rapide.
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'événement.</param>
        /// <param name="e">Arguments de l'événement du routage d'événement.</param>
        private void XButtonAnnulerFiltre_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Module != null)
            {
                // The weighed-product filter is reset separately from the text criteria, so it is
                // cleared even when the search control is absent.
                Module.EstFiltrageProduitEnPesee = false;
            }
            if (xQueryProduit != null)
            {
                // Setting the dependency property to an empty string clears the criteria, and
                // focus then returns to the search box so typing can resume at once.
                xQueryProduit.SetValue(QueryControlTPV.CriteriaProperty, string.Empty);
                PositionnerFocusSurFiltreIncremental();
            }
        }

        /// <summary>
        /// Gère le Loadedd du catalogue rapide
        /// </summary>        
        void CatalogueRapideForm_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The window is null when the form is not hosted in one; in that case no centring is
            // done, but the focus is still set.
            Window win = Window.GetWindow(xCatalogueRapideForm);
            if (win != null)
            {
                win.ContentRendered += new EventHandler(Win_ContentRendered);
            }
            PositionnerFocusSurFiltreIncremental();
        }

        #endregion

        #region Access logique

        /// <summary>
        /// Fermer et valider le catalogue.
        /// </summary>
        public void FermerCatalogue()
        {
            // This runs the shared Ok command with this form as its target, whereas FermerModale
            // simply calls Close.
            UICommands.Ok.Execute(null, this);
        }

        /// <summary>
        /// Fermer la fenetre modale.
        /// </summary>
        public void FermerModale()
        {
            this.Close();
        }

        /// <summary>
        /// Donner le focus au filtre incremental.
        /// </summary>
        public void PositionnerFocusSurFiltreIncremental()
        {
            UIFocusManager.SetFocus(xQueryProduit);
           
        }
        #endregion
        #endregion

        void CatalogueRapideForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            ParamCatalogueRapideUI param = e.Param as ParamCatalogueRapideUI;
            if (param != null)
            {
                // Without a context, a new module is built for the parameter's site; with one, the
                // context supplies the instance matching the given module description.
                if (param.Contexte == null)
                {
                    this.InitializeModule(param.SiteId);
                }
                else
                {
                    this.Module = param.Contexte.InstanceFor<CatalogueRapideModule>(param.DescriptionModuleCatalogue as UIModuleDescription<CatalogueRapideModule>);
                }
                // The module must already be assigned at this point because it is used without a
                // null check. The search box is prefilled with the article code, with the cursor
                // at the end, before the ticket data is loaded.
                Module.InitialiserCatalogueRapide(param);
                if (xQueryProduit != null)
                {
                    this.xQueryProduit.InitialiserCritere(param.CodeArticle, PositionnementCurseurEnum.FinDeTexte);
                }
                Module.ChargementDepuisTicket(param);
            }
        }

        #region Overrides of UIForm

        public override bool TransparentHost
        {
            get
            {
                // This property always returns true for this form, whatever the parameter or
                // state.
                return true;
            }
        }

        #endregion
    }
}
