using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Converters;
using Lanlavik.Data.FormatState;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using Lanlavik.GC.Menus;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Module Travaux Client.
    /// </summary>
    public class TravauxClientModule :
        TravauxClientFournisseurModule<TravauxClientModule, ClientListe, ClientListeView, TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, TravauxClientFiltreUI, TravauxClientFiltreUIView, TravauxClientModuleManager>
    {
        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance du module.
        /// </summary>
        public TravauxClientModule()
            : this(new UIModuleOption[0])
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance du module avec ses options.
        /// </summary>
        /// <param name="options">Options du module.</param>
        public TravauxClientModule(params UIModuleOption[] options)
            : base(options)
        {
            ItemsProperty.CurrentItemChange += ItemsProperty_CurrentItemChange;
            FicheInfoClientModule.EstFicheInformationOuverteProperty.Changed += EstFicheInformationOuverteProperty_Changed;
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient le provider de la liste des produits.
        /// </summary>
        private ProduitDataProvider ProduitDataProvider
        {
            get
            {
                return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Obtient la fenêtre associée au module.
        /// </summary>
        protected override CommonCst.Fenetre Fenetre
        {
            get
            {
                return CommonCst.Fenetre.TravauxClient;
            }
        }

        #endregion

        #region Commandes

        /// <summary>
        /// Obtient une commande pour ouvrir les statistiques client.
        /// </summary>
        public ViewCommand OuvrirStatistiquesClientCommand
        {
            get
            {
                return GetValue(OuvrirStatistiquesClientCommandProperty);
            }
        }

        /// <summary>
        /// Commande pour ouvrir les statistiques client.
        /// </summary>
        public static readonly ViewBase<TravauxRacine<ClientListe, TravauxClientFournisseurFiltre, TravauxClientFiltreUI>>.ViewCommandProperty<TravauxClientModule> OuvrirStatistiquesClientCommandProperty =
            new ViewBase<TravauxRacine<ClientListe, TravauxClientFournisseurFiltre, TravauxClientFiltreUI>>.ViewCommandProperty<TravauxClientModule>("OuvrirStatistiquesClientCommand", OuvrirStatistiquesClientCommandProperty_Execute);

        /// <summary>
        /// Gestionnaire du gestionnaire de commande pour ouvrir les statistiques client.
        /// </summary>
        /// <param name="sender">Emetteur de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void OuvrirStatistiquesClientCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TravauxClientModule> e)
        {
            // Nothing opens when the selection check fails.
            if (e.EntityView.VerifierItemsSelectionnes(false))
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    IEnumerable<string> listeCodeClientSelectionnes = e.EntityView.RecupererListeCodeTiersSelectionnes();

                    if (!listeCodeClientSelectionnes.IsNullOrEmpty())
                    {
                        // A single code opens the statistics of that customer. Several codes open
                        // the list variant.
                        if (listeCodeClientSelectionnes.Count() == 1)
                        {
                            menuInterop.OuvrirStatistiquesClientParTiers(listeCodeClientSelectionnes.First());
                        }
                        else
                        {
                            menuInterop.OuvrirStatistiquesClientParListeTiers(listeCodeClientSelectionnes);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Obtient la commande de saisie de devis.
        /// </summary>
        public ViewCommand OuvrirSaisieDevisCommand
        {
            get
            {
                return GetValue(OuvrirSaisieDevisCommandProperty);
            }
        }

        /// <summary>
        /// Commande pour ouvrir la saisie de devis.
        /// </summary>
        public static readonly ViewBase<TravauxRacine<ClientListe, TravauxClientFournisseurFiltre, TravauxClientFiltreUI>>.ViewCommandProperty<TravauxClientModule> OuvrirSaisieDevisCommandProperty =
            new ViewBase<TravauxRacine<ClientListe, TravauxClientFournisseurFiltre, TravauxClientFiltreUI>>.ViewCommandProperty<TravauxClientModule>("OuvrirSaisieDevisCommand", OuvrirSaisieDevisCommandProperty_Execute);

        /// <summary>
        /// Gestionnaire du gestionnaire de commande pour ouvrir la saisie de devis.
        /// </summary>
        /// <param name="sender">Emetteur de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void OuvrirSaisieDevisCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TravauxClientModule> e)
        {
            // Yields null when several customers are selected. The resource key names the message
            // for that case.
            var itemSelectioneOuCourrant = e.EntityView.RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesDevis);
            if (itemSelectioneOuCourrant != null)
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    menuInterop.OuvrirSaisieDevisParTiers(itemSelectioneOuCourrant.Code);
                }
            }
        }

        /// <summary>
        /// Obtient la commande de saisie de réservation.
        /// </summary>
        public ViewCommand OuvrirSaisieReservationCommand
        {
            get
            {
                return GetValue(OuvrirSaisieReservationCommandProperty);
            }
        }

        /// <summary>
        /// Commande pour ouvrir la saisie de réservation.
        /// </summary>
        public static readonly ViewBase<TravauxRacine<ClientListe, TravauxClientFournisseurFiltre, TravauxClientFiltreUI>>.ViewCommandProperty<TravauxClientModule> OuvrirSaisieReservationCommandProperty =
            new ViewBase<TravauxRacine<ClientListe, TravauxClientFournisseurFiltre, TravauxClientFiltreUI>>.ViewCommandProperty<TravauxClientModule>("OuvrirSaisieReservationCommand", OuvrirSaisieReservationCommandProperty_Execute);

        /// <summary>
        /// Gestionnaire du gestionnaire de commande pour ouvrir la saisie de réservation.
        /// </summary>
        /// <param name="sender">Emetteur de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void OuvrirSaisieReservationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TravauxClientModule> e)
        {
            var itemSelectioneOuCourrant = e.EntityView.RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesReservation);
            if (itemSelectioneOuCourrant != null)
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    menuInterop.OuvrirSaisieReservationParTiers(itemSelectioneOuCourrant.Code);
                }
            }
        }

        #endregion

        /// <summary>
        /// Obtient la visibilité de la commande de réservation.
        /// </summary>
        public static Visibility VisibiliteReservation
        {
            get
            {
                // Shown only when the module is active and the folder is on a central site. Both
                // conditions are required.
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif && UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Obtient la visibilité de la commande de devis.
        /// </summary>
        public static Visibility VisibiliteDevis
        {
            get
            {
                // Same rule as reservations, but using the quotes module flag.
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleDevisActif && UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        #region Liste des evénements sur principale sur liste
        private void ItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<ClientListeView> e)
        {
            // With no current row, Guid.Empty is sent so the information panel clears.
            if (e.NewCurrentItem != null)
            {
                FicheInfoClientModule.MiseAJourTiersCourrantId(e.NewCurrentItem.Id);
            }
            else
            {
                FicheInfoClientModule.MiseAJourTiersCourrantId(Guid.Empty);
            }
        }

        /// <summary>
        /// Patch pour la modification du booléean indiquant si la fiche information est ouverte ou non
        /// afin de forcer la mise à jour du filtre visuel pour que l'option fiche information soit gardée en mémoire
        /// </summary>
        /// <param name="sender">   Emetteur de l'événement.</param>
        /// <param name="e">        Arguments de l'événement.</param>
        private void EstFicheInformationOuverteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoClient>, FicheInfoClientModule, bool> e)
        {
            // Marking the visual filter as edited makes it save again, so the open or closed state
            // of the information panel is kept.
            FiltreVisuelManagerModule.EstEditeFiltre = true;
        }
        #endregion

        #region Accesseurs
        public FicheInfoClientModule FicheInfoClientModule
        {
            get
            {
                return InstanceFor<FicheInfoClientModule>(FicheInfoClientModule.Description);
            }
        }

        #endregion
        /// <see cref="UIModule.OnInitialized">
        public override void OnInitialized()
        {
            base.OnInitialized();
            // This runs after the base initialization so the information panel is bound to a fully
            // initialized module.
            FicheInfoClientModule.InitializeModuleOwner(this);
            // Vérifier si on doit charger un/des filtre.
            FiltreCollectionContainer filtreCollectionContainer = FiltresInteropServiceProxy.Instance.DonnerFiltreTravauxClient();
            // Migration runs only when the interop service returns at least one filter. Otherwise
            // the screen opens without it.
            if (filtreCollectionContainer != null && !filtreCollectionContainer.Items.IsNullOrEmpty<FiltreInterop>())
            {
                // Filters with a non-blank FiltreQuid go into the error report from the start.
                // They are still included in the list sent for migration below.
                List<FiltreInterop> listeFiltreErreur = filtreCollectionContainer.Items.FindAll(filtre => !string.IsNullOrWhiteSpace(filtre.FiltreQuid));

                Dictionary<string, string> listePays = TiersInteropServiceProxy.Instance.DonnerListePaysDelphi();

                List<FiltreAvecValeursInterop> listFiltres = filtreCollectionContainer.Items.Select((FiltreInterop filtreInterop) =>
                {
                    MainFormatState formatstate = null;

                    // The visible-columns entry is not a filter value. It is taken out and turned
                    // into the filter's FormatState, so it must be removed before the remaining
                    // values are copied into the new filter.
                    int index = filtreInterop.ValeursFiltre.Items.FindIndex(valeur => string.Equals(valeur.NomComposant, "FILTRE_TXCLI.ColonnesVisibles", StringComparison.Ordinal));

                    if (index >= 0)
                    {
                        formatstate = CreerFormatState(filtreInterop.ValeursFiltre.Items[index].Valeur);
                        filtreInterop.ValeursFiltre.Items.RemoveAt(index);
                    }

                    // On creer le nouveau filtre avec ses valeurs
                    var nouveauFiltreInterop = new FiltreAvecValeursInterop()
                    {
                        Code = filtreInterop.Code,
                        EstFiltreParDefaut = filtreInterop.EstFiltreParDefaut,
                        Libelle = filtreInterop.Libelle,
                        FormatState = formatstate
                    };
                    nouveauFiltreInterop.ListeValeurInterop.AddRange(filtreInterop.ValeursFiltre.Items);
                    return nouveauFiltreInterop;
                }).ToList();

                DataContractSerializer ser = new DataContractSerializer(typeof(List<FiltreAvecValeursInterop>));

                // Préparation du flux
                var coeff = listFiltres.Count;
                // The initial capacity is only a size hint that grows as needed. For example, 3
                // filters start the buffer at 3 × 2048 = 6144 bytes.
                using (Stream inStream = new MemoryStream(coeff * 2048))
                {
                    ser.WriteObject(inStream, listFiltres);
                    // Rewind after writing so the service reads the serialized list from the
                    // start.
                    inStream.Position = 0;

                    MigrationFiltreParameters parameters = new MigrationFiltreParameters()
                    {
                        InStream = inStream,
                        SocieteId = null
                    };

                    // The country list from the interop service is passed along with the stream so
                    // the migration can use it.
                    foreach (var pays in listePays)
                    {
                        parameters.ListePaysDelphi.Add(pays.Key, pays.Value);
                    }

                    // Each call sends every stored filter that has values. Filters the service
                    // cannot migrate come back in ListeFiltreErreurMigration.
                    MigrationFiltreResponse response = ServiceProviderHelper<IMigrationTravauxClientStreamingService>.Instance.MigrerListeFiltreInteropTravauxClient(parameters);

                    // Traitement des messages
                    CheckBusinessResult(response.Br);

                    // Service-side failures keep only the code and label, enough for the report.
                    if (!response.ListeFiltreErreurMigration.IsNullOrEmpty())
                    {
                        listeFiltreErreur.AddRange(response.ListeFiltreErreurMigration.Select(x => new FiltreInterop()
                        {
                            Code = x.Code,
                            Libelle = x.Libelle
                        }).ToList());
                    }

                    // The report appears only when at least one filter failed, either before the
                    // call or in the service.
                    if (!listeFiltreErreur.IsNullOrEmpty())
                    {
                        AfficherRapportMigration(listeFiltreErreur, "C");
                    }
                }
            }
        }

        /// <summary>
        /// Ajoute les valeurs dans la liste de produits du filtre.
        /// </summary>
        /// <param name="filtre">L'instance du <see cref="ClientFournisseurFiltre"/> faisant office de pré charge pour la fenêtre.</param>
        protected override void AjouterValeursListeProduits(TravauxClientFournisseurFiltre filtre)
        {
            // The product list is cleared and then refilled. A null or empty result leaves it
            // empty.
            Requires.NotNull(filtre, nameof(filtre));

            List<String> listeArticles = filtre.FiltreClientVentes.FiltreArticle.ListeArticle;
            listeArticles.Clear();
            var listeModifiee = Filtres.DonnerListeCodeProduit();

            if (!listeModifiee.IsNullOrEmpty())
            {
                listeArticles.AddRange(listeModifiee);
            }
        }

        /// <summary>
        /// Charge la liste des tiers à partir du filtre
        /// </summary>
        /// <param name="infosACharger">Informations à charger</param>
        /// <param name="filtre">Filtre avancé</param>
        /// <returns>Résultat métier contenant la liste.</returns>
        protected override BusinessResult<List<ClientListe>> ChargerListe(InfosAChargerClientFournisseurListeEnum infosACharger, TravauxClientFournisseurFiltre filtre)
        {
            BusinessResult<List<ClientListe>> br = new BusinessResult<List<ClientListe>>();
            var listeTablesRacine = ClientFournisseurListeUIRules.DonnerTablesARepliquer(filtre);
            // The tables that the filter needs are replicated before the list is loaded, so the
            // service queries current data.
            ReplicationTableInteropServiceProxy.Instance.RepliquerTablesParadox(listeTablesRacine);
            // Ouvrir un stream pour passer les filtres à chager
            using (Stream stream = new MemoryStream())
            {
                // Appeler le service en passant le filtre.
                DataContractSerializer filtreSerializer = new DataContractSerializer(typeof(TravauxClientFournisseurFiltre));
                filtreSerializer.WriteObject(stream, filtre);
                // Rewind so the service deserializes the filter from the start of the stream.
                stream.Position = 0;

                TravauxClientListeChargerParameters param = new TravauxClientListeChargerParameters()
                {
                    InfosACharger = infosACharger | ClientFournisseurListeUIRules.DonnerInfosAChargerPourFiltreAvances(filtre, InfosColonnesChampsGCLookup),
                    InStream = stream
                };

                // Charger la liste des tiers, liste qui respecte le filtre.
                ClientListeChargerStreamResponse streamResponse = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerClientListeAvecFiltreTravaux(param);

                // With a null response, an empty result with no value is returned.
                if (streamResponse != null)
                {
                    br.Merge(streamResponse.Br);

                    // The list is deserialized only on success. On failure, br carries the
                    // messages and Value stays unset.
                    if (streamResponse.Br.IsSuccess)
                    {
                        DataContractSerializer cls = new DataContractSerializer(typeof(List<ClientListe>));
                        br.Value = (List<ClientListe>)cls.ReadObject(streamResponse.Stream);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Fonction de nettoyage du filtre avant rechargement des données dans la liste.
        /// </summary>
        /// <param name="filtre">Filtre à nettoyer</param>
        protected override void NettoyerFiltre(TravauxClientFournisseurFiltre filtre)
        {
            TravauxClientFournisseurRules.ObtenirFiltreEpure(filtre);
        }

        /// <summary>
        /// Exclure les tiers de la liste temporaire.
        /// </summary>
        /// <param name="lancerSelection">Indique si la selection des éléments de la lstiete doit être lancé. A true pour exclure a partir de la recherche.</param>
        protected override void ExclureElementsListeTemporaire(bool lancerSelection)
        {
            // The selected ids are copied first, because removing rows from the working list can
            // change the selection being enumerated.
            List<Guid> listeIdClientASupprimer = new List<Guid>(Items.SelectedItems.Select(x => x.Id));

            foreach (var id in listeIdClientASupprimer)
            {
                // Ids not present in the working list are skipped.
                var clientListe = Entity.ItemsTravail.Find(x => x.Id.IsEqual(id));
                if (clientListe != null)
                {
                    Entity.ItemsTravail.Remove(clientListe);
                }
            }

            ItemsTravail.Refresh();
            // Switches to the working tab so the user sees the list after the removal.
            OngletSelectionne = OngletSelectionneTravauxTiersEnum.OngletTravail;

            // When excluding from a search, every remaining temporary row is selected again.
            if (lancerSelection)
            {
                ITravauxClientFournisseur.SelectionnerTousItemsTemporaires();
            }
        }

        /// <summary>
        /// Récupére les codes qui ont été selectionnés.
        /// </summary>
        /// <returns>Liste de clients selectionnés.</returns>
        protected override IEnumerable<string> RecupererListeCodeTiersSelectionnes()
        {
            // Codes come from the grid of the active tab. With nothing selected, the current row
            // is used instead, as a one-item list.
            if (OngletSelectionne == OngletSelectionneTravauxTiersEnum.OngletAFiltrer)
            {
                return Items.SelectedItems.Count > 0 ? Items.SelectedItems.Select(x => x.Code) : new List<string> { Items.CurrentItem.Code };
            }

            return ItemsTravail.SelectedItems.Count > 0 ? ItemsTravail.SelectedItems.Select(x => x.Code) : new List<string> { ItemsTravail.CurrentItem.Code };
        }

        /// <summary>
        /// Récupére les codes qui ont été selectionnés.
        /// </summary>
        /// <returns>Liste de clients selectionnés.</returns>
        protected IEnumerable<string> RecupererListeCodeTiers()
        {
            // Returns every row of the active tab, selected or not.
            if (OngletSelectionne == OngletSelectionneTravauxTiersEnum.OngletAFiltrer)
            {
                return Items.Select(x => x.Code);
            }

            return ItemsTravail.Select(x => x.Code);
        }

        /// <summary>
        /// Récuprérer les ids des items sélectionnés.
        /// </summary>
        /// <returns>Liste d'id de clients selectionnés.</returns>
        protected override List<Guid> RecupererListeIdTiersSelectionnes()
        {
            // Same tab and fallback rule as the code lookup, but returns ids.
            if (OngletSelectionne == OngletSelectionneTravauxTiersEnum.OngletAFiltrer)
            {
                return Items.SelectedItems.Count > 0 ? new List<Guid>(Items.SelectedItems.Select(x => x.Id)) : new List<Guid> { Items.CurrentItem.Id };
            }

            return ItemsTravail.SelectedItems.Count > 0 ? new List<Guid>(ItemsTravail.SelectedItems.Select(x => x.Id)) : new List<Guid> { ItemsTravail.CurrentItem.Id };
        }

        /// <summary>
        /// Ouvrir le module de saisie des tiers.
        /// </summary>
        protected override void OuvrirSaisieTiers()
        {
            UIFormProxy<SaisieClientFormProxy>.Instance.Show();
        }

        /// <summary>
        /// Ouvrir le module de modification du tiers selectionné.
        /// </summary>
        protected override void ModifierTiers()
        {
            // Only the first selected code is edited, even when several rows are selected.
            string item = RecupererListeCodeTiersSelectionnes().First();
            var paramClientFournisseurUI = new ParamClientFournisseurUI() { CodeTiers = item };
            UIFormProxy<SaisieClientFormProxy>.Instance.Show(paramClientFournisseurUI);
        }

        /// <summary>
        /// Ouvrir le module de modification du tiers selectionné.
        /// </summary>
        protected override void ModifierTiersGroupe()
        {
            // Without the group-update right, nothing opens.
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.General.TravauxClientsMajGroupee))
            {
                var paramMajGroupe = new ParamMajGroupeeClientFournisseur() { TypeTiers = TypeTiersEnum.Client };
                // The ids are copied one by one into the parameter's own list.
                foreach (var tiersId in RecupererListeIdTiersSelectionnes())
                {
                    paramMajGroupe.ListeTiersId.Add(tiersId);
                }

                UIFormProxy<MajGroupeeClientFournisseurFormProxy>.Instance.ShowDialog(paramMajGroupe);
            }
        }

        /// <summary>
        /// Ouvrir l'écran d'impression vers.
        /// </summary>
        protected override void OuvrirImprimersVers()
        {
            using (var interop = new TiersInteropService())
            {
                IEnumerable<string> listeCodeClientSelectionnes;

                // When the current item should not be used alone, the selection is printed.
                // Otherwise the whole list of the active tab is printed.
                if (!VerifierUtilisationItemCourant())
                {
                    listeCodeClientSelectionnes = RecupererListeCodeTiersSelectionnes();
                }
                else
                {
                    listeCodeClientSelectionnes = RecupererListeCodeTiers();
                }

                interop.ImprimerVersListeClient(listeCodeClientSelectionnes);
            }
        }

        /// <summary>
        /// Ouvrir le module d'impression vers mailing.
        /// </summary>
        protected override void OuvrirMailingEtiquettes()
        {
            // Any open mailing window is closed first, so the new one opens with the current
            // selection.
            UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.FermerFenetre();
            UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.Show(new InfosOuvertureCourrierMailingUI() { ListeClientFournisseurIds = RecupererListeIdTiersSelectionnes(), ParamCourrierMailing = default(ParamCourrierMailingEnum) });
        }

        /// <summary>
        /// Donne la chaine de caractère permettant d'afficher le nombre d'éléments sélectionnés.
        /// </summary>
        /// <returns>La chaine de caractère permettant d'afficher le nombre d'éléments sélectionnés.</returns>
        protected override string DonnerNombreElementsSelectionnes()
        {
            return ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.NbElementsClientSelection");
        }

        /// <summary>
        /// Initialise le filtre avec ses données non bindables à l'interface utilisateur.
        /// </summary>
        /// <returns>Filtre des travaux de Client à utilisé pour l'IU de travaux de client.</returns>
        protected override TravauxClientFiltreUI DonnerFiltreInitial()
        {
            // TravauxClientFiltreUI vide pour gérer l'affichage jusqu'au chargement des données
            TravauxClientFiltreUI filtreInitial = null;

            // Charger les moyens des contacts
            var listMoyenContactBr = InstanceFor<MoyenContactUIService>(MoyenContactUIService.DefaultDescription).DonnerListeVisible();

            // Sur message : BusinessResult en erreur
            if (CheckBusinessResult(listMoyenContactBr))
            {
                // Charger les parametrages généraux de client
                var paramGentBr = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();

                // Merge
                listMoyenContactBr.Merge(paramGentBr);

                // Sur message : BusinessResult en erreur ou paremetre nul
                if (CheckBusinessResult(listMoyenContactBr) && !listMoyenContactBr.Value.IsNullOrEmpty() && paramGentBr.Value != null)
                {
                    // Initialiser le TravauxClientFiltreUI avec les informations générales
                    filtreInitial = TravauxClientFournisseurUIRules.InitialiserFiltreUI<TravauxClientFiltreUI>(TypeTiersEnum.Client, listMoyenContactBr.Value);

                    // Apre les avoir construit on les ajoute au modèle de filtre
                    TravauxClientFournisseurUIRules.ApresFiltreClientInitialise(filtreInitial);
                    // Charger les zones libre
                    filtreInitial.ListeValeursLibresTravauxTiers = TravauxClientFournisseurUIRules.InitialiserListeZonesLibres(TypeTiersEnum.Client, paramGentBr.Value.ListeZonesLibres);

                    // Les champs utilisées pour fournir à la modale du filtre avancée les informations
                    filtreInitial.TravauxClientFournisseurFiltre.ChampsFiltrage.AddRange(DonnerListeChampsFiltrage());
                }
            }

            return filtreInitial;
        }

        /// <summary>
        /// Initialiser le filtre UI avec les informations relatifs au client.
        /// </summary>
        /// <param name="filtre">Filtre des travaux de client à venir chercher les informations.</param>
        /// <param name="listMoyenContact">Moyens de contact des clients.</param>
        /// <param name="paramGenTiers">Paramétrage général des clients.</param>
        /// <returns>Filtre des travaux de Client à utilisé pour l'IU de travaux de client.</returns>
        protected override TravauxClientFiltreUI InitialiserFiltreUI(TravauxClientFournisseurFiltre filtre, IEnumerable<MoyenContact> listMoyenContact, ParamGenTiers paramGenTiers)
        {
            Requires.NotNull(filtre, nameof(filtre));
            Requires.NotNull(paramGenTiers, nameof(paramGenTiers));

            TravauxClientFiltreUI filtreUI = TravauxClientFournisseurUIRules.InitialiserFiltreUI<TravauxClientFiltreUI>(filtre, TypeTiersEnum.Client, listMoyenContact);

            // Charger les clients parrain/ce
            var filtreStandard = filtre.FiltreStandard;
            if (filtreStandard != null)
            {
                // A HashSet merges customer, sponsor and CE ids, so an id present in several lists
                // is loaded once.
                var codeParents = new HashSet<Guid>();

                if (!filtreStandard.ListeTiersId.IsNullOrEmpty())
                {
                    codeParents.UnionWith(filtreStandard.ListeTiersId);
                }

                if (!filtreStandard.ListeParrainId.IsNullOrEmpty())
                {
                    codeParents.UnionWith(filtreStandard.ListeParrainId);
                }

                if (!filtreStandard.ListeCEId.IsNullOrEmpty())
                {
                    codeParents.UnionWith(filtreStandard.ListeCEId);
                }

                if (!codeParents.IsEmpty())
                {
                    // The result is only checked so that messages appear. The loaded customers are
                    // not used here.
                    var listeBrTiers = InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).ChargerListe(codeParents, default(InfosAChargerClientFournisseurListeEnum));
                    CheckBusinessResult(listeBrTiers);
                }
            }

            var filtreClientVentes = filtreUI.TravauxClientFournisseurFiltre.FiltreClientVentes.FiltreArticle;

            if (filtreClientVentes != null && !filtreClientVentes.ListeArticle.IsNullOrEmpty())
            {
                var articleBr = ServiceProviderHelper<IStockService>.Instance.ChargerListeProduitParCode(filtre.FiltreClientVentes.FiltreArticle.ListeArticle);
                if (CheckBusinessResult(articleBr) && !articleBr.Value.IsNullOrEmpty())
                {
                    // The products are added to the provider's service before their keys are added
                    // to the filter, so the keys refer to items the provider already holds.
                    ProduitDataProvider.ProduitListeUIService.AjouterElements(articleBr.Value);
                    filtreUI.ListeProduitListeEntityKey.AddRange(articleBr.Value.Select(produit => EntityKey.Create(produit)));
                }
            }

            // Apre les avoir construit on les ajoute au modèle de filtre
            TravauxClientFournisseurUIRules.ApresFiltreClientInitialise(filtreUI);

            // Charger les zones librreS
            filtreUI.ListeValeursLibresTravauxTiers = TravauxClientFournisseurUIRules.InitialiserListeZonesLibres(filtre.FiltrePersonnalise, TypeTiersEnum.Client, paramGenTiers.ListeZonesLibres);

            // Les champs utilisées pour fournir à la modale du filtre avancée les informations
            filtreUI.TravauxClientFournisseurFiltre.ChampsFiltrage.AddRange(DonnerListeChampsFiltrage());

            // Apre recuperation des informations en memmoire et du formatstate, on doit mettre a jour le contenu
            MettreAJourContenuFiltreAvance(filtreUI);

            return filtreUI;
        }

        /// <summary>
        /// Initialiser les informations de colonnes de la source.
        /// </summary>
        /// <returns>Dictionnaire de colonnes.</returns>
        protected override Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn.DynamicColumnDescription>> InitialiserInfosColonnesChampsClientFournisseur()
        {
            Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn.DynamicColumnDescription>> filterFields = new Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn.DynamicColumnDescription>>();

            // If the general settings fail to load, an empty dictionary is returned, which gives
            // no dynamic columns.
            var paramGenTierBR = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            if (CheckBusinessResult(paramGenTierBR))
            {
                // The last argument is true when either the TPV option or the standalone TPV
                // module is active.
                filterFields = ClientFournisseurListeUIRules.DonnerInfosColonnesChampsClientGCLookup(paramGenTierBR.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionTPVActive || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVAutonomeActif);
            }

            return filterFields;
        }

        /// <summary>
        /// Ouvrir le grand livre du tiers.
        /// </summary>
        protected override void OuvrirGrandLivreTiers()
        {
            ClientListeView client = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesGrandLivre);
            if (client != null)
            {
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> brClient = new BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>>();
                // Accounting data is loaded only once. It is stored on the row without marking it
                // edited, so later calls skip the service.
                if (client.InfosComptables == null)
                {
                    brClient = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(client.Id, ClientFournisseurUIRules.ChercherInformationsACharger(ClientFournisseurSectionEnum.Comptable));

                    if (!CheckBusinessResult(brClient))
                    {
                        // On a load failure, the messages have already been shown, so the method
                        // just returns.
                        return; // Sur message
                    }

                    client.SetValueWithoutEdit(ClientListeView.InfosComptablesProperty, brClient.Value.Item1.InformationsComptables);
                }

                // The ledger opens only for a customer with an account number. brClient is empty
                // when the data was already on the row, so only the ledger result is checked.
                if (client.InfosComptables != null && !string.IsNullOrEmpty(client.InfosComptables.CompteComptable))
                {
                    var br = ComptaUIRules.OuvrirGrandLivreSurCompte(client.InfosComptables.CompteComptable, this);
                    brClient.Merge(br);

                    CheckBusinessResult(brClient);
                }
            }
        }

        /// <summary>
        /// Ouvrir visualisation du stock du tiers.
        /// </summary>
        protected override void OuvrirVisualisationStockTiers()
        {
            ClientListeView client = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesStock);
            if (client != null)
            {
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> brClient = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(client.Id, InfosAChargerClientEnum.GestionRolesTiers);

                if (!CheckBusinessResult(brClient))
                {
                    return; // Sur message
                }

                // Stock can be viewed only for customers flagged as depots. Any other customer
                // gets a warning.
                if (brClient.Value.Item1.GestionRolesTiers.EstDepot)
                {
                    // The customer id goes in the middle position. The other two positions are
                    // Guid.Empty.
                    var param = new Guid[] { Guid.Empty, client.Id, Guid.Empty };
                    if (!param[1].IsNullOrEmpty())
                    {
                        UIFormProxy<ConsultStockFormProxy>.Instance.Show(param);
                    }
                }
                else
                {
                    DialogBox.Warning(BusinessErrorResGestionCom.TravauxClientFournisseur.TiersAPasDepot);
                }
            }
        }

        /// <summary>
        /// Ouvrir l'historique du tiers.
        /// </summary>
        protected override void OuvrirHistoriqueTiers()
        {
            // Without the history right, this returns before any selection check.
            if (!DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.General.HistoriqueClient))
            {
                return;
            }

            ClientListeView client = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesHistorique);
            if (client != null)
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    menuInterop.OuvrirHistoriqueClientParTiers(client.Code);
                }
            }
        }

        /// <summary>
        /// Ouvrir la saisie des factures de ventes du tiers.
        /// </summary>
        protected override void OuvrirFactureTiers()
        {
            // Without the invoice right, this returns before any selection check.
            if (!DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.General.Factures))
            {
                return;
            }

            ClientListeView client = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesFacture);
            if (client != null)
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    menuInterop.OuvrirSaisieFactureVenteParTiers(client.Code);
                }
            }
        }

        /// <summary>
        /// Ouvrir la saisie des livraisions de ventes du tiers.
        /// </summary>
        protected override void OuvrirLivraisonTiers()
        {
            ClientListeView client = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesLivraison);
            if (client != null)
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    menuInterop.OuvrirSaisieLivraisonVenteParTiers(client.Code);
                }
            }
        }

        /// <summary>
        /// Ouvrir la saisie des commandes de ventes du tiers.
        /// </summary>
        protected override void OuvrirCommandeTiers()
        {
            ClientListeView client = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesCommande);
            if (client != null)
            {
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    menuInterop.OuvrirSaisieCommandeVenteParTiers(client.Code);
                }
            }
        }

        /// <summary>
        /// Savoir si la visibilité du groupe de consultation doit être affichée.
        /// </summary>
        /// <returns>La visibilité du groupe consultation.</returns>
        protected override Visibility DonnerVibiliteGroupeConsultation()
        {
            // The group is visible if the user holds at least one of these rights. The checks run
            // without showing a message.
            if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.HistoriqueClient, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.ComptabiliteConsultationGL, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulter, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.TravauxClientStatistiques, false))
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Savoir si la visibilité du groupe de documents doit être affichée.
        /// </summary>
        /// <returns>La visibilité du groupe document.</returns>
        protected override Visibility DonnerVibiliteGroupeDocument()
        {
            // The same rule applies to the document rights: one right is enough, and no message is
            // shown.
            if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.Factures, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.Livraisons, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.Commandes, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.Reservations, false) ||
                DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.Devis, false))
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }
    }
}
