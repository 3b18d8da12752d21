/*
 * Shows a modal tree of wine and alcohol types, appellations, denominations and products, and
 * hands the chosen entries back to the caller. A caller uses one of the two ShowModal methods,
 * which seed the module with production communes and the quality id, then block on ShowDialog.
 * Tree selection events record the clicked node and walk up its parent containers into the
 * module's selection properties. Child nodes are loaded by the module when a type or appellation
 * node is expanded. ValiderSaisie copies the module's selections into private fields, which the
 * ShowModal method returns through its out parameters once the window closes.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	/// <summary>
	/// Interaction logic for INAOVinAlcListeForm.xaml
	/// </summary>
	public partial class INAOVinAlcListeForm : UIFormGC
	{
		/// <summary>
		/// Résultat de la fenêtre
		/// </summary>
		private DialogResult Resultat { get; set; }
		/// <summary>
		/// Only ValiderSaisie fills these four fields. On cancel they keep their earlier values,
		/// which are null on a new form, and those values are still copied to the out parameters.
		/// </summary>
		private INAOProduit _produit;
		private INAODenomination _denomination;
		private INAOAppellation _appellation;
		private TypeVinAlc _typeVinAlc;
		#region Module

		#region Méthodes

		private void InitializeModule()
		{
			// The constructor calls this right after InitializeComponent, before anything reads
			// Module.
			Module = new INAOVinAlcListeModule();

		}

		/// <summary>
		/// Stored in the base InternalModule. The getter's direct cast throws InvalidCastException
		/// if another module type was assigned.
		/// </summary>
		public INAOVinAlcListeModule Module
		{
			get
			{
				return (INAOVinAlcListeModule)InternalModule;
			}
			set
			{
				InternalModule = value;
			}
		}

		#endregion

		#endregion

		#region Constructeur

		public INAOVinAlcListeForm()
		{
			InitializeComponent();
			InitializeModule();

			// Focus goes to xContient once the window is loaded, so the user can type straight
			// away.
			Loaded += INAOVinAlcListeForm_Loaded;
		}

		private void INAOVinAlcListeForm_Loaded(object sender, RoutedEventArgs e)
		{
			this.xContient.Focus();
		}

		#endregion

		#region Méthodes

		/// <summary>
		/// Alimente la liste des vins alcoolisés avec les communes de productions en paramètres.
		/// </summary>
		/// <param name="communes">Liste de communes de production.</param>
		/// <param name="typeVinAlcSelection">type de la vin alcool choisi au retour de la fenêtre.</param>
		/// <param name="appellationSelection">appellation du vin alcool choisi au retour de la fenêtre.</param>
		/// <param name="denominationSelection">dénomination de la vin alcool choisi au retour de la fenêtre.</param>
		/// <param name="produitSelection">Produit sur lequel l'utilisateur a cliqué au retour de la modale.</param>
		/// <param name="qualiteAlcId">Id de la qualité alcool</param>
		/// <returns>Dans quel état la fenêtre s'est fermée. Annuler ou Ok.</returns>
		public DialogResult ShowModalSurCommunesProduction(List<CommuneProduction> communes, out TypeVinAlc typeVinAlcSelection, out INAOAppellation appellationSelection, out INAODenomination denominationSelection, out INAOProduit produitSelection, string qualiteAlcId)
		{

			// Communes are appended to the module's existing list. A null argument makes AddRange
			// throw ArgumentNullException.
			Module.CommunesProduction.AddRange(communes);
			Module.QualiteAlcId = qualiteAlcId;
			Module.ProduitSelection = null;

			// With at least one commune, this method only sets the commune filter flag inside an
			// edit block. Only an empty list makes it call ChargerTypesVinAlc itself.
			if (Module.CommunesProduction != null && Module.CommunesProduction.Count > 0)
			{
				Module.BeginEdit();
				Module.FiltrerSurCommune = true;
				Module.EndEdit();
			}
			else
			{
				Module.ChargerTypesVinAlc();
			}

			// ShowDialog blocks, so the out parameters below are read only after the window has
			// closed.
			ShowDialog();

			typeVinAlcSelection = _typeVinAlc;
			appellationSelection = _appellation; 
			denominationSelection = _denomination;
			produitSelection = _produit;

			return Resultat;
		}

		/// <summary>
		/// Unlike the method above, the commune filter is always off here, the DRM flag is passed
		/// through, and types are loaded from the filter text.
		/// </summary>
		public DialogResult ShowModalSurCommunesProductionEtTypeVinAlc(List<CommuneProduction> communes, out TypeVinAlc typeVinAlcSelection, out INAOAppellation appellationSelection, out INAODenomination denominationSelection, out INAOProduit produitSelection, string filtre, string qualiteAlcId, bool estFiltreActivationDRM)
		{
			Module.CommunesProduction.AddRange(communes);
			Module.ProduitSelection = null;
			Module.QualiteAlcId = qualiteAlcId;
			Module.BeginEdit();
			Module.FiltrerSurCommune = false;
			Module.EstFiltreActivationDRM = estFiltreActivationDRM;
			Module.EndEdit();

			Module.ChargerTypesVinAlcSuivantFiltre(filtre);

			ShowDialog();

			typeVinAlcSelection = _typeVinAlc;
			appellationSelection = _appellation;
			denominationSelection = _denomination;
			produitSelection = _produit;

			return Resultat;
		}

		private void TypeVinAlcSelection(TreeViewItem item)
		{
			if (item != null)
			{
				if (item.Header is TypeVinAlcView)
				{
					Module.TypeVinAlcSelection = (item.Header as TypeVinAlcView).Entity;
				}
				else
				{
					Module.TypeVinAlcSelection = null;
				}
			}
			else
			{
				Module.TypeVinAlcSelection = null;
			}
		}

		/// <summary>
		/// After recording the appellation, it climbs to the parent container so the owning type is
		/// recorded too.
		/// </summary>
		private void InaoAppellationSelection(TreeViewItem item)
		{
			if (item != null)
			{
				if (item.Header is INAOAppellationView)
				{
					Module.AppellationSelection = (item.Header as INAOAppellationView).Entity;

					var parent = ItemsControl.ItemsControlFromItemContainer(item) as ItemsControl;
					if (parent != null && parent is TreeViewItem)
					{
						TypeVinAlcSelection(parent as TreeViewItem);
					}
				}
				else
				{
					Module.AppellationSelection = null;
				}
			}
			else
			{
				Module.AppellationSelection = null;
			}
		}

		private void InaoDenominationSelection(TreeViewItem item)
		{
			if (item != null)
			{
				if (item.Header is INAODenominationView)
				{
					Module.DenominationSelection = (item.Header as INAODenominationView).Entity;

					var parent = ItemsControl.ItemsControlFromItemContainer(item) as ItemsControl;
					if (parent != null && parent is TreeViewItem)
					{
						InaoAppellationSelection(parent as TreeViewItem);
					}
				}
				else
				{
					Module.DenominationSelection = null;
				}
			}
			else
			{
				Module.DenominationSelection = null;
			}
		}

		/// <summary>
		/// Entry point for tree selection. Selecting a product sets product, denomination,
		/// appellation and type in turn by climbing parents. Selecting any other node, for example
		/// an appellation, only nulls ProduitSelection. The other three selections keep their
		/// previous values in that case.
		/// </summary>
		private void InaoProduitSelection(TreeViewItem item)
		{
			if (item != null)
			{
				if (item.Header is INAOProduitView)
				{
					Module.ProduitSelection = (item.Header as INAOProduitView).Entity;

					var parent = ItemsControl.ItemsControlFromItemContainer(item) as ItemsControl;
					if (parent != null && parent is TreeViewItem)
					{
						InaoDenominationSelection(parent as TreeViewItem);
					}
				}
				else
				{
					Module.ProduitSelection = null;
				}
			}
			else
			{
				Module.ProduitSelection = null;
			}
		}

		#endregion

		#region Evenements

		#region TreeView


		private void xINAOAppellation_Selected(object sender, RoutedEventArgs e)
		{
			// Selected bubbles up from the TreeViewItem that was selected, so OriginalSource is
			// the node itself and not the TreeView.
			if (e.OriginalSource is TreeViewItem item)
			{
				InaoProduitSelection(item);
			}
		}

		/// <summary>
		/// Valide l'appellation actuellement sélectionnée
		/// </summary>
		private void ButtonOk_Click(object sender, RoutedEventArgs e)
		{
			ValiderSaisie();
		}

		/// <summary>
		/// Annule la saisie de la fenêtre
		/// </summary>
		private void ButtonAnnuler_Click(object sender, RoutedEventArgs e)
		{
			Resultat = DialogResult.Cancel;
			DialogResult = DialogResult.Cancel;
		}
		private void xINAOAppellation_KeyUp(object sender, KeyEventArgs e)
		{
			// Enter validates only once a product is chosen; Escape below cancels in every case.
			if (e.Key == System.Windows.Input.Key.Return)
			{
				if (Module.ProduitEstSelectionne)
				{
					ValiderSaisie();
				}
			}
			if (e.Key == System.Windows.Input.Key.Escape)
			{
				// Resultat is set as well because the ShowModal methods return Resultat, not
				// DialogResult.
				Resultat = DialogResult.Cancel;
				DialogResult = DialogResult.Cancel;
			}
		}

		private void ExtendedTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Return)
			{
				// Focus leaves the filter text box before the module applies the filter.
				this.xAppliquerLeFiltre.Focus();
				Module.AppliquerFiltre();
			}
			if (e.Key == System.Windows.Input.Key.Escape)
			{
				Resultat = DialogResult.Cancel;
				DialogResult = DialogResult.Cancel;
			}
		}

		private void xINAOAppellation_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Left && Module.ProduitEstSelectionne)
			{
				ValiderSaisie();
			}
		}


		#endregion

		#region Boutons

		private void xAideExtendedButton_Click(object sender, RoutedEventArgs e)
		{
			// If the current application is not a GCApplication, the 'as' cast gives null and
			// reading InteropPath throws NullReferenceException.
			FileHelper.OpenFileWithShell((Progiciel.Windows.Application.Current as GC.Common.GCApplication).InteropPath + @"\GC_ListeVinAlc.pdf");
		}

		#endregion

		#region Méthodes

		/// <summary>
		/// Validation de la sélection du vin alcool
		/// </summary>
		private void ValiderSaisie()
		{
			// All four selections are captured together, so the ShowModal methods return one
			// consistent set.
			this._produit = Module.ProduitSelection;
			this._denomination = Module.DenominationSelection;
			this._appellation = Module.AppellationSelection;
			this._typeVinAlc = Module.TypeVinAlcSelection;
			Resultat = DialogResult.OK;
			DialogResult = DialogResult.OK;

		}
		#endregion

		#endregion

		/// <summary>
		/// Chargement des appellations suivant le type de vin alcool sélectionné.
		/// </summary>
		private void XINAOAppellation_IsExpandedChanging(object sender, PropertyChangingEventArgs e)
		{
			// The direct cast throws if the event source is not a TreeViewItem. The null check
			// below only covers a null source.
			var item = (TreeViewItem)e.Source;

			if (item != null)
			{
				// Children are loaded on expansion only for type nodes (appellations) and
				// appellation nodes (denominations). Expanding any other node loads nothing here.
				if (item.Header is TypeVinAlcView)
				{
					var typeVinAlcView = item.Header as TypeVinAlcView;

					if (typeVinAlcView != null)
					{
						Module.ChargerAppellationsSuivantTypeVinAlc(typeVinAlcView);
					}
				}
				else if (item.Header is INAOAppellationView)
				{
					var inaoAppellationView = item.Header as INAOAppellationView;

					if (inaoAppellationView != null)
					{
						Module.ChargerDenominationsSuivantAppellation(inaoAppellationView);
					}
				}
			}
		}

	}
}
