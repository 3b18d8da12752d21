/*
 * Drives the refund-mode selection window. The form sets Fenetre first, then calls
 * InitialisationSaisie with a site id, which loads that site's payment modes into ModesReglement.
 * When the selection command runs with a code as its parameter, the code is stored in
 * ModeRemboursementCode and Fenetre.FermerFenetreOk is called. In the form, that call reads the
 * stored code back into its received parameters, so the code must be assigned before the window is
 * closed.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data.PropertyDescription.Support;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.TPV
{
    using Application = System.Windows.Application;
	/// <summary>
	/// Module de la sélection d'un mode de remboursement
	/// </summary>
	public class SelectionModeRemboursementModule : UICustomModule<SelectionModeRegltRemboursementUI>
	{
		/// <summary>
		/// The form passes this descriptor to Contexte.InstanceFor to obtain the module when a
		/// context is supplied; otherwise it creates a new module directly.
		/// </summary>
		public static ObjectDescription<SelectionModeRemboursementModule> Description = new ObjectDescription<SelectionModeRemboursementModule>(ObjectScope.FormInstance);

		/// <summary>
		/// Fenêtre associée au module
		/// </summary>
		internal IFermetureFenetreModule Fenetre;

		#region Commandes


		#region SelectionRemboursementCommand

		/// <summary>
		/// Static descriptor that binds the command name to the static handler below.
		/// </summary>
		public static readonly ViewCommandProperty<SelectionModeRemboursementModule> SelectionRemboursementCommandProperty = new ViewCommandProperty<SelectionModeRemboursementModule>("SelectionRemboursementCommand", SelectionRemboursementCommandProperty_Execute);

		public ViewCommand SelectionRemboursementCommand
		{
			get
			{
				return GetValue(SelectionRemboursementCommandProperty);
			}
		}

		/// <summary>
		/// Static, so it reaches the module through e.EntityView instead of this.
		/// </summary>
		private static void SelectionRemboursementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectionModeRemboursementModule> e)
		{
			// The command parameter must be a string or null; any other type makes the cast throw.
			e.EntityView.ModeRemboursementCode = (string)e.Parameter;
			// Fenetre must already be set, which the form does before calling
			// InitialisationSaisie. Its FermerFenetreOk clears Fenetre and copies
			// ModeRemboursementCode, so this call must come after the assignment above.
			e.EntityView.Fenetre.FermerFenetreOk(null);
		}
		#endregion


		#endregion

		#region Propriétés

		#region ModesReglement

		public static readonly EntityListProperty<SelectionModeRemboursementModule, Lanlavik.GC.GestionCom.Reglements.ModeReglement, global::Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV.ModeReglementView> ModesReglementProperty = new EntityListProperty<SelectionModeRemboursementModule, ModeReglement, SaisieReglementTPV.ModeReglementView>("ModesReglement");

		public ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV.ModeReglementView> ModesReglement { get { return GetValue(ModesReglementProperty); } }
		#endregion
		/// <summary>
		/// Code mode de remboursement
		/// </summary>       
		public string ModeRemboursementCode { get; set; }


		#endregion

		#region Méthodes

		#region Méthodes d'initialisations

        public void InitialisationSaisie(Guid siteId)
        {
			// Asks the payment-mode service for the modes tied to this site; the list arrives
			// wrapped in a BusinessResult.
			BusinessResult<List<ModeReglement>> result = InstanceFor(ReglementDataProvider.DefaultDescription).ModeReglementUIService.DonnerListeTPVParSiteId(siteId);
            // Nothing is added unless CheckBusinessResult returns true for the result.
            if (this.CheckBusinessResult(result))
            {
                // A successful result with a null list leaves ModesReglement unchanged and raises
                // no error.
                if (result.Value != null)
                {
                    // Adds deep copies rather than the returned entities. The list is not cleared
                    // first, so each call adds to what is already there.
                    ModesReglement.AddRangeEntity(result.Value.DeepCopy());
                }
            }
        }

		#endregion

		#endregion
	}

}
