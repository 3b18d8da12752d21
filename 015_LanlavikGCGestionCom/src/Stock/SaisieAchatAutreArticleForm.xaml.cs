/*
 * Form for entering purchases of other articles. The constructor builds the UI, creates the
 * module, binds the header control to the module's navigation list and picks the article lookup
 * kind from the active folder modules. It then subscribes to the lookup's Initialize event so that
 * each lookup opened from that column is filtered to the "other" article family.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.Resources;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Page de saisie des autres articles.
    /// </summary>
    public partial class SaisieAchatAutreArticleForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieAchatAutreArticleModule();
        }

        /// <summary>
        /// Module associé à la page.
        /// </summary>
        public SaisieAchatAutreArticleModule Module
        {
            // The cast throws if InternalModule holds another module type, so only a
            // SaisieAchatAutreArticleModule should be assigned through the setter.
            get { return (SaisieAchatAutreArticleModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Propriété de scroll par défaut.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SaisieAchatAutreArticleForm()
        {
            InitializeComponent();
            // Module.Manager is read on the next statement, so the module has to be created before
            // the binding.
            InitializeModule();

            xEnteteMvtListeControl.DataContext = Module.Manager.ListeNavigation;

            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                xLookupColumnArticle.SetValue(ExtendedDataGridLookupColumn.KindProperty, new LookupKindConverter().ConvertFromString("id=GC.Cuverie.ProduitOenologique;assembly=GC.Cuverie.UI"));
            }
            else
            {
                xLookupColumnArticle.SetValue(ExtendedDataGridLookupColumn.KindProperty, new LookupKindConverter().ConvertFromString(@"GC.GestionCom.ArticleInterop"));
            }
            // The handler is registered against this specific column, so only lookups raised from
            // xLookupColumnArticle get the filter below.
            ExternalLookupModule<ArticleInteropLookupModule, Produit, Guid, ArticleInteropListeLookupFilter>.LookupEvents[xLookupColumnArticle].Initialize +=
                SaisieAchatAutreArticleForm_Initialize;
        }

        void SaisieAchatAutreArticleForm_Initialize(object sender, InitializeLookupModuleEventArgs<ArticleInteropListeLookupFilter> e)
        {
            // When no filter parameters are supplied, the lookup keeps its defaults.
            if (e.Params != null)
            {
                e.Params.TypeFamArt = FamArtKind.Autres;
                // For example, cellar software without the ERP module lists purchase containers;
                // in every other case the other-articles list is used.
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve && !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    e.Params.TypeListe = ArtListKind.CONTENANT_ACHAT_SF_VRAC;
                else
                    e.Params.TypeListe = ArtListKind.AUTRES_ACHAT_SF_VRAC;
            }
        }
    }
}
