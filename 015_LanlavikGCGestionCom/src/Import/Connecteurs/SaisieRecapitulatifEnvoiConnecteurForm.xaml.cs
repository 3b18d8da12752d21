/*
 * Window that shows a connector's send settings through a module built by a factory. When a window
 * parameter of type InfoFenetreConnecteur arrives, the window passes it to that module to set up
 * the connector.
 */
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs {
	/// <summary>
	/// Fenêtre permettant d'afficher les parametres d'envois d'un connecteur
	/// <set>
	///		<item>Liste des types d'informations envoyées</item>
	///		<item>Ces informations envoyées</item>
	///	</set>
	/// </summary>
	public partial class SaisieRecapitulatifEnvoiConnecteurForm : UIForm {

		private void InitializeModule() {
			InternalModule = UIModuleFactory.CreateModule<SaisieRecapitulatifEnvoiConnecteurModule>();
		}

		public new SaisieRecapitulatifEnvoiConnecteurModule Module {
			get {
				return (SaisieRecapitulatifEnvoiConnecteurModule)InternalModule;
			}
		}

		public SaisieRecapitulatifEnvoiConnecteurForm() {
			InitializeComponent();
			InitializeModule();

			// Parameters are only acted on through this handler, so the connector is loaded when a
			// parameter is supplied and not when the window is built.
			PrepareParamChanged += SaisieRecapitulatifEnvoiConnecteurForm_PrepareParamChanged;
		}

		private void SaisieRecapitulatifEnvoiConnecteurForm_PrepareParamChanged(object sender, ParamChangeEventArgs e) {
			// Any other parameter type, or null, is ignored, and the module keeps whatever
			// connector it had.
			if (e.Param != null && e.Param is InfoFenetreConnecteur) {
				InfoFenetreConnecteur infoFenetre = e.Param as InfoFenetreConnecteur;
				Module.InitialiserConnecteur(infoFenetre);
			}
		}

		public void FermerFenetre() {
			Close();
		}
	}
}
