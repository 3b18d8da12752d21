/*
 * Code-behind for a window listing filter migration errors, which the user can copy, export to
 * Excel or print. The constructor subscribes to ParamChanged, creates the hosting module and
 * registers the form on it before building the XAML. When a parameter arrives, the handler
 * initializes the module with the supplied filter list. If none is supplied, it falls back to the
 * sample list that the opener initialization method may have filled.
 */
using System;
using System.Collections.Generic;

using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;

using Lanlavik.Reporting.Windows;
using Lanlavik.Reporting.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Reporting.Rendering;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public partial class RapportErreurMigrationFiltreInteropForm : IRapportErreurImprimable
    {
		/// <summary>
		/// Filled only by UIFormProxyOpenerInitializeMethod and null otherwise; in that case the
		/// handler throws when no list is passed.
		/// </summary>
		private List<FiltreInterop> _listePourUIFormProxyOpener;

		[UIFormProxyOpenerInitializeMethod]
		public void UIFormProxyOpenerInitializeMethod()
		{
			_listePourUIFormProxyOpener = new List<FiltreInterop>
			{
				new FiltreInterop { Code = "F01", Libelle = "Filtre 01", FiltreQuid = "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Quisque ut enim maximus, ullamcorper magna iaculis, sollicitudin libero. In vehicula vehicula hendrerit" },
				new FiltreInterop { Code = "F02", Libelle = "Filtre 02", FiltreQuid = "Voix ambiguë d'un cœur qui, au zéphyr, préfère les jattes de kiwis." },
				new FiltreInterop { Code = "F03", Libelle = "Filtre 03", FiltreQuid = "the quick brown fox jumps over the lazy dog" },
			};
		}

		public RapportErreurMigrationFiltreInteropForm()
		{
			// Subscribed first, so the handler is already attached before the module and the XAML
			// are set up.
			ParamChanged += TravauxClientFournisseurRapportAnomalie_ParamChanged;

			// Must precede the next line: Module casts InternalModule, which is null until the
			// module has been created here.
			InitializeModule();

			Module.RapportErreurMigrationFiltreInterop = this;

			InitializeComponent();
		}
		private void TravauxClientFournisseurRapportAnomalie_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			// A Param of any other type is handled like a missing one, not only null.
			var listeFiltreInterop = e.Param as IEnumerable<Lanlavik.GC.Common.FiltreInterop>;
			if (listeFiltreInterop != null)
			{
                Module.InitialiserModule(listeFiltreInterop);
            }
			else if (this._listePourUIFormProxyOpener != null)
			{
				Module.InitialiserModule(_listePourUIFormProxyOpener);
			}
			else
			{
				throw new InvalidOperationException("e.Param must not be null");
			}
		}

		public void CopierListeDansPressePapiers()
		{
			ClipboardCopyHelper.CopyAll(xDataGridListeErreurs);
		}

		public void ExporterContenuListeDansExcel()
		{
			OfficeHelper.PasteInExcelExecute(this, xDataGridListeErreurs, xDataGridListeErreurs.ItemsSource);
		}

		public bool ExporterContenuListeDansExcelCanExecute()
		{
            // Export is always offered, whatever the grid contains.
            return true;
		}

        public void ImprimerListe()
        {
            using (RenderSettings renderSettings = new RenderSettings())
            using (PrinterSettings printerSettings = new PrinterSettings())
            {
                // Nothing prints when the dialog is cancelled; both settings objects are disposed
                // either way.
                if (PrinterSettingsDialog.ShowDialog(printerSettings))
                {
                    renderSettings.PrinterSettings = printerSettings;
                    ExtendedDataGridReportHelper.Print(xDataGridListeErreurs, renderSettings);
                }
            }
        }

        /// <summary>
        /// Called from the constructor before Module is first used.
        /// </summary>
        private void InitializeModule() { InternalModule = UIModuleFactory.CreateModule<RapportErreurMigrationFiltreInteropModule>(); }

        /// <summary>
        ///     Module d'hébergement de la vue.
        /// </summary>
        public RapportErreurMigrationFiltreInteropModule Module { get { return (RapportErreurMigrationFiltreInteropModule)InternalModule; } }
        
    }
}
