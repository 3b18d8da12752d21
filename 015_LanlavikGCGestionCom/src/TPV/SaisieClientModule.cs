/*
 * Module behind the client entry form. On construction it subscribes to save and default-value
 * events, adds a new item to its manager and configures a touch lookup of communes. A save builds
 * a natural person from the client's name and obtains a code and an accounting account for it. It
 * then converts the entity to a ClientSaisie, saves it, and streams the delivery addresses after
 * serializing them. Each step runs only if every result merged so far is a success. The commune
 * lookup starts from the filter the form fills in ParamsLookupAdrFactCpVille, and a single
 * selection writes the postal code and city into the billing address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV.SaisieClient;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Touch;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class SaisieClientModule :
        UIItemModule<ClientUI, SaisieClient.ClientUIView>
    {
        /// <summary>
        /// Helper for the commune lookup. It is created once per module and its selection is
        /// cleared after each use.
        /// </summary>
        internal LookupHelper _LkHelper;
        /// <summary>
        /// Last city and postal code handled by a query or a lookup selection. The form compares
        /// against them to avoid repeating a query for unchanged text.
        /// </summary>
        internal string _VilleFactSauvegarde;
        internal string _CodePostalFactSauvegarde;

        public SaisieClientModule()
        {
            // The default-value handler is attached through ClientView.ClientViewInstance, which
            // is reached through the type rather than through this module.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            SaisieClient.ClientView.ClientViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<Tiers.Client, SaisieClient.ClientView>>(ClientViewInstance_SetDefaultValues);
            this.Manager.Add();

            _LkHelper = LookupHelper.CreateHelper();
            // Selects which lookup kind is shown and displays it with the touch presenter.
            _LkHelper.KindId = "GC.GestionCom.CommunesTPV";
            _LkHelper.SetPresenter(UITouchPresenter.Instance);

            ParamsLookupAdrFactCpVille = new CommuneLookupFilter();
            // The Initialize handler is registered for this helper only, so it seeds just this
            // module's commune lookup.
            CommuneLookupModule.LookupEvents[_LkHelper].Initialize += LookupCommunesAdrFact_Initialize;

            // The handler is attached through AdressePostaleView.PaysProperty, which is reached
            // through the type. It copies each new country value onto the current client's
            // PaysTxId.
            AdressePostaleView.PaysProperty.Changed += PaysProperty_Changed;
        }

        private void PaysProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AdressePostale, AdressePostaleView, String> e)
        {
            CurrentItem.Client.PaysTxId = e.CurrentValue;
        }

        /// <summary>
        /// Filter the form fills before the lookup opens. A null field in it means "no restriction
        /// on that field".
        /// </summary>
        internal CommuneLookupFilter ParamsLookupAdrFactCpVille { get; set; }

        private void LookupCommunesAdrFact_Initialize(object sender, InitializeLookupModuleEventArgs<CommuneLookupFilter> e)
        {
            e.Params.Ville = this.ParamsLookupAdrFactCpVille.Ville;
            e.Params.CP = this.ParamsLookupAdrFactCpVille.CP;
            // The country comes from the billing address, with an empty string in place of null.
            if (CurrentItem.Client.AdrFact.Pays != null)
            {
                e.Params.Pays = CurrentItem.Client.AdrFact.Pays;
            }
            else
            {
                e.Params.Pays = string.Empty;
            }
        }

        /// <summary>
        /// Fills a newly created client. It loads the general third-party parameters and, if they
        /// loaded and are not null, the default client family. A failure of either throws through
        /// ThrowBusinessResult before any initialization. The client is then initialized twice:
        /// first with base values, then with the parameters and the family.
        /// </summary>
        private void ClientViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Tiers.Client, SaisieClient.ClientView> e)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult<ParamGenTiers> brdParam = this.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            br.Merge(brdParam);
            if (e.EntityView.CheckBusinessResult(br) && brdParam.Value != null)
            {
                BusinessResult brdFamille;
                FamilleTiers family = this.InstanceFor<Lanlavik.GC.GestionCom.Tiers.FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(brdParam.Value.FamilleParDefautClientId.Value, out brdFamille);
                br.Merge(brdFamille);
                e.EntityView.ThrowBusinessResult(br);
                ClientRules.Initialisation(e.NewEntity);
                ClientRules.Initialisation(e.NewEntity, brdParam.Value, family);
            }
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult result = new BusinessResult();

            // The natural person carries only the usage name and the billing first name; the
            // service uses it with the code and family to produce the code and account data.
            PersonnePhysique pp = new PersonnePhysique();
            pp.Description = new PersonnePhysiqueDescription
            {
                NomUsage = this.CurrentEntity.Client.Nom,
            };
            pp.Prenom = this.CurrentEntity.Client.AdrFact.Prenom;

            var donneesRetourClientFournisseur = ServiceProviderHelper<IClientService>.Instance.GererCodeClientEtCompteComptable(pp, this.CurrentEntity.Client.Code, this.CurrentEntity.Client.FamilleTiersId, null);
            result.Merge(donneesRetourClientFournisseur);
            if (CheckBusinessResult(result))
            {
                // When the service returns no data, the remaining steps are skipped and Success
                // reflects only the results merged so far.
                if (donneesRetourClientFournisseur.Value != null)
                {
                    var brFamille = InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(CurrentEntity.Client.FamilleTiersId);
                    result.Merge(brFamille);

                    if (CheckBusinessResult(result) && brFamille.Value != null)
                    {
                        // The representative lookup is passed as a method group, so the conversion
                        // resolves representatives itself.
                        ClientSaisie clientSaisie = ClientFournisseurTransformation.ClientVersClientSaisie(this.CurrentEntity.Client, brFamille.Value, donneesRetourClientFournisseur.Value, CurrentItem.TitreId,
                                                                                                           InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).DonnerElement);

                        result.Merge(ServiceProviderHelper<IClientService>.Instance.SauverClient(clientSaisie, Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral));
                        if (CheckBusinessResult(result))
                        {
                            var adressesStreamParameters = new AdressesLivraisonStreamParameters();
                            using (MemoryStream clientEntryStream = new MemoryStream())
                            {
                                // Delivery addresses are sent as a serialized stream rather than
                                // inside ClientSaisie.
                                DataContractSerializer stockEntrySerializer = new DataContractSerializer(typeof(List<AdresseLivraison>));
                                stockEntrySerializer.WriteObject(clientEntryStream, clientSaisie.AdressesLivraison);

                                // Rewinds after writing so the streaming service reads from the
                                // first byte.
                                clientEntryStream.Position = 0;

                                adressesStreamParameters.InStream = clientEntryStream;
                                adressesStreamParameters.TiersId = clientSaisie.Id;
                                adressesStreamParameters.TypeTiers = TypeTiersEnum.Client;

                                var resultStreaming = ServiceProviderHelper<IAdresseLivraisonStreamingService>.Instance.SauverAdressesLivraisons(adressesStreamParameters);
                                result.Merge(resultStreaming.Br);
                            }

                            if (CheckBusinessResult(result))
                            {
                                // Runs only after the stream save succeeds. It notifies interop,
                                // drops the cached client list, and copies the saved Id back onto
                                // the entity.
                                TiersInteropServiceProxy.Instance.SauverClient(clientSaisie.Id);
                                this.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).InvaliderCache();

                                this.CurrentItem.Entity.Client.Id = clientSaisie.Id;
                                string s_libelleTitre = string.Empty;
                                // A missing title or a failed title read leaves the label empty,
                                // and the full name is built without it.
                                if (!GuidHelper.IsNullOrEmpty(this.CurrentItem.TitreId))
                                {
                                    BusinessResult<Titre> r_libelleTitre = InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre { Id = CurrentItem.TitreId } );
                                    if (CheckBusinessResult(r_libelleTitre) && r_libelleTitre.Value != null)
                                    {
                                        s_libelleTitre = r_libelleTitre.Value.Libelle;
                                    }
                                }
                                this.CurrentItem.Entity.Client.NomComplet = ClientRules.DonnerNomComplet(this.CurrentItem.Entity.Client, s_libelleTitre);
                            }
                        }
                    }
                }
            }
            // The event's Success is taken from the merged result, and CheckBusinessResult then
            // reports any errors that were collected.
            e.Success = result.IsSuccess;
            CheckBusinessResult(result);
        }

        public void SaisieDepuisTicket(Tiers.Client clt)
        {
            // Replaces the whole client on the current entity.
            CurrentEntity.Client = clt;
        }

        public ViewCommand OuvertureLookupCommand
        {
            get
            {
                return GetValue(OuvertureLookupCommandProperty);
            }
        }

        /// <summary>
        /// Command exposed to the view; executing it opens the commune lookup on the module it
        /// belongs to.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientModule> OuvertureLookupCommandProperty = new ViewCommandProperty<SaisieClientModule>(
            "OuvertureLookupCommand",
            OuvertureLookupCommandProperty_Execute);

        private static void OuvertureLookupCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieClientModule> e)
        {
            e.EntityView.OuvertureLookupCommune();
        }

        public void OuvertureLookupCommune()
        {
            // Only a selection of exactly one non-null id is handled. An empty or multiple
            // selection leaves the address unchanged, and the selected keys are not cleared.
            IList ids = _LkHelper.Show();
            if (ids.Count == 1 && ids[0] != null)
            {
                City city = null;
                BusinessResult<City> r_city = InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetCity(new LocationFilter() { CityId = ids[0].ToString() });
                if (r_city.IsSuccess && r_city.Value != null)
                {
                    city = r_city.Value;
                }
                // Throws on a failed city read, so a failed read never reaches the address update.
                ThrowBusinessResult(r_city);

                if (city != null)
                {
                    // Writes only when the city differs from the saved pair. The saved pair is
                    // updated so the form's focus handlers do not query again for the values just
                    // written.
                    if (_CodePostalFactSauvegarde != city.PostalCode || _VilleFactSauvegarde != city.Name)
                    {
                        this.CurrentItem.Client.AdrFact.BeginEdit();

                        this.CurrentItem.Client.AdrFact.CodePostal = city.PostalCode;
                        this.CurrentItem.Client.AdrFact.Ville = city.Name;

                        this._CodePostalFactSauvegarde = city.PostalCode;
                        this._VilleFactSauvegarde = city.Name;
                    }
                    
                }

                // Clears the selection so the next Show starts with no preselected commune.
                this._LkHelper.SelectedKeys.Clear();
            }
            
        }
    }
}
