using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.DataVisualization;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Media;
using System.Windows.Media.Animation;
using Lanlavik.Windows.FormBuilding.NavigationTree;

namespace Lanlavik.GC.GestionCom.Divers {
	public partial class ConsultationListeArchiveExerciceForm : Lanlavik.GC.Common.UIFormGC {

		public ConsultationListeArchiveExerciceForm() {
			InitializeComponent();
			InitializeModule();
			Module.ImprimerListeArchive += Module_ImprimerListeArchive;
		}

		public ConsultationListeArchiveExerciceModule Module {
			get {
				return (ConsultationListeArchiveExerciceModule)base.InternalModule;
			}
		}

		private void InitializeModule() {
			base.InternalModule = UIModuleFactory.CreateModule<ConsultationListeArchiveExerciceModule>();
		}

		private void Module_ImprimerListeArchive(object sender, EventArgs e) {
			using (Lanlavik.GC.Common.ImpressionExtendedDataGrid impression = new Lanlavik.GC.Common.ImpressionExtendedDataGrid()) {
				impression.PrintGrid(xDataGridListeArchive, Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Divers.ConsultationListeArchiveExerciceForm.TitreImpression"), true, false);
			}
		}
	}
}
