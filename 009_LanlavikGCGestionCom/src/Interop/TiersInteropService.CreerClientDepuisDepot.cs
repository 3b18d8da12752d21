// Missing from the first commit (TiersInteropService is partial; its depot-to-role switch calls these):
// the client and supplier creation from a depot, written as the file's other roles are, with the
// client/supplier builders of MigrationDepotRules (013) and the role services of part 010.
using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Interop
{
  public partial class TiersInteropService
  {
    /// <summary>
    ///  Création d'un client depuis le dépôt.
    /// </summary>
    private BusinessResult CreerClientDepuisDepot(Depot depot, RolesTiers roles)
    {
      BusinessResult br = new BusinessResult();
      String typeClient = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersClient");
      if (!roles.EstClient)
      {
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeClient) == MessageBoxResult.No)
        {
          return br;
        }
        String paysCourant = UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante;
        if (ExisteDejaTiersNET(roles))
        {
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueClient(ObtenirInfosTiersDepuisDepot(depot), paysCourant, TypeDenomination.PersonnePhysique));
        }
        else
        {
          TiersDataProvider tiersDataProvider = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
          BusinessResult<ClientSaisie> resultClientFinal = MigrationDepotRules.DonnerClientDepuisDepot(depot, paysCourant, tiersDataProvider.ParamGenTiersUIService.DonnerElement, tiersDataProvider.FamilleUIService.DonnerElement, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe, tiersDataProvider.RepresentantUIService.DonnerElement);
          br.Merge(resultClientFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultClientFinal.Value.PersonnePhysique.Coordonnees != null)
          {
            resultClientFinal.Value.PersonnePhysique.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          br.Merge(ServiceProviderHelper<IClientService>.Instance.SauverClient(resultClientFinal.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral));
        }
        if (br.IsSuccess)
        {
          InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ClientUIService.InvaliderCache();
          TiersInteropServiceProxy.Instance.SauverClient(depot.Id);
        }
      }

      if (br.IsSuccess)
      {
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieClientFormProxy>.Instance, depot.Id, typeClient, "GestionCom.Tiers.SaisieClientForm.Titre"));
      }
      return br;
    }

    /// <summary>
    ///  Création d'un fournisseur depuis le dépôt.
    /// </summary>
    private BusinessResult CreerFournisseurDepuisDepot(Depot depot, RolesTiers roles)
    {
      BusinessResult br = new BusinessResult();
      String typeFournisseur = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersFournisseur");
      if (!roles.EstFournisseur)
      {
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeFournisseur) == MessageBoxResult.No)
        {
          return br;
        }
        String paysCourant = UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante;
        if (ExisteDejaTiersNET(roles))
        {
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueFournisseur(ObtenirInfosTiersDepuisDepot(depot), paysCourant, TypeDenomination.PersonnePhysique));
        }
        else
        {
          TiersDataProvider tiersDataProvider = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
          BusinessResult<FournisseurSaisie> resultFournisseurFinal = MigrationDepotRules.DonnerFournisseurDepuisDepot(depot, paysCourant, tiersDataProvider.ParamGenTiersUIService.DonnerElement, tiersDataProvider.FamilleUIService.DonnerElement, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe, tiersDataProvider.RepresentantUIService.DonnerElement);
          br.Merge(resultFournisseurFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultFournisseurFinal.Value.PersonnePhysique.Coordonnees != null)
          {
            resultFournisseurFinal.Value.PersonnePhysique.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          br.Merge(ServiceProviderHelper<IFournisseurService>.Instance.SauverFournisseur(resultFournisseurFinal.Value));
        }
        if (br.IsSuccess)
        {
          InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).FournisseurUIService.InvaliderCache();
          TiersInteropServiceProxy.Instance.SauverFournisseur(depot.Id);
        }
      }

      if (br.IsSuccess)
      {
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieFournisseurFormProxy>.Instance, depot.Id, typeFournisseur, "GestionCom.Tiers.SaisieFournisseurForm.Titre"));
      }
      return br;
    }
  }
}
