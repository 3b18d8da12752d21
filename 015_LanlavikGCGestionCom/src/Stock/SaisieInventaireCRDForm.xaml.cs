using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GC.Common.UI;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Help;
using Microsoft.Windows.Controls;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Corps de la Fenêtre: permettant la saisie inventaire croisière CRD
	/// </summary>
	public partial class SaisieInventaireCRDForm : UIFormGC
	{
        private const string ParamtoolbaractionFinCpgCRD= "FINCPGCRD";

		/// <summary>
		/// Constructeur
		/// </summary>
		public SaisieInventaireCRDForm()
		{
			InitializeComponent();
			// The module must exist before PrepareParamChanged can fire, since that handler reads
			// Module.TypeInventaireProxy.
			InitializeModule();

			// événement appelé à l'initialisation de la fenêtre pour savoir le type de paramètre transmis.
			PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieInventaireForm_PrepareParamChanged);
		}

        /// <summary>
        /// Module utilisé dans cet écran
        /// </summary>
        public SaisieInventaireModule Module
        {
            get
            {
                // Throws an invalid cast if InternalModule is set to anything other than a
                // SaisieInventaireModule.
                return (SaisieInventaireModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        #region Instanciation du Module
        /// <summary>
        /// Affectation du module
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieInventaireModule();
        }
        #endregion

        public override bool IsScrollableDefault
        {
            get
            {
                // Returns false so the form itself does not scroll by default.
                return false;
            }
        }

        /// <summary>
        /// Gestion de l'évènement lié au clic du bouton impression
        /// </summary>
        /// <param name="sender">expéditeur de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void XBtnImprimer_Click(object sender, RoutedEventArgs e)
        {
            List<ImpressionStockAvanceColonneAEditer> lesColonnesAEditer = new List<ImpressionStockAvanceColonneAEditer>();
            // Columns are taken in DisplayIndex order, so the print follows the order the user
            // sees after reordering, not the declaration order in the XAML.
            foreach (DataGridColumn lColElement in ((DataGrid)this.xDgDetails).Columns.OrderBy(c => c.DisplayIndex).ToList())
            {
                lesColonnesAEditer.Add(GererColonnePourImpression(lColElement));
            }
            this.Module.LancerImpression(lesColonnesAEditer);
        }

        /// <summary>
        /// Défini le DataTypeColonne spécifique selon la colonne
        /// </summary>
        /// <param name="colonne">Colonne en cours</param>
        /// <returns>Description de la colonne à éditer</returns>
        private static ImpressionStockAvanceColonneAEditer GererColonnePourImpression(DataGridColumn colonne)
        {
            ImpressionStockAvanceColonneAEditer leColonneAEditer = new ImpressionStockAvanceColonneAEditer()
            {
                NomColonne = colonne.SortMemberPath,
                LibelleColonne = colonne.Header.ToString().Replace("\r\n", " "),
                LargeurColonne = Convert.ToInt32(colonne.ActualWidth),
                VisibiliteColonne = colonne.Visibility == Visibility.Visible,
                DataTypeColonne = "A"
            };
            // Only these column names are printed as numeric ("N"); every other column keeps the
            // alphanumeric default "A". The match ignores case, so a column whose SortMemberPath
            // is not listed here, such as a new quantity column, prints as text.
            if (string.Equals(leColonneAEditer.NomColonne, "QtInventaire", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "QtTheorique", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "Ecart", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "VolTheorique", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "VolInventaire", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "VolAlcPurTheorique", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "VolAlcPurInventaire", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "PmpaTheorique", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "PmpaInventaire", StringComparison.OrdinalIgnoreCase) || string.Equals(leColonneAEditer.NomColonne, "DegreInventaire", StringComparison.OrdinalIgnoreCase))
            {
                leColonneAEditer.DataTypeColonne = "N";
            }
            return leColonneAEditer;
        }

        /// <summary>
        /// A partir d'un ensemble d'articles qui sont passés en paramètre,on va vérifier que la famille de ces articles est IMPOSABLE ou default famille IMPOSABLE 
        /// </summary>
        /// <param name="listeProduitId">ensemble d'articles</param>      
        public void OuvrirAvecSelectionProduits(List<Guid> listeProduitId)
        {
            // The screen is shown only when the module accepts the selection; otherwise a warning
            // appears and the window is never opened.
            if (!this.Module.VerifierSelectionProduits(listeProduitId))
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.MsgAvertSelectionArticles"));
                return;
            }
            // Show passes the list on as the parameter that PrepareParamChanged later checks.
            base.Show(listeProduitId);
        }

        /// <summary>
        /// Ouverture de l'écran selon le paramètre transmis
        /// </summary>
        /// <param name="sender">expéditeur de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void SaisieInventaireForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A list of product ids opens a regular count. It is refused, with a warning, when any
            // other kind of count is already open; a null type means no count is open.
            if (e.Param != null && e.Param is List<Guid>)
            {
                if (this.Module.TypeInventaireProxy != null && this.Module.TypeInventaireProxy != StockCst.TypeInventaireEnum.REGULIER)
                {
                    AfficherWarningInventaireDejaOuvert(this.Module.TypeInventaireProxy.Value);
                }
                else
                {
                    this.Module.InitialiserRegulierAvecProduits(e.Param as List<Guid>);
                }
            }
            if(e.Param!= null && e.Param is string)
            {
                string lparam = e.Param as string;
                // The string parameter opens the season-end capsule count. Any other string is
                // ignored and leaves the screen uninitialised.
                if(!string.IsNullOrEmpty(lparam) && string.Equals(lparam,ParamtoolbaractionFinCpgCRD,StringComparison.OrdinalIgnoreCase))
                {
                    // Only an already open CRD count, or none, may continue; any other open type
                    // shows its warning and stops before the help string and module are set.
                    if (this.Module.TypeInventaireProxy != null && this.Module.TypeInventaireProxy != StockCst.TypeInventaireEnum.CRD)
                    {
                        AfficherWarningInventaireDejaOuvert(this.Module.TypeInventaireProxy.Value);
                        return;
                    }
                    else
                    {
                        // The help key is the class name followed by "FinCpgCRD", so it differs
                        // from the key used by the product-list opening.
                        HelpProvider.SetHelpString(this, this.GetType().Name + "FinCpgCRD");
                        Module.InitialiserTypeSaisieInventaire(StockCst.TypeInventaireEnum.CRD);
                    }
                }
            }
        }

        /// <summary>
        /// Affiche un message spécifique en fonction du type d'inventaire ouvert
        /// </summary>
        /// <param name="typeInventaire">Type d'inventaire</param>
        private static void AfficherWarningInventaireDejaOuvert(StockCst.TypeInventaireEnum typeInventaire)
        {
            // A type missing from these cases shows no message at all, so the caller returns
            // silently.
            switch (typeInventaire)
            {
                case StockCst.TypeInventaireEnum.REGULIER:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireRegulierDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.FINCPG:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireFinCpgDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.DEMARRAGE:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireDemarrageDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.DOUANE:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireDouaneDejaOuvert"));
                    break;
                case StockCst.TypeInventaireEnum.CRD:
                    DialogBox.Warning(ApplicationResources.Instance.GetString(SaisieInventaireModule.SAISIEINVENTAIRE_FORMRESX + ".MsgInventaireCRDDejaOuvert"));
                    break;
            }
        }

        /// <summary>
        /// Ouverture de l'écran pour l'inventaire de fin de campagne CRD
        /// </summary>
        public void InventaireFinDeCampagneCRD()
        {
            // The same constant is checked in PrepareParamChanged, so both must stay equal for
            // this opening to take effect.
            base.Show(ParamtoolbaractionFinCpgCRD);
        }

        /// <summary>
        ///  Convenience method for past event assistance.
        ///  Specifique à l'événement PreviousDataValueCopyingEventArgs 
        /// </summary>
        /// <param name="sender">expéditeur de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        void XDgDetails_PreviousDataValueCopying(object sender, PreviousDataValueCopyingEventArgs e)
        {
            // The cursor moves to the next row only when the copy succeeded. The event is always
            // marked handled so the grid's default copy never runs as well.
            if (DataGridColumnHelper.CopyPreviousData(e.CurrentColumn, e.CurrentItem))
            {
                Module.CurrentItem.Details.MoveCurrentToNext();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Gestion de l'évènement lié à la décoche de la case à cocher prise en compte du header de l'inventaire
        /// </summary>
        /// <param name="sender">expéditeur de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void XChkEntetePriseEnCompte_Unchecked(object sender, RoutedEventArgs e)
        {
            // Reverts the header checkbox to the module's state whenever it is unchecked, so the
            // header cannot be unchecked from the grid unless Module.EstCocheeEntetePriseEnCompte
            // is already false.
            if ((sender as ExtendedCheckBox).IsChecked != Module.EstCocheeEntetePriseEnCompte)
            {
                (sender as ExtendedCheckBox).IsChecked = Module.EstCocheeEntetePriseEnCompte;
            }
        }

        /// <summary>
        /// Gestion de l'évènement lié à la fermeture du calendrier et qui reporte la date inventaire sur l'inventaire courant
        /// </summary>
        /// <param name="sender">expéditeur de l'événement</param>
        /// <param name="e">Argument de l'événement</param>
        private void XDpDateInventaire_CalendarClosed(object sender, RoutedEventArgs e)
        {
            // The date is copied only when the picker holds a value, so clearing the picker leaves
            // the count's date unchanged.
            if (Module.CurrentItem != null)
            {
                if (xDpDateInventaire.SelectedDate != null)
                {
                    Module.CurrentItem.Dt = xDpDateInventaire.SelectedDate.Value;
                }
            }
        }
		
	}
}
