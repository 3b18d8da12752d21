using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Controls.Primitives;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Lib;
using Lanlavik.GC.Common.Protection;
using Lanlavik.GC.Common.ReadWriteProviderFactory;
using Lanlavik.GC.Common.Transport;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Controls;
using Lanlavik.GC.Common.UI.Controls.SwitchButton;
using Lanlavik.GC.Common.UI.ErrorHandling;
using Lanlavik.GC.Common.UI.Reporting;
using Lanlavik.GC.Common.UI.SwitchButton;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UI.Documents.Reglements;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Catalogue;
using Lanlavik.GC.GestionCom.Controls;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.Produit;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.GC.GestionCom.UI.DocumentManager;
using Lanlavik.GC.GestionCom.UI.Groupages;
using Lanlavik.GC.GestionCom.UI.Stock;
using Lanlavik.GC.GestionCom.UI.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Unite;
using Lanlavik.IP.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.Internal.DescriptionManager;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.DynamicData;
using Lanlavik.Windows.Media.Imaging;
using Lanlavik.Windows.Messaging;
using Lanlavik.Windows.States;
using Lanlavik.GC.Common.UIServices;
using Lanlavik.IP.Client;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.Windows.UIServices;
using Lanlavik.GC.GestionCom.TPV.UIEntities;
using Lanlavik.GC.Common.UIServices.Biometrie;
using Lanlavik.GC.GestionCom.Biometrie;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.Windows.Media.Controls;
using Lanlavik.Net;
using Lanlavik.GC.CO.UI.Reporting;
using Lanlavik.Windows.Printing;
using Lanlavik.Windows.Touch;
using Lanlavik.Data.Messaging;
using MessagingParameter = Lanlavik.Progiciel.Messaging.MessagingParameter;
using System.Threading;
using System.IO;
using Lanlavik.Rights;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Client;
using Lanlavik.Windows.Telerik.Controls.DataControls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        #region [Propriétés]

        private ModuleApplicatifSession _session;
        public ModuleApplicatifSession Session { get { return _session; } set { _session = value; } }

        /// <summary>
        /// This holds the timing of the ticket save. Callers set it, so it may be null before a
        /// save has started.
        /// </summary>
        private Stopwatch _chronometreEnregistrementTicket;
        internal Stopwatch ChronometreEnregistrementTicket
        {
            get { return _chronometreEnregistrementTicket; }
            set { _chronometreEnregistrementTicket = value; }
        }

        /// <summary>
        /// Envoi des tickets et factures par mail disponible
        /// </summary>
        private bool _estActifEnvoiDocumentMail;

        /// <summary>
        /// Bouton historique clients
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> HistoriqueClientCommandProperty
                    = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                parameters: new TransactionalParameter[] { NewStatusBar },
                                action: HistoriqueClientCommandProperty_Execute));

        /// <summary>
        /// Bouton de création de nouveau client
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> CreationNouveauClientCommandProperty
                    = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: CreationNouveauClientCommandProperty_Execute));

        /// <summary>
        /// Bouton de fiche client
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> FicheClientCommandProperty
                    = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                parameters: new TransactionalParameter[] { NewStatusBar },
                                action: FicheClientCommandProperty_Execute));

        // Boutons de grille de touches
        /// <summary>
        /// Bouton de sélection d'avance
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> SelectionAvanceCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                    parameters: new TransactionalParameter[] { NewStatusBar },
                                    action: SelectionAvanceCommandProperty_Execute));

        /// <summary>
        /// Bouton de sélection d'articles
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> SelectionArticleCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                    parameters: new TransactionalParameter[] { NewStatusBar },
                                    action: SelectionArticleCommandProperty_Execute));

        /// <summary>
        /// Bouton de sélection d'articles depuis le catalogue
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> OuvertureCatalogueCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                    parameters: new TransactionalParameter[] { NewStatusBar },
                                    action: OuvertureCatalogueCommandProperty_Execute));
        /// <summary>
        /// Bouton de sélection d'articles depuis le catalogue rapide
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> OuvertureCatalogueRapideCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                    parameters: new TransactionalParameter[] { NewStatusBar },
                                    action: OuvertureCatalogueRapideCommandProperty_Execute));

        /// <summary>
        /// Bouton de prise en compte des chiffres tapés sur le pavé numérique
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> BtPnPressCommandProperty
                       = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                   parameters: new TransactionalParameter[] { },
                                   action: BtPnPressCommandProperty_Execute));

        /// <summary>
        /// Bouton de suppression d'une ligne
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> SuppressionLigneCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                    parameters: new TransactionalParameter[] { NewStatusBar },
                                    action: SuppressionLigneCommandProperty_Execute));

        /// <summary>
        /// Bouton de saisie de remise
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> SaisieRemiseCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                    parameters: new TransactionalParameter[] { NewStatusBar },
                                    action: SaisieRemiseCommandProperty_Execute));

        /// <summary>
        /// Bouton d'abandon de ticket
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> AbandonTicketCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                      parameters: new TransactionalParameter[] { NewStatusBar },
                                      action: AbandonTicketCommandProperty_Execute));

        /// <summary>
        /// Pas de règlements disponibles pour les modes de règlement courants
        /// </summary>
        private bool _pasDeReglement = false;

        /// <summary>
        /// Bouton de sélection des règlements
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> SelectionReglementCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                      parameters: new TransactionalParameter[] { NewStatusBar },
                                      action: SelectionReglementCommandProperty_Execute));

        /// <summary>
        /// Commande d'ouverture du tiroir caisse
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> OuvertureTiroirCaisseCommandProperty
                        = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                      parameters: new TransactionalParameter[] { NewStatusBar },
                                      action: OuvertureTiroirCaisseCommandProperty_Execute));


        /// <summary>
        /// Commande pour déconnecter l'utilisateur et bloquer le logiciel pour l'ouverture de session
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> DeconnexionCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: DeconnexionCommandProperty_Execute));

        /// <summary>
        /// Commande pour vérouiller l'utilisateur et bloquer le logiciel par le l'ouverture de session désirée
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> VerrouillerCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: VerrouillerCommandProperty_Execute));


        /// <summary>
        /// Commande pour ouvrir la liste des autres actions possible
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> AutresActionsCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: AutresActionsCommandProperty_Execute));


        /// <summary>
        /// Commande mettre en attente le ticket
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> MiseEnAttenteCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: MiseEnAttenteCommandProperty_Execute));

        /// <summary>
        /// Commande pour ouvrir l'écran de gestion des tickets en attente
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> OuvrirListeDocumentAttenteCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: OuvrirListeDocumentAttenteCommandProperty_Execute));

        /// <summary>
        /// Commande pour valider le code article et ajouter la ligne
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> SaisieArticleCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: SaisieArticleCommandProperty_Execute));

        /// <summary>
        /// Commande pour afficher le total TTC pour la synchro avec le PAT
        /// </summary>
        public static readonly ViewCommandProperty<SaisieTicketModule> AfficherTotalTTCCommandProperty
                   = CreateViewCommand<SaisieTicketModule>(ViewCommandPropertyInitInfo<SaisieTicketModule>.Create(
                                  parameters: new TransactionalParameter[] { NewStatusBar },
                                  action: AfficherTotalTTCCommandProperty_Execute));

        /// <summary>
        /// Libellé pour le nombre de document en attente
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, string> NbDocumentEnAttenteProperty
                        = CreateViewValue<SaisieTicketModule, string>(ViewValuePropertyInitInfo<SaisieTicketModule, string>.Create(
                                    saveValue: (item, value) => item.Entity.NbDocumentsAtt = Convert.ToInt32(value),
                                    readValue: (item) => item.Entity.NbDocumentsAtt.ToString()));

        /// <summary>
        /// Libellé pour le bouton sélection typecarac
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, string> LibelleBoutonTypeCaracProperty
                        = CreateViewValue<SaisieTicketModule, string>(ViewValuePropertyInitInfo<SaisieTicketModule, string>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.Entity.TypeCaracteristiqueEdite != null ? TranslationHelper.Translate("GestionCom.TiersUI.LibelleBoutonMarque", TypeCaracteristique.Marque) : TranslationHelper.Translate("GestionCom.TPVUI.LibelleBoutonRemiseParPlu")));

        /// <summary>
        /// Type de catalogue rapide associé à la caisse
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, ModeAffichageArticleRapideEnum> ModeAffichageArticleProperty
                        = CreateViewValue<SaisieTicketModule, ModeAffichageArticleRapideEnum>(ViewValuePropertyInitInfo<SaisieTicketModule, ModeAffichageArticleRapideEnum>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.Entity.TypeCatalogue));

        /// <summary>
        /// Type de droit sur le code produit
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, RightType> CodeProduitRightTypeProperty
                        = CreateViewValue<SaisieTicketModule, RightType>(ViewValuePropertyInitInfo<SaisieTicketModule, RightType>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.RightTypeArticleBase));

        /// <summary>
        /// The save action does nothing, so this value is read-only from the view. Edits made
        /// through the binding are dropped.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, bool> EstFactureProperty
                      = CreateViewValue<SaisieTicketModule, bool>(ViewValuePropertyInitInfo<SaisieTicketModule, bool>.Create(
                                  saveValue: (item, value) => { },
                                  readValue: (item) => item.Entity.EstFactureOuTicketFacture));

        /// <summary>
        /// This is read-only from the view; the visibility comes from the item, not from the
        /// document entity.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility> ETGBInfosVisibilityProperty
                        = CreateViewValue<SaisieTicketModule, Visibility>(ViewValuePropertyInitInfo<SaisieTicketModule, Visibility>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.ETGBInfosVisibility));

        /// <summary>
        /// This is read-only from the view; the numeric pad visibility is taken from the item.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility> ETGBPaveNumVisibilityProperty
                        = CreateViewValue<SaisieTicketModule, Visibility>(ViewValuePropertyInitInfo<SaisieTicketModule, Visibility>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.ETGBPaveNumVisibility));

        /// <summary>
        /// This is read-only from the view; the visibility of the numeric pad button comes from the
        /// item.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility> NumPadButtonVisibilityProperty
                        = CreateViewValue<SaisieTicketModule, Visibility>(ViewValuePropertyInitInfo<SaisieTicketModule, Visibility>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.NumPadButtonVisibility));

        /// <summary>
        /// This passes the document's incl.-tax amount through unchanged, including null. Writes
        /// from the view are ignored.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Nullable<decimal>> MontantTTCUIProperty
                        = CreateViewValue<SaisieTicketModule, Nullable<decimal>>(ViewValuePropertyInitInfo<SaisieTicketModule, Nullable<decimal>>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.Entity.MontantTTC));

        /// <summary>
        /// This is read-only from the view and can be null when the document has no commercial
        /// action period.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Nullable<Guid>> ActionCommercialePeriodeIdProperty
                        = CreateViewValue<SaisieTicketModule, Nullable<Guid>>(ViewValuePropertyInitInfo<SaisieTicketModule, Nullable<Guid>>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.Entity.ActionCommercialePeriodeId));

        /// <summary>
        /// Nombre de ligne max dans le ticket en faisant le cumul avec les lignes sont regroupées par type
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, int> NombreDeLigneTicketProperty
                        = CreateViewValue<SaisieTicketModule, int>(ViewValuePropertyInitInfo<SaisieTicketModule, int>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.NombreDeLigneTicket));

        /// <summary>
        /// Pour savoir s'il faut afficher les articles préférés ou les caractéristiques
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility> SwitchArtPrefCaracVisibiliteProperty
                        = CreateViewValue<SaisieTicketModule, Visibility>(ViewValuePropertyInitInfo<SaisieTicketModule, Visibility>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => !item.EntityManager.Module.ConteneurTouchesGrilles.IsCategorieDefaultShow ? Visibility.Visible : Visibility.Collapsed));

        /// <summary>
        /// Pour savoir s'il faut afficher les articles préférés ou les caractéristiques
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, Visibility> LibelleArtPrefVisibiliteProperty
                        = CreateViewValue<SaisieTicketModule, Visibility>(ViewValuePropertyInitInfo<SaisieTicketModule, Visibility>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => !item.EntityManager.Module.ConteneurTouchesGrilles.IsCategorieDefaultShow ? Visibility.Collapsed : item.LibelleArticleFavoriVisibility));
        #endregion

        /// <summary>
        /// Gestion dynamique de l'affichage du catalogue rapide
        /// </summary>
        private UIModuleDescription<CatalogueRapideModule> _descriptionCatalogueRapide;

        /// <summary>
        /// This is read-only from the view. It exposes the till's company id held on the entity.
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, Guid> SocieteIdCaisseProperty
                        = CreateViewValue<SaisieTicketModule, Guid>(ViewValuePropertyInitInfo<SaisieTicketModule, Guid>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.Entity.SocieteIdCaisse));

        /// <summary>
        /// This is read-only from the view. It exposes the till's seller id held on the entity.
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, Guid> VendeurIdCaisseProperty
                        = CreateViewValue<SaisieTicketModule, Guid>(ViewValuePropertyInitInfo<SaisieTicketModule, Guid>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.Entity.VendeurIdCaisse));

        /// <summary>
        /// Code client du nouveau client créé rapidement
        /// </summary>
        private Guid _collaborateurId = new Guid();

        #region [BG de l'entrée manuelle Code article]

        /// <summary>
        /// Produit correspondant au code tapé dans l'entrée manuelle du nouveau mode
        /// </summary>
        private Produit _produitRecherche;

        /// <summary>
        /// Drapeau à vrai si on a effectué la recherche car la recherche peut remonter un type CodeArticlePoidsPrix null
        /// </summary>
        private bool _rechercheProduitEffectuee = false;

        /// <summary>
        /// CodeArticlePoidsPrix correspondant au code tapé dans l'entrée manuelle du nouveau mode
        /// </summary>
        private CodeArticlePoidsPrix _codeArticlePoidsPrixRecherche = null;
        #endregion

        /// <summary>
        /// Variable indiquant le nombre de ticket en attente
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<DocumentUI>, SaisieTicketModule, int?> NbTicketProperty
                      = CreateViewValue<SaisieTicketModule, int?>(ViewValuePropertyInitInfo<SaisieTicketModule, int?>.Create(
                                  saveValue: (item, value) => item.Entity.NbDocumentsAtt = Convert.ToInt32(value),
                                  readValue: (item) => item.Entity.NbDocumentsAtt));

        /// <summary>
        /// Lookup pour le choix dans la liste des tickets en attente
        /// </summary>
        private Lanlavik.Windows.Controls.LookupHelper _docAttenteLookup;

        /// <summary>
        /// Evènement de reprise du document avec le lookup
        /// </summary>
        public static readonly State RepriseDocumentState = new State("RepriseDocumentState");

        /// <summary>
        /// Le gestionnaire d'afficheur distant
        /// </summary>
        private ManagerAfficheur _managerAfficheur;

        /// <summary>
        /// This is read-only from the view; it mirrors the module's UtiliseAfficheurClient value.
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, bool> UtiliseAfficheurClientProperty
                        = CreateViewValue<SaisieTicketModule, bool>(ViewValuePropertyInitInfo<SaisieTicketModule, bool>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.UtiliseAfficheurClient));

        /// <summary>
        /// Propriété liée à la vue Infos client TPV
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, List<HistoriqueOperation>> DocHistoriqueProperty
                        = CreateViewValue<SaisieTicketModule, List<HistoriqueOperation>>(ViewValuePropertyInitInfo<SaisieTicketModule, List<HistoriqueOperation>>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.ListeHistoriqueOperation));

        /// <summary>
        /// Contexte du journal
        /// </summary>
        private ContexteJournal _contexteJournal;

        /// <summary>
        /// Poids de la balance
        /// </summary>
        private double _poidsBalance = 0;

        /// <summary>
        /// Drapeau si on utilise la balance
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, bool> UtiliseLienBalanceProperty
                        = CreateViewValue<SaisieTicketModule, bool>(ViewValuePropertyInitInfo<SaisieTicketModule, bool>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.UtiliseLienBalance));

        /// <summary>
        /// Mode de fonctionnement avec la balance
        /// </summary>
        public static readonly ViewValueProperty<SaisieTicketModule, ModeFonctionnementBalanceEnum> ModeFonctionnementBalanceProperty
                        = CreateViewValue<SaisieTicketModule, ModeFonctionnementBalanceEnum>(ViewValuePropertyInitInfo<SaisieTicketModule, ModeFonctionnementBalanceEnum>.Create(
                                    saveValue: (item, value) => { },
                                    readValue: (item) => item.ModeFonctionnementBalance));

        /// <summary>
        /// Gestionnaire du lien avec la balance
        /// </summary>
        private ManagerBalance _managerLienBalance;

        /// <summary>
        /// A Windows Forms timer raises its Tick on the UI thread, so its handler can touch the
        /// view directly.
        /// </summary>
        private System.Windows.Forms.Timer _timerAfficheurClientTemporaire;

        /// <summary>
        /// Time in milliseconds for the temporary client display. With a Windows Forms timer, 2500
        /// means 2.5 seconds.
        /// </summary>
        private const int _dureeAffichageClientTemporaire = 2500;

        private bool _precedentDisplayMessagingWindow;

        private MessagingParameter _messagingParameter;

        /// <summary>
        /// Fonction permettant de mettre à jour la liste de donnée en fonction du contexte du document.
        /// </summary>
        public override void OnInitialized()
        {
            // The base initialisation runs first, before the cache lists are emptied and reloaded
            // below.
            base.OnInitialized();
            // vide les requetes Cache de la liste
            GestionComDataProvider.ViderRequetesCacheListe();

            //Paramètres de la page d'informations, synchro avec le PAT
            this.TPVDataProvider.ParamGenCaisseUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);
            // Packaging is registered here on every start, not only when the connected scale is
            // active.
            this.ProduitDataProvider.EmballageUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            // Gratuité
            this.TPVDataProvider.GratuiteUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            // Mode de règlement
            this.ReglementDataProvider.ModeReglementUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            // Unité de stock
            this.StockDataProvider.UniteStockUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            //Dépot
            this.StockDataProvider.DepotUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            ///Recharge du cache CompoCode
            this.ProduitDataProvider.CompoCodeUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            // charge les familles d'articles
            this.ProduitDataProvider.FamArtUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            //Charge le tableau alcool vin
            this.ParametreComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

            // The stock parameters are added as a cache request, not as reference data to load,
            // unlike the services above.
            this.StockDataProvider.ParamStockUIService.AjouterRequeteCache(this.GestionComDataProvider);

            //Recharge des cache si utilisation de la balance connectée
            if (LienBalanceHelper.EstLienBalanceConnecteeActif())
            {
                // rechargement du liste de cache de conditionnement
                this.ProduitDataProvider.ConditionnementUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);

                // rechargement du liste de cache de emballage
                this.ProduitDataProvider.EmballageUIService.AjouterDonneesRefACharger(this.GestionComDataProvider);
            }

            //Recharge toutes les données chargées aux plus bas niveaux.
            BusinessResult resultatChargementDonnees;
            // Every reference data set registered above is loaded by this single call, so new
            // registrations must go before it. Anything added after this point is not loaded by
            // this call.
            this.GestionComDataProvider.ChargerDonneesRef(out resultatChargementDonnees);
            if (!resultatChargementDonnees.IsSuccess)
            {
                // On failure this throws, so the reprise button, the barcode engine and the e-mail
                // check below are never set up.
                this.ThrowBusinessResult(resultatChargementDonnees);
            }

            // Mise à jour du tooltip du bouton reprise
            MAJLibBoutonReprise();

            //Activation du moteur retail pour la gestion des codes-barre et des PLUs poids dans le groupe de bouton de sélection de plu
            BusinessResult<ParamGenCaisse> resultTPVConditions = this.TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(this.SiteCaisseId);
            // The weight and price barcode engine is created only when the till parameters load,
            // are non-null and enable the multi-info barcode. Otherwise
            // MoteurCodeBarreCodeArticlePoidsPrix keeps whatever value it already had.
            if (resultTPVConditions.IsSuccess && resultTPVConditions.Value != null && resultTPVConditions.Value.EstCodeBarreInfoMultUtilise)
            {
                // This result collects errors from the engine's constructor. It must be checked
                // after construction because the constructor does not throw them.
                BusinessResult res = new BusinessResult();
                // The engine is assigned even if res reports a failure. Code that uses it cannot
                // assume it was fully set up.
                MoteurCodeBarreCodeArticlePoidsPrix = new CodeBarreCodeArticlePoidsPrixUIRules(this, resultTPVConditions.Value.EstCodeBarreInfoMultPrendreEnCompteZerosPrec, this.SiteCaisseId, res);
                if (!res.IsSuccess)
                    this.CheckBusinessResult(res);
            }
            else
            {
                // This reports only a failed parameter load. A successful load with a null value,
                // or with the barcode flag off, passes silently and leaves the engine unset.
                this.CheckBusinessResult(resultTPVConditions);
            }

            // Préparation des paramètres d'envoi de tickets par mail
            VerifierEnvoiTicketMailDisponible();
        }

        /// <summary>
        /// Vérifier si la fonctionnalité d'envoi de mail du ticket ou facture crée est disponible
        /// </summary>
        private void VerifierEnvoiTicketMailDisponible()
        {
            BusinessResult<ParamMailGRCTPV> paramMailGRCTPVResult = InstanceFor<ParamMailGRCTPVUIService>(ParamMailGRCTPVUIService.DefaultDescription).DonnerElement();
            // Mail sending stays off unless the parameter loads and is non-null and its ticket and
            // invoice mail flag is set.
            if (CheckBusinessResult(paramMailGRCTPVResult) &&
                paramMailGRCTPVResult.Value != null && paramMailGRCTPVResult.Value.EstEnvoiMailTicketFactureActif)
            {
                // Paramètre d'envoi de mails des documents TPV sont actifs
                _estActifEnvoiDocumentMail = InternetConnection.CheckInternetConnection(true);
                // A missing internet connection is reported as a warning only. The module keeps
                // running with document mail switched off until the next initialisation.
                if (!_estActifEnvoiDocumentMail)
                {
                    CheckBusinessWarning(BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme,
                                                "GestionCom.TPV.SaisieEnvoiMailDocumentTPV.EnvoiMailDesactive");
                }
            }
            else _estActifEnvoiDocumentMail = false;
        }
    }
}
