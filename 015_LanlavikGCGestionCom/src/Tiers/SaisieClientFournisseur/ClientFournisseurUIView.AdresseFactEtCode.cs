/*
 * Reacts to property changes in the client/supplier entry view: the delivery-at-billing-address
 * mode, the unusable flag, the code, the works-committee id, new bank accounts and the comment
 * text. Several handlers open BeginEdit only when no edit is already running and remember this in
 * a local flag, so that they close only the edit they opened themselves. Changing the code
 * rebuilds the accounting account from the tier family's radical. Once the user confirms, forcing
 * delivery to the billing address replaces the whole delivery list with one address built from the
 * billing data.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.Windows;
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI>
	{
		private void LivrerAAdresseFactProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, GestionMultiAdressesEnum> e)
		{
			bool flag = false;
			if (e.CurrentValue == GestionMultiAdressesEnum.AutorisationCreationAdresseLivraison)
			{
				this.AdresseLivraisonRightType = RightType.Read;
				// The edit on the current delivery item is opened here only if none is open, so
				// the EndEdit below leaves any outer edit untouched.
				if (!this.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.IsEditing)
				{
					this.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.BeginEdit();
					flag = true;
				}
				this.AdresseFacturante = false;
				this.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.EstAdresseFacturation = new bool?(false);
				if (flag)
				{
					this.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.EndEdit();
					return;
				}
			}
			else
			{
				bool flag2 = e.CurrentValue == GestionMultiAdressesEnum.ForcerAdresseLivraisonAEtreFaturante;
				if (flag2)
				{
					if (!base.IsEditing)
					{
						this.BeginEdit();
						flag = true;
					}
					// If the user answers No, the mode is set back to
					// AutorisationCreationAdresseLivraison and the address list is kept.
					if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.ListeAdresseLivraisonControl.MessageSuppressionAdresses"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
					{
						// If TypeTiers is neither Fournisseur nor Client, this stays null and null
						// is passed to CreerAdresseLivraisonAvecAdresseFacturante.
						IClientFournisseurSaisie clientFournisseurSaisie = null;
						bool flag3 = this.TypeTiers == TypeTiersEnum.Fournisseur;
						if (flag3)
						{
							clientFournisseurSaisie = ClientFournisseurTransformation.ClientFournisseurUIVersFournisseur(base.UpdatingEntity);
						}
						else
						{
							bool flag4 = this.TypeTiers == TypeTiersEnum.Client;
							if (flag4)
							{
								clientFournisseurSaisie = ClientFournisseurTransformation.ClientFournisseurUIVersClient(base.UpdatingEntity);
							}
						}
						AdresseLivraison adresseLivraison = AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(clientFournisseurSaisie);
						// Delivery settings, contacts and schedules are copied from the current
						// address before Clear discards it. The lists are appended with AddRange
						// rather than reassigned.
						AdresseLivraison entity = this.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Entity;
						adresseLivraison.Consignes = entity.Consignes;
						adresseLivraison.EmballageParDefautId = entity.EmballageParDefautId;
						adresseLivraison.JoursSemaine.AddRange(entity.JoursSemaine);
						adresseLivraison.Remarques = entity.Remarques;
						adresseLivraison.TransporteurId = entity.TransporteurId;
						adresseLivraison.TypeFacturationPortId = entity.TypeFacturationPortId;
						adresseLivraison.GLNLivraison = entity.GLNLivraison;
						adresseLivraison.Emails.AddRange(entity.Emails);
						adresseLivraison.Telephones.AddRange(entity.Telephones);
						// After this step the list holds exactly one address, which is then
						// flagged as the default.
						this.ListeAdressesLivraisons.AdressesLivraisons.Clear();
						this.ListeAdressesLivraisons.AdressesLivraisons.AddEntityWithoutMove(adresseLivraison);
						this.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Entity.AdresseParDefaut = true;
						this.AdresseLivraisonRightType = RightType.Write;
						this.AdresseFacturante = true;
					}
					else
					{
						this.LivrerAAdresseFact = GestionMultiAdressesEnum.AutorisationCreationAdresseLivraison;
					}
					// Runs for both Yes and No answers. It closes the view edit only when this
					// handler opened it.
					bool flag5 = flag;
					if (flag5)
					{
						base.EndEdit();
					}
				}
			}
		}
		/// <summary>
		/// Only a true value has any effect, and false or null is ignored. For clients, EDI
		/// information is fetched first. NePasMontrerDansLesListes is then set to the negation of
		/// the value, which is false in this branch.
		/// </summary>
		private static void InutilisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, bool?> e)
		{
			bool? currentValue = e.CurrentValue;
			if (currentValue.HasValue && currentValue.Value)
			{
				if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
				{
					ClientFournisseurUIView.RecupererInformationEDI(e.EntityView);
				}
				e.EntityView.NePasMontrerDansLesListes = !currentValue.Value;
			}
		}
		private static void CodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, string> e)
		{
			ClientFournisseurUIView.MettreAJourCompteComptable(e.EntityView);
		}
		/// <summary>
		/// Returns without changes when the code is empty, InformationsComptables is null, the
		/// family id is empty, or the family lookup fails or returns no value. Otherwise the
		/// account is the radical followed by the code: a radical of "411" and a code of "DUP" give
		/// "411DUP". Clients use RadicalCpteClient, and every other type uses
		/// RadicalCpteFournisseur.
		/// </summary>
		private static void MettreAJourCompteComptable(ClientFournisseurUIView clientFournisseurUIView)
		{
			bool flag = false;
			if (string.IsNullOrEmpty(clientFournisseurUIView.Code) || clientFournisseurUIView.InformationsComptables == null || GuidHelper.IsNullOrEmpty(clientFournisseurUIView.FamilleTiersId))
			{
				return;
			}
			FamTiersUIService famTiersUIService = ((IObjectProvider)clientFournisseurUIView.Module).InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription);
			BusinessResult<FamilleTiers> resultat = famTiersUIService.DonnerElement(clientFournisseurUIView.FamilleTiersId);
			if (!clientFournisseurUIView.CheckBusinessResult(resultat) || resultat.Value == null)
			{
				return;
			}
			if (!clientFournisseurUIView.InformationsComptables.IsEditing)
			{
				clientFournisseurUIView.InformationsComptables.BeginEdit();
				flag = true;
			}
			if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
			{
				clientFournisseurUIView.InformationsComptables.CompteComptable = resultat.Value.RadicalCpteClient + clientFournisseurUIView.Code;
			}
			else
			{
				clientFournisseurUIView.InformationsComptables.CompteComptable = resultat.Value.RadicalCpteFournisseur + clientFournisseurUIView.Code;
			}
			if (flag)
			{
				clientFournisseurUIView.InformationsComptables.EndEdit();
			}
		}
		/// <summary>
		/// A non-empty id forces NePasMontrerDansLesListes to true. Clearing the id leaves the flag
		/// as it was.
		/// </summary>
		private static void ComiteEntrepriseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, Guid?> e)
		{
			bool flag = !GuidHelper.IsNullOrEmpty(e.CurrentValue);
			if (flag)
			{
				e.EntityView.NePasMontrerDansLesListes = true;
			}
		}
		/// <summary>
		/// RecupererInformationFacturation runs before InformationsFacturation is read, and the new
		/// bank account's country defaults to the billing tax country.
		/// </summary>
		private void CompteBancaireUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CompteBancaireUI, CompteBancaireUIView> e)
		{
			ClientFournisseurUIView.RecupererInformationFacturation(this);
			e.NewEntity.CompteBancaireCFGIP.Pays = this.InformationsFacturation.PaysTaxationId;
		}
		/// <summary>
		/// Any change to the comment text marks CommentaireModifie as true. Nothing in this handler
		/// resets it.
		/// </summary>
		private void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BlocNotesUI, BlocNotesUIView, string> e)
		{
			this.CommentaireModifie = new bool?(true);
		}
	}
}
