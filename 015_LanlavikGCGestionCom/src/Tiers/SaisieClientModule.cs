/*
 * Drives the client entry screen: it loads a client by code or by id, or steps to the first,
 * previous, next or last client through the client service. Each loaded client is turned into a
 * ClientFournisseurUI using the filtered sales taxes, and the client cache receives its id, name
 * and code. The payment mode and delay decide whether the direct-debit mandate menu entry is
 * shown. The navigation loaders set EnChargement while they run, so that assigning
 * ClientFournisseurId updates the bound property without ClientFournisseurIdProperty_Changed
 * loading the same client a second time. Saving writes the client, then the comment, then the
 * delivery addresses as a serialized stream, and finally clears the cache. Deletion first checks
 * that no related window is showing and that the interop check allows it.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common.Droits;
using Lanlavik.ComponentModel;
using System;
using System.Runtime.Serialization;
using System.IO;
using System.Windows;
using Lanlavik.Data.Documents;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.OutilsBureautique.Excel;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UIFacturation;
using Lanlavik.GC.Common.UIInterfaces;
using Lanlavik.GC.Common.UIPersistence;
using Lanlavik.GC.Common.UITiers;
using Lanlavik.GC.Framework;
using Lanlavik.AvecOutils.Controles;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.MethodesReglements;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.EDI;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using Lanlavik.GC.GestionCom.Tarifs;
using Lanlavik.GC.GestionCom.Tiers.SaisieCompta;
using Lanlavik.GC.GestionCom.UIServices;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.UIFacturation;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Rules;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common.Popups;
using Lanlavik.GC.GestionCom.Balance.CalculsBalance.Implementation.VuesDenormalisees;
using Lanlavik.GC.GestionCom.Balance.CalculsBalance.Implementation;
using GestionCom;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.UIEntities;
using CFGIPService=Lanlavik.CFGIP.General.UIServices;
using Point = System.Windows.Point;
using Lanlavik.GC.Client;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Description de SaisieClientModule.
    /// </summary>
    public class SaisieClientModule : SaisieClientFournisseurModuleBase
    {
        #region déclarations

        /// <summary>
        /// Defaults to Guid.Empty. A change runs ClientFournisseurIdProperty_Changed, which loads
        /// the client only when EnChargement is false and the new id is not empty.
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientModule, System.Guid> ClientFournisseurIdProperty = new ViewValueProperty<SaisieClientModule, System.Guid>("ClientFournisseurId", System.Guid.Empty);
        public static readonly ViewValueProperty<SaisieClientModule, Visibility> NePasAfficherNavigateurProperty = new ViewValueProperty<SaisieClientModule, Visibility>("NePasAfficherNavigateur");
        public static readonly ViewValueProperty<SaisieClientModule, Visibility> NePasAfficherContextMenuProperty = new ViewValueProperty<SaisieClientModule, Visibility>("NePasAfficherContextMenu");
        /// <summary>
        /// Setting a non-empty code either loads the matching client or starts a new client
        /// carrying that code (see ClientFournisseurCodeProperty_Changed).
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientModule, string> ClientFournisseurCodeProperty = new ViewValueProperty<SaisieClientModule, string>("ClientFournisseurCode");
        /// <summary>
        /// The three commands are static and pass straight to list methods on the module in the
        /// event args. Only the Excel export has a CanExecute handler; the other two are always
        /// offered.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientModule> ImprimerCommandProperty = new ViewCommandProperty<SaisieClientModule>("ImprimerCommand", ImprimerCommandProperty_Execute);
        public static readonly ViewCommandProperty<SaisieClientModule> ExportExcelCommandProperty = new ViewCommandProperty<SaisieClientModule>("ExportExcelCommand", ExportExcelCommandProperty_Execute, ExportExcelCommandProperty_CanExecute);
        public static readonly ViewCommandProperty<SaisieClientModule> ExportPressePapiersCommandProperty = new ViewCommandProperty<SaisieClientModule>("ExportPressePapiersCommand", ExportPressePapiersCommandProperty_Execute);
        /// <summary>
        /// The four rights codes follow one pattern. When EstLogicielCuve is true, all four return
        /// the same GeneralCV parameters code; otherwise each returns its own client create,
        /// modify, delete or consult code.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ClientsCreation;
            }
        }
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ClientsModification;
            }
        }
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ClientsSuppression;
            }
        }
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres : IdentifiantsFonctionnalites.General.ClientsConsultation;
            }
        }

        #endregion déclarations

        #region Constructeur

        /// <summary>
        /// The handlers are attached to the static view properties and to the shared
        /// ClientFournisseurUIView instance. This connects code and id input to loading, new-item
        /// defaults to resetting the screen, and payment mode or delay edits to the mandate menu
        /// visibility.
        /// </summary>
        public SaisieClientModule()
        {
            ClientFournisseurIdProperty.Changed += ClientFournisseurIdProperty_Changed;
            ClientFournisseurCodeProperty.Changed += ClientFournisseurCodeProperty_Changed;
            ClientFournisseurUIView.ClientFournisseurUIViewInstance.SetDefaultValues += ClientFournisseurUIViewInstance_SetDefaultValues;
            InformationsFacturationView.ModeReglementProperty.Changed += ModeReglementProperty_Changed;
            InformationsFacturationView.DelaiReglementProperty.Changed += DelaiReglementProperty_Changed;
        }

        #endregion constructeur

        #region Propriétés

        /// <summary>
        /// Identifies the stored window state as belonging to the client entry window.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre
                {
                    FenetreId = CommonCst.Fenetre.SaisieClient,
                };
            }
        }

        /// <summary>
        /// Chargement du client à partir de son code, ou création d'un nouveau client avec ce code
        /// </summary>
        void ClientFournisseurCodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ClientFournisseurUI>, SaisieClientModule, string> e)
        {

            // A null or empty code does nothing, so clearing the code field neither loads a client
            // nor adds a new one.
            if (!string.IsNullOrEmpty(e.CurrentValue))
            {
                var brChargerPar = ServiceProviderHelper<IClientService>.Instance.ChargerClientParCode(e.CurrentValue, InfosAChargerClientEnum.ClientFournisseurCoordEntrepriseReglementEchG);
                if (CheckBusinessResult(brChargerPar))
                {
                    // A found client with a non-empty id is not loaded here. Assigning
                    // ClientFournisseurId raises ClientFournisseurIdProperty_Changed, which does
                    // the full load, the tax lookup and the cache update.
                    if (brChargerPar.Value != null && brChargerPar.Value.Item1 != null && !brChargerPar.Value.Item1.Id.IsNullOrEmpty())
                    {
                        ClientFournisseurId = brChargerPar.Value.Item1.Id;
                    }
                    else
                    {
                        // When the code is unknown, a new item is added. The item is put into edit
                        // mode before Code is written, so the typed code becomes the new client's
                        // code. If the service call failed, CheckBusinessResult stops here and
                        // nothing is added.
                        this.Manager.Add();
                        if (!e.EntityView.CurrentItem.IsEditing)
                        {
                            e.EntityView.CurrentItem.BeginEdit();
                        }
                        e.EntityView.CurrentItem.Code = e.CurrentValue;
                    }
                }
            }
        }

        /// <summary>
        /// Both payment handlers ignore e.CurrentValue and read the current item's mode and delay
        /// together. A change to either one re-evaluates the mandate entry with the other field's
        /// present value.
        /// </summary>
        void ModeReglementProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<InformationsFacturation, InformationsFacturationView, string> e)
        {
            GererVisibiliteMandats(CurrentItem.InformationsFacturation.ModeReglement, CurrentItem.InformationsFacturation.DelaiReglement);
        }

        void DelaiReglementProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<InformationsFacturation, InformationsFacturationView, string> e)
        {
            GererVisibiliteMandats(CurrentItem.InformationsFacturation.ModeReglement, CurrentItem.InformationsFacturation.DelaiReglement);
        }

        /// <summary>
        /// Runs when a new client item gets its defaults. Because the id is reset to Guid.Empty,
        /// the id handler does not load anything. The screen returns to the FICHE section with
        /// focus on the code, and the contacts list is marked as not loaded so the next client's
        /// contacts are fetched.
        /// </summary>
        void ClientFournisseurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ClientFournisseurUI, ClientFournisseurUIView> e)
        {
            ClientFournisseurId = Guid.Empty;
            MenuTreeViewModule.SelectionnerElementParId(ClientFournisseurSectionEnum.FICHE.GetDataValue());
            MettreFocusSurCode();
            ModuleContacts.ListeContactsChargee = false;
        }

        void ClientFournisseurIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ClientFournisseurUI>, SaisieClientModule, Guid> e)
        {
            // Loading is skipped while a navigation loader runs, because those methods have
            // already built the item and only sync the id. It is also skipped for an empty id,
            // such as the reset done in the new-item defaults.
            if (!EnChargement && !e.CurrentValue.IsNullOrEmpty())
            {
                // One result gathers both the client load and the tax lookup, so each
                // CheckBusinessResult call sees every error collected so far.
                var result = new BusinessResult<ClientFournisseurUI>();

                var brChargerPar = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(e.CurrentValue, InfosAChargerClientEnum.ClientFournisseurCoordEntrepriseReglementEchG);
                result.Merge(brChargerPar);

                if (e.EntityView.CheckBusinessResult(result) && brChargerPar.Value != null)
                {
                    // Mandate visibility is computed from Item2, the returned mode and delay,
                    // before the taxes are fetched. It is therefore updated even if the tax lookup
                    // later fails.
                    GererVisibiliteMandats(brChargerPar.Value.Item2.ModeReglement, brChargerPar.Value.Item2.DelaiReglement);
                    // Only sales-document taxes of type TvaSuureHautOrigine are fetched; the
                    // transformation needs them to build the UI entity.
                    var taxes = InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Vente, TypeTaxeEnum.TvaSuureHautOrigine);
                    result.Merge(taxes);
                    if (e.EntityView.CheckBusinessResult(result))
                    {
                        result.Value = ClientFournisseurTransformation.ClientVersClientFournisseurUI(brChargerPar.Value.Item1, taxes.Value);
                        Manager.MoveCurrentTo(result.Value);

                        // mise à jour du cache client
                        var client = new Client { Id = result.Value.Id, Nom = result.Value.Nom, Code = result.Value.Code };
                        InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).AjouterElementDansLeCache(client);

                        //Mise à jour de l'ID du client avec les valeurs chargées pour éviter de recharger le client si son ID est changé
                        CurrentItem.SetValueWithoutEdit(ClientFournisseurUIView.IdProperty, e.CurrentValue);
                    }

                    // Runs whenever the client load succeeded, even if the taxes failed. Contacts
                    // are marked stale and reloaded at once only when the contacts section is the
                    // one selected.
                    ModuleContacts.ListeContactsChargee = false;
                    ChargerContactsSiSectionContactSelectionnee(sender, ClientFournisseurSection);
                }
            }
            // This check is outside the load block. Whenever the id changes while the
            // GESTIONCLIENT section is shown, including during navigation or a reset to empty, the
            // GRC relation flag is cleared.
            if ((ClientFournisseurSectionEnum.GESTIONCLIENT == ClientFournisseurSection) && CurrentItem != null)
            {
                CurrentItem.RelationGRCUIViewDejaCharge = false;
            }
        }

        /// <summary>
        /// Gere la visibilite de l'element de menu mandat de prélèvement en fonction des mode|delai de règlements.
        /// Mode Règlement exist et TypeRèglement égal à MandatPrélèvement
        /// Delai Règlement exist et TypeRèglement égal à prélèvement
        /// </summary>
        public void GererVisibiliteMandats(string modeReglement, string delaiReglement)
        {
            // The mandate entry is shown if either the mode or the delay indicates direct debit.
            // The mode is checked first, and a match skips the delay lookup.
            var prelevement = false;
            if (!string.IsNullOrEmpty(modeReglement))
            {
                var brModeReglementDonnerElement = InstanceFor<ModeReglementUIService>(ModeReglementUIService.DefaultDescription).DonnerElement(modeReglement);

                // A failed lookup or an unknown mode leaves prelevement false, so the delay alone
                // decides.
                if (CheckBusinessResult(brModeReglementDonnerElement))
                {
                    if (brModeReglementDonnerElement.Value != null && brModeReglementDonnerElement.Value.TypeReglement == ReglementCst.TypeReglementEnum.MandatPrelevement)
                        prelevement = true;
                }
            }

            if (!prelevement && !string.IsNullOrEmpty(delaiReglement))
            {
                var brDelaiReglementDonnerElement = InstanceFor<DelaiReglementUIService>(DelaiReglementUIService.DefaultDescription).DonnerElement(delaiReglement);

                // The delay type is compared to Prelevement without regard to case. For example,
                // no mode and a delay whose type is "PRELEVEMENT" still shows the entry.
                if (CheckBusinessResult(brDelaiReglementDonnerElement) && brDelaiReglementDonnerElement.Value != null
                                        && string.Equals(brDelaiReglementDonnerElement.Value.TypeReglement, CommonCst.TypeDelaiReglt.Prelevement, StringComparison.OrdinalIgnoreCase))
                {
                    prelevement = true;
                }
            }
            // Always called, so the entry is hidden again when a client with no direct-debit mode
            // or delay is loaded after one that had it.
            MenuTreeViewModule.AfficherOuMasquerElementParId(ClientFournisseurSectionEnum.MANDATPRELEVEMENT.GetDataValue(), prelevement);
        }

        /// <summary>
        /// Charge le premier client et l'ajoute dans le cache du ClientUIService.
        /// </summary>
        protected override BusinessResult<ClientFournisseurUI> ChargerPremierClientFournisseur()
        {
            try
            {
                // EnChargement stays true for the whole load so the ClientFournisseurId assignment
                // below does not reload the client. The finally block resets it even when a
                // service call throws.
                EnChargement = true;
                var result = new BusinessResult<ClientFournisseurUI>();

                BusinessResult<Tuple<ClientSaisie,InformationsRetourClientFournisseur>> brPremierClient = ServiceProviderHelper<IClientService>.Instance.ChargerPremierClient(InfosAChargerClientEnum.ClientFournisseurCoordEntrepriseReglementEchG);
                result.Merge(brPremierClient);

                // If the load failed or returned no value, the result is returned with no Value,
                // and the mandate entry and the id are left as they were.
                if (result.IsSuccess && brPremierClient.Value!=null)
                {
                    GererVisibiliteMandats(brPremierClient.Value.Item2.ModeReglement, brPremierClient.Value.Item2.DelaiReglement);

                    var brTaxesFiltrees = InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Vente, TypeTaxeEnum.TvaSuureHautOrigine);
                    result.Merge(brTaxesFiltrees);
                    if (result.IsSuccess)
                    {
                        result.Value = ClientFournisseurTransformation.ClientVersClientFournisseurUI(brPremierClient.Value.Item1, brTaxesFiltrees.Value);

                        // mise à jour du cache client
                        var client = new Client { Id = result.Value.Id, Nom = result.Value.Nom, Code = result.Value.Code };
                        InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).AjouterElementDansLeCache(client);

                        // Done last, after the cache update. The id handler sees EnChargement and
                        // only stores the value.
                        ClientFournisseurId = result.Value.Id;
                    }
                }
                return result;
            }
            finally
            {
                EnChargement = false;
            }
        }

        /// <summary>
        /// The current item's code is the pivot for the service. With no current item, the empty
        /// result is returned without calling the service.
        /// </summary>
        protected override BusinessResult<ClientFournisseurUI> ChargerClientFournisseurPrecedent()
        {
            try
            {
                EnChargement = true;
                var result = new BusinessResult<ClientFournisseurUI>();

                if (CurrentItem != null)
                {
                    var brClientPrecedent = ServiceProviderHelper<IClientService>.Instance.ChargerClientPrecedent(CurrentItem.Code, InfosAChargerClientEnum.ClientFournisseurCoordEntrepriseReglementEchG);
                    result.Merge(brClientPrecedent);

                    if (result.IsSuccess && brClientPrecedent.Value!=null)
                    {
                        GererVisibiliteMandats(brClientPrecedent.Value.Item2.ModeReglement, brClientPrecedent.Value.Item2.DelaiReglement);

                        var brTaxesFiltrees = InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Vente, TypeTaxeEnum.TvaSuureHautOrigine);
                        result.Merge(brTaxesFiltrees);
                        if (result.IsSuccess)
                        {
                            result.Value = ClientFournisseurTransformation.ClientVersClientFournisseurUI(brClientPrecedent.Value.Item1, brTaxesFiltrees.Value);

                            // mise à jour du cache client
                            var client = new Client { Id = result.Value.Id, Nom = result.Value.Nom, Code = result.Value.Code };
                            InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).AjouterElementDansLeCache(client);

                            ClientFournisseurId = result.Value.Id;
                        }
                    }
                }

                return result;
            }
            finally
            {
                EnChargement = false;
            }
        }

        /// <summary>
        /// This early return still runs the finally block, so EnChargement is reset on this path
        /// too.
        /// </summary>
        protected override BusinessResult<ClientFournisseurUI> ChargerClientFournisseurSuivant()
        {
            try
            {
                EnChargement = true;
                var result = new BusinessResult<ClientFournisseurUI>();
                if (CurrentItem == null)
                {
                    return result;
                }

                var brClientSuivant = ServiceProviderHelper<IClientService>.Instance.ChargerClientSuivant(CurrentItem.Code, InfosAChargerClientEnum.ClientFournisseurCoordEntrepriseReglementEchG);
                result.Merge(brClientSuivant);

                if (result.IsSuccess && brClientSuivant.Value!=null)
                {
                    GererVisibiliteMandats(brClientSuivant.Value.Item2.ModeReglement, brClientSuivant.Value.Item2.DelaiReglement);

                    var brTaxesFiltrees = InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Vente, TypeTaxeEnum.TvaSuureHautOrigine);
                    result.Merge(brTaxesFiltrees);
                    if (result.IsSuccess)
                    {
                        result.Value = ClientFournisseurTransformation.ClientVersClientFournisseurUI(brClientSuivant.Value.Item1, brTaxesFiltrees.Value);

                        // mise à jour du cache client
                        var client = new Client { Id = result.Value.Id, Nom = result.Value.Nom, Code = result.Value.Code };
                        InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).AjouterElementDansLeCache(client);

                        ClientFournisseurId = result.Value.Id;
                    }
                }

                return result;
            }
            finally
            {
                EnChargement = false;
            }
        }

        /// <summary>
        /// Same steps as the first-client loader, asking the service for the last client instead.
        /// </summary>
        protected override BusinessResult<ClientFournisseurUI> ChargerDernierClientFournisseur()
        {
            try
            {
                EnChargement = true;
                var result = new BusinessResult<ClientFournisseurUI>();

                var brDernierClient = ServiceProviderHelper<IClientService>.Instance.ChargerDernierClient(InfosAChargerClientEnum.ClientFournisseurCoordEntrepriseReglementEchG);
                result.Merge(brDernierClient);

                if (result.IsSuccess && brDernierClient.Value!=null)
                {
                    GererVisibiliteMandats(brDernierClient.Value.Item2.ModeReglement, brDernierClient.Value.Item2.DelaiReglement);

                    var brTaxesFiltrees = InstanceFor<TaxeUIService>(TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Vente, TypeTaxeEnum.TvaSuureHautOrigine);
                    result.Merge(brTaxesFiltrees);
                    if (result.IsSuccess)
                    {
                        result.Value = ClientFournisseurTransformation.ClientVersClientFournisseurUI(brDernierClient.Value.Item1, brTaxesFiltrees.Value);

                        // mise à jour du cache client
                        var client = new Client { Id = result.Value.Id, Nom = result.Value.Nom, Code = result.Value.Code };
                        InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).AjouterElementDansLeCache(client);

                        ClientFournisseurId = result.Value.Id;
                    }
                }

                return result;
            }
            finally
            {
                EnChargement = false;
            }
        }

        /// <summary>
        /// Saving runs in a fixed order: the client, then the comment, then the delivery addresses,
        /// then the cache. Any failure in an earlier step skips the later steps.
        /// </summary>
        protected override BusinessResult SauverClientFournisseurCourant()
        {
            var result = new BusinessResult();
            // The edited copy (UpdatingEntity) is converted. If the conversion gives null, nothing
            // is saved and an empty result is returned.
            var clientSaisie = ClientFournisseurTransformation.ClientFournisseurUIVersClient(CurrentItem.UpdatingEntity);

            if (clientSaisie != null)
            {
                // The id is read before saving and is used for the address existence check, the
                // address loading and the address stream.
                var clientId = ClientFournisseurUIRules.RecupererClientFournisseurId(CurrentItem);

                result = ServiceProviderHelper<IClientService>.Instance.SauverClient(clientSaisie, UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral);
                if (result.IsSuccess)
                {
                    // sauvegarder le commentaire
                    if (CurrentItem.CommentaireModifie.HasValue && CurrentItem.CommentaireModifie.Value)
                    {
                        // The comment is saved only when CommentaireModifie is explicitly true; a
                        // null value counts as unchanged.
                        result.Merge(ModuleTiersCommun.SauverCommentaire(clientSaisie.BlocNotes, ClientFournisseurUIRules.RecupererClientFournisseurId(CurrentItem)));
                    }

                    if (result.IsSuccess)
                    {
                        // Stays null when the client already carries delivery addresses. The
                        // condition further down treats null as a reason to send the address list.
                        BusinessResult<bool> brAdresseLivraisonExiste = null;
                        // sauvegarde des adresses de livraison
                        if (clientSaisie.AdressesLivraison == null || clientSaisie.AdressesLivraison.Count == 0)
                        {
                            // With no addresses in the entry, the server is asked whether this
                            // client already has any saved.
                            brAdresseLivraisonExiste = ServiceProviderHelper<IAdresseLivraisonService>.Instance.ExisterAdresseLivraison(clientId, true);
                            result.Merge(brAdresseLivraisonExiste);

                            // In multiple-address mode with nothing saved on the server, a first
                            // address is built from the billing address. The tier family's carrier
                            // and port billing type are then applied to it.
                            if (CheckBusinessResult(brAdresseLivraisonExiste) && !brAdresseLivraisonExiste.Value && clientSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.AdressesMultiples)
                            {
                                clientSaisie.AdressesLivraison.Add(AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(clientSaisie));
                                var brFamTiers = this.InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(clientSaisie.FamilleTiersId);
                                result.Merge(brFamTiers);
                                // A failed family lookup returns at once, so the addresses are not
                                // sent and the cache is not cleared.
                                if (!result.IsSuccess) return result;

                                if (brFamTiers.Value != null)
                                {
                                    // Both the carrier and the port billing type are copied as
                                    // soon as either one is set, so a family with only a carrier
                                    // also writes its empty port type.
                                    if (!brFamTiers.Value.TransporteurId.IsNullOrEmpty() || !brFamTiers.Value.TypeFacturationPort.IsNullOrEmpty())
                                    {
                                        foreach (var adresse in clientSaisie.AdressesLivraison)
                                        {
                                            adresse.TransporteurId = brFamTiers.Value.TransporteurId;
                                            adresse.TypeFacturationPortId = brFamTiers.Value.TypeFacturationPort;
                                        }
                                    }
                                }
                            }

                            // This may add the server's existing addresses to the list when the
                            // client's identity or contact details changed (see
                            // ModifierAdresseLivraison).
                            ModifierAdresseLivraison(result, clientSaisie, clientId, brAdresseLivraisonExiste);
                        }

                        // The list is sent when no server check was made, when the server had no
                        // address, or when the list is now non-empty. It is not sent only when the
                        // server has addresses and none were added, which leaves the stored ones
                        // untouched.
                        if (brAdresseLivraisonExiste == null
                            || !brAdresseLivraisonExiste.Value
                            || (clientSaisie.AdressesLivraison != null && clientSaisie.AdressesLivraison.Count > 0))
                        {
                            AlimenterGLNLivraisonSurAdresseLivraison(clientSaisie);
                            // In multiple-address mode the list is collapsed to one address built
                            // from the billing address. An existing single address is used as its
                            // template; otherwise a blank one is used. For example, three
                            // addresses become one address built from the blank template.
                            if (clientSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.AdressesMultiples)
                            {
                                var adresseLivraisonProforma = new AdresseLivraison();
                                if (clientSaisie.AdressesLivraison.Count == 1)
                                    adresseLivraisonProforma = clientSaisie.AdressesLivraison[0];
                                clientSaisie.AdressesLivraison.Clear();
                                clientSaisie.AdressesLivraison.Add(AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(clientSaisie, adresseLivraisonProforma));
                            }
                            if (!clientSaisie.AdressesLivraison.IsNullOrEmpty())
                            {
                                // The first address is marked as the default, whether it was built
                                // here or loaded.
                                clientSaisie.AdressesLivraison[0].AdresseParDefaut = true;
                            }
                            // The list is serialized with DataContractSerializer into memory and
                            // rewound to position 0 so the streaming service reads it from the
                            // start. The call is made inside the using block, before the stream is
                            // disposed.
                            var p = new AdressesLivraisonStreamParameters();
                            using (var stream = new System.IO.MemoryStream())
                            {
                                var cfgip = new DataContractSerializer(typeof(System.Collections.Generic.List<AdresseLivraison>));
                                cfgip.WriteObject(stream, clientSaisie.AdressesLivraison);
                                stream.Position = 0;
                                p.InStream = stream;
                                p.TiersId = clientId;
                                p.TypeTiers = TypeTiersEnum.Client;
                                var res = ServiceProviderHelper<IAdresseLivraisonStreamingService>.Instance.SauverAdressesLivraisons(p);
                                result.Merge(res.Br);
                            }
                        }

                        // On success the current item's code visibility is set, and the whole
                        // client cache is cleared, not just updated, because the name may have
                        // changed.
                        if (result.IsSuccess)
                        {
                            CurrentItem.VisibiliteCode = Lanlavik.Rights.RightType.E;

                            // invalider le cache de client (son nom a pu changer)
                            InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).InvaliderCache();
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// When EDI data has a delivery GLN, it overwrites the GLN of every delivery address.
        /// Otherwise the addresses keep their own values.
        /// </summary>
        private static void AlimenterGLNLivraisonSurAdresseLivraison(ClientSaisie clientSaisie)
        {
            if (clientSaisie.InformationsEDI != null && !string.IsNullOrEmpty(clientSaisie.InformationsEDI.GLNLivraison))
            {
                foreach (var adresseLivraison in clientSaisie.AdressesLivraison)
                {
                    adresseLivraison.GLNLivraison = clientSaisie.InformationsEDI.GLNLivraison;
                }
            }                                       
        }

        /// <summary>
        /// Adds the client's saved delivery addresses to clientSaisie when they need to follow a
        /// change in the client's identity. Errors are merged into br, so they reach the caller's
        /// result.
        /// </summary>
        private void ModifierAdresseLivraison(BusinessResult br, ClientSaisie clientSaisie, Guid clientId, BusinessResult<bool> brAdresseLivraisonExiste)
        {
            var modif = false;
            // Only the part that matches the denomination type is checked: the person's data for a
            // private person, otherwise the company entity. A change in its description or contact
            // details counts as a modification.
            if (CurrentItem.TypeDenomination == TypeDenomination.Personne)
            {
                modif = CurrentItem.PersonnePhysique != null && (CurrentItem.PersonnePhysique.Description.IsModified || CurrentItem.PersonnePhysique.Coordonnees.IsModified);
            }
            else
            {
                modif = CurrentItem.ClientFournisseurEntrepriseUI != null && CurrentItem.ClientFournisseurEntrepriseUI.Entreprise != null && (CurrentItem.ClientFournisseurEntrepriseUI.Entreprise.Description.IsModified || CurrentItem.ClientFournisseurEntrepriseUI.Entreprise.Coordonnees.IsModified);
            }

            // si les demonstration d'adresses multiples sur ecran ou sur document, et client modifié, on modifie sur la premiere adresse de livraison
            if (CheckBusinessResult(brAdresseLivraisonExiste) && brAdresseLivraisonExiste.Value && modif && clientSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.AdressesMultiples)
            {
                // recuperer les adresses de livraison au prealable
                var p = new AdressesLivraisonChargerParameters();
                p.TiersId = clientId;
                p.TypeTiers = TypeTiersEnum.Client;
                // The saved addresses come back as a stream together with a result; the result is
                // merged before the stream is read.
                var resAdresse = ServiceProviderHelper<IAdresseLivraisonStreamingService>.Instance.ChargerAdressesLivraisonsParTiersId(p);
                br.Merge(resAdresse.Br);
                // On failure the method returns without touching the address list.
                if (!base.CheckBusinessResult(br))
                {
                    return;
                }
                var cfgip = new DataContractSerializer(typeof(System.Collections.Generic.List<AdresseLivraison>));
                // This reads the same List<AdresseLivraison> form that the save writes. The
                // appended addresses make the list non-empty, so the save sends it; with exactly
                // one address it becomes the template when the list is collapsed.
                var adrsesDuClient = (System.Collections.Generic.List<AdresseLivraison>)cfgip.ReadObject(resAdresse.Stream);
                clientSaisie.AdressesLivraison.AddRange(adrsesDuClient);
            }
        }

        /// <summary>
        /// Supprimer le clientCourant
        /// </summary>
        protected override BusinessResult SupprimerClientFournisseurCourant(bool suppressionPhysique)
        {
            var result = new BusinessResult();
            // br.Value is set only by the interop check. When the code is blank or a window check
            // fails, that check is not made, and the deletion below does not run.
            var br = new BusinessResult<bool>();

            if (!string.IsNullOrWhiteSpace(base.CurrentEntity.Code))
            {
                // Verifier si les fenetres de travaux client sont ouvertes
                if (UIFormProxy<TravauxClientFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<TravauxClientFormProxy>.Instance.GetInstance() as TravauxClientForm))
                    br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstTravauxClientFournisseurOuvert, BusinessErrorResGestionCom.ClientFournisseur.EstTravauxClientOuvert);
                if ((UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.GetInstance() as SaisieCampagneCommunicationForm))
                    || (UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.GetInstance() as SaisieListeCampagneCommunicationForm)))
                    br.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.EstCampagneCommunicationOuvert, BusinessErrorResGestionCom.CampagneCommunication.EstCampagneCommunicationOuvert);
                if (UIFormProxy<SaisieTableauBordGRCPlanningClientFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieTableauBordGRCPlanningClientFormProxy>.Instance.GetInstance() as SaisieTableauBordGRCPlanningClientForm))
                    br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstTravauxRelationsClientFournisseurOuvert, BusinessErrorResGestionCom.ClientFournisseur.EstTravauxRelationsClientOuvert);
                if (UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.GetInstance() as SaisieCourrierMailingForm))
                    br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstCourrierMailingOuvert, BusinessErrorResGestionCom.ClientFournisseur.EstCourrierMailingOuvert);
                result.Merge(br);

                // Verification en IP
                if (result.IsSuccess)
                {
                    // The interop side is asked only when no blocking window was found. Its result
                    // supplies both the errors and the go-ahead flag.
                    br = TiersInteropServiceProxy.Instance.EstSuppressionClientAutorise(CurrentEntity.Code);
                    result.Merge(br);
                }
            }
        

            // Suppression si verification GC et IP: OK
            if (result.IsSuccess && br.Value)
            {
                var clientSaisie = ClientFournisseurTransformation.ClientFournisseurUIVersClient(CurrentEntity);
                // The service is told whether the client also holds another tier role and whether
                // the deletion is physical.
                var brSuppr = ServiceProviderHelper<IClientService>.Instance.SupprimerClientParId(CurrentEntity.Id, CurrentEntity.TypeDenomination, GestionRolesTiersRules.PossedeAutreRole(clientSaisie), suppressionPhysique);
                result.Merge(brSuppr);

                // Only a physical deletion also removes the client on the interop side by code and
                // clears the client cache. A logical deletion does neither.
                if (brSuppr.IsSuccess && suppressionPhysique)
                {
                    TiersInteropServiceProxy.Instance.SupprimerClientParCode(CurrentEntity.Code);

                    // invalider le cache de client (il peut rester en mémoire des documents associés au client)
                    InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).InvaliderCache();
                }
            }
            return result;
        }

        /// <summary>
        /// Facturation and delivery-address sections get their own icons; every other section uses
        /// the base class choice.
        /// </summary>
        protected override string DonnerIconeResourceId(ClientFournisseurSectionEnum section)
        {
            switch (section)
            {
                case ClientFournisseurSectionEnum.FACTURATION:
                    return "IconeSaisieFactures";
                case ClientFournisseurSectionEnum.ADRESSES_LIVRAISONS:
                    return "IconeLivraison";
                default:
                    return base.DonnerIconeResourceId(section);
            }
        }

        /// <summary>
        /// Gère la visibilité de l'onglet facturation divers sur le client
        /// </summary>
        public override Visibility FacturationDiversVisibilite
        {
            get
            {
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion Propriétés

        /// <summary>
        /// Setting this property goes through the view property, so it raises
        /// ClientFournisseurIdProperty_Changed and may load a client.
        /// </summary>
        public System.Guid ClientFournisseurId
        {
            get { return GetValue(ClientFournisseurIdProperty); }
            set { SetValue(ClientFournisseurIdProperty, value); }
        }
        public Visibility NePasAfficherNavigateur
        {
            get { return GetValue(NePasAfficherNavigateurProperty); }
            set { SetValue(NePasAfficherNavigateurProperty, value); }
        }
        public Visibility NePasAfficherContextMenu
        {
            get { return GetValue(NePasAfficherContextMenuProperty); }
            set { SetValue(NePasAfficherContextMenuProperty, value); }
        }
        /// <summary>
        /// Setting a non-empty code triggers ClientFournisseurCodeProperty_Changed, which loads a
        /// client or starts a new one.
        /// </summary>
        public string ClientFournisseurCode
        {
            get { return GetValue(ClientFournisseurCodeProperty); }
            set { SetValue(ClientFournisseurCodeProperty, value); }
        }
        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieClientModule> e)
        {
            e.EntityView.ImprimerListe();
        }
        public ViewCommand ExportExcelCommand
        {
            get { return GetValue(ExportExcelCommandProperty); }
        }
        private static void ExportExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieClientModule> e)
        {
            e.CanExecute = e.EntityView.ExporterContenuListeDansExcelCanExecute;
        }
        private static void ExportExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieClientModule> e)
        {
            e.EntityView.ExporterContenuListeDansExcel();
        }
        public ViewCommand ExportPressePapiersCommand
        {
            get { return GetValue(ExportPressePapiersCommandProperty); }
        }
        private static void ExportPressePapiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieClientModule> e)
        {
            e.EntityView.CopierListeDansPressePapiers();
        }
        /// <summary>
        /// Set by the navigation loaders for the duration of a load; while it is true, changing
        /// ClientFournisseurId does not load anything.
        /// </summary>
        public Boolean EnChargement { get; set; }

        /// <summary>
        /// Fixes this module's tier type to client, as opposed to the supplier module that shares
        /// the base class.
        /// </summary>
        public override TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.Client;
        }
    }

}
