/*
 * Grid control listing connectors whose DataContext is expected to be a
 * SaisieParamListeConnecteurModule. Once loaded, it registers itself with that module as its
 * IParamListeConnecteur, so the module can ask it to print, copy or export the grid.
 * Double-clicking a row with a current item opens that connector for modification when the rights
 * are read-write.
 */
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs {
	public partial class TableauParamListeConnecteurControl : UIControl, IParamListeConnecteur {
		public SaisieParamListeConnecteurModule Module {
			get {
				// This is a direct cast, so a DataContext of another type throws
				// InvalidCastException, and a null DataContext gives null.
				return (SaisieParamListeConnecteurModule)DataContext;
			}
		}

		public TableauParamListeConnecteurControl() {
			Loaded += TableauParamListeConnecteurControl_Loaded;
			InitializeComponent();
			x_ListeConnecteur.MouseDoubleClick += X_ListeConnecteur_MouseDoubleClick;
		}

		private void TableauParamListeConnecteurControl_Loaded(object sender, RoutedEventArgs e) {
			Module.IParamListeConnecteur = this;
		}

		private void X_ListeConnecteur_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			// Because Module already casts, the type test only rules out a null DataContext.
			if (Module is SaisieParamListeConnecteurModule && Module.CurrentItems != null && Module.CurrentItems.CurrentItem != null) {
				if (Module.DroitsModification == RightType.ReadWrite) {
					// Passing false asks for modification rather than duplication.
					bool estDupliquer = false;
					Module.DupliquerModifierConnecteur(estDupliquer);
				}
			}
		}

		public void ImprimerGrilleListeConnecteur() {
			using (ImpressionExtendedDataGrid imprimer = new ImpressionExtendedDataGrid()) {
				imprimer.PrintGrid(x_ListeConnecteur, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.FormTitle"), true, false);
			}
		}

		public void CopierSelectionGrilleListeConnecteurDansPressePapiers() {
			ClipboardCopyHelper.CopyAll(x_ListeConnecteur);
		}

		public Boolean ExporterContenuGrilleDansExcelCanExecute {
			get {
				return OfficeHelper.PasteInExcelCanExecute(this, x_ListeConnecteur, x_ListeConnecteur.ItemsSource);
			}
		}

		public void ExporterContenuGrilleListeConnecteurDansExcel() {
			OfficeHelper.PasteInExcelExecute(this, x_ListeConnecteur, x_ListeConnecteur.ItemsSource);
		}
	}
}
