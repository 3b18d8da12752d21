using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Logique d'interaction pour SaisieExpeditionForm.xaml
	/// </summary>
	public partial class SaisieExpeditionForm
	{
		#region Interface 'MIBEVIOForm'

		/// <summary>
		/// Initialise le module.
		/// </summary>
		private void InitializeModule()
		{
			Module = new SaisieExpeditionModule();
		}

		/// <summary>
		/// Obtient ou définit le module de la fenêtre.
		/// </summary>
		/// <value>
		/// Le module de la fenêtre.
		/// </value>
		public SaisieExpeditionModule Module
		{
			// The cast throws if InternalModule holds another module type, so it must only be
			// assigned through this property.
			get { return (SaisieExpeditionModule)InternalModule; }
			set { InternalModule = value; }
		}

		#endregion

		#region Contructeur

		/// <summary>
		/// Contructeur de la classe.
		/// </summary>
		public SaisieExpeditionForm()
		{
			InitializeComponent();
			InitializeModule();
			ParamChanged += SaisieExpeditionForm_ParamChanged;
			// The module must exist before subscribing, which is why InitializeModule runs before
			// this line.
			Module.OnSelectOrUnSelectAllColisage += Module_OnSelectOrUnSelectAllColisage;
		}

		/// <summary>
		/// Permet de savoir si les éléments doivent être sélectionnés ou pas -> passage direct dans la couche métier pour faire les calculs (seul la couche métier connait les élements à sélectionner en fonction de l'état des documents, et des éléments cochés)
		/// </summary>
		void Module_OnSelectOrUnSelectAllColisage(object sender, OnSelectOrUnSelectAllColisageEventArgs e)
		{
			// Either tab control or its grid may not exist yet when the module raises the event;
			// the matching flag in the event arguments is then left untouched.
			if (xOngletColisageControl != null && xOngletColisageControl.xDgColisage != null)
			{
				e.OngletColisage = xOngletColisageControl.xDgColisage.IsSelectedAllChanging;
			}

			if (xOngletPalettisationControl != null && xOngletPalettisationControl.xEDGColisNonPalettises != null)
			{
				e.OngletPalettisation = xOngletPalettisationControl.xEDGColisNonPalettises.IsSelectedAllChanging;
			}
		}

		/// <summary>
		/// Les param voyés pas client.PresentationFenetreExterne peuvets être de type :<br/>
		/// - ExpeditionCst.ArgumentsOuvertureFenetreExpedition : l'assistant d'expédition est ouvert depuis un document<br/>
		/// - List<Guid> : l'assistant d'expédition est ouvert depuis des travaux de conditionnement<br/>
		/// - vide : l'assistant d'expédition est ouvert depuis le ruban
		/// </summary>
		void SaisieExpeditionForm_ParamChanged(object sender, Windows.ParamChangeEventArgs e)
		{
			if (e.Param is ExpeditionCst.ArgumentsOuvertureFenetreExpedition)
			{
				Module.OuvrirDepuisDocument((ExpeditionCst.ArgumentsOuvertureFenetreExpedition)e.Param);
			}
			else if (e.Param is List<Guid>)
			{
				Module.OuvrirDepuisTravaux((List<Guid>)e.Param);
			}
			else
			{
				// Any parameter that is neither of the two recognised types, including null, falls
				// through to the ribbon opening, so an unrecognised argument opens an empty
				// shipment rather than failing.
				Module.OuvrirDepuisRuban();
			}
		}

		/// <summary>
		/// Méthode 'OnSelected'
		/// </summary>
		public override void OnSelected()
		{
			// Documents changed elsewhere are processed before the base selection logic runs, so
			// the window shows up-to-date data once selected.
			Module.TraiterDocumentsModifies();
			base.OnSelected();
		}

		/// <summary>
		/// Cette propriete virtuelle retourne vrai si le content du formulaire doit par defaut etre place dans une
		/// zone scrollable.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				// Returning false keeps the content out of the default scrollable area.
				return false;
			}
		}
		#endregion
	}
}
