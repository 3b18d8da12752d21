using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Help;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Stock.Lookup;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour ImpressionSimplifieeStockForm.xaml
    /// </summary>
    public partial class ImpressionSimplifieeStockForm : UIFormGC, IFermetureFenetreModule
    {
        /// <summary>
        /// lanlavik.windows.module de la fenêtre
        /// </summary>
        public ImpressionSimplifieeStockModule Module
        {
            get { return (ImpressionSimplifieeStockModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// booléen qui indique si la fenêtre s'affiche en modal ou nom
        /// </summary>
        private bool EnModale;

        /// <summary>
        /// Initialisation du module de la classe et des droits
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new ImpressionSimplifieeStockModule();

            // Si le code est exécuté depuis Saisie le droit de sélectionner des articles dans la liste n'est pas prévu
            if (!this.EnModale)
            {
                Module.MsgSelectionArticlesRightType = RightType.Invisible;
            }

            // Product lists handed to ShowDialog come back through ParamChanged, which fills the
            // print filter.
            ParamChanged += ImpressionSimplifieeStockForm_ParamChanged;

            this.xLkProduits.LookupEvents.Initialize += (EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>)ImpressionSimplifieeStockForm_Initialize;
            this.xLkFamVA.LookupEvents.Initialize += (EventHandler<InitializeLookupModuleEventArgs<FamArtLookupFilter>>)ImpressionSimplifieeStockForm_Initialize;
        }

        #region Contexte de resultat dans la lookup de produits

        private void ImpressionSimplifieeStockForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // surcharge du tri par défaut
            GestionCom.Produits.ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            // The branches are tested in order, so the vat product wins over the ERP module, and
            // the ERP module wins over the winegrowing product; Saisie is used only when none
            // apply.
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                e.Params.TypeProduitListe = GestionCom.Produits.ProduitListeCst.TypeProduitListeEnum.Cuverie;
            }
            else if (!(InfosAppliUIContext.DefaultContext.EstLogicielCuve) && InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
            {
                e.Params.TypeProduitListe = GestionCom.Produits.ProduitListeCst.TypeProduitListeEnum.Vinificateur;
            }
            else if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                e.Params.TypeProduitListe = GestionCom.Produits.ProduitListeCst.TypeProduitListeEnum.VitiGC;
            }
            else
            {
                e.Params.TypeProduitListe = GestionCom.Produits.ProduitListeCst.TypeProduitListeEnum.Saisie;
            }

            e.Params.AfficherFamilleVCI = true;
        }

        private void ImpressionSimplifieeStockForm_Initialize(object sender, InitializeLookupModuleEventArgs<FamArtLookupFilter> e)
        {
            // The family lookup follows the article type chosen in the form: only bulk wine shows
            // bulk wine families, every other type shows normal families.
            if (this.Module.TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ProduitVinVrac)
            {
                e.Params.TypeArticle = GestionCom.Produits.ProduitCst.TypeArticle.VinVrac;
            }
            else
            {
                e.Params.TypeArticle = GestionCom.Produits.ProduitCst.TypeArticle.Normal;
            }

            e.Params.AfficherFamilleVCI = true;
        }
        #endregion

        /// <summary>
        /// Méthode déclenchée lorsque la liste des produits du parent change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImpressionSimplifieeStockForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null)
            {
                if (e.Param is List<Guid>)
                {
                    if (this.Module.ImpressionFiltres.ProduitsConsultStock == null)
                    {
                        this.Module.ImpressionFiltres.ProduitsConsultStock = new List<Guid>();
                    }

                    // The list from the parameter replaces the one created just above, so the
                    // caller's list instance becomes the filter and later changes to it are seen
                    // by the module.
                    this.Module.ImpressionFiltres.ProduitsConsultStock = (List<Guid>)e.Param;
                    //On ne peut pas imprimer seulement une liste d'articles sans le détail des articles.
                    this.Module.ImpressionOptions.DetailArticle = true;
                }
            }
        }
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ImpressionSimplifieeStockForm()
        {
            InitializeComponent();

            this.InitializeModule();

            this.xLkTri1.LookupEvents.Initialize += this.ImpressionSimplifieeStockForm_InitializeTri1;
            this.xLkTri2.LookupEvents.Initialize += this.ImpressionSimplifieeStockForm_InitializeTri2;
            this.xLkTri3.LookupEvents.Initialize += this.ImpressionSimplifieeStockForm_InitializeTri3;
            this.PrepareParamChanged += this.ImpressionSimplifieeStockForm_PrepareParamChanged;
            DialogButtonClick += ImpressionSimplifieeStockForm_DialogButtonClick;
            this.Closing += this.ImpressionSimplifieeStockForm_Closing;
        }

        private void ImpressionSimplifieeStockForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // on ne peut pas fermer la form valorisation de stock lors du calcul de la valorisation
            if (Module.LigneValorisationStockRightType != RightType.Invisible)
            {
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.ValorisationEnCoursFermetureImpossible"));
                e.Cancel = true;
            }
        }

        private void ImpressionSimplifieeStockForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            switch (e.Action)
            {
                case DialogHostFlags.OkButton:
                    // In a non-modal form, OK only returns None and prints nothing; printing and
                    // the Ok result happen only when the form was opened through one of the modal
                    // entry points.
                    if (this.EnModale)
                    {
                        Module.Imprimer();
                        e.DialogResult = Lanlavik.Windows.DialogResult.Ok;
                    }
                    else
                    {
                        e.DialogResult = Lanlavik.Windows.DialogResult.None;
                    }
                    break;
                case DialogHostFlags.CancelButton:
                // Any action other than OK, including unknown ones, is treated as Cancel.
                default:
                    e.DialogResult = Lanlavik.Windows.DialogResult.Cancel;
                    break;
            }
        }

        private void ImpressionSimplifieeStockForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // On change le helpstring pour la gestion com selon le contexte graphique
            if (!(InfosAppliUIContext.DefaultContext.EstLogicielViticole))
            {
                // Outside the winegrowing product the help key gets the suffix Fact, so a
                // different help page is shown.
                HelpProvider.SetHelpString(this, this.GetType().Name + "Fact");
            }
        }

        private void ImpressionSimplifieeStockForm_InitializeTri3(object sender, InitializeLookupModuleEventArgs<ImpressionStockNotionTriLookupFilter> e)
        {
            this.Module.DefinirFilterLookupTri(e, "3");
        }

        private void ImpressionSimplifieeStockForm_InitializeTri2(object sender, InitializeLookupModuleEventArgs<ImpressionStockNotionTriLookupFilter> e)
        {
            this.Module.DefinirFilterLookupTri(e, "2");
        }

        private void ImpressionSimplifieeStockForm_InitializeTri1(object sender, InitializeLookupModuleEventArgs<ImpressionStockNotionTriLookupFilter> e)
        {
            this.Module.DefinirFilterLookupTri(e, "1");
        }
        /// <summary>
        /// ouvre la fenêtre en modal avec une liste d'articles remplie
        /// </summary>
        /// <param name="lstProduits">liste d'articles sélectionnés en amont</param>
        /// <returns></returns>
        public Lanlavik.Windows.DialogResult ShowModalAvecLstArticles(List<Guid> lstProduits, string typeProduit, Guid? societeId, Guid? depotId)
        {
            this.BTImprimer.Visibility = Visibility.Collapsed;
            Module.MsgSelectionArticlesRightType = RightType.Read;
            this.xOngletDetailMvtStock.Visibility = Visibility.Collapsed;

            // on gère le cas des étas simplifiés avec la cuverie.
            // si filtre vin du ProduitListeLookup, on doit filtrer également en véritable stock ou en VA dans notre état simplifié stockage
            if (typeProduit == GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC || typeProduit == GestionCom.Produits.ProduitCst.TypeProduit.CAPSULE)
            {
                Module.TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.ProduitVinVrac;
            }
            else
            {
                Module.TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreProduit;
            }

            // Si le type d'article concerne le produit bouteillage il s'agit d'un état spécifique
            //  si TypeProduit.CAPSULE il s'agit d'un état comptable ou fiscal
            if (typeProduit == GestionCom.Produits.ProduitCst.TypeProduit.CAPSULE)
            {
                Module.TypeEditionSimplifiee = StockCst.TypeEditionSimplifieeStockEnum.BilanStockTurbo;
            }

            this.EnModale = true;
            Module.IFermetureFenetreEnModale = this;

            List<Guid> lstProduit = new List<Guid>();
            // A copy is passed so the caller's list is not the one stored as the print filter by
            // ParamChanged.
            lstProduit.AddRange(lstProduits);

            if (societeId.HasValue)
            {
                // Company and depot are added to the existing filters, not replacing them; a null
                // value leaves the filter unchanged.
                Module.ImpressionFiltres.Societes.Add(societeId.Value);
            }

            if (depotId.HasValue)
            {
                Module.ImpressionFiltres.Depots.Add(depotId.Value);
            }

            return this.ShowDialog(lstProduit);
        }

        /// <summary>
        /// ouvre la fenêtre en modal a l'aide du paramétre param
        /// </summary>
        /// <param name="Param">paramétre d'entrée pour la fenêtre</param>
        /// <returns></returns>
        public Lanlavik.Windows.DialogResult ShowModalAvecParam(EtatStocksParam Param)
        {
            Module.AffArtNonVisib1RightType = RightType.Invisible;
            Module.AffArtNonVisib2RightType = RightType.Invisible;

            // Only the exact value ETATSTOCK opens the stock state tab; any other value, including
            // null, opens the movement journal tab and hides the article list.
            if (Param.TypeOngletEdition == "ETATSTOCK")
            {
                Module.IndexOngletSelectionne = 0;
                this.xOngletDetailMvtStock.Visibility = Visibility.Collapsed;
            }
            else
            {
                Module.IndexOngletSelectionne = 1;
                this.xOngletEtatStock.Visibility = Visibility.Collapsed;
                Module.ListeArticleRightType = RightType.Invisible;
            }

            this.BTImprimer.Visibility = Visibility.Collapsed;
            this.BTImprimerJournauxStock.Visibility = Visibility.Collapsed;
            Module.MsgSelectionArticlesRightType = RightType.Invisible;

            // déclaration de variable
            StockCst.TypeArticleEditionSimplifieeStockEnum OutTypeArticle;

            // Dates are copied only when their matching flag is set, so an unflagged date leaves
            // the current filter value in place.
            if (Param.DtDebutFiltre)
            {
                this.Module.ImpressionFiltres.DateDebut = new Nullable<DateTime>(Param.DtDebut);
            }

            if (Param.DtFinFiltre)
            {
                this.Module.ImpressionFiltres.DateFin = new Nullable<DateTime>(Param.DtFin);
            }

            // si le paramétre de sélection du type d'articlce est correcte 
            // on affecte la variable avec le paramètre 
            // sinon cela signifie que l'on a pas paramétrer le type d'article 
            // donc on prend les autres articles (les produits normaux)
            if (!string.IsNullOrEmpty(Param.TypeArtic) && EnumHelper.Parse(Param.TypeArtic, out OutTypeArticle))
            {
                Module.TypeArticle = OutTypeArticle;
            }
            else
            {
                Module.TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreProduit;
            }

            // si le type d'article concerne le produit bouteillage il s'agit d'un état spécifique
            if (Param.TypeArtic == GestionCom.Produits.ProduitCst.TypeProduit.CAPSULE)
            {
                Module.TypeEditionSimplifiee = StockCst.TypeEditionSimplifieeStockEnum.BilanStockTurbo;
            }

            this.EnModale = true;
            Module.IFermetureFenetreEnModale = this;

            StockCst.ImpressionStockTriNotionEnum TypesTris;

            //Remplissage de la liste des dépots passées en paramètre
            if (Param.ListeDepot.Items.Count > 0)
            {
                foreach (GuidContainer tConteneur in Param.ListeDepot.Items)
                {
                    Module.ImpressionFiltres.Depots.Add(tConteneur.GuidId);
                }
            }

            // Each sort level is cleared to null when its parameter is empty or unparsable, so no
            // previous sort survives.
            if (!string.IsNullOrEmpty(Param.Tri1) && EnumHelper.Parse(Param.Tri1, out TypesTris))
            {
                this.Module.Tri1 = TypesTris;
            }
            else
            {
                this.Module.Tri1 = null;
            }

            if (!string.IsNullOrEmpty(Param.Tri2) && EnumHelper.Parse(Param.Tri2, out TypesTris))
            {
                this.Module.Tri2 = TypesTris;
            }
            else
            {
                this.Module.Tri2 = null;
            }

            if (!string.IsNullOrEmpty(Param.Tri3) && EnumHelper.Parse(Param.Tri3, out TypesTris))
            {
                this.Module.Tri3 = TypesTris;
            }
            else
            {
                this.Module.Tri3 = null;
            }

            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && Module.TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ProduitVinVrac)
            {
                // In the winegrowing product with bulk wine and bottle-draw stock management, the
                // first sort is forced to depot only when no sort level already uses depot, so an
                // explicit depot sort at level 2 or 3 is kept and never duplicated.
                if (Module.Tri1 != StockCst.ImpressionStockTriNotionEnum.DepotAutrement
                    && Module.Tri2 != StockCst.ImpressionStockTriNotionEnum.DepotAutrement
                    && Module.Tri3 != StockCst.ImpressionStockTriNotionEnum.DepotAutrement
                    && Module.ParamStock.GestStockTirBou)
                {
                    //Modification du 6 novembre 2018 on mets fess le tri 1 en depot
                    //environnement de gcviticole avec gestion tirbou
                    Module.Tri1 = StockCst.ImpressionStockTriNotionEnum.DepotAutrement;
                }
            }

            List<Guid> lstProduit = new List<Guid>();

            foreach (GuidContainer item in Param.ListeArtic.Items)
            {
                lstProduit.Add(item.GuidId);
            }

            return this.ShowDialog(lstProduit);
        }
        /// <summary>
        /// dès que un produit ajouté ou retiré de la liste on passe will afficher lés article non visibles à Vrai.
        /// on ne teste pas la valeur en propriété checked car pas s'il un article est totalement supprimé
        /// la propriété checked resterai à False et le module ne teste pas cette valeur elle ne gére pas de changement de valeurs ou de mise a jour
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xLkProduits_Commited(object sender, EventArgs e)
        {
            // Any commit leaving at least one selected key turns the option on; it is never turned
            // back off here, even when the selection becomes empty.
            if (sender is Lanlavik.Windows.Controls.Lookup && (sender as Lanlavik.Windows.Controls.Lookup).SelectedKeys.Count > 0)
            {
                this.Module.ImpressionOptions.AfficherArtNonVisibles = true;
            }
        }

        #region IFermetureFenetreModule Members
        /// <summary>
        /// Ferme la fenêtre
        /// </summary>
        /// <param name="param"></param>
        public void FermerFenetreOk(object param)
        {
            // Closing through the module returns Ok.
            this.DialogResult = Lanlavik.Windows.DialogResult.Ok;
            this.Close();
        }

        /// <summary>
        /// Ferme la fenêtre si l'utilisateur clique sur Annuler
        /// </summary>
        /// <param name="param"></param>
        public void FermerFenetreCancel(object param)
        {
            this.DialogResult = Lanlavik.Windows.DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
