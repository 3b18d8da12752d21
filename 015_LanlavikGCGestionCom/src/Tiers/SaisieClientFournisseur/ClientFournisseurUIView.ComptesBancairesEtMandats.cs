/*
 * Applies the editing rules for a third party's bank accounts, RUM entries and delivery addresses
 * in the client/supplier entry view. Changes to bank account fields go through
 * ControlerAutorisationModification, which can cancel the change. Edits and deletions of RUM
 * entries are checked against ReglementInteropServiceProxy to see whether the number is already
 * used for the current account. The selected account is held in two places,
 * BanquesUI.CompteBancaireId and the account list's current item, and the handlers at the end keep
 * them in step in both directions. A module state makes the Actif-to-Cloture update run once
 * instead of re-entering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Common.UI;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Runtime.ObjectModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.UI;
using Lanlavik.Common.Rules.Comptabilite;
using Lanlavik.CFGIP.General.Window;
using Lanlavik.GC.GestionCom.Tiers.Rules;
using Lanlavik.Common.Entities;
using Lanlavik.Common.Rules;
using Lanlavik.Common.Entities.Localisation;
using Lanlavik.Common.Entities.Sirene;
using Lanlavik.Common.InteropGC;
using Lanlavik.Common.UI.Configuration;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities.Comptabilite;
using Lanlavik.GC.Common.UIEntities.Configuration;
using Lanlavik.GC.Common.UIEntities.Localisation;
using Lanlavik.GC.Common.UIEntities.Sirene;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.ExternalEntities;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Interop.ServiceImplementations;
using Lanlavik.GC.GestionCom.Registry;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.GenerationImputationAnalytique;
using Lanlavik.GC.GestionCom.Rules.TransporteurInternes;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UIEntities;
using GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.UIEntities.Documents;
using Lanlavik.GC.GestionCom.UIEntities.PuPaGen;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.Logistique;
using Lanlavik.Windows;
using Lanlavik.Windows.Ancestry;
using Lanlavik.Windows.Balances.Entities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Utilities;
using Lanlavik.Windows.Runtime.ObjectModel;
using Lanlavik.GC.ComptaMat.Rules.Documents;
using Lanlavik.GC.GestionCom.PGTiers;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.Common.UIEntities.Livraison;
using Lanlavik.GC.Common.Entities.Activites;
using GC.GestionCom.Rules.Common;
using GC.GestionCom.Rules.NatheosOut;
using Lanlavik.GC.GestionCom.Registry.Rules;
using Lanlavik.GC.GestionCom.UIEntities.Activites;
using Lanlavik.GC.GestionCom.UIEntities.Common;
using Lanlavik.GC.GestionCom.UIEntities.TiersActivitesCommercialesAnnexes;
using Lanlavik.GC.GestionCom.Entities.Vendange;
using Lanlavik.GC.GestionCom.Rules.Vendange;
using GC.GestionCom.Rules.ActivitesComm;
using Lanlavik.GC.Common.Registry;
using Lanlavik.GC.Common.UIEntities.Registry;
using System.ServiceModel;
using Lanlavik.GC.Common.UIEntities.Sauvegarde;
using Lanlavik.GC.GestionCom.SaisieClientFournisseur.Entities;
using Lanlavik.GC.GestionCom.SaisieClientFournisseur.Administration;
using System.Windows.Threading;
using Lanlavik.GC.GestionCom.Rules.Documents.Reglement;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI>
	{
		/// <summary>
		/// Fills in a new delivery address from the third party's family. The module state
		/// _aDejaOuvertNoeudAdresseLivraison makes the family lookup run only for the first address
		/// created while that state is active.
		/// </summary>
		private void AdresseLivraisonViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison,AdresseLivraisonView> e)
		{
			if (!e.EntityView.Module.States.IsActive(_aDejaOuvertNoeudAdresseLivraison))
			{
				// With no family, nothing is copied and the state stays off, so the check runs
				// again for the next new address.
				if (!FamilleTiersId.IsNullOrEmpty())
				{
					BusinessResult<FamilleTiers> businessResult = base.Module.InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(FamilleTiersId);
					if (e.EntityView.CheckBusinessResult(businessResult) && businessResult.Value != null)
					{
						// The family's values fill only empty fields, so a carrier or port billing
						// type already on the new address is kept.
						if (e.NewEntity.TransporteurId.IsNullOrEmpty())
						{
							e.NewEntity.TransporteurId = businessResult.Value.TransporteurId;
						}
						if (string.IsNullOrEmpty(e.NewEntity.TypeFacturationPortId))
						{
							e.NewEntity.TypeFacturationPortId = businessResult.Value.TypeFacturationPort;
						}
					}
					// The state is set even when the lookup fails or returns no family, so a
					// failed lookup is not retried for later addresses.
					base.Module.States.Include(_aDejaOuvertNoeudAdresseLivraison);
				}
			}
		}
		/// <summary>
		/// Setting e.Handled cancels the pending change when CheckBusinessResult reports a failure
		/// for ControlerAutorisationModification. The CleRib, Bic, Domiciliation, CodeGuichet and
		/// CodeBanque handlers below use the same pattern.
		/// </summary>
		private void NumeroCompteProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.CompteBancaire,Lanlavik.CFGIP.General.Tiers.CompteBancaireView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView)))
			{
				e.Handled = true;
			}
		}
		private void CleRibProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.CompteBancaire,Lanlavik.CFGIP.General.Tiers.CompteBancaireView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView)))
			{
				e.Handled = true;
			}
		}
		/// <summary>
		/// The event here carries the UI wrapper view, so the check is given its
		/// CompteBancaireCFGIP account view instead.
		/// </summary>
		private void IbanPourSaisieMasqueProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUI,Lanlavik.GC.GestionCom.Tiers.CompteBancaireUIView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView.CompteBancaireCFGIP)))
			{
				e.Handled = true;
			}
		}
		private void CodeBicProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.CompteBancaire,Lanlavik.CFGIP.General.Tiers.CompteBancaireView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView)))
			{
				e.Handled = true;
			}
		}
		private void DomiciliationProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.CompteBancaire,Lanlavik.CFGIP.General.Tiers.CompteBancaireView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView)))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Builds the result used by the field-change handlers. It can hold a warning, an error,
		/// both or neither, and the caller decides through CheckBusinessResult whether to cancel.
		/// </summary>
		private BusinessResult ControlerAutorisationModification(CompteBancaireView compteBancaireView)
		{
			BusinessResult businessResult = new BusinessResult();
			// The id comes from the account list's current item, not from compteBancaireView. The
			// check therefore expects the account being edited to be the current one.
			if (ReglementInteropServiceProxy.Instance.EstCompteBancaireLieATraiteNonComptabilise(this.BanquesUI.ListeComptesBancairesUI.CurrentItem.Id))
			{
				businessResult.AddWarning(BusinessErrorKindsGestionCom.SaisieClientFournisseur.ModificationCompteUtilise, BusinessErrorResGestionCom.ClientFournisseur.ModificationCompteUtilise, new object[]
				{

				}
				);
			}
			// Authorizations in the Add edit state are not yet saved and do not lock the account.
			// An account with any other authorization gets an error, so its bank details cannot be
			// changed.
			if (compteBancaireView.ListeAutorisations.Any() && compteBancaireView.ListeAutorisations.EditState != EditState.Add)
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.ModificationMandatImpossible, BusinessErrorResGestionCom.ClientFournisseur.ModificationMandatImpossible, new object[]
				{

				}
				);
			}
			return businessResult;
		}

		private void CodeGuichetProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.CompteBancaire,Lanlavik.CFGIP.General.Tiers.CompteBancaireView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView)))
			{
				e.Handled = true;
			}
		}
		private void CodeBanqueProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.CompteBancaire,Lanlavik.CFGIP.General.Tiers.CompteBancaireView,string> e)
		{
			if (!e.EntityView.CheckBusinessResult(ControlerAutorisationModification(e.EntityView)))
			{
				e.Handled = true;
			}
		}
		/// <summary>
		/// Cancels deletion of a RUM entry whose number the settlement service reports as used for
		/// the current account, after showing a warning.
		/// </summary>
		private void ReferenceUniqueMandatViewInstance_PreviewDelete(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView> e)
		{
			if (ReglementInteropServiceProxy.Instance.EstRUMUtiliser(this.BanquesUI.ListeComptesBancairesUI.CurrentItem.Id, e.EntityView.Numero))
			{
				DialogBox.Warning(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.ClientFournisseur.SuppressionRUMImpossible), MessageBoxButton.OK);
				e.Handled = true;
			}
		}
		/// <summary>
		/// Keeps at most one default RUM entry per IdEntreprise on the current account. If Defaut
		/// becomes null or false, nothing is touched.
		/// </summary>
		private void DefautProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView,bool?> e)
		{
			if (e.CurrentValue.HasValue)
			{
				if (e.CurrentValue.Value)
				{
					// Example: with entries A, B and C where A and B share an IdEntreprise,
					// setting A.Defaut to true clears B.Defaut and leaves C alone. Entries are
					// matched by Id, so A is skipped.
					using (IEnumerator<ReferenceUniqueMandatView> enumerator = this.BanquesUI.ListeComptesBancairesUI.CurrentItem.CompteBancaireCFGIP.ListeAutorisations.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ReferenceUniqueMandatView current = enumerator.Current;
							if (!object.Equals(e.EntityView.Id, current.Id) && object.Equals(current.IdEntreprise, e.EntityView.IdEntreprise))
							{
								// BeginEdit is called only when the entry is not already being
								// edited, so the Defaut change joins an open edit instead of
								// starting a second one.
								if (!current.IsEditing)
								{
									current.BeginEdit();
								}
								current.Defaut = false;
							}
						}
					}
                }

			}
		}
		/// <summary>
		/// This handler and the Numero, DateSignature and IdEntreprise handlers below do not set
		/// e.Handled. ControlerModificationRumPossible reports a used RUM only through the entry's
		/// CheckBusinessResult.
		/// </summary>
		private void DateDebutAutorisationProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView,DateTime?> e)
		{
			this.ControlerModificationRumPossible(e.EntityView);
		}
		private void NumeroProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView,string> e)
		{
			this.ControlerModificationRumPossible(e.EntityView);
		}
		private void DateSignatureProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView,DateTime?> e)
		{
			this.ControlerModificationRumPossible(e.EntityView);
		}
		private void IdEntrepriseProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView,Guid> e)
		{
			this.ControlerModificationRumPossible(e.EntityView);
		}

		private void ControlerModificationRumPossible(ReferenceUniqueMandatView referenceUniqueMandatView)
		{
			BusinessResult businessResult = new BusinessResult();
			// This is called from Changing events, so Numero still holds the value before the
			// edit. An empty number skips the service call, which lets a new entry be filled
			// freely.
			if (!string.IsNullOrEmpty(referenceUniqueMandatView.Numero) && ReglementInteropServiceProxy.Instance.EstRUMUtiliser(this.BanquesUI.ListeComptesBancairesUI.CurrentItem.Id, referenceUniqueMandatView.Numero))
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.ModificationRUMImpossible, BusinessErrorResGestionCom.ClientFournisseur.ModificationRUMImpossible, new object[]
				{

				}
				);
				referenceUniqueMandatView.CheckBusinessResult(businessResult);
			}
		}
		/// <summary>
		/// Requires a number and a signature date on each RUM entry. It also defaults the start of
		/// authorization from the signature date.
		/// </summary>
		private void ReferenceUniqueMandatViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandat,Lanlavik.CFGIP.General.Tiers.ReferenceUniqueMandatView> e)
		{
			BusinessResult businessResult = new BusinessResult();
			// Each missing field adds its own error bound to that property, so both can be
			// reported at once.
			if (string.IsNullOrEmpty(e.EntityView.Numero))
			{
				businessResult.AddError((() => e.EntityView.Numero), BusinessErrorKindsGestionCom.SaisieClientFournisseur.NumeroRumObligatoire, BusinessErrorResGestionCom.ClientFournisseur.NumeroRumObligatoire, new object[]
				{

				}
				);
			}
			if (!e.EntityView.DateSignature.HasValue)
			{
				businessResult.AddError((() => e.EntityView.DateSignature), BusinessErrorKindsGestionCom.SaisieClientFournisseur.DateSignatureObligatoire, BusinessErrorResGestionCom.ClientFournisseur.DateSignatureObligatoire, new object[]
				{

				}
				);
			}
			else if (!e.EntityView.DateDebutAutorisation.HasValue)
			{
				// Example: signature date set and start date empty, so the start date takes the
				// signature date. When the signature date is missing, the start date is left as it
				// is.
				e.EntityView.DateDebutAutorisation = e.EntityView.DateSignature;
			}
			e.EntityView.CheckBusinessResult(businessResult);
		}

		/// <summary>
		/// Keeps Cloture as the opposite of Actif. Example: Actif null gives
		/// GetValueOrDefault(true), which is true, so Cloture becomes false.
		/// </summary>
		private void ActifProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUI,Lanlavik.GC.GestionCom.Tiers.CompteBancaireUIView,bool?> e)
		{
			// The state is active only during the assignment. If this handler is entered again
			// while it is set, it does nothing.
			if (!e.EntityView.Module.States.IsActive(_enChangementActifClotureState))
			{
				e.EntityView.Module.States.Include(_enChangementActifClotureState);
				e.EntityView.Cloture = !e.EntityView.Actif.GetValueOrDefault(true);
				e.EntityView.Module.States.Exclude(_enChangementActifClotureState);
			}
		}
		/// <summary>
		/// Hides closed accounts from the account list.
		/// </summary>
		private void ListeComptesBancairesUIProperty_PreviewFilter(object sender, Lanlavik.Windows.Data.PropertyDescription.PreviewFilterEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUIView> e)
		{
			e.Accept = !e.EntityView.Cloture;
		}
		/// <summary>
		/// Selects the first account when the banks view is initialized. With no accounts,
		/// CompteBancaireId is left unchanged.
		/// </summary>
		private void BanquesUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.BanquesUI,Lanlavik.GC.GestionCom.Tiers.BanquesUIView> e)
		{
			if (e.EntityView.ListeComptesBancairesUI.Any())
			{
				e.EntityView.CompteBancaireId = e.EntityView.ListeComptesBancairesUI.First().Id;
			}
		}
		/// <summary>
		/// Sets up the account lookup from the accounts of the entity being updated. The list is
		/// cleared first so that opening the lookup again does not add the accounts twice. The
		/// show-closed flag comes from VoirCompteClotures.
		/// </summary>
		private void ClientFournisseurUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUILookupFilterUI> e)
		{
			e.Params.ListeComptesBancairesUI.Clear();
			foreach (CompteBancaireUI current in base.UpdatingEntity.BanquesUI.ListeComptesBancairesUI)
			{
				e.Params.ListeComptesBancairesUI.Add(current);
			}
			e.Params.AfficherClotures = this.BanquesUI.VoirCompteClotures;
		}
		private void ListeComptesBancairesUIProperty_CurrentItemChange(object sender, Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<Lanlavik.GC.GestionCom.Tiers.CompteBancaireUIView> e)
		{
			// A null item or an item with an empty Id, such as a row not yet saved, leaves
			// CompteBancaireId unchanged.
			if (e.NewCurrentItem != null && !e.NewCurrentItem.Id.IsNullOrEmpty())
			{
				this.BanquesUI.CompteBancaireId = e.NewCurrentItem.Id;
			}
		}
		private void CompteBancaireIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.BanquesUI,Lanlavik.GC.GestionCom.Tiers.BanquesUIView,Guid> e)
		{
			// Moves the list to the account whose Id matches the new CompteBancaireId. If no
			// account matches, FirstOrDefault yields null and that null is passed to
			// MoveCurrentTo.
			e.EntityView.ListeComptesBancairesUI.MoveCurrentTo(e.EntityView.ListeComptesBancairesUI.Where((CompteBancaireUIView compteBancaire) => compteBancaire.Id.IsEqual(e.EntityView.CompteBancaireId)).FirstOrDefault<CompteBancaireUIView>());
		}
	}
}
