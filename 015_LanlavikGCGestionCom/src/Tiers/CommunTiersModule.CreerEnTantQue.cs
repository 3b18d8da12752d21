// Missing from the first commit, written from their callers (the role commands of CommunTiersModule, whose descriptors
// name these handlers) and from the client, supplier and depot handlers beside them: the third party takes the role of
// collaborator, representative, fiscal representative, carrier or seller through IGestionRolesTiersService, once the
// user agrees, then the entry of that role is offered; as for the depot, the flag, refresh, list invalidation and save
// run only when the role is newly added.
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public partial class CommunTiersModule
	{
		/// <summary>
		/// Execution de CreerEnTantQueCollaborateurCommand
		/// </summary>
		private static void CreerEnTantQueCollaborateurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			CreerEnTantQueRole(e, "GestionCom.Tiers.SaisieTiers.TypeTiersCollaborateur", "GestionCom.Tiers.SaisieCollaborateursForm.Titre",
				roles => roles.EstCollaborateur, roles => roles.EstCollaborateur = true,
				infos => ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueCollaborateur(infos),
				module => module.InstanceFor<CollaborateurGCUIService>().InvaliderListe(),
				id => TiersInteropServiceProxy.Instance.SauverCollaborateur(id),
				UIFormProxy<SaisieCollaborateursFormProxy>.Instance);
		}

		/// <summary>
		/// Execution de CreerEnTantQueRepresentantCommand
		/// </summary>
		private static void CreerEnTantQueRepresentantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			CreerEnTantQueRole(e, "GestionCom.Tiers.SaisieTiers.TypeTiersRepresentant", "GestionCom.Tiers.SaisieRepresentantsForm.Titre",
				roles => roles.EstRepresentant, roles => roles.EstRepresentant = true,
				infos => ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueRepresentant(infos),
				module => module.InstanceFor<RepresentantUIService>().InvaliderListe(),
				id => TiersInteropServiceProxy.Instance.SauverRepresentant(id),
				UIFormProxy<SaisieRepresentantsFormProxy>.Instance);
		}

		/// <summary>
		/// Execution de CreerEnTantQueRepresentantFiscalCommand
		/// </summary>
		private static void CreerEnTantQueRepresentantFiscalCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			CreerEnTantQueRole(e, "GestionCom.Tiers.SaisieTiers.TypeTiersRepresentantFiscal", "GestionCom.Tiers.SaisieRepresentantsFiscauxForm.Titre",
				roles => roles.EstRepresentantFiscal, roles => roles.EstRepresentantFiscal = true,
				infos => ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueRepresentantFiscal(infos),
				module => module.InstanceFor<RepreFiscUIService>().InvaliderListe(),
				id => TiersInteropServiceProxy.Instance.SauverRepresentantFiscal(id),
				UIFormProxy<SaisieRepresentantsFiscauxFormProxy>.Instance);
		}

		/// <summary>
		/// Execution de CreerEnTantQueTransporteurCommand
		/// </summary>
		private static void CreerEnTantQueTransporteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			CreerEnTantQueRole(e, "GestionCom.Tiers.SaisieTiers.TypeTiersTransporteur", "GestionCom.Tiers.SaisieTransporteurForm.Titre",
				roles => roles.EstTransporteur, roles => roles.EstTransporteur = true,
				infos => ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueTransporteur(infos),
				module => module.InstanceFor<TransporteurUIService>().InvaliderListe(),
				id => TiersInteropServiceProxy.Instance.SauverTransporteur(id),
				UIFormProxy<SaisieTransporteurFormProxy>.Instance);
		}

		/// <summary>
		/// Execution de CreerEnTantQueVendeurCommand
		/// </summary>
		private static void CreerEnTantQueVendeurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CommunTiersModule> e)
		{
			CreerEnTantQueRole(e, "GestionCom.Tiers.SaisieTiers.TypeTiersVendeur", "GestionCom.Tiers.SaisieVendeursForm.Titre",
				roles => roles.EstVendeur, roles => roles.EstVendeur = true,
				infos => ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueVendeur(infos),
				module => module.InstanceFor<VendeurUIService>().InvaliderListe(),
				id => TiersInteropServiceProxy.Instance.SauverVendeur(id),
				UIFormProxy<SaisieVendeursFormProxy>.Instance);
		}

		/// <summary>
		/// Gives the current third party a role: asks the user, adds the role through the service (an error ends the
		/// command), sets its flag, refreshes the owner view, invalidates the role's list and saves it to the native side;
		/// then offers to open the role's entry, unless it is showing already (the user is then told to close it).
		/// </summary>
		private static void CreerEnTantQueRole(ViewCommandExecutedEventArgs<CommunTiersModule> e, string cleTypeTiers, string cleTitreFenetre,
			Func<RolesTiers, bool> aLeRole, Action<RolesTiers> donnerLeRole, Func<InfosTiersGC, BusinessResult> ajouterRole,
			Action<CommunTiersModule> invaliderListe, Action<Guid> sauverInterop, UIFormProxyBase proxySaisie)
		{
			InfosTiersGC infosTiersCourant = e.EntityView.ModuleOwner.ObtenirInfosTiersCourant();
			String typeTiers = ApplicationResources.Instance.GetString(cleTypeTiers);

			if (!aLeRole(infosTiersCourant.GestionRolesTiers))
			{
				if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers",
					MessageBoxButton.YesNo, typeTiers) == MessageBoxResult.No)
				{
					return;
				}

				var brAjout = ajouterRole(infosTiersCourant);
				e.EntityView.CheckBusinessResult(brAjout);
				if (!brAjout.IsSuccess)
				{
					return;
				}

				donnerLeRole(infosTiersCourant.GestionRolesTiers);
				e.EntityView.ModuleOwner.RefraichirViewCourante();
				invaliderListe(e.EntityView);
				sauverInterop(infosTiersCourant.Id);
			}

			if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionOuvertureSaisieTiers",
				MessageBoxButton.YesNo, typeTiers) == MessageBoxResult.Yes)
			{
				if (proxySaisie.HasInstance() && UIManager.Instance.IsShowing(proxySaisie.GetInstance() as UIFormBase))
				{
					String nomSaisieTiers = ApplicationResources.Instance.GetString(cleTitreFenetre);
					e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.GestionRolesTiers.FermerFenetreTiers,
						BusinessErrorResGestionCom.GestionRolesTiers.FermerFenetreTiers, nomSaisieTiers);
				}
				else
				{
					proxySaisie.Show(infosTiersCourant.Id);
				}
			}
		}
	}
}
