using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.Tools;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers;
using Lanlavik.GC.Menus;
using Lanlavik.IPModel.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.UIContracts.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    using Common = Lanlavik.GC.Common;
    public abstract class SaisieClientFournisseurModuleBase : Lanlavik.GC.Common.UIItemModuleGC<ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView>, ICommunTiersModule,
        IContactTiersModule, ISaisieClientFournisseurModuleBase, IComptaUIRulesDataProvider
    {
        #region Attributs
        /// <summary>
        /// Le noeud à sélectionner à l'ouverture
        /// </summary>
        private Nullable<ClientFournisseurSectionEnum> _noeudOuverture;
        /// <summary>
        /// Le module de contact individuels de tiers
        /// </summary>
        private SaisieContactTiersModule _moduleContacts;
        /// <summary>
        /// Le module commun des tiers
        /// </summary>
        private CommunTiersModule _moduleTiersCommun;

        /// <summary>
        /// Module du menu de navigation pour la saisie d'un client ou fournisseurs
        /// </summary>
        private MenuTreeViewModule _menuTreeViewModule;
        #endregion
        #region Propriétés
        /// <summary>
        /// Le noeud à sélectionner à l'ouverture de l'écran
        /// </summary>
        public Nullable<ClientFournisseurSectionEnum> NoeudOuverture
        {
            get { return _noeudOuverture; }
            set { _noeudOuverture = value; }
        }

        #region ClientFournisseurSection
        /// <summary>
        /// Permet de gérer la section du client ou fournisseur en cours.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ClientFournisseurUI>>.ViewValueProperty<SaisieClientFournisseurModuleBase, ClientFournisseurSectionEnum> ClientFournisseurSectionProperty = new
            ViewBase<ItemOfEntity<ClientFournisseurUI>>.ViewValueProperty<SaisieClientFournisseurModuleBase, ClientFournisseurSectionEnum>("ClientFournisseurSection");

        /// <summary>
        /// Accesseur sur la section
        /// </summary>
        public ClientFournisseurSectionEnum ClientFournisseurSection
        {
            get { return GetValue(ClientFournisseurSectionProperty); }
            set { SetValue(ClientFournisseurSectionProperty, value); }
        }
        /// <summary>
        /// Magement principal du noeud facturationDivers
        /// </summary>
        public virtual Visibility FacturationDiversVisibilite
        {
            get { return Visibility.Collapsed; }
        }
        #endregion
        #region Visibilité Sections
        /// <summary>
        /// GRC
        /// </summary>
        public static Visibility VisibiliteGRC
        {
            get
            {
                // Communication is shown exactly when GRC is not, so the two sections never appear
                // together.
                if ((InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif == true) && (InfosAppliUIContext.DefaultContext.EstLogicielCuve == false))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Communication
        /// </summary>
        public static Visibility VisibiliteCommunication
        {
            get
            {
                if ((InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif == true) &&
                    (InfosAppliUIContext.DefaultContext.EstLogicielCuve == false))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Commande
        /// </summary>
        public static Visibility VisibiliteCommande
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Accesseur sur le property
        /// </summary>
        public bool AppelDepuisImportFichierExterne { get; set; }

        /// <summary>
        /// Réservation
        /// </summary>
        public static Visibility VisibiliteReservation
        {
            get
            {
                // Bookings need both the module and the central site.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif &&
                    InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Devis
        /// </summary>
        public static Visibility VisibiliteDevis
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Livraison
        /// </summary>
        public static Visibility VisibiliteLivraison
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.PossedeModuleBLActif)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Statistiques
        /// </summary>
        public static Visibility VisibiliteStatistique
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Grand_livre
        /// </summary>
        public static Visibility VisibiliteGrandLivre
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Rôle
        /// </summary>
        public static Visibility VisibiliteRole
        {
            get
            {

                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstLogicielCuve == false)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Gestion commerciale
        /// </summary>
        public static Visibility VisibiliteGestionCommerciale
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve == false)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion
        #region Proriétés servant à l'ouverture des écrans
        /// <summary>
        /// Cette méthode permet d'obtenir les coordonnées de du tiers que ce soit le tiers principal ou une adresse de livraison
        /// (en fonction de la section en cours), le retour se fait en mode protégé
        /// </summary>
        /// <returns></returns>
        public CoordonneesView ObtenirCoordonneesView()
        {
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Livraisons ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.Expeditions ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.AdressesLivraisons)
            {
                // Null is returned when no delivery address is selected in a delivery-related
                // section.
                if (CurrentItem.ListeAdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem != null)
                {
                    return CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Coordonnees;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Outside delivery sections, the details come from the person or the company,
                // depending on the denomination type.
                if (CurrentItem.TypeDenomination == TypeDenomination.PersonnePhysique)
                {
                    return CurrentItem.PersonnePhysique.Coordonnees;
                }
                else
                {
                    return CurrentItem.ClientFournisseurEntrepriseUI.Entreprise.Coordonnees;
                }
            }
        }
        /// <summary>
        /// Cette méthode permet d'obtenir les telephones du tier que ce soit le tier principal ou une adresse de livraison
        /// (en fonction de la section en cours), le retour se fait en mode protégé
        /// </summary>
        /// <returns></returns>
        public ListView<TelephoneView> ObtenirTelephoneViews()
        {
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Livraisons ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.Expeditions ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.AdressesLivraisons)
            {
                if (CurrentItem.ListeAdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem != null)
                {
                    return CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Telephones;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return CurrentItem.Telephones;
            }
        }
        /// <summary>
        /// Cette méthode permet d'obtenir les telephones du tier que ce soit le tier principal ou une adresse de livraison
        /// (en fonction de la section en cours), le retour se fait en mode protégé
        /// </summary>
        /// <returns></returns>
        public List<Telephone> ObtenirTelephones()
        {
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Livraisons ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.Expeditions ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.AdressesLivraisons)
            {
                if (CurrentItem.ListeAdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem != null)
                {
                    return CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Entity.Telephones;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return CurrentItem.Entity.Telephones;
            }
        }
        /// <summary>
        /// Cette méthode permet d'obtenir les emails du tier que ce soit le tier principal ou une adresse de livraison
        /// (en fonction de la section en cours), le retour se fait en mode protégé
        /// </summary>
        /// <returns></returns>
        public ListView<EmailView> ObtenirEmailsViews()
        {
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Livraisons ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.Expeditions ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.AdressesLivraisons)
            {
                if (CurrentItem.ListeAdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem != null)
                {
                    return CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Emails;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return CurrentItem.Emails;
            }
        }
        /// <summary>
        /// Cette méthode permet d'obtenir les emails du tier que ce soit le tier principal ou une adresse de livraison
        /// (en fonction de la section en cours), le retour se fait en mode protégé
        /// </summary>
        /// <returns></returns>
        public List<Email> ObtenirEmails()
        {
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Livraisons ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.Expeditions ||
                this.ClientFournisseurSection == ClientFournisseurSectionEnum.AdressesLivraisons)
            {
                if (CurrentItem.ListeAdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem != null)
                {
                    return CurrentItem.ListeAdressesLivraisons.AdressesLivraisons.CurrentItem.Entity.Emails;
                }
                else
                {
                    // Unlike the other getters, an empty list is returned here instead of null
                    // when no delivery address is selected.
                    return new List<Email>();
                }
            }
            else
            {
                return CurrentItem.Entity.Emails;
            }
        }
        /// <summary>
        /// Cette méthode permet d'obtenir le site web du tiers en cours
        /// </summary>
        /// <returns>Le site internet du tiers en cours</returns>
        public string ObtenirSiteWeb()
        {
            if (this.CurrentItem.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                return this.CurrentItem.PersonnePhysique.Coordonnees.SiteWeb;
            }
            else
            {
                return this.CurrentItem.ClientFournisseurEntrepriseUI.Entreprise.Coordonnees.SiteWeb;
            }
        }
        /// <summary>
        /// Méthode permettant d'initialiser l'objet commentaire contexte
        /// </summary>
        public CommentaireContexteUI InitialiserCommentaireContexte()
        {
            if (this.TypeTiers == TypeTiersEnum.Client)
            {
                return new CommentaireContexteUI
                {
                    NomChampCle = "ClientId",
                    NomChampCommentaire = "Contenu",
                    NomTable = "ClientCommentaire",
                    SchemaBDD = "GCGestCom"
                };
            }
            else
            {
                return new CommentaireContexteUI
                {
                    NomChampCle = "FournisseurId",
                    NomChampCommentaire = "Contenu",
                    NomTable = "FournisseurCommentaire",
                    SchemaBDD = "GCGestCom"
                };
            }
        }
        #endregion

        /// <summary>
        /// Renvoi les infos du tiers courant
        /// </summary>
        /// <returns></returns>
        public InfosTiersGC ObtenirInfosTiersCourant()
        {
            return TiersRules.ObtenirInfosTiers(Entity.CurrentItem);
        }

        /// <summary>
        /// Raffraichit la vue courante
        /// </summary>
        public void RefraichirViewCourante()
        {
            CurrentItem.Refresh();
        }

        /// <summary>
        /// Savoir si il y a une édition en cours
        /// </summary>
        /// <returns></returns>
        public bool VueEnEdition()
        {
            return this.IsEditing;
        }

        /// <summary>
        /// Retourne le type de denomination du tiers
        /// </summary>
        /// <returns>Le type de dénomination du tiers</returns>
        public TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            return Entity.CurrentItem.TypeDenomination;
        }
        #endregion Propriétés

        #region Constructeur
        /// <summary>
        /// Constructeur par défaut du ClientFournisseurModule
        /// </summary>
        protected SaisieClientFournisseurModuleBase()
            : base(true)
        {
            _menuTreeViewModule = new MenuTreeViewModule();
            _moduleTiersCommun = new CommunTiersModule(this);



            // These handlers are attached to the static property descriptors, so they fire for
            // every CoordonneesView change, not just this screen's. The section check in each
            // handler decides whether the change is pushed to the shared lists.
            CoordonneesView.TelephoneFixeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(TelephoneFixeProperty_Changed);
            CoordonneesView.TelephonePortableProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(TelephonePortableProperty_Changed);
            CoordonneesView.TelephoneFaxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(TelephoneFaxProperty_Changed);
            CoordonneesView.EmailProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string>>(EmailProperty_Changed);
            // Email changing is checked before the value is accepted; Changed then propagates the
            // accepted value.
            CoordonneesView.EmailProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Coordonnees, CoordonneesView, string>>(EmailProperty_Changing);
            
            // Charger données références utiles en création.
            ChargerDonneesReferencesUtilesEnCreation();

            // The menu is built through Initialize, so this handler must be attached before the
            // menu is first shown.
            _menuTreeViewModule.Initialize += new EventHandler<ListeMenuTreeViewItemUIEventArgs>(_menuTreeViewModule_Initialize);
            _menuTreeViewModule.SelectionChanged += new EventHandler<Common.MenuTreeViewItemUIEventArgs>(_menuTreeViewModule_SelectionChanged);
            _menuTreeViewModule.SelectionChanging += new EventHandler<Common.MenuTreeViewItemUIChangingEventArgs>(_menuTreeViewModule_SelectionChanging);
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);
            this.Manager.PreviousExecuted += new EventHandler<ExecutedEventArgs>(Manager_PreviousExecuted);
            this.Manager.NextExecuted += new EventHandler<ExecutedEventArgs>(Manager_NextExecuted);
            this.Manager.LastExecuted += new EventHandler<ExecutedEventArgs>(Manager_LastExecuted);
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            this.Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);

            // Evenements sur ClientFournisseurUIView
            ClientFournisseurUIView.ClientFournisseurUIViewInstance.PreviewDelete += new EventHandler<EntityInstancePropertyBaseEventArgs<ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_PreviewDelete);
            ClientFournisseurUIView.ClientFournisseurUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_Initialized);
            ClientFournisseurUIView.ClientFournisseurUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_Validating);
            ClientFournisseurUIView.TypeDenominationProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, TypeDenomination>>(TypeDenominationProperty_Changed);
            ClientFournisseurUIView.FamilleTiersIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, Guid>>(FamilleTiersIdProperty_Changed);
            // The contacts module must be created and initialised before its static Edit and
            // DeleteItems events are hooked below.
            _moduleContacts = this.InstanceFor<SaisieContactTiersModule>(SaisieContactTiersModule.Description);

            _moduleContacts.InitialiserModule(this);

            SaisieContactTiersModule.SaisieContactTiersModuleInstance.Edit += new EventHandler<EntityInstancePropertyBaseEventArgs<ListOfEntities<ContactTiersUI>, SaisieContactTiersModule>>(SaisieContactTiersModuleInstance_Edit);
            SaisieContactTiersModule.CurrentItemsProperty.DeleteItems += new EventHandler<Windows.Data.PropertyDescription.DeleteItemsEventArgs<Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersUIView>>(CurrentItemsProperty_DeleteItems);

            EnSaisieRapideProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ClientFournisseurUI>, SaisieClientFournisseurModuleBase, bool>>(EnSaisieRapideProperty_Changed);

            InstanceFor<UINotifier<CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs>>(CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierDescription).Notified += new EventHandler<CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs>(ModificationTitreCFGIP_Notified);


            // The new item is added only after every handler above is attached, so Initialized and
            // the menu setup run through them.
            this.Manager.Add();
        }

        /// <summary>
        /// Notification d'une modification dans les titres CFGIP depuis une expédition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModificationTitreCFGIP_Notified(object sender, CFGIPTiersNotifierDescriptions.InvalidationCacheTitreNotifierEventArgs e)
        {
            //Appeler la méthode de synchro des titres
            CommunTiersModule.SynchroniserTitreVersParadox();
        }

        /// <summary>
        /// Méthode permettant de savoir si la modification d'une coordonnée venant de l'onglet personne à prévenir ou bien d'autre contexte
        /// </summary>
        private bool EstModificationCoordonneeDepuisFacturationOuLivraison()
        {
            // The default enum value is included so that changes made before any section is
            // selected are treated like billing ones. Contact detail changes from other sections,
            // such as person entry, are not pushed to the main telephones and emails.
            return ClientFournisseurSection == Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Facturation ||
                 ClientFournisseurSection == default(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum) ||
                 ClientFournisseurSection == Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.AdressesLivraisons ||
                 ClientFournisseurSection == Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Livraisons ||
                 ClientFournisseurSection == Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.SaisieRapide;
        }

        /// <summary>
        /// Méthodo appelé lorsque l'ont veut modifier l'email
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EmailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            //Appel de la méthode commune
            CommunTiersModule.ControlerEmail(e);
        }

        /// <summary>
        /// Méthode déclenché lors du changement d'email
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EmailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            //Vérif si l'information provient du presonne à prévenir ou de ficture et livraison
            if (this.EstModificationCoordonneeDepuisFacturationOuLivraison())
            {
                //Méthode commune
                ModuleTiersCommun.EmailChanged(e);
            }
        }

        /// <summary>
        /// Méthode déclenché lors du changement du téléphone fax
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TelephoneFaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            ////Vérif si l'information provient du presonne à prévenir ou bien de la fiche et livraison
            if (this.EstModificationCoordonneeDepuisFacturationOuLivraison())
            {
                //Méthode commune
                ModuleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fax, e);
            }
        }

        /// <summary>
        /// Méthode déclenché lors du changement du téléphone portable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TelephonePortableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            //Vérif si l'information provient du presonne à prévenir ou bien de la fiche et livraison
            if (this.EstModificationCoordonneeDepuisFacturationOuLivraison())
            {
                // Méthode commune
                ModuleTiersCommun.TelephoneChanged(TypeTelephoneEnum.PortablePerso, e);
            }
        }

        /// <summary>
        /// Méthode déclenché lors du changement du téléphone fixe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TelephoneFixeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coordonnees, CoordonneesView, string> e)
        {
            //Vérif si l'information provient du presonne à prévenir ou bien de la fiche et livraison
            if (this.EstModificationCoordonneeDepuisFacturationOuLivraison())
            {
                //Méthode commune
                ModuleTiersCommun.TelephoneChanged(TypeTelephoneEnum.Fixe, e);
            }
        }

        /// <summary>
        /// Méthode permettant de gérer la visiblité dans le menu tree view de la section saisie rapide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnSaisieRapideProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ClientFournisseurUI>, SaisieClientFournisseurModuleBase, bool> e)
        {
            //Si le mode en saisie rapide n'est plus acitf pour le tiers c'est qu'on a voulu repasser en mode classique
            if (e.CurrentValue == false)
            {
                //Etant en mode classique on set le menu de navigation sur le noeud de saisie classique
                //Gestion de la visibilité de la section  saisie rapide
                e.EntityView.MenuTreeViewModule.SelectionnerElementParId(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Facturation.ToString());
                // Back in classic mode the navigation tree is shown again and Facturation is
                // selected.
                this.MenuTreeViewModule.VisibiliteTreeView = Visibility.Visible;
            }
            else
            {
                //Etant en mode rapide on enleve juste le menu de navigation sur la section saisie rapide
                //Gestion de la visibilité de la section  saisie rapide
                e.EntityView.MenuTreeViewModule.SelectionnerElementParId(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.SaisieRapide.ToString());
                // In quick entry the tree is hidden and only the quick entry section stays
                // selected.
                this.MenuTreeViewModule.VisibiliteTreeView = Visibility.Collapsed;

            }
        }

        /// <summary>
        ///     Méthode déclenché lors de la suppression d'un contact 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentItemsProperty_DeleteItems(object sender, Windows.Data.PropertyDescription.DeleteItemsEventArgs<Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersUIView> e)
        {
            // Only the first deleted contact is inspected, even when several are removed at once.
            Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers.ContactTiersUIView contact = e.DeleteItems.First();

            //Mise a jour pour déclencher la mécanique de sauvegarde, en cas de suppression de tous les modes de contacts sur un nom
            if (contact.ContactTiers.ContactTiersCFGIP != null
               && contact.ContactTiers.ContactTiersCFGIP.Contact != null
               && contact.ContactTiers.ContactTiersCFGIP.Contact.Description != null
               && !string.IsNullOrWhiteSpace(contact.ContactTiers.ContactTiersCFGIP.Contact.Description.NomUsage)
               && CurrentItem != null)
            {
                // Edit mode has to be open before the flag change, or the change would not count
                // as a pending modification.
                if (!IsEditing)
                {
                    CurrentItem.BeginEdit();
                }



                // Flipping this flag marks the third party as modified, so a save still runs when
                // the only change was removing a contact. Toggling, rather than setting true,
                // makes every call a real value change.
                CurrentItem.ProprietePourMiseEnEdition = !CurrentItem.ProprietePourMiseEnEdition;
            }


            // Skipped while an edit is being cancelled, so a rollback does not recreate a blank
            // contact.
            if (ModuleContacts.IsCancelingEdit == false && contact.IsCancelingEdit == false)
            {
                if (ModuleContacts.CurrentItems.Count == 0)
                {
                    // The contacts list is never left empty after a deletion: a blank contact is
                    // added so the person entry grid stays usable.
                    ModuleContacts.CurrentItems.AddDispatched();
                }
            }
        }

        /// <summary>
        /// Méthode déclenché autant de fois qu'il y a de propriété modifiée dans les cordonnées (adresse, ville, etc)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieContactTiersModuleInstance_Edit(object sender, EntityInstancePropertyBaseEventArgs<ListOfEntities<ContactTiersUI>, SaisieContactTiersModule> e)
        {
            // The parent is put into edit mode only the first time a contact starts editing; later
            // calls only flip the flag.
            if (e.EntityView.IsEditing == true && this.IsEditing == false)
            {
                this.CurrentItem.BeginEdit();
            }

            // Runs once per edited contact property. Each call flips the flag so the parent third
            // party is seen as modified and is saved along with its contacts.
            this.CurrentItem.ProprietePourMiseEnEdition = !this.CurrentItem.ProprietePourMiseEnEdition;
        }

        /// <summary>
        /// Méthode déclenchée lors du changement d'item dans le menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _menuTreeViewModule_SelectionChanging(object sender, Common.MenuTreeViewItemUIChangingEventArgs e)
        {
            // Validation des formes documents
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.ParamDocuments &&
                this.CurrentItem.ListeFormesDocuments != null && this.CurrentItem.ListeFormesDocuments.IsEditing)
            {
                if (this.CurrentItem.ListeFormesDocuments.Validate(CultureInfo.CurrentUICulture))
                {
                    this.CurrentItem.ListeFormesDocuments.EndEdit();
                }
                else
                {
                    // Cancelling the change and returning keeps the user on the invalid list;
                    // later checks are skipped.
                    e.CancelValue = true;
                    return;
                }
            }

            // Validation des taxes
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.TaxesTiers &&
                this.CurrentItem.ListeTaxes != null && this.CurrentItem.ListeTaxes.IsEditing)
            {
                if (this.CurrentItem.ListeTaxes.Validate(CultureInfo.CurrentUICulture))
                {
                    this.CurrentItem.ListeTaxes.EndEdit();
                }
                else
                {
                    e.CancelValue = true;
                    return;
                }
            }

            // Validation des comptes bancaires
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.ReglementsBanques &&
                this.CurrentItem.BanquesUI.ListeComptesBancairesUI != null && this.CurrentItem.BanquesUI.ListeComptesBancairesUI.IsEditing)
            {
                if (this.CurrentItem.BanquesUI.ListeComptesBancairesUI.Validate(CultureInfo.CurrentUICulture))
                {
                    this.CurrentItem.BanquesUI.ListeComptesBancairesUI.EndEdit();
                }
                else
                {
                    e.CancelValue = true;
                    return;
                }
            }

            // Validation des mandats
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Mandats &&
                this.CurrentItem.BanquesUI != null)
            {
                // Every bank account in edit mode is validated without stopping at the first
                // failure. A single invalid one cancels the menu change.
                foreach (CompteBancaireUIView compteBancaireUIView in this.CurrentItem.BanquesUI.ListeComptesBancairesUI)
                {
                    if (compteBancaireUIView.IsEditing)
                    {
                        if (compteBancaireUIView.Validate(CultureInfo.CurrentUICulture))
                        {
                            compteBancaireUIView.EndEdit();
                        }
                        else
                        {
                            e.CancelValue = true;
                        }
                    }
                }
            }

            // Validation des relations GRC si c'est la relation avec les partenaires
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.Colleagues)
            {
                // Leaving the relations section clears the loaded flag so the relations are
                // reloaded on the next visit.
                this.CurrentItem.RelationGRCUIViewDejaCharge = false;
            }

            // Validation des valeurs des zones libres
            if (this.ClientFournisseurSection == ClientFournisseurSectionEnum.AutresInformations &&
                this.CurrentItem.ListeValeursZonesLibresTiers != null && this.CurrentItem.ListeValeursZonesLibresTiers.IsEditing)
            {
                if (this.CurrentItem.ListeValeursZonesLibresTiers.Validate(CultureInfo.CurrentUICulture))
                {
                    this.CurrentItem.ListeValeursZonesLibresTiers.EndEdit();
                }
                else
                {
                    e.CancelValue = true;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de gérer la visibilité des noeduds en fonction des actions utilisateurs
        /// </summary>
        /// <remarks>Par exemple lorsqu'on créer une personne physique le noeud de l'indentification fiscale est masqué - FT29224</remarks>
        private void GererVisibiliteNoeuds()
        {
            bool identificationVisible = true;
            bool comptabiliteVisible = true;
            //Gérer le masquage du noeud d'indentification
            if (this.CurrentItem.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                // A natural person never gets the excise node. The identification node is hidden
                // only in the France version.
                comptabiliteVisible = false;
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    identificationVisible = false;
                }
            }
            this.MenuTreeViewModule.AfficherOuMasquerElementParId(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Identification.GetDataValue<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum>(), identificationVisible);
            this.MenuTreeViewModule.AfficherOuMasquerElementParId(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.AcciseFournisseur.GetDataValue<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum>(), comptabiliteVisible);
            // If the current section has just been hidden, the menu moves to the first root item
            // so the screen never stays on a hidden node.
            if (ClientFournisseurUIRules.EstVisibleNoeud(ClientFournisseurSection.GetResourceString(), MenuTreeViewModule.ElementsRacines) == false)
            {
                MenuTreeViewModule.ElementCourant = MenuTreeViewModule.ElementsRacines.FirstOrDefault();
            }
        }

        /// <summary>
        /// Méthode déclenché lors du changement de la famille du tiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilleTiersIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView, Guid> e)
        {
            GererVisibiliteNoeuds();
            bool visible = false;
            // The mandates node is shown only when the payment method resolves to a pledge type. A
            // missing method or a failed lookup hides it.
            if (e.EntityView.InformationsFacturation != null &&
                !String.IsNullOrEmpty(e.EntityView.InformationsFacturation.ModeReglement))
            {
                BusinessResult<ModeReglement> result = e.EntityView.Module.InstanceFor<ModeReglementUIService>().DonnerElement(e.EntityView.InformationsFacturation.ModeReglement);
                if (e.EntityView.CheckBusinessResult(result))
                {
                    if (result.Value != null && result.Value.TypeReglement == ReglementCst.TypeReglementEnum.Nantissement)
                    {
                        visible = true;
                    }
                }
            }
            MenuTreeViewModule.AfficherOuMasquerElementParId(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Mandats.GetDataValue<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum>(), visible);
        }

        /// <summary>
        /// Méthode déclenché lors du changement de désignation du type tiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TypeDenominationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView, TypeDenomination> e)
        {
            GererVisibiliteNoeuds();
            MettreAJourVisibiliteBoutonsAutresRoles();
        }

        /// <summary>
        /// Méthode déclenché lors du chargement initiale de l'instance du tiers avec chargement des informations du premier tiers de la base (donc premier client ou premier fourn)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientFournisseurUIViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView> e)
        {
            //Sélection du bon menu en mode de saisie rapide
            if (EnSaisieRapide == true)
            {
                // Quick entry must select its own section before the node visibility is computed.
                ClientFournisseurSection = ClientFournisseurSectionEnum.SaisieRapide;
            }
            GererVisibiliteNoeuds();
            MettreAJourVisibiliteBoutonsAutresRoles();

            //Gérer la visibilité des menus dans le contexte du logiciel Cuve
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve == true || InfosAppliUIContext.DefaultContext.ApplicationGC == CommonCst.LogicielGC.BalanceFrance)
            {
                // In these contexts quick entry is forced on. Its toggle button is hidden when
                // there is no ERP module or in that application.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif == false || InfosAppliUIContext.DefaultContext.ApplicationGC == CommonCst.LogicielGC.BalanceFrance)
                {
                    this.VisibiliteSaisieRapide = Visibility.Collapsed;
                }

                EnSaisieRapide = true;

                //On masque le menu contextuel du gridView
                if (this.TypeTiers == TypeTiersEnum.Client)
                {
                    ((SaisieClientModule)e.EntityView.Module).NePasAfficherContextMenu = Visibility.Collapsed;
                }
                else
                {
                    ((SaisieFournisseurModule)e.EntityView.Module).NePasAfficherContextMenu = Visibility.Collapsed;
                }
            }
            // The opening node is applied last, so it overrides the section chosen above.
            if (this.NoeudOuverture != null)
            {
                this.MenuTreeViewModule.SelectionnerElementParId(this.NoeudOuverture.ToString());
            }
        }

        /// <summary>
        /// Méthode déclenché lors de la validatation des données du tiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientFournisseurUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView> e)
        {
            //Masquer noeud mandat si pas en frnce chez le client 
            e.EntityView.MandatVisible = ClientFournisseurUIRules.EstVisibleNoeud(ClientFournisseurSectionEnum.Mandats.ToString(), this.MenuTreeViewModule.ElementsRacines);

            BusinessResult<ParamGenTiers> result = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>().DonnerElement();
            BusinessResult brControlerSaisie;
            if (e.EntityView.CheckBusinessResult(result))
            {
                if (result.Value != null)
                {
                    // The code format is checked only when the general third-party settings could
                    // be read.
                    e.EntityView.CheckBusinessResult(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, result.Value.TypeCodification));
                }
                // The code and accounting account are computed on every addition, or whenever the
                // accounting block is being edited.
                if (e.EntityView.InformationsComptables != null && e.EntityView.InformationsComptables.IsEditing || e.EntityView.IsAdding)
                {
                    BusinessResult<PersonnePhysique> brTiers = ClientFournisseurUIRules.CreerTiersPourGestionCode(e.EntityView);
                    if (brTiers.IsSuccess && brTiers.Value != null)
                    {
                        BusinessResult<DonneesRetourClientFournisseur> br;
                        bool estClient = false;
                        if (this.ObtenirTypeTiers() == TypeTiersEnum.Client)
                        {
                            br = ServiceProviderHelper<IClientService>.Instance.GererCodeClientEtCompteComptable(brTiers.Value, e.EntityView.Code, e.EntityView.FamilleTiersId, e.EntityView.InformationsComptables.CompteComptable);
                            estClient = true;
                        }
                        else
                        {
                            br = ServiceProviderHelper<IFournisseurService>.Instance.GererCodeFournisseurEtCompteComptable(brTiers.Value, e.EntityView.Code, e.EntityView.FamilleTiersId, e.EntityView.InformationsComptables.CompteComptable);
                        }
                        // Must run before the result is checked: if the user declines to reuse a
                        // code that already exists in the accounts, it rewrites the code and
                        // account held in the result.
                        VerifierCodeExisteEnCompta(br, estClient);
                        if (e.EntityView.CheckBusinessResult(br))
                        {
                            if (br.Value != null)
                            {
                                // The code returned by the service replaces the typed one, because
                                // the service may have generated or adjusted it.
                                e.EntityView.Code = br.Value.Code;
                                bool isEditing = false;
                                // Edit mode is opened only if it was not already open, and closed
                                // only in that case, so an edit started by the user is left open.
                                if (!e.EntityView.InformationsComptables.IsEditing)
                                {
                                    isEditing = true;
                                    e.EntityView.InformationsComptables.BeginEdit();
                                }
                                e.EntityView.InformationsComptables.CompteComptable = br.Value.CompteComptable;
                                if (isEditing)
                                {
                                    e.EntityView.InformationsComptables.EndEdit();
                                }
                                // Reported as a warning after the account is assigned, so the
                                // value stays in place while the user is told it is already used.
                                if (br.Value.CompteDejaUtilise)
                                {
                                    br.AddWarning(() => e.EntityView.InformationsComptables.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteDejaUtilise, BusinessErrorResGestionCom.ClientFournisseur.CompteDejaUtilise, e.EntityView.InformationsComptables.CompteComptable);
                                    e.EntityView.CheckBusinessResult(br);
                                }
                            }
                        }
                    }
                }

                //Appel de la méthode de contrôle de la saisie d'un tiers
                bool logicielAutonomeSansCompta = ApplicationRules.EstApplicationAutonomeSansCompta(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
                // The result value may be null here; the control rules receive it as-is.
                brControlerSaisie = ClientFournisseurUIRules.Controler(e.EntityView, result.Value, logicielAutonomeSansCompta);
                e.EntityView.CheckBusinessResult(brControlerSaisie);



                //S'il y a une viol sur les informations comptables, mais qu'on est en  autonome sans compta (cas de Cuve4 surtout), on peux continuer la saisie quand même en saisie classique.
                if (EnSaisieRapide && brControlerSaisie.HasViolations(BusinessViolationLevel.Information) && logicielAutonomeSansCompta)
                {
                    //On recherche uniquement les viol sinformation comptables, elles auront le bon message (Voir ClientFournisseurUIRules)
                    IEnumerable<PropertyRef> proprietePresenteInformationComptables = null;
                    // Stops looking for a match once one is found: the first entity carrying an
                    // InformationsComptables violation is the one kept.
                    foreach (EntityRef entiteEnErreur in brControlerSaisie.EntitiesRef)
                    {
                        if (proprietePresenteInformationComptables == null || !proprietePresenteInformationComptables.Any())
                        {
                            // Property names are compared ordinally, so the name must match the
                            // rule's property name exactly, including case.
                            proprietePresenteInformationComptables = entiteEnErreur.PropertiesRef.Where(proprieteEnErreur => string.Equals(proprieteEnErreur.PropertyName, "InformationsComptables", StringComparison.Ordinal));
                        }
                    }

                    if (proprietePresenteInformationComptables != null && proprietePresenteInformationComptables.Any())
                    {
                        //Passage en mode classique sur le noeud des informations comptables
                        EnSaisieRapide = false;
                        MenuTreeViewModule.SelectionnerElementParId(Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.InformationsComptables.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de vérifier si le code tiers de y'a pas de roublarde sur la compta depuis une application autonome, si y'en a on genere un compte ok
        /// </summary>
        /// <param name="brRetour"></param>
        /// <param name="client"></param>
        private void VerifierCodeExisteEnCompta(BusinessResult<DonneesRetourClientFournisseur> brRetour, bool client)
        {
            if (brRetour.IsSuccess && brRetour.Value != null && brRetour.Value.CodeExistantEnCompta)
            {
                // Answering No generates a new code instead of reusing the one already present in
                // the accounts.
                if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.CodeExistantEnCompta", brRetour.Value.Code), MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    // The set holds codes to avoid. It contains only the current code, so the
                    // counter-based code always differs from it.
                    HashSet<string> hashSet = new HashSet<string>();
                    hashSet.Add(CurrentItem.Code);
                    BusinessResult<string> result = ServiceProviderHelper<ITiersService>.Instance.ObtenirCodeTiersAvecCompteur(CurrentItem.Code, hashSet);
                    if (CheckBusinessResult(result))
                    {
                        CurrentItem.Code = result.Value;
                        brRetour.Value.Code = result.Value;
                        BusinessResult<FamilleTiers> fResult = InstanceFor<FamTiersUIService>().DonnerElement(CurrentItem.FamilleTiersId);
                        if (CheckBusinessResult(fResult))
                        {
                            if (fResult.Value != null)
                            {
                                if (client)
                                {
                                    // The account is the family's customer radical followed by the
                                    // new code. For example, radical 411 and code DUP1 give
                                    // 411DUP1.
                                    brRetour.Value.CompteComptable = fResult.Value.RadicalCpteClient + CurrentItem.Code;

                                }
                                else
                                {
                                    brRetour.Value.CompteComptable = fResult.Value.RadicalCpteFournisseur + CurrentItem.Code;
                                }
                                // The account is new, so the already-used warning in the
                                // validating handler is suppressed.
                                brRetour.Value.CompteDejaUtilise = false;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Méthode d'initialisation du menu tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _menuTreeViewModule_Initialize(object sender, ListeMenuTreeViewItemUIEventArgs e)
        {
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Facturation));
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Summary));
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Livraisons));
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Expeditions));


            Common.MenuTreeViewItemUI tabGRCInformations = CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.TabGRCInformations);
            // Suppliers share the section id but get their own label.
            if (TypeTiers == TypeTiersEnum.Fournisseur)
            {
                tabGRCInformations.LibelleResourceString = ApplicationResources.Instance.GetString("GestionCom.Tiers.ClientFournisseurSection.GRFInformations");
            }
            e.Items.Add(tabGRCInformations);

            if (InfosDossierUIContext.DefaultContext.PossedeModuleGRCActif)
            {
                if (TypeTiers == TypeTiersEnum.Client)
                {
                    e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Colleagues));
                }
                else
                {
                    Common.MenuTreeViewItemUI TabGRFColleagues = CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Colleagues);
                    TabGRFColleagues.LibelleResourceString = ApplicationResources.Instance.GetString("GestionCom.Tiers.ClientFournisseurSection.GRFRelations");
                    e.Items.Add(TabGRFColleagues);
                }

            }
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Communication));
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
            {
                e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Identification));
            }
            else
            {
                Common.MenuTreeViewItemUI tabGRFIdentification = CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Identification);
                tabGRFIdentification.LibelleResourceString = ApplicationResources.Instance.GetString("GestionCom.Tiers.ClientFournisseurSection.Identification");
                e.Items.Add(tabGRFIdentification);
            }

            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole &&
                InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.AcciseFournisseur));
            }

            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.ParamDocuments));
            }
            BusinessResult<ParamGenTiers> resultParamGenTier = InstanceFor<ParamGenTiersUIService>().DonnerElement();
            if (CheckBusinessResult(resultParamGenTier))
            {
                // Free zones are offered only if at least one is defined for this third party's
                // type.
                if (resultParamGenTier.Value != null && resultParamGenTier.Value.ListeZonesLibres.Count > 0 && resultParamGenTier.Value.ListeZonesLibres.Where(zoneLibres => zoneLibres.TypeTiers == this.TypeTiers).Any())
                {
                    e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.AutresInformations));
                }
            }
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.InformationsComptables));
            e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Personnes));

            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.ReglementsBanques));

                // Mandates are never offered to suppliers.
                if (CurrentItem.TypeTiers != TypeTiersEnum.Fournisseur)
                {
                    e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.Mandats));
                }
                // The taxes node appears only if excise taxes exist for sales (customer) or
                // purchases (supplier).
                var result = ((TypeTiers == TypeTiersEnum.Client) ? InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Vente, TypeTaxeEnum.Accise) : InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(
                    TypeDocumentTaxeEnum.Achat, TypeTaxeEnum.Accise));
                if (CheckBusinessResult(result) && result.Value != null && result.Value.Any())
                {
                    e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.TaxesTiers));
                }

                if (InfosDossierUIContext.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive && CurrentItem.TypeTiers == TypeTiersEnum.Client)
                {
                    e.Items.Add(CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum.BarreDepotAchat));
                }
            }

            // The quick entry item is built apart from CreerMenuTreeViewItemUI, because it must be
            // visible only in creation.
            e.Items.Add(new Common.MenuTreeViewItemUI()
            {
                IconeResourceId = DonnerIconeResourceId(ClientFournisseurSectionEnum.SaisieRapide),
                Id = ClientFournisseurSectionEnum.SaisieRapide.GetDataValue<ClientFournisseurSectionEnum>(),
                LibelleResourceString = Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.SaisieRapide.GetResourceId<ClientFournisseurSectionEnum>(),
                EstVisible = Rights.RightType.CreationOnly
            });
        }

        /// <summary>
        /// Méthode déclenché lors du changement de section dans le tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _menuTreeViewModule_SelectionChanged(object sender, Common.MenuTreeViewItemUIEventArgs e)
        {
            var newSection = e.Item.Id.GetValueOfEnum<ClientFournisseurSectionEnum>();
            if (ClientFournisseurSectionEnum.Livraisons == ClientFournisseurSection ||
                ClientFournisseurSectionEnum.Expeditions == ClientFournisseurSection ||
                ClientFournisseurSectionEnum.AdressesLivraisons == ClientFournisseurSection ||
                ClientFournisseurSectionEnum.BarreDepotAchat == ClientFournisseurSection)
            {
                // Delivery addresses must pass validation before the section can change. If they
                // fail, the handler returns and the current section is kept.
                if (CurrentItem.ListeAdressesLivraisons != null && CurrentItem.ListeAdressesLivraisons.IsEditing)
                {
                    if (CurrentItem.ListeAdressesLivraisons.Validate(CultureInfo.CurrentUICulture))
                    {
                        CurrentItem.ListeAdressesLivraisons.EndEdit();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            if (ClientFournisseurSectionEnum.Personnes == ClientFournisseurSection ||
                ClientFournisseurSectionEnum.RegPersonnes == ClientFournisseurSection ||
                ClientFournisseurSectionEnum.Anonymisation == ClientFournisseurSection ||
                ClientFournisseurSectionEnum.CommentairesPersonne == ClientFournisseurSection)
            {
                // Leaving a contact section commits the contacts only if they are not in add state
                // and pass validation. Otherwise, a move to another contact section is redirected
                // to Personnes, and a move to a non-contact section goes ahead without committing.
                if (ModuleContacts.CurrentItems.EditState != EditState.Add && ModuleContacts.CurrentItems.Validate(System.Globalization.CultureInfo.CurrentUICulture))
                {
                    ModuleContacts.CurrentItems.EndEdit();
                }
                else if (newSection == ClientFournisseurSectionEnum.Personnes
                    || newSection == ClientFournisseurSectionEnum.RegPersonnes
                    || newSection == ClientFournisseurSectionEnum.Anonymisation
                    || newSection == ClientFournisseurSectionEnum.CommentairesPersonne)
                {
                    // The section is forced back to Personnes before returning, so the invalid or
                    // newly added contact stays on screen.
                    ClientFournisseurSection = ClientFournisseurSectionEnum.Personnes;
                    MenuTreeViewModule.SelectionnerElementParId(ClientFournisseurSectionEnum.Personnes.ToString());

                    return;
                }
            }
            else
            {
                // Entering Mandats positions the bank account list on its first entry. The
                // contacts loading below is then skipped, because Mandats is not a contact
                // section.
                if (newSection == ClientFournisseurSectionEnum.Mandats && CurrentItem != null && CurrentItem.BanquesUI != null && CurrentItem.BanquesUI.ListeComptesBancairesUI.Any())
                {
                    CurrentItem.BanquesUI.ListeComptesBancairesUI.MoveCurrentToFirst();
                }
                else
                {
                    // A true result means the section was already forced to Personnes because no
                    // contact could be shown, so the requested section must not be applied.
                    if (ChargerContactsSiSectionContactSelectionnee(sender, newSection))
                    {
                        return;
                    }
                }
            }

            // The section is assigned only at the end, so every early return above leaves the
            // previous section in place.
            ClientFournisseurSection = newSection;
        }

        /// <summary>
        /// Méthode permettant de charger les contacts si l'ont change de section dans le tree view
        /// </summary>
        /// <returns>Vrai si la liste des contacts est vide et que la section des personnes a été sélectionnée, sinon faux</returns>
        public bool ChargerContactsSiSectionContactSelectionnee(object sender, ClientFournisseurSectionEnum nouveauClientFournisseurSection)
        {
            //Chargement de la liste lors de la séléction de la section
            if (nouveauClientFournisseurSection == ClientFournisseurSectionEnum.Personnes
                || nouveauClientFournisseurSection == ClientFournisseurSectionEnum.RegPersonnes
                || nouveauClientFournisseurSection == ClientFournisseurSectionEnum.Anonymisation
                || nouveauClientFournisseurSection == ClientFournisseurSectionEnum.CommentairesPersonne)
            {
                //Si les contacts sont encore pas chargé mais uniquement pour la première fois
                if (!ModuleContacts.ListeContactsChargee)
                {
                    //On force le chargement de données de la liste des contacts
                    ModuleContacts.Manager.LoadExecutedDefault(sender);
                }
                else
                {
                    //On ajout un item dans la liste s'il n'y en a aucun
                    if (ModuleContacts.CurrentItems.CurrentItem == null)
                    {
                        ModuleContacts.CurrentItems.AddDispatched();
                    }
                }

                //Si la liste des contact est toujours vide on change de section
                if (ModuleContacts.CurrentItems.Count == 0)
                {
                    ClientFournisseurSection = ClientFournisseurSectionEnum.Personnes;
                    MenuTreeViewModule.SelectionnerElementParId(ClientFournisseurSectionEnum.Personnes.ToString());
                    return true;
                }
                else
                {
                    // With at least one contact, the first one becomes current so the detail panes
                    // are never bound to nothing.
                    ModuleContacts.CurrentItems.MoveCurrentToFirst();
                }
            }

            return false;
        }

        /// <summary>
        /// Méthode déclenché lors de l'action navigué vers le premier enregistrement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                ChargerDonneesReferencesUtilesEnNavigation();
                BusinessResult<ClientFournisseurUI> result = ChargerPremierClientFournisseur();
                if (CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        this.Manager.MoveCurrentTo(result.Value);
                        // The contacts belong to the previous third party. Clearing this flag
                        // makes the next call reload them for the record just moved to.
                        ModuleContacts.ListeContactsChargee = false;
                        // The current section is passed, so contacts are reloaded right away only
                        // when a contact section is open.
                        ChargerContactsSiSectionContactSelectionnee(sender, ClientFournisseurSection);
                        // Success stays at its incoming value when the service returns no record
                        // (for example at either end of the list); it is set false only on a
                        // failed business result.
                        e.Success = true;
                    }
                }
                else
                {
                    e.Success = false;
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }
        
        /// <summary>
        /// Méthode déclenché lors de l'action navigué vers l'enregistrement précédent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_PreviousExecuted(object sender, ExecutedEventArgs e)
        {
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                ChargerDonneesReferencesUtilesEnNavigation();
                BusinessResult<ClientFournisseurUI> result = ChargerClientFournisseurPrecedent();
                if (CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        this.Manager.MoveCurrentTo(result.Value);
                        ModuleContacts.ListeContactsChargee = false;
                        ChargerContactsSiSectionContactSelectionnee(sender, ClientFournisseurSection);
                        e.Success = true;
                    }
                }
                else
                {
                    e.Success = false;
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }
        /// <summary>
        /// Méthode déclenché lors de l'action navigué vers l'enregistrement suivant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_NextExecuted(object sender, ExecutedEventArgs e)
        {
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                ChargerDonneesReferencesUtilesEnNavigation();
                BusinessResult<ClientFournisseurUI> result = ChargerClientFournisseurSuivant();
                if (CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        this.Manager.MoveCurrentTo(result.Value);
                        ModuleContacts.ListeContactsChargee = false;
                        ChargerContactsSiSectionContactSelectionnee(sender, ClientFournisseurSection);
                        e.Success = true;
                    }
                }
                else
                {
                    e.Success = false;
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }
        /// <summary>
        /// Méthode déclenché lors de l'action navigué vers le dernier enregistrement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_LastExecuted(object sender, ExecutedEventArgs e)
        {
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                ChargerDonneesReferencesUtilesEnNavigation();
                BusinessResult<ClientFournisseurUI> result = ChargerDernierClientFournisseur();
                if (CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        this.Manager.MoveCurrentTo(result.Value);
                        ModuleContacts.ListeContactsChargee = false;
                        ChargerContactsSiSectionContactSelectionnee(sender, ClientFournisseurSection);
                        e.Success = true;
                    }
                }
                else
                {
                    e.Success = false;
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Méthode appelé lors de la sauvegarde du tiers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Nothing is saved here when the save already failed upstream, or when the screen is
            // driven by an external file import.
            if (e.Success && !AppelDepuisImportFichierExterne)
            {
                Lanlavik.Wait.EnableWaitStatus();
                try
                {
                    BusinessResult br = SauverClientFournisseurCourant();
                    CheckBusinessResult(br);
                    if (br.IsSuccess)
                    {
                        // Contacts are saved only after the third party itself was saved
                        // successfully, and the overall result becomes theirs.
                        e.Success = ModuleContacts.Manager.SaveExecutedDefault(sender);
                        if (e.Success)
                        {
                            if (this.CurrentItem.TypeTiers == TypeTiersEnum.Fournisseur)
                            {
                                // Suppliers are sent by their item id, while customers go through
                                // a rules helper to get their id.
                                TiersInteropServiceProxy.Instance.SauverFournisseur(CurrentItem.Id);
                            }
                            else if (this.CurrentItem.TypeTiers == TypeTiersEnum.Client)
                            {
                                TiersInteropServiceProxy.Instance.SauverClient(ClientFournisseurUIRules.RecupererClientFournisseurId(CurrentItem));
                            }
                        }
                    }
                    else
                    {
                        e.Success = false;
                    }
                }
                finally
                {
                    Lanlavik.Wait.DisableWaitStatus();
                }
            }
        }
        /// <summary>
        /// Méthode déclenché lors de l'action de demande d'un suppression
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientFournisseurUIViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<ClientFournisseurUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurUIView> e)
        {
            BusinessResult br;
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                br = SupprimerClientFournisseurCourant(false);
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }

            // Errors not covered by the logical-deletion message bypass the dialog and are handled
            // in the branch below.
            bool existErreursNonGerees = ClientFournisseurRules.BrContientErreursNonGerees(br);
            string message = ClientFournisseurRules.ObtenirErreursSuppression(br, TypeTiers);

            if (!string.IsNullOrWhiteSpace(message) && !existErreursNonGerees)
            {
                // Answering Yes turns the deletion into a logical one: the record is flagged
                // unusable on the billing section and waits to be saved. Answering No also stops
                // the deletion.
                if (DialogBox.ShowMessage(message, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Facturation is selected before editing starts so the flagged record is shown
                    // on its main section.
                    MenuTreeViewModule.SelectionnerElementParId(ClientFournisseurSectionEnum.Facturation.GetDataValue<ClientFournisseurSectionEnum>());
                    if (!CurrentItem.IsEditing)
                    {
                        CurrentItem.BeginEdit();
                    }
                    CurrentItem.Inutilisable = true;
                    CurrentItem.Visibilite = true;
                }
                // Handled is set whatever the answer, so no physical deletion follows once the
                // message has been shown.
                e.Handled = true;
            }
            else if (existErreursNonGerees)
            {
                // Only violations about open records are reported here and block the deletion.
                // Other unhandled errors leave Handled false.
                if (br.Violations.Any(v => v.ErrorKind == BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstTravauxClientFournisseurOuvert)
                    || br.Violations.Any(v => v.ErrorKind == BusinessErrorKindsGestionCom.CampagneCommunication.EstCampagneCommunicationOuvert)
                    || br.Violations.Any(v => v.ErrorKind == BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstTravauxRelationsClientFournisseurOuvert)
                    || br.Violations.Any(v => v.ErrorKind == BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstCourrierMailingOuvert))
                {
                    CheckBusinessResult(br);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Méthode déclenché lors de l'action de suppression du tiers en cours
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            BusinessResult br;
            Lanlavik.Wait.EnableWaitStatus();
            try
            {
                // True requests the physical deletion; the preview step above calls the same
                // method with false.
                br = SupprimerClientFournisseurCourant(true);
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
            e.Success = CheckBusinessResult(br);
        }
        /// <summary>
        /// Méthode appelé lors de l'annulation de l'édition du tiers en cours
        /// </summary>
        protected override void CancelEditInternal()
        {
            // Pending contact edits are cancelled before the base cancel, so the contacts never
            // stay modified on a restored third party.
            ModuleContacts.Manager.CancelExecutedDefault(ModuleContacts);
            base.CancelEditInternal();
        }
        /// <summary>
        /// Méthode appelé lors du chargement des données en création du tiers son contact ect...
        /// </summary>
        private void ChargerDonneesReferencesUtilesEnCreation()
        {
            var dataProvider = this.InstanceFor<GestionComDataProvider>();
            var tiersDataProvider = this.InstanceFor<TiersDataProvider>();
            var stockDataProvider = this.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>();

            // Préparation du cache.
            dataProvider.ViderRequetesCacheListe();
            // The cache is emptied first, so only the reference data queued here is loaded in a
            // single call.
            stockDataProvider.DepotUIService.AjouterDonneesRefACharger(dataProvider);
            tiersDataProvider.ParamGenTiersUIService.AjouterRequeteCache(dataProvider);
            tiersDataProvider.ParamGenComptaUIService.AjouterRequeteCache(dataProvider);

            tiersDataProvider.FamilleUIService.AjouterDonneesRefACharger(dataProvider);

            // Chargement des données.
            BusinessResult result;
            dataProvider.ChargerDonneesRef(out result);

            if (result.IsSuccess == false)
            {
                // Errors are reported only on failure; a successful load raises nothing.
                CheckBusinessResult(result);
            }
        }
        /// <summary>
        /// Méthode appelé lors du chargement des données en navigation du tiers son contact ect...
        /// </summary>
        private void ChargerDonneesReferencesUtilesEnNavigation()
        {
            var dataProvider = this.InstanceFor<GestionComDataProvider>();
            var tiersDataProvider = this.InstanceFor<TiersDataProvider>();

            // Préparation du cache.
            dataProvider.ViderRequetesCacheListe();
            tiersDataProvider.TypeRegroupementDocumentUIService.AjouterDonneesRefACharger(dataProvider);
            tiersDataProvider.FoireUIService.AjouterDonneesRefACharger(dataProvider);

            // Chargement des données.
            BusinessResult result;
            dataProvider.ChargerDonneesRef(out result);

            if (result.IsSuccess == false)
            {
                CheckBusinessResult(result);
            }
        }
        /// <summary>
        /// Retourne le premier tiers pour la navigation
        /// </summary>
        protected abstract BusinessResult<ClientFournisseurUI> ChargerPremierClientFournisseur();
        /// <summary>
        /// Retourne avant le tiers pour la navigation
        /// </summary>
        protected abstract BusinessResult<ClientFournisseurUI> ChargerClientFournisseurPrecedent();
        /// <summary>
        /// Retourne le suivant pour la navigation
        /// </summary>
        protected abstract BusinessResult<ClientFournisseurUI> ChargerClientFournisseurSuivant();
        /// <summary>
        /// Retourne le dernier tiers pour la navigation
        /// </summary>
        /// <returns></returns>
        protected abstract BusinessResult<ClientFournisseurUI> ChargerDernierClientFournisseur();
        /// <summary>
        /// Méthode appelé pour sauver le tiers en cours
        /// </summary>
        protected abstract BusinessResult SauverClientFournisseurCourant();
        /// <summary>
        /// Méthode appelé pour supprimer le tiers en cours soit en logique soit en physique
        /// </summary>
        /// <param name="suppressionPhysique"></param>
        protected abstract BusinessResult SupprimerClientFournisseurCourant(bool suppressionPhysique);
        /// <summary>
        /// Retourne le type du tiers (client ou fournisseur)
        /// </summary>
        public abstract TypeTiersEnum ObtenirTypeTiers();
        /// <summary>
        /// Méthode appelé pour crée un objet menutreeviewitem. Cette méthode crée le bon icone, le bonId,onglet,visibilité etc...
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        protected virtual MenuTreeViewItemUI CreerMenuTreeViewItemUI(ClientFournisseurSectionEnum section)
        {
            return new Common.MenuTreeViewItemUI()
            {
                IconeResourceId = DonnerIconeResourceId(section),
                Id = section.GetDataValue<ClientFournisseurSectionEnum>(),
                LibelleResourceString = section.GetResourceId<ClientFournisseurSectionEnum>(),
                EstVisible = Rights.RightType.Visible
            };
        }

        /// <summary>
        /// Méthode permettant d'attribuée l'icone à la vue d'un tiers
        /// </summary>
        /// <param name="section"></param>
        /// <returns>la ressource Id de l'icone renseigné du tiers</returns>
        protected virtual string DonnerIconeResourceId(ClientFournisseurSectionEnum section)
        {
            switch (section)
            {
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Facturation:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeSaisieFactures";
                    }
                    else
                    {
                        return "IconeSaisieFacturesFourn";
                    }
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Summary:
                    return "IconeSuivBilanFactureVente";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Identification:
                    return "IconeParametrageExploitation";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.InformationsComptables:
                    return "IconeLancementIsacompta";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Regroupements:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeRegroupementFactureVente";
                    }
                    else
                    {
                        return "IconeRegroupementFacture";
                    }

                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Livraisons:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeLivraison";
                    }
                    else
                    {
                        return "IconeLivraisonFourn";
                    }
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Expeditions:
                    return "IconeExpedition";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Personnes:
                    return "IconeSaisieContact";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.RegPersonnes:
                    return "IconeSaisieContact";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.CommentairesPersonne:
                    return "IconeRelationContact";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Anonymisation:
                    return "IconeBlocNotes";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.SuiviEstimations:
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.SuiviAffaires:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeRelationClient";
                    }
                    else
                    {
                        return "IconeRelationFournisseur";
                    }
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.TabGRCInformations:
                    return "IconeInformationRelation";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Colleagues:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeRelationClient";
                    }
                    else
                    {
                        return "IconeRelationFournisseur";
                    }
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Communication:
                    return "IconeBlocNotes";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.AcciseFournisseur:
                    return "IconeParametrageAccise";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.AutresInformations:
                    return "IconeSaisieTexteNumeros";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.ReglementsBanques:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeSaisieReglement";
                    }
                    else
                    {
                        return "IconeSaisieReglementFourn";
                    }

                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.Mandats:
                    return "IconeRelanceFacture";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.ParamDocuments:
                    return "IconeParametrageFactures";
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.TaxesTiers:
                    if (this.TypeTiers == TypeTiersEnum.Client)
                    {
                        return "IconeTaxeFacture";
                    }
                    else
                    {
                        return "IconeTaxeAchat";
                    }
                case Lanlavik.GC.GestionCom.Tiers.ClientFournisseurSectionEnum.BarreDepotAchat:
                    return "IconeEDIFacture";

                default:
                    return string.Empty;
            }
        }
        #endregion Méthodes diverses

        #region ISaisieClientFournisseurModuleBase Membres
        /// <summary>
        /// Accesseur sur le module menutree view de l'écran de saisie de client/fourn'
        /// </summary>
        public Common.MenuTreeViewModule MenuTreeViewModule
        {
            get { return _menuTreeViewModule; }
        }
        /// <summary>
        /// Accesseur sur le module liste de contacts du tiers
        /// </summary>
        public SaisieContactTiersModule ModuleContacts
        {
            get { return _moduleContacts; }
        }

        /// <summary>
        /// Accesseur sur le module Tiers commun
        /// </summary>
        public CommunTiersModule ModuleTiersCommun
        {
            get { return _moduleTiersCommun; }
            set { _moduleTiersCommun = value; }
        }
        #endregion
        #region ButtonCommand

        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture du Grand livre.
        /// </summary>
        public ViewCommand OuvertureGrandLivreCommand
        {
            get { return GetValue(OuvertureGrandLivreCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvertureGrandLivreCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvertureGrandLivreCommand", OuvertureGrandLivreCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture du grandlivre.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvertureGrandLivreCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            if (e.EntityView != null && e.EntityView.CurrentItem != null)
            {
                if (e.EntityView.CurrentItem.InformationsComptables == null)
                {
                    if (e.EntityView.ObtenirTypeTiers() == TypeTiersEnum.Client)
                    {
                        // Accounting information may not be loaded yet. Only that block is
                        // fetched, and then the view is refreshed.
                        var result = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(e.EntityView.CurrentItem.Id, ClientFournisseurUIRules.ChercherInformationsACharger(ClientFournisseurSectionEnum.InformationsComptables));
                        if (e.EntityView.CheckBusinessResult(result))
                        {
                            if (result.Value != null)
                            {
                                if (result.Value.Item1.InformationsComptables != null)
                                {
                                    e.EntityView.CurrentItem.Entity.InformationsComptables = result.Value.Item1.InformationsComptables;
                                    e.EntityView.CurrentItem.InformationsComptables.Refresh();
                                }

                            }
                        }
                    }
                    else
                    {
                        var result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(e.EntityView.CurrentItem.Id, ClientFournisseurUIRules.ChercherInformationsAChargerFournisseur(ClientFournisseurSectionEnum.InformationsComptables));
                        if (e.EntityView.CheckBusinessResult(result))
                        {
                            if (result.Value != null)
                            {
                                if (result.Value.Item1.InformationsComptables != null)
                                {
                                    e.EntityView.CurrentItem.Entity.InformationsComptables = result.Value.Item1.InformationsComptables;
                                    e.EntityView.CurrentItem.InformationsComptables.Refresh();
                                }
                            }
                        }
                    }
                }
                // The ledger opens only when an account number is available; otherwise the command
                // does nothing.
                if (e.EntityView.CurrentItem.InformationsComptables != null && !String.IsNullOrEmpty(e.EntityView.CurrentItem.InformationsComptables.CompteComptable))
                {
                    var resultGrandLivre = ComptaUIRules.OuvrirGrandLivreSurCompte(e.EntityView.CurrentItem.InformationsComptables.CompteComptable, e.EntityView);
                    e.EntityView.CheckBusinessResult(resultGrandLivre);
                }
            }
        }
        /// <summary>
        /// Accesseur pour l'instance La commande de changement du mode de saisie rapide.
        /// </summary>
        public ViewCommand SaisieRapideCommand
        {
            get { return GetValue(SaisieRapideCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> SaisieRapideCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "SaisieRapideCommand", SaisieRapideCommandProperty_Execute);

        /// <summary>
        /// Gestionnaire pour l'action "Changement du mode de saisie".
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void SaisieRapideCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            // Changement du mode de saisie.
            e.EntityView.EnSaisieRapide = !e.EntityView.EnSaisieRapide;
        }

        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de l'historique du client
        /// </summary>
        public ViewCommand OuvrirHistoriqueClientCommand
        {
            get { return GetValue(OuvrirHistoriqueClientCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirHistoriqueClientCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirHistoriqueClientCommand", OuvrirHistoriqueClientCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de l'historique du client
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirHistoriqueClientCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            // The interop is disposed right after the screen is opened, even if opening throws.
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                interop.OuvrirHistoriqueClientParTiers(e.EntityView.CurrentItem.Code);
            }
        }

        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de l'historique du Fournisseur
        /// </summary>
        public ViewCommand OuvrirHistoriqueFournisseurCommand
        {
            get { return GetValue(OuvrirHistoriqueFournisseurCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirHistoriqueFournisseurCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirHistoriqueFournisseurCommand", OuvrirHistoriqueFournisseurCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de l'historique du Fournisseur
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirHistoriqueFournisseurCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                interop.OuvrirHistoriqueFournisseurParTiers(e.EntityView.CurrentItem.Code);
            }
        }

        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture des statistiques sur le client
        /// </summary>
        public ViewCommand OuvrirStatistiquesClientCommand
        {
            get { return GetValue(OuvrirStatistiquesClientCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirStatistiquesClientCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirStatistiquesClientCommand", OuvrirStatistiquesClientCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture des statistiques sur le client
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirStatistiquesClientCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                interop.OuvrirStatistiquesClientParTiers(e.EntityView.CurrentItem.Code);
            }
        }

        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de la saisie facture
        /// </summary>
        public ViewCommand OuvrirSaisieFactureCommand
        {
            get { return GetValue(OuvrirSaisieFactureCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirSaisieFactureCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirSaisieFactureCommand", OuvrirSaisieFactureCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de la saisie facture
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirSaisieFactureCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                if (e.EntityView.CurrentItem.TypeTiers == TypeTiersEnum.Client)
                {
                    interop.OuvrirSaisieFactureVenteParTiers(e.EntityView.CurrentItem.Code);
                }
                else
                {
                    interop.OuvrirSaisieFactureAchatParTiers(e.EntityView.CurrentItem.Code);
                }
            }
        }
        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de la saisie livraison
        /// </summary>
        public ViewCommand OuvrirSaisieLivraisonCommand
        {
            get { return GetValue(OuvrirSaisieLivraisonCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirSaisieLivraisonCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirSaisieLivraisonCommand", OuvrirSaisieLivraisonCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de la saisie livraison
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirSaisieLivraisonCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                if (e.EntityView.CurrentItem.TypeTiers == TypeTiersEnum.Client)
                {
                    interop.OuvrirSaisieLivraisonVenteParTiers(e.EntityView.CurrentItem.Code);
                }
                else
                {
                    interop.OuvrirSaisieLivraisonAchatParTiers(e.EntityView.CurrentItem.Code);
                }
            }
        }
        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de la saisie commande
        /// </summary>
        public ViewCommand OuvrirSaisieCommandeCommand
        {
            get { return GetValue(OuvrirSaisieCommandeCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirSaisieCommandeCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirSaisieCommandeCommand", OuvrirSaisieCommandeCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de la saisie commande
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirSaisieCommandeCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                if (e.EntityView.CurrentItem.TypeTiers == TypeTiersEnum.Client)
                {
                    interop.OuvrirSaisieCommandeVenteParTiers(e.EntityView.CurrentItem.Code);
                }
                else
                {
                    interop.OuvrirSaisieCommandeAchatParTiers(e.EntityView.CurrentItem.Code);
                }
            }
        }
        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de la saisie réservation
        /// </summary>
        public ViewCommand OuvrirSaisieReservationCommand
        {
            get { return GetValue(OuvrirSaisieReservationCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirSaisieReservationCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirSaisieReservationCommand", OuvrirSaisieReservationCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de la saisie réservation
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirSaisieReservationCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                interop.OuvrirSaisieReservationParTiers(e.EntityView.CurrentItem.Code);
            }
        }
        /// <summary>
        /// Accesseur pour l'instance La commande d'ouverture de la saisie devis
        /// </summary>
        public ViewCommand OuvrirSaisieDevisCommand
        {
            get { return GetValue(OuvrirSaisieDevisCommandProperty); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewCommandProperty<SaisieClientFournisseurModuleBase> OuvrirSaisieDevisCommandProperty =
            new ViewCommandProperty<SaisieClientFournisseurModuleBase>(
                "OuvrirSaisieDevisCommand", OuvrirSaisieDevisCommandProperty_Execute);

        /// <summary>
        /// Méthode déclenchée lors du lancement de l'ouverture de la saisie devis
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les arguments.</param>
        private static void OuvrirSaisieDevisCommandProperty_Execute(
            object sender, ViewCommandExecutedEventArgs<SaisieClientFournisseurModuleBase> e)
        {
            using (var interop = new Lanlavik.GC.Menus.MenuInterop(true))
            {
                interop.OuvrirSaisieDevisParTiers(e.EntityView.CurrentItem.Code);
            }
        }
        #endregion

        /// <summary>
        /// Méthode permettant de mettre à jour la visibilité des boutons de création en tant que client/fournisseur/etc...
        /// </summary>
        private void MettreAJourVisibiliteBoutonsAutresRoles()
        {
            // The person-only roles (collaborator, seller) are shown only for a natural person;
            // transporter and fiscal representative only for a legal entity.
            bool estVisible = CurrentItem.TypeDenomination == TypeDenomination.PersonnePhysique;
            // Creating as customer or supplier is never offered from this screen.
            VisibiliteCreerEnTantQueClient = Visibility.Collapsed;
            // The common module's visibility always wins when it is Collapsed; otherwise the
            // denomination type decides.
            VisibiliteCreerEnTantQueCollaborateur = CommunTiersModule.VisibiliteCreerEnTantQueCollaborateur == System.Windows.Visibility.Collapsed ? System.Windows.Visibility.Collapsed : estVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            VisibiliteCreerEnTantQueDepot = CommunTiersModule.VisibiliteCreerEnTantQueDepot;
            VisibiliteCreerEnTantQueFournisseur = Visibility.Collapsed;
            VisibiliteCreerEnTantQueRepresentant = CommunTiersModule.VisibiliteCreerEnTantQueRepresentant == Visibility.Collapsed ? Visibility.Collapsed : Visibility.Visible;
            VisibiliteCreerEnTantQueRepresentantFiscal = CommunTiersModule.VisibiliteCreerEnTantQueRepresentantFiscal == Visibility.Collapsed ? Visibility.Collapsed : !estVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            VisibiliteCreerEnTantQueTransporteur = !estVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            VisibiliteCreerEnTantQueVendeur = CommunTiersModule.VisibiliteCreerEnTantQueVendeur == System.Windows.Visibility.Collapsed ? System.Windows.Visibility.Collapsed : estVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        #region Propriétés de visibilité des boutons
        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que client.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueClient
        {
            get { return GetValue(VisibiliteCreerEnTantQueClientProperty); }
            set { SetValue(VisibiliteCreerEnTantQueClientProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueClientProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueClient", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que collaborateur.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueCollaborateur
        {
            get { return GetValue(VisibiliteCreerEnTantQueCollaborateurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueCollaborateurProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueCollaborateurProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueCollaborateur", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que dépôt.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueDepot
        {
            get { return GetValue(VisibiliteCreerEnTantQueDepotProperty); }
            set { SetValue(VisibiliteCreerEnTantQueDepotProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueDepotProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueDepot", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que fournisseur.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueFournisseur
        {
            get { return GetValue(VisibiliteCreerEnTantQueFournisseurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueFournisseurProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueFournisseurProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueFournisseur", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que représentant.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueRepresentant
        {
            get { return GetValue(VisibiliteCreerEnTantQueRepresentantProperty); }
            set { SetValue(VisibiliteCreerEnTantQueRepresentantProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueRepresentantProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueRepresentant", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que représentant fiscal.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueRepresentantFiscal
        {
            get { return GetValue(VisibiliteCreerEnTantQueRepresentantFiscalProperty); }
            set { SetValue(VisibiliteCreerEnTantQueRepresentantFiscalProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueRepresentantFiscalProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueRepresentantFiscal", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que transporteur.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueTransporteur
        {
            get { return GetValue(VisibiliteCreerEnTantQueTransporteurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueTransporteurProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueTransporteurProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueTransporteur", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de création en tant que vendeur.
        /// </summary>
        public Visibility VisibiliteCreerEnTantQueVendeur
        {
            get { return GetValue(VisibiliteCreerEnTantQueVendeurProperty); }
            set { SetValue(VisibiliteCreerEnTantQueVendeurProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteCreerEnTantQueVendeurProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteCreerEnTantQueVendeur", Visibility.Collapsed);

        /// <summary>
        /// Accesseur pour la visibilité du bouton de changement de mode de saisie rapide/classique.
        /// </summary>
        public Visibility VisibiliteSaisieRapide
        {
            get { return GetValue(VisibiliteSaisieRapideProperty); }
            set { SetValue(VisibiliteSaisieRapideProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété .
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility> VisibiliteSaisieRapideProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, Visibility>("VisibiliteSaisieRapide");

        #endregion
        #region ISaisieClientFournisseurModuleBase Membres


        /// <summary>
        /// Indique que l'on est en saisie rapide.
        /// </summary>
        public bool EnSaisieRapide
        {
            get { return GetValue(EnSaisieRapideProperty); }
            set { SetValue(EnSaisieRapideProperty, value); }
        }

        /// <summary>
        /// Descripteur de la propriété <see cref="EnSaisieRapide"/>.
        /// </summary>
        public static readonly ViewValueProperty<SaisieClientFournisseurModuleBase, bool> EnSaisieRapideProperty =
            new ViewValueProperty<SaisieClientFournisseurModuleBase, bool>("EnSaisieRapide");

        #endregion

        #region ISaisieClientFournisseurModule Membres
        /// <summary>
        /// Get et Set de la proprieté ISaisieClientFournisseurModule
        /// </summary>
        public ISaisieClientFournisseurModule SaisieClientFournisseur { get; set; }

        /// <summary>
        /// Méthode permettant de récuperer le focus du module SaisieClientFournisseurModule
        /// </summary>
        public void MettreFocusSurCode()
        {
            if (this.SaisieClientFournisseur != null)
            {
                this.SaisieClientFournisseur.MettreFocusSurCode();
            }
        }

        /// <summary>
        /// Méthode permettant de savoir si l'on a le droit d'exporter le contenu de liste dans Excel
        /// </summary>
        public bool ExporterContenuListeDansExcelCanExecute
        {
            get
            {
                // With no list module attached, export is not allowed and the actions below do
                // nothing.
                if (this.SaisieClientFournisseur == null)
                {
                    return false;
                }
                return this.SaisieClientFournisseur.ExporterContenuListeDansExcelCanExecute;
            }
        }

        /// <summary>
        /// Méthode permettant d'exporter le contenu de liste dans Excel
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            if (this.SaisieClientFournisseur != null)
            {
                this.SaisieClientFournisseur.ExporterContenuListeDansExcel();
            }
        }

        /// <summary>
        /// Méthode permettant de copier la liste
        /// </summary>
        public void CopierListeDansPressePapiers()
        {
            if (this.SaisieClientFournisseur != null)
            {
                this.SaisieClientFournisseur.CopierListeDansPressePapiers();
            }
        }

        /// <summary>
        /// Méthode permettant d'imprimer la liste
        /// </summary>
        public void ImprimerListe()
        {
            if (this.SaisieClientFournisseur != null)
            {
                this.SaisieClientFournisseur.ImprimerListe();
            }
        }
        #endregion

        #region ClientFournisseurTypeEnum
        /// <summary>
        /// Propriété valant Client ou Fournisseur.
        /// </summary>
        public TypeTiersEnum TypeTiers
        {
            get { return ObtenirTypeTiers(); }
        }
        #endregion

        #region TiersId
        /// <summary>
        /// L'identifiant du tiers (tout type).
        /// </summary>
        public Guid TiersId
        {
            get
            {
                // With no current item, Guid.Empty is returned instead of throwing.
                if (CurrentItem == null)
                    return Guid.Empty;
                return CurrentItem.Id;
            }
        }
        #endregion

        #region TypeTiersPourContact
        /// <summary>
        /// Type de tiers pour créer le contact (client ou Fournisseur).
        /// </summary>
        public string TypeTiersPourContact
        {
            get
            {
                // An empty string is returned for any type other than customer or supplier.
                string typeTiers = string.Empty;

                if (TypeTiers == TypeTiersEnum.Client)
                {
                    typeTiers = TiersCst.TypeTiers.TypeTiersClient;
                }
                else if (TypeTiers == TypeTiersEnum.Fournisseur)
                {
                    typeTiers = TiersCst.TypeTiers.TypeTiersFournisseur;
                }

                return typeTiers;
            }
        }
        #endregion

        #region MettreFocusSurNomContact
        /// <summary>
        /// Met le focus sur le champ du nom d'un nouveau contact.
        /// </summary>
        public void MettreFocusSurNomContact()
        {
            this.MettreFocusSurCode();
        }
        #endregion
        #region TypeTiers
        /// <summary>
        /// Visibilité des éléments propres à un client
        /// </summary>
        [DependOn("CurrentItem.TypeTiers")]
        public Visibility VisibiliteClient
        {
            get
            {
                if (CurrentItem != null)
                {
                    if (CurrentItem.TypeTiers == TypeTiersEnum.Client)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Visibilité des éléments propres à un fournisseur
        /// </summary>
        [DependOn("CurrentItem.IsInitialized")]
        [DependOn("CurrentItem.TypeTiers")]
        public Visibility VisibiliteFournisseur
        {
            get
            {
                if (CurrentItem != null)
                {
                    // Hidden for suppliers too when the standalone cellar register module is
                    // active.
                    if (CurrentItem.TypeTiers == TypeTiersEnum.Fournisseur && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Récupération du label pour le bouton de la saisie rapide.
        /// </summary>
        [DependOn("EnSaisieRapide")]
        public string LibelleSaisieRapide
        {
            get
            {
                if (this.EnSaisieRapide)
                {
                    // The button shows the mode it switches to, not the current one.
                    return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Tiers.SaisieClientForm.SaisieClassique", CultureInfo.CurrentUICulture);
                }
                else
                {
                    return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Tiers.SaisieClientForm.SaisieRapide", CultureInfo.CurrentUICulture);
                }
            }
        }
        #endregion

        /// <summary>
        /// Récupère les paramètres du dossier pour la compta actuel
        /// </summary>
        public BusinessResult<ComptaDossierParam> DonnerDossierParam()
        {
            return InstanceFor<ComptaDataProvider>().ComptaDossierParamUIService.DonnerElement();
        }

        /// <summary>
        /// Récupère l'entreprise facturante
        /// </summary>
        /// <param name="societe"></param>
        public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid societe)
        {
            return InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(societe);
        }
        /// <summary>
        /// Permet de récupérer un compte
        /// </summary>
        /// <param name="compte">Le compte à récupérer avec les critères</param>
        /// <param name="criteres">Les critères</param>
        /// <returns>Retourne un BR d'un compte</returns>
        public BusinessResult<Compte> DonnerCompte(Compte compte, CriteresListeComptes criteres)
        {
            return this.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres, false);
        }
    }
}
