/*
 * Inventory entry screen that hands its work to a SaisieInventaireModule and decides which kind of
 * inventory is opened: regular, end of campaign, start-up or customs. The caller's parameter
 * reaches PrepareParamChanged as either a list of product ids or a short text code, and the
 * handler routes it to the module. A type is initialised only when the module has no open
 * inventory or already holds that same type; otherwise a warning names the open one. Printing
 * sends the detail grid's columns in display order, each tagged as text or numeric. Closing is
 * refused while a valuation is still running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Help;
using Lanlavik.Windows.Rerp;
using Microsoft.Windows.Controls;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieInventaireForm : UIFormGC
    {
        /// <summary>
        /// Text codes carried in the opening parameter; OuvertureInventaireSelonParametre compares
        /// them ignoring case and maps each one to a single TypeInventaireEnum value.
        /// </summary>
        private const string PARAMTOOLBARACTION_FINCPG = "FINCPG";
        private const string PARAMTOOLBARACTION_REGULIER = "REGUL";
        private const string PARAMTOOLBARACTION_DEMARRAGE = "DEMAR";
        private const string PARAMTOOLBARACTION_DOUANE = "DOUAN";
        /// <summary>
        /// Met en cohérence les méthodes de l'objet Module avec la classe serveur SaisieInventaire
        /// </summary>
        private void InitializeModule()
        {
            // Called from the constructor before the event handlers are attached, so Module is set
            // before any handler reads it.
            this.Module = new global::Lanlavik.GC.GestionCom.Stock.SaisieInventaireModule();
        }

        /// <summary>
        /// Récupère le module associé pour pouvoir accéder directement
        /// aux méthodes de l'objet serveur SaisieInventaire
        /// </summary>
        public new SaisieInventaireModule Module
        {
            // The typed Module hides the base one and just casts InternalModule, so it throws
            // InvalidCastException if InternalModule holds a module of another non-null type.
            get { return (SaisieInventaireModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// Constructeur initialisant les composants graphiques
        /// </summary> 
        public SaisieInventaireForm()
            : base()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // The caller's parameter is read in this handler through e.Param.
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieInventaireForm_PrepareParamChanged);
            this.Closing += new CancelEventHandler(SaisieInventaireForm_Closing);
        }

        void SaisieInventaireForm_Closing(object sender, CancelEventArgs e)
        {
            // Any right type other than None on the valuation progress line counts as a valuation
            // in progress, and e.Cancel keeps the window open.
            if (this.Module.LigneJaugeValorisationStockRightType != RightType.None)
            {
                // Impossible de sortir tant qu'une valorisation asynchrone est en cours.
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.ValorisationEnCoursFermetureImpossible"));
                e.Cancel = true;
            }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        private void xBtnImprimer_Click(object sender, RoutedEventArgs e)
        {
            List<ImpressionStockAvanceColonneAEditer> listeColonnes = new List<ImpressionStockAvanceColonneAEditer>();
            // Columns are sorted by DisplayIndex so the printout follows the order the user sees
            // after moving columns, not the order they were declared in.
            foreach (DataGridColumn colonne in xDgDetails.Columns.OrderBy(c => c.DisplayIndex).ToList())
            {
                listeColonnes.Add(GererColonnePourImpression(colonne));
            }
            this.Module.LancerImpression(listeColonnes);
        }

        private static ImpressionStockAvanceColonneAEditer GererColonnePourImpression(DataGridColumn colonne)
        {
            // SortMemberPath is the key for the numeric check below. Line breaks in the header
            // become spaces so a two-line header prints as one label. Convert.ToInt32 rounds the
            // width half to even, so 120.5 gives 120 and 121.5 gives 122. Every column starts with
            // type "A".
            ImpressionStockAvanceColonneAEditer colonneEnCoursAEditer = new ImpressionStockAvanceColonneAEditer
            {
                NomColonne = colonne.SortMemberPath,
                LibelleColonne = colonne.Header.ToString().Replace(Environment.NewLine, " "),
                LargeurColonne = Convert.ToInt32(colonne.ActualWidth),
                VisibiliteColonne = colonne.Visibility == Visibility.Visible,
                DataTypeColonne = "A",
            };

            // Comparaison insensible a la casse
            if (string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_QTINVENTAIRE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_QTTHEORIQUE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, StockCst.ECART_PROPERTYNAME, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_VOLTHEORIQUE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_VOLINVENTAIRE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_VOLALCPURTHEORIQUE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_VOLALCPURINVENTAIRE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_PMPATHEORIQUE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, Stk_InventaireLigne.PROPERTYNAME_PMPAINVENTAIRE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(colonneEnCoursAEditer.NomColonne, "DegreInventaire", StringComparison.OrdinalIgnoreCase))
            {
                // Quantity, volume, pure alcohol volume, PMPA, gap and "DegreInventaire" columns
                // are typed "N". A column whose SortMemberPath differs from these names stays "A"
                // even if it shows a number.
                colonneEnCoursAEditer.DataTypeColonne = "N";
            }
            return colonneEnCoursAEditer;
        }

        /// <summary>
        /// Inventaire Eclaté : Mes Articles, les articles selectionnés par l'appelant sont proposés comme
        /// articles dans les détails. Si un inventaire a déjà été crée alors un warning est affiché
        /// </summary>
        /// <param name="listeProduitId">Liste d'identifiant des produits selectionné dans "Mes articles"</param>
        public void OuvrirAvecSelectionProduits(List<Guid> listeProduitId)
        {
            // A rejected selection gives a warning and the form is not shown. An accepted list is
            // handed to Show unchanged.
            if (!this.Module.VerifierSelectionProduits(listeProduitId))
            {
                DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertSelectionArticles");
                return;
            }
            this.Show(listeProduitId);
        }

        /// <param name="e">Paramètres passés par l'appelant : liste des identifiants de produits ou
        /// "FINCPG", "REGUL", "DEMAR", "DOUAN"</param>
        void SaisieInventaireForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A product list only applies when no inventory is open or the open one is regular.
            // For example, with an end-of-campaign inventory open, the list is ignored and
            // MsgInventaireFinCpgDejaOuvert is shown.
            if (e.Param is List<Guid>)
            {
                if (Module.TypeInventaireProxy != null
                    && Module.TypeInventaireProxy != StockCst.TypeInventaireEnum.Regulier)
                {
                    AfficherWarningInventaireDejaOuvert((StockCst.TypeInventaireEnum)Module.TypeInventaireProxy);
                }
                else
                {
                    this.Module.InitialiserRegulierAvecProduits(e.Param as List<Guid>);
                }
            }

            // Each parameter is checked separately, so a value of another type than these two does
            // nothing.
            if (e.Param is string)
            {
                // Le parametre doit provenir du bouton de toolbar action du menu Stocks en cours
                OuvertureInventaireSelonParametre(e.Param as String);
            }
        }

        private void OuvertureInventaireSelonParametre(string parametre)
        {
            // Null or empty returns at once; an unknown code also passes every comparison below
            // without effect.
            if (string.IsNullOrEmpty(parametre))
            {
                return;
            }

            if (string.Equals(parametre, PARAMTOOLBARACTION_FINCPG, StringComparison.OrdinalIgnoreCase))
            {
                OuvertureInventaire(StockCst.TypeInventaireEnum.FinDeCampagne);
            }
            else if (string.Equals(parametre, PARAMTOOLBARACTION_REGULIER, StringComparison.OrdinalIgnoreCase))
            {
                OuvertureInventaire(StockCst.TypeInventaireEnum.Regulier);
            }
            else if (string.Equals(parametre, PARAMTOOLBARACTION_DEMARRAGE, StringComparison.OrdinalIgnoreCase))
            {
                OuvertureInventaire(StockCst.TypeInventaireEnum.Demarrage);
            }
            else if (string.Equals(parametre, PARAMTOOLBARACTION_DOUANE, StringComparison.OrdinalIgnoreCase))
            {
                OuvertureInventaire(StockCst.TypeInventaireEnum.Douane);
            }
        }

        private void OuvertureInventaire(StockCst.TypeInventaireEnum typeInventaire)
        {
            if (EstPossibleOuvrirTypeInventaire(typeInventaire))
            {
                // The module is set to the type first; the type-specific help or warning follows
                // only once that has been done.
                this.Module.InitialiserTypeSaisieInventaire(typeInventaire);
                GererSpecificitesOuvertureTypeInventaire(typeInventaire);
            }
        }

        private void GererSpecificitesOuvertureTypeInventaire(StockCst.TypeInventaireEnum typeInventaire)
        {
            if (typeInventaire == StockCst.TypeInventaireEnum.FinDeCampagne)
            {
                // Help key is the runtime type name plus "FinCpg", for example
                // "SaisieInventaireFormFinCpg" when the form is this exact class.
                HelpProvider.SetHelpString(this, this.GetType().Name + "FinCpg");
            }
            else if (typeInventaire == StockCst.TypeInventaireEnum.Douane)
            {
                // Customs inventories show this warning every time the type is accepted, including
                // when the same type is already open.
                DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgAvertMvtCompaMatManquantOuExedantCtrlDouane"));
            }
        }

        private bool EstPossibleOuvrirTypeInventaire(StockCst.TypeInventaireEnum typeInventaire)
        {
            // A null type means nothing is open yet. The same type may be reopened. For example,
            // with Regulier open and Demarrage requested, MsgInventaireRegulierDejaOuvert is shown
            // and false is returned.
            if (Module.TypeInventaireProxy != null
                && Module.TypeInventaireProxy != typeInventaire)
            {
                AfficherWarningInventaireDejaOuvert((StockCst.TypeInventaireEnum)Module.TypeInventaireProxy);
                return false;
            }
            return true;
        }

        private static void AfficherWarningInventaireDejaOuvert(StockCst.TypeInventaireEnum typeInventaire)
        {
            // Each case reads a resource key under SAISIEINVENTAIRE_FORMRESX; any other enum value
            // shows nothing.
            switch (typeInventaire)
            {
                case StockCst.TypeInventaireEnum.Regulier:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireRegulierDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.FinDeCampagne:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireFinCpgDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.Demarrage:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireDemarrageDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.Douane:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireDouaneDejaOuvert"));
                    break;
            }
        }

        public void InventaireFinDeCampagne()
        {
            // The code passed to Show comes back through PrepareParamChanged, which opens the
            // end-of-campaign inventory.
            this.Show(PARAMTOOLBARACTION_FINCPG);
        }

        public void InventaireRegulier()
        {
            this.Show(PARAMTOOLBARACTION_REGULIER);
        }

        public void InventaireDemarrage()
        {
            this.Show(PARAMTOOLBARACTION_DEMARRAGE);
        }

        /// <summary>
        /// Copie de la valeur de la ligne précédente sur le grid
        /// </summary>
        private void xDgDetails_PreviousDataValueCopying(object sender, PreviousDataValueCopyingEventArgs e)
        {
            // When the previous row's value was copied, the detail cursor moves to the next row,
            // so repeated copies fill the column downwards. The event is marked handled whether or
            // not a copy took place.
            if (DataGridColumnHelper.CopyPreviousData(e.CurrentColumn, e.CurrentItem))
            {
                this.Module.CurrentItem.Details.MoveCurrentToNext();
            }
            e.Handled = true;
        }

        private void xChkEntetePriseEnCompte_Unchecked(object sender, RoutedEventArgs e)
        {
            // Puts the box back to the module's EstCocheeEntetePriseEnCompte value, so the user
            // cannot untick it while the module says it is ticked. The comparison avoids writing
            // IsChecked again when the two already match.
            if (((ExtendedCheckBox)sender).IsChecked != this.Module.EstCocheeEntetePriseEnCompte)
            {
                ((ExtendedCheckBox)sender).IsChecked = this.Module.EstCocheeEntetePriseEnCompte;
            }
        }

        private void xDpDateInventaire_CalendarClosed(object sender, RoutedEventArgs e)
        {
            // The date is copied only when the calendar closes, and only if there is a current
            // item and a selected date; clearing the picker leaves Dt unchanged.
            if (this.Module.CurrentItem != null)
            {
                if (xDpDateInventaire.SelectedDate.HasValue)
                {
                    this.Module.CurrentItem.Dt = xDpDateInventaire.SelectedDate.Value;
                }
            }
        }
    }
}
