/*
 * Drives the summary-and-send window for a connector. It wraps a Connecteur in a ConnecteurUI,
 * lists the article and customer settings that apply, and loads the products and customers those
 * settings select. It can then show a recap or export them. InitialiserConnecteur must run first,
 * because every command reads CurrentItem and the cached customer list that it resets. On send,
 * ExporterDonnees dispatches on TypeConnecteur to a web-service export, a CSV file export or a
 * helper-based export. EnvoyerCommand then saves the last-send date, shows the synchronisation
 * reports and records the send history. Loading and export steps carry their errors in
 * BusinessResult objects that are merged upward, and most steps return early on a failure.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.InputBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Represents the behavior of the form <see cref="SaisieRecapitulatifEnvoiConnecteurForm"/>.
    /// </summary>
    public class SaisieRecapitulatifEnvoiConnecteurModule : UIItemModule<ConnecteurUI, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.ConnecteurUIView>, IClientKarnottDataProvider
    {
        #region Propriétés de vue

        /// <summary>
        /// Propriété de la commande <see cref="AfficherRecapListeInfosEnvoyeesCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule> AfficherRecapListeInfosEnvoyeesCommandProperty =
            new ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule>("AfficherRecapListeInfosEnvoyeesCommand", AfficherRecapListeInfosEnvoyeesCommandProperty_Execute);

        /// <summary>
        /// Propriété de la commande <see cref="ModifierParamConnecteurCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule> ModifierParamConnecteurCommandProperty =
            new ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule>("ModifierParamConnecteurCommand", ModifierParamConnecteurCommandProperty_Execute);

        /// <summary>
        /// Propriété de la commande <see cref="RechercherRepertoireExportCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule> RechercherRepertoireExportCommandProperty =
            new ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule>("RechercherRepertoireExportCommand", RechercherRepertoireExportCommandProperty_Execute);

        /// <summary>
        /// Propriété de la commande <see cref="AnnulerCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule> AnnulerCommandProperty =
            new ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule>("AnnulerCommand", AnnulerCommandProperty_Execute);

        /// <summary>
        /// Propriété de la commande <see cref="EnvoyerCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule> EnvoyerCommandProperty =
            new ViewCommandProperty<SaisieRecapitulatifEnvoiConnecteurModule>("EnvoyerCommand", EnvoyerCommandProperty_Execute);

        /// <summary>
        /// Propriété <see cref="ListeParamsEnvoiConnecteur"/>.
        /// </summary>
        public static readonly ViewValueProperty<SaisieRecapitulatifEnvoiConnecteurModule, ObservableCollection<ParamEnvoiConnecteurUI>> ListeParamsEnvoiConnecteurProperty =
            new ViewValueProperty<SaisieRecapitulatifEnvoiConnecteurModule, ObservableCollection<ParamEnvoiConnecteurUI>>("ListeParamsEnvoiConnecteur", new ObservableCollection<ParamEnvoiConnecteurUI>());

        /// <summary>
        /// Propriété <see cref="VisibiliteCheminExport"/>.
        /// </summary>
        public static readonly ViewValueProperty<SaisieRecapitulatifEnvoiConnecteurModule, Visibility> VisibiliteCheminExportProperty =
            new ViewValueProperty<SaisieRecapitulatifEnvoiConnecteurModule, Visibility>("VisibiliteCheminExport");

        #endregion Propriétés de vue

        #region Variables locales

        /// <summary>
        /// Liste des produits à exporter.
        /// </summary>
        private List<ProduitBase> listeProduits;

        /// <summary>
        /// Liste des clients à exporter.
        /// </summary>
        private List<ClientSaisie> listeClients;

        #endregion Variables locales

        #region Méthodes publiques

        /// <summary>
        /// Initialise la configuration du connecteur
        /// </summary>
        /// <param name="infosFenetreConnecteur"><see cref="InfoFenetreConnecteur"/> représentant les informations du connecteur à initialiser.</param>
        public void InitialiserConnecteur(InfoFenetreConnecteur infosFenetreConnecteur)
        {
            // Rejects a null argument up front, since every later step reads either its Connecteur
            // or its ConnecteurId.
            Requires.NotNull(infosFenetreConnecteur, "infosFenetreConnecteur");

            // A new wrapper is created on each call, so after a reinitialisation the current item
            // is a different object from before.
            ConnecteurUI connecteurUI = new ConnecteurUI();
            
            if (infosFenetreConnecteur.Connecteur != null)
            {
                // A connector passed in directly, as the settings command does after its dialog,
                // is used as it is, with no call to the service.
                connecteurUI.Connecteur = infosFenetreConnecteur.Connecteur;
                // Each wrapper gets a new random Id, whichever branch supplied the connector.
                connecteurUI.Id = Guid.NewGuid();
            }
            else
            {
                // With no connector object supplied, the connector is loaded by its id through the
                // connector service.
                BusinessResult<Connecteur> brConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ChargerConnecteur(infosFenetreConnecteur.ConnecteurId);
                
                // If the load fails or returns nothing, the wrapper keeps no connector and no Id.
                // The error is reported through CheckBusinessResult, and
                // InitialiserListeParamsEnvoiConnecteur then adds no rows because it tests
                // Connecteur for null.
                if (this.CheckBusinessResult(brConnecteur) && brConnecteur.Value != null)
                {
                    connecteurUI.Connecteur = brConnecteur.Value;
                    connecteurUI.Id = Guid.NewGuid();
                }
            }

            // Clearing the cached customer list makes InitialiserListesInfosAEnvoyer load
            // customers again for this connector. Without this, a list loaded under the previous
            // settings would be reused.
            this.listeClients = null;
            // The wrapper must become current before the parameter rows are built, because
            // InitialiserListeParamsEnvoiConnecteur reads CurrentItem.
            this.Manager.MoveCurrentTo(connecteurUI);
            this.InitialiserListeParamsEnvoiConnecteur();
        }

        #endregion Méthodes publiques

        #region Méthodes privées

        /// <summary>
        /// Initialise la liste the paramètres d'export.
        /// </summary>
        private void InitialiserListeParamsEnvoiConnecteur()
        {
            // The bound collection is emptied and refilled on each call, so it holds at most two
            // rows: one for articles and one for customers.
            this.ListeParamsEnvoiConnecteur.Clear();

            // With no current item or no connector, the list stays empty.
            if (this.CurrentItem != null && this.CurrentItem.Connecteur != null)
            {
                if (this.CurrentItem.Connecteur.ParamEnvoiArticles != null)
                {
                    // The articles row shows a label built from the selection mode and the filter
                    // code of the article settings.
                    this.ListeParamsEnvoiConnecteur.Add(new ParamEnvoiConnecteurUI
                                                            {
                                                                TypeDonnees = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.Articles"),
                                                                LibelleParamEnvoi = ConnecteurRules.DefinirLibelleEnvoiArticles(this.CurrentItem.Connecteur.ParamEnvoiArticles.SelectionArticles, this.CurrentItem.Connecteur.ParamEnvoiArticles.CodeFiltre)
                                                            });
                }

                // No customer row is added for the PrestaShop type, which matches
                // InitialiserListesInfosAEnvoyer skipping customers for that type. EnvoyerContacts
                // is read with .Value, so it must be set whenever customer settings exist.
                if (this.CurrentItem.Connecteur.ParamEnvoiClients != null && this.CurrentItem.Connecteur.TypeConnecteur != TypeConnecteurEnum.PrestaShop)
                {
                    this.ListeParamsEnvoiConnecteur.Add(new ParamEnvoiConnecteurUI
                                                            {
                                                                TypeDonnees = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.Clients"),
                                                                LibelleParamEnvoi = ConnecteurRules.DefinirLibelleEnvoiClients(this.CurrentItem.Connecteur.ParamEnvoiClients.SelectionClient, this.CurrentItem.Connecteur.ParamEnvoiClients.EnvoyerContacts.Value, this.CurrentItem.Connecteur.ParamEnvoiClients.CodeFiltre)
                                                            });
                }

            }
        }

        /// <summary>
        /// Exporte les données vers le support sélectionné.
        /// </summary>
        /// <returns>Un <see cref="BusinessResult"/> contenant les rapports de synchronisations ou les erreurs.</returns>
        private BusinessResult<List<RapportSynchroConnecteur>> ExporterDonnees()
        {
            // The wait indicator is shown before anything is loaded, since both loading and export
            // make several service calls.
            Wait.ShowWaitStatus();

            // Collects the errors from every step. Its Value becomes the report list of whichever
            // export branch runs.
            var rapportSynchro = new BusinessResult<List<RapportSynchroConnecteur>>();

            // Products and customers are loaded or refreshed first. A failure there skips the
            // export entirely and returns only the loading errors.
            rapportSynchro.Merge(this.InitialiserListesInfosAEnvoyer());

            if (rapportSynchro.IsSuccess)
            {
                // TypeConnecteur is read with .Value, so the connector must have a type here. A
                // type matching no case leaves Value null, and EnvoyerCommand treats that as
                // nothing to send.
                switch (this.CurrentItem.Connecteur.TypeConnecteur.Value)
                {
                    case TypeConnecteurEnum.PrestaShop:

                        // Only products are passed for this type; customers are never loaded for
                        // it.
                        var rapportPrestashop = this.ExporterDonneesVersPrestashop(this.listeProduits);
                        rapportSynchro.Merge(rapportPrestashop);
                        // The branch's report list becomes the overall Value after its errors have
                        // been merged.
                        rapportSynchro.Value = rapportPrestashop.Value;
                        break;

                    // All five CSV-file types share one export, which writes product and customer
                    // files to the connector's export path.
                    case TypeConnecteurEnum.FichierCsvEcritureComptable:
                    case TypeConnecteurEnum.FichierCsvTravauxGlobaux:
                    case TypeConnecteurEnum.FichierCsvEtatSortie:
                    case TypeConnecteurEnum.FichierCsvEcritureRegroupee:
                    case TypeConnecteurEnum.FichierCsvDocumentsValides:

                        var rapportFichierCsv = this.ExporterDonneesVersFichiersCsv(this.listeProduits, this.listeClients);
                        rapportSynchro.Merge(rapportFichierCsv);
                        rapportSynchro.Value = rapportFichierCsv.Value;
                        break;

                    case TypeConnecteurEnum.Karnott:

                        // The helper is resolved through InstanceFor and must be initialised
                        // before use. If initialisation fails, the merged error makes the
                        // IsSuccess test below skip the export.
                        KarnottAPIServiceHelper karnottAPIServiceHelper = this.InstanceFor<KarnottAPIServiceHelper>(KarnottAPIServiceHelper.Description);

                        BusinessResult initialisationServiceWebKarnott = karnottAPIServiceHelper.Initialiser();
                        rapportSynchro.Merge(initialisationServiceWebKarnott);

                        if (rapportSynchro.IsSuccess)
                        {
                            // Only customers are sent for this type, because
                            // InitialiserListesInfosAEnvoyer does not load products for it. The
                            // module itself is the third argument; it implements
                            // IClientKarnottDataProvider through the two lookup methods at the end
                            // of the class.
                            var rapportKarnott = KarnottUIRules.ExporterDonneesVersKarnott(this.CurrentItem.Connecteur.Id, this.listeClients, this, karnottAPIServiceHelper,
                                this.CurrentItem.Connecteur.ParamEnvoiArticles.UpdatingEntity);
                            rapportSynchro.Merge(rapportKarnott);
                            rapportSynchro.Value = rapportKarnott.Value;
                        }

                        break;
                }
            }

            return rapportSynchro;
        }

        /// <summary>
        /// Affiche un récapitulatif des informations récupérées pour l'envoi.
        /// </summary>
        /// <returns>Un <see cref="BusinessResult"/> représentant les erreurs à afficher.</returns>
        private BusinessResult AfficherRecapitulatifInfosAEnvoyer()
        {
            // Reloads the lists the same way a send does, so the recap reflects what a send would
            // export now. The exception is the customer list, which stays cached after its first
            // successful load.
            var result = this.InitialiserListesInfosAEnvoyer();

            if (result.IsSuccess)
            {
                // Stays null for every type except PrestaShop; the recap builder receives it in
                // either case.
                List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances = null;

                // Pour prestashop le libellé pour l'article est une liste aléatoire. Il est nécessaire de vérifier si c'est la cas.
                if (this.CurrentEntity.Connecteur.TypeConnecteur == TypeConnecteurEnum.PrestaShop)
                {
                    // Loads the connector's property correspondences. On failure the recap is not
                    // shown and the errors are returned to the command.
                    var brCorrespondances = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProprieteArticleConnecteur(this.CurrentEntity.Connecteur.Id);
                    result.Merge(brCorrespondances);

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    listeCorrespondances = brCorrespondances.Value;
                }

                // The recap text combines the connector settings with the current customer and
                // product lists.
                var infosARecap = ConnecteurUIRules.CreerRapportRecapitulatifInfosAEnvoyer(this.CurrentEntity.Connecteur, this.listeClients, this.listeProduits, listeCorrespondances);

                InputBoxService inputBoxService = new InputBoxService();
                // The recap is displayed in an input box, and its return value is not used.
                inputBoxService.ShowInputBox(string.Empty, string.Empty, infosARecap);
            }

            return result;
        }

        /// <summary>
        /// Initialise liste des infos à envoyer.
        /// </summary>
        private BusinessResult InitialiserListesInfosAEnvoyer()
        {
            // A failure loading products returns immediately. A failure loading customers is
            // merged and returned with nothing else done.
            var result = new BusinessResult();

            // Products are reloaded on every call unless the type is Karnott or there are no
            // article settings. In those two cases listeProduits keeps what it already held.
            if (this.CurrentItem.Connecteur.ParamEnvoiArticles != null && this.CurrentItem.Connecteur.TypeConnecteur != TypeConnecteurEnum.Karnott)
            {
                var brProduits = this.ChargerListeProduitsAvecTypeSelection(this.CurrentItem.Connecteur.ParamEnvoiArticles.SelectionArticles, this.CurrentItem.Connecteur.ParamEnvoiArticles.CodeFiltre);
                result.Merge(brProduits);

                if (result.IsSuccess)
                {
                    // A successful load can still carry a null Value when no product id was found,
                    // and that null is stored. Later code checks the list with IsNullOrEmpty.
                    if (brProduits != null)
                    {
                        this.listeProduits = brProduits.Value;
                    }
                }
                else
                {
                    return result;
                }
            }

            // Customers are loaded only while listeClients is still null, so the first list loaded
            // is reused for every later summary or send until the connector is initialised again.
            if (this.CurrentItem.Connecteur.TypeConnecteur != TypeConnecteurEnum.PrestaShop && this.CurrentItem.Connecteur.ParamEnvoiClients != null && this.listeClients == null)
            {
                // A null Value here leaves listeClients null, so the next summary or send tries
                // the load again. This happens with no selection, with Aucun or SelectionManuelle,
                // or with a filter code that yields no saved filter.
                var brClients = this.ChargerListeClientsAvecTypeSelection(this.CurrentItem.Connecteur.ParamEnvoiClients.SelectionClient, this.CurrentItem.Connecteur.ParamEnvoiClients.CodeFiltre, this.CurrentItem.Connecteur.ParamEnvoiClients.EnvoyerContacts.Value);

                result.Merge(brClients);

                if (result.IsSuccess && brClients != null)
                {
                    this.listeClients = brClients.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Exporte les données vers PrestaShop.
        /// </summary>
        /// <param name="listeProduits">Liste des produits à exporter</param>
        /// <returns><see cref="BusinessResult"/> contenant les erreurs lors de l'envoi et la synhcronisation.</returns>
        private BusinessResult<List<RapportSynchroConnecteur>> ExporterDonneesVersPrestashop(List<ProduitBase> listeProduits)
        {
            Wait.ShowWaitStatus();

            var brResult = new BusinessResult<List<RapportSynchroConnecteur>>();
            // Value starts as an empty list, so a null or empty product list returns success with
            // no reports and no service call.
            brResult.Value = new List<RapportSynchroConnecteur>();

            if (!listeProduits.IsNullOrEmpty())
            {
                // The article property correspondences are loaded first. Both the conversion and
                // the image step use them, and the image step looks for the URLPhoto entry.
                var brCorrespondances = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProprieteArticleConnecteur(this.CurrentItem.Connecteur.Id);
                brResult.Merge(brCorrespondances);

                if (brResult.IsSuccess)
                {
                    // Passed to the converter. It becomes false only when the user answers No to
                    // the dialog listing products without an external code.
                    var IsSelectionner = true;

                    // The query is limited to the ids of the products being sent.
                    // InclureNonDefinies is set so that undefined correspondences are returned as
                    // well; the loop below looks for entries whose CodeArticleExterne is empty.
                    FiltreCorrespondanceProduitConnecteur filtreCorrespondProd = new FiltreCorrespondanceProduitConnecteur();
                    filtreCorrespondProd.ListeProduitId.AddRange(listeProduits.Select(x => x.Id).ToList());
                    filtreCorrespondProd.ConnecteurId = this.CurrentEntity.Connecteur.Id;
                    filtreCorrespondProd.InclureNonDefinies = true;

                    var brCorrespondancesProduitPrestashop = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProduitConnecteur(filtreCorrespondProd);
                    brResult.Merge(brCorrespondancesProduitPrestashop);

                    if (!brResult.IsSuccess)
                    {
                        return brResult;
                    }

                    // VAT rates and article families come next. Each failure returns with the
                    // errors merged so far and an empty report list.
                    var brTauxTvas = this.ChargerListeTauxTva();
                    brResult.Merge(brTauxTvas);

                    if (!brTauxTvas.IsSuccess)
                    {
                        return brResult;
                    }

                    var brFamArts = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerListe();
                    brResult.Merge(brFamArts);

                    if (!brFamArts.IsSuccess)
                    {
                        return brResult;
                    }

                    var listeProdASelectionner = new List<ProduitBase>();

                    // The correspondences are keyed by product id. For example, if three products
                    // are sent and one has no external article code, only that one is collected
                    // and the dialog opens with a single line.
                    foreach (var correspondanceProduitConnecteur in brCorrespondancesProduitPrestashop.Value)
                    {
                        if (correspondanceProduitConnecteur.Value.CodeArticleExterne.IsNullOrEmpty())
                        {
                            var produit = listeProduits.FirstOrDefault(x => x.Id.IsEqual(correspondanceProduitConnecteur.Key));

                            if (produit != null)
                            {
                                listeProdASelectionner.Add(produit);
                            }
                        }
                    }

                    if (!listeProdASelectionner.IsNullOrEmpty())
                    {
                        // The dialog opens only when at least one product lacks an external code.
                        // Any answer other than No keeps IsSelectionner true.
                        var dialogResult = ListeProduitsEnvoiConnecteurFormProxy.Instance.ShowDialog(listeProdASelectionner);

                        if (dialogResult == DialogResult.No)
                        {
                            IsSelectionner = false;
                        }
                    }

                    // The wait indicator is shown again after the possible dialog and before the
                    // remote calls that follow.
                    Wait.ShowWaitStatus();

                    // On récupère la liste des produits présents sur le site Prestashop à partir des ids des produits GC.
                    var filtrePrestashop = new PrestashopFiltre()
                        {
                            AdresseSiteWeb = this.CurrentItem.Connecteur.AdresseSiteWeb,
                            CleSiteWeb = this.CurrentItem.Connecteur.Cle,
                            ConnecteurId = this.CurrentItem.Connecteur.Id,
                        };
                    // Only the correspondence values are kept as a list, because both the site
                    // lookup and the converter take them without their keys.
                    var listeCorrespondancesProdPrestashop = brCorrespondancesProduitPrestashop.Value.Values.ToList();

                    // Loads from the site the products whose ids PrestashopRules works out from
                    // the product list, the correspondences and the UpdatingEntity id. Errors are
                    // merged but do not stop the conversion.
                    var brProduitsPrestashop = PrestashopWebServiceHelper.ChargerListeProduitPrestashop(PrestashopRules.DeterminerListeProduitPrestashopIdAvecDeclinaisonSansCorrespondance(listeProduits, listeCorrespondancesProdPrestashop, this.CurrentItem.Connecteur.UpdatingEntity.Id), this.CurrentItem.Connecteur.UpdatingEntity);
                    brResult.Merge(brProduitsPrestashop);

                    // On convertit les produits GC en donnée pour export vers PrestaShop.
                    var listeRapportSynchronisation = new List<RapportSynchroConnecteur>();

                    // The converter builds the site records and fills listeRapportSynchronisation
                    // as it goes. It also receives the dossier information taken from the default
                    // UI context.
                    var listeProduitsPrestashop = PrestashopRules.ConvertirProduitsGCVersProduitsPrestashop(listeProduits,
                                                                                        brCorrespondances.Value,
                                                                                        this.CurrentItem.Connecteur.UpdatingEntity,
                                                                                        listeCorrespondancesProdPrestashop,
                                                                                        brFamArts.Value,
                                                                                        brTauxTvas.Value,
                                                                                        IsSelectionner,
                                                                                        brProduitsPrestashop.Value,
                                                                                        listeRapportSynchronisation,
                                                                                        UIContextBase<InfosDossierUIContext>.DefaultContext.ContexteVersInfoDossier());

                    // Conversion reports are added first, so they come before the reports returned
                    // by the save.
                    brResult.Value.AddRange(listeRapportSynchronisation);

                    // Sends the converted products using the filter built above, which carries the
                    // site address, the key and the connector id.
                    var brPrestashop = PrestashopWebServiceHelper.SauverListeProduitsPrestashop(filtrePrestashop, listeProduitsPrestashop);
                    brResult.Merge(brPrestashop);

                    // Importe des images.
                    if (brResult.IsSuccess)
                    {
                        // Images are updated only when every step so far has succeeded, including
                        // the save. The save's reports tell the image step which products to
                        // handle.
                        brResult.Merge(MettreAJourImagesProduitsPrestashop(listeProduits, brCorrespondances.Value, filtrePrestashop, brPrestashop.Value));
                    }

                    // Save reports are appended whenever the save returned any, even if the image
                    // step added errors.
                    if (!brPrestashop.Value.IsNullOrEmpty())
                    {
                        brResult.Value.AddRange(brPrestashop.Value);
                    }
                }
            }

            return brResult;
        }

        /// <summary>
        /// Met à jour les images des produits exportés.
        /// </summary>
        /// <param name="listeProduits">Liste des <see cref="ProduitBase"/> exportés.</param>
        /// <param name="listeCorrespondancesProprietesArticles">Liste des <see cref="CorrespondanceProprieteArticleConnecteur"/>.</param>
        /// <param name="filtrePrestashop">Filtre des produits exportés.</param>
        /// <param name="listeRapportSynchroProduitsPrestashop">Liste des rapports de synchronisations des produits exportés.</param>
        private static BusinessResult MettreAJourImagesProduitsPrestashop(List<ProduitBase> listeProduits, List<CorrespondanceProprieteArticleConnecteur> listeCorrespondancesProprietesArticles,
                                                         PrestashopFiltre filtrePrestashop, List<RapportSynchroConnecteur> listeRapportSynchroProduitsPrestashop)
        {
            var brResult = new BusinessResult();

            // Image upload depends on the URLPhoto property correspondence. If that entry is
            // missing or not selected, the method does nothing and returns success; an empty
            // correspondence list has the same effect.
            var correspondanceImage = listeCorrespondancesProprietesArticles.FirstOrDefault(x => x.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.URLPhoto);

            // One parameters object is reused for every upload. Between products, only its input
            // stream and the filter's ProduitId change.
            var prestashopStreamParams = new PrestashopStreamParameters
            {
                Filtre = filtrePrestashop,
            };

            if (correspondanceImage != null && correspondanceImage.EstSelectionnee)
            {
                foreach (var rapportSynchro in listeRapportSynchroProduitsPrestashop)
                {
                    // Products whose save report is already in error get no image.
                    if (!rapportSynchro.EstEnErreur)
                    {
                        // A report is matched to its product by code, ignoring case. A report with
                        // no matching product, or a product without ProduitImage, is skipped.
                        var produit = listeProduits.FirstOrDefault(x => string.Equals(x.Code, rapportSynchro.Code, StringComparison.OrdinalIgnoreCase));

                        if (produit != null && produit.ProduitImage != null)
                        {
                            // PrestashopRules chooses which image stream to send. A null stream
                            // means the product has nothing to upload.
                            var fluxImage = PrestashopRules.SelectionnerImageProduitAMaj(produit.ProduitImage);

                            if (fluxImage != null)
                            {
                                // The filter's ProduitId names the product whose image is sent and
                                // is overwritten for each product.
                                filtrePrestashop.ProduitId = produit.Id;

                                prestashopStreamParams.InStream = fluxImage;
                                var prestashopStreamResponse = ServiceProviderHelper<IPrestashopStreamingService>.Instance.SauverImageProduitPrestashop(prestashopStreamParams);

                                // A null response, or a response without Br, leaves the report
                                // untouched, and the loop moves to the next report.
                                if (prestashopStreamResponse != null && prestashopStreamResponse.Br != null)
                                {
                                    // Errors are recorded on that product's own report as well as
                                    // in the method result.
                                    PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(rapportSynchro, prestashopStreamResponse.Br);
                                    brResult.Merge(prestashopStreamResponse.Br);
                                    if (!prestashopStreamResponse.Br.IsSuccess)
                                    {
                                        // On arrête l'envoi mais on renvoit les erreurs
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return brResult;
        }

        /// <summary>
        /// Exporte les données vers le support sélectionné.
        /// </summary>
        /// <param name="listeProduits">Liste des produits à exporter.</param>
        /// <param name="listeClients">Liste des clients à exporter.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant les rapports de synchronisations ou les erreurs.</returns>
        private BusinessResult<List<RapportSynchroConnecteur>> ExporterDonneesVersFichiersCsv(List<ProduitBase> listeProduits, List<ClientSaisie> listeClients)
        {
            Wait.ShowWaitStatus();

            // Value starts empty. Article reports are added before customer reports, and an early
            // return in the customer part keeps any article reports already added.
            var brResult = new BusinessResult<List<RapportSynchroConnecteur>>()
                {
                    Value = new List<RapportSynchroConnecteur>(),
                };

            // A null or empty product list skips the article file together with its VAT and family
            // lookups.
            if (!listeProduits.IsNullOrEmpty())
            {
                var brTauxTvas = this.ChargerListeTauxTva();
                brResult.Merge(brTauxTvas);

                if (!brTauxTvas.IsSuccess)
                {
                    return brResult;
                }

                var brFamArts = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerListe();
                brResult.Merge(brFamArts);

                if (!brFamArts.IsSuccess)
                {
                    return brResult;
                }

                // The article settings come from the connector's Entity, while the depot id and
                // export path come from the UI wrapper. DepotId is read with .Value, so it must be
                // set whenever products are sent.
                brResult.Value.AddRange(ConnecteurUIRules.GenererFichierCsvExportArticles(listeProduits, this.CurrentItem.Connecteur.Entity.ParamEnvoiArticles, brFamArts.Value, brTauxTvas.Value,
                    this.CurrentItem.Connecteur.ParamEnvoiArticles.DepotId.Value, this.CurrentItem.Connecteur.CheminExport));
            }

            // The customer file needs eight lookups, loaded one after another: families, titles,
            // representatives, depots, commercial profiles, carriers, general tier settings and
            // free zones. The first failure returns with the errors merged so far.
            if (!listeClients.IsNullOrEmpty())
            {
                var brFamilleTiers = this.InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerListe();
                brResult.Merge(brFamilleTiers);

                if (!brFamilleTiers.IsSuccess)
                {
                    return brResult;
                }

                BusinessResult brTitres;
                // Titles are returned as a plain list with an out BusinessResult, so that out
                // result is merged and checked separately.
                var listeTitres = this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres(out brTitres);
                brResult.Merge(brTitres);

                if (!brTitres.IsSuccess)
                {
                    return brResult;
                }

                var brReps = this.InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).DonnerListe();
                brResult.Merge(brReps);

                if (!brReps.IsSuccess)
                {
                    return brResult;
                }

                var brDepots = this.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerListe();
                brResult.Merge(brDepots);

                if (!brDepots.IsSuccess)
                {
                    return brResult;
                }

                var brProfils = this.InstanceFor<ProfilCommercialUIService>(ProfilCommercialUIService.DefaultDescription).DonnerListe();
                brResult.Merge(brProfils);

                if (!brProfils.IsSuccess)
                {
                    return brResult;
                }

                var brTransporteurs = this.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerListe();
                brResult.Merge(brTransporteurs);

                if (!brTransporteurs.IsSuccess)
                {
                    return brResult;
                }

                var brParamTiers = this.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
                brResult.Merge(brParamTiers);

                if (!brParamTiers.IsSuccess)
                {
                    return brResult;
                }

                var brZonesLibres = this.InstanceFor<ZonesLibresUIService>(ZonesLibresUIService.DefaultDescription).DonnerListe();
                brResult.Merge(brZonesLibres);

                if (!brZonesLibres.IsSuccess)
                {
                    return brResult;
                }

                // The general tier settings supply their ListeZonesLibres, passed alongside the
                // full free-zone list, and the files are written to CheminExport.
                brResult.Value.AddRange(ConnecteurUIRules.GenererFichierCsvExportClients(listeClients, brFamilleTiers.Value, listeTitres, brReps.Value, brDepots.Value, brProfils.Value, brTransporteurs.Value,
                    brParamTiers.Value.ListeZonesLibres, brZonesLibres.Value, this.CurrentItem.Connecteur.CheminExport));
            }

            return brResult;
        }

        /// <summary>
        /// Lire la liste des produits en fonction de la sélection.
        /// </summary>
        /// <param name="typeSelectionProduits">Représente le type de sélection.</param>
        /// <param name="codeFiltre">Représente le filtre sur les articles.</param>
        /// <returns>Un <see cref="BusinessResult"/> représentant une liste de <see cref="ProduitBase"/>.</returns>
        private BusinessResult<List<ProduitBase>> ChargerListeProduitsAvecTypeSelection(TypeSelectionEnvoiConnecteurEnum typeSelectionProduits, string codeFiltre)
        {
            // Value stays null unless at least one product id is found. A selection mode other
            // than Filtre or SelectionManuelle therefore returns success with no list.
            var brResult = new BusinessResult<List<ProduitBase>>();
            var listeProduitIds = new List<Guid>();

            switch (typeSelectionProduits)
            {
                case TypeSelectionEnvoiConnecteurEnum.Filtre:

                    // For a filter, the interop service applies the filter code and returns
                    // product ids. On failure the error is merged, the id list stays empty and no
                    // products are loaded.
                    var brProduitFiltre = ArticleInteropServiceProxy.Instance.AppliquerFiltreTravauxArticle(codeFiltre);
                    brResult.Merge(brProduitFiltre);

                    if (brProduitFiltre.IsSuccess && !brProduitFiltre.Value.IsNullOrEmpty())
                    {
                        listeProduitIds.AddRange(brProduitFiltre.Value);
                    }

                    break;

                case TypeSelectionEnvoiConnecteurEnum.SelectionManuelle:

                    // For a manual selection, the ids are the keys of the connector's manual
                    // product correspondences, including those not yet defined.
                    var filtreCorrespondanceProduitConnecteur = new FiltreCorrespondanceProduitConnecteur
                    {
                        TypeSelectionArticle = TypeSelectionEnvoiConnecteurEnum.SelectionManuelle,
                        ConnecteurId = this.CurrentEntity.Connecteur.Id,
                        InclureNonDefinies = true,
                    };
                    var brCorrespondancesProduitPrestashop = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProduitConnecteur(filtreCorrespondanceProduitConnecteur);

                    brResult.Merge(brCorrespondancesProduitPrestashop);

                    if (brResult.IsSuccess && !brCorrespondancesProduitPrestashop.Value.IsNullOrEmpty())
                    {
                        listeProduitIds.AddRange(brCorrespondancesProduitPrestashop.Value.Keys);
                    }

                    break;
            }

            if (!listeProduitIds.IsNullOrEmpty())
            {

                var produitDataProvider = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);

                BusinessResult brProduits;
                // Headers, additional movement data, values, accounting taxes and codes are
                // requested. The depot and tariff category of the article settings are passed as
                // the load filter.
                var chargement = ProduitBaseChargementEnum.EnTetes | ProduitBaseChargementEnum.ProduitMouvementCompl |
                                 ProduitBaseChargementEnum.Valeurs | ProduitBaseChargementEnum.TaxeComptables |
                                 ProduitBaseChargementEnum.Codes;

                // The product list is returned directly; errors come back through the out result
                // and are merged on the next line.
                brResult.Value = produitDataProvider.ProduitBaseUIService.ChargerListeProduit(listeProduitIds, chargement,
                                                                                              new ProduitBaseChargementFilterCompl
                                                                                                  {
                                                                                                      StockDepotId = this.CurrentItem.Connecteur.ParamEnvoiArticles.DepotId,
                                                                                                      CategTarifaire = this.CurrentItem.Connecteur.ParamEnvoiArticles.CategorieTarifaire,
                                                                                                  }, false, out brProduits);
                brResult.Merge(brProduits);
            }

            return brResult;
        }

        /// <summary>
        /// Lire la liste des clients en fonction de la sélection.
        /// </summary>
        /// <param name="typeSelectionClients">Représente le type de sélection des clients.</param>
        /// <param name="codeFiltre">Représente le filtre des clients.</param>
        /// <param name="envoyerContact">Indique si les contacts doivent être chargés.</param>
        /// <returns>Un <see cref="BusinessResult"/> représentant une liste de <see cref="ClientSaisie"/>.</returns>
        private BusinessResult<List<ClientSaisie>> ChargerListeClientsAvecTypeSelection(TypeSelectionEnvoiConnecteurEnum? typeSelectionClients, string codeFiltre, bool envoyerContact)
        {
            // Value stays null on every path that does not reach the streaming load. That covers a
            // null selection, Aucun, SelectionManuelle or any other unlisted mode, and a filter
            // code that yields no saved filter.
            var brResult = new BusinessResult<List<ClientSaisie>>();
            var chargeParams = new ClientSaisieChargerParameters();

            TravauxClientFournisseurFiltre filtreTravaux = null;

            // Détermine quel filtre va utiliser pour ramener la sélection de clients.
            if (typeSelectionClients.HasValue)
            {
                switch (typeSelectionClients)
                {
                    case TypeSelectionEnvoiConnecteurEnum.Aucun:

                        return brResult;

                    case TypeSelectionEnvoiConnecteurEnum.ClientsActifs:

                        // Active customers are selected with a standard filter that asks for
                        // usable and visible entries.
                        filtreTravaux = new TravauxClientFournisseurFiltre()
                            {
                                FiltreStandard = new ClientFournisseurFiltre()
                                    {
                                        EstUtilisable = true,
                                        EstVisible = true
                                    }
                            };
                        break;

                    case TypeSelectionEnvoiConnecteurEnum.Filtre:

                        // The saved filter is read from the window state. Its errors stop the
                        // method; a missing filter leaves filtreTravaux null, so no customers are
                        // loaded.
                        var brFiltre = this.ChargerFiltre(codeFiltre);
                        brResult.Merge(brFiltre);

                        if (!brResult.IsSuccess)
                        {
                            return brResult;
                        }

                        filtreTravaux = brFiltre.Value;
                        break;

                    default:
                        // SelectionManuelle
                        return brResult;
                }
            }

            // The load asks for the customer, its additional data, its address book, its carrier
            // and its values. Contacts depend on envoyerContact, which is set on the filter below.
            chargeParams.InfosACharger = InfosAChargerClientEnum.Client
                                        | InfosAChargerClientEnum.ClientFournisseurCompl
                                        | InfosAChargerClientEnum.CarnetAdresse
                                        | InfosAChargerClientEnum.Transporteur
                                        | InfosAChargerClientEnum.Valeur;

            ClientListeChargerStreamResponse brClients = null;

            if (filtreTravaux != null)
            {
                // Si c'est un connecteur Karnott, il faut ajouter un filtre sur les clients déjà exportés.
                if (this.CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.Karnott)
                {
                    filtreTravaux.FiltreConnecteur = new ClientFournisseurFiltreConnecteur { ConnecteurId = this.CurrentItem.Connecteur.Id };
                }

                // The contact flag is written into the filter's standard part, so a filter read
                // from a saved state must have a FiltreStandard.
                filtreTravaux.FiltreStandard.ChargerContacts = envoyerContact;

                // Le streaming ne fonctionnera pas si on passe le filtre en paramètre. Il faut passer le filtre au travers d'un steam
                using (var serializedStream = new MemoryStream())
                {
                    // The filter is serialised with DataContractSerializer and the stream is
                    // rewound to position 0 so it is read from the start. The service is called
                    // inside the using block, so the stream is still open while it is read.
                    var serializer = new DataContractSerializer(typeof(TravauxClientFournisseurFiltre));
                    serializer.WriteObject(serializedStream, filtreTravaux);
                    serializedStream.Position = 0;

                    chargeParams.InStream = serializedStream;
                    brClients = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerListeClientSaisieAvecFiltreTravaux(chargeParams);
                }
            }

            if (brClients != null)
            {
                // Only the response's Br is checked. On success, its Stream holds a serialised
                // Dictionary<Guid, ClientSaisie>, and the dictionary's values become the returned
                // list.
                brResult.Merge(brClients.Br);

                if (brClients.Br.IsSuccess)
                {
                    var listeClient = (Dictionary<Guid, ClientSaisie>)new DataContractSerializer(typeof(Dictionary<Guid, ClientSaisie>)).ReadObject(brClients.Stream);
                    brResult.Value = listeClient.Values.ToList();
                }
            }

            return brResult;
        }

        /// <summary>
        /// charge le filtre travaux sauvegardé sur l'état de fenêtre.
        /// </summary>
        /// <param name="codeFiltre">Représente le code du filtre.</param>
        /// <returns>Un <see cref="BusinessResult"/> représentant le filtre travaux charger.</returns>
        private BusinessResult<TravauxClientFournisseurFiltre> ChargerFiltre(string codeFiltre)
        {
            // Returns success with a null Value when no window state matches the code or the state
            // has no saved filter entry. The caller then loads no customers.
            var result = new BusinessResult<TravauxClientFournisseurFiltre>();

            // On charge l'état de fenetre correspondant au filtre Travaux utiliser.
            BusinessResult brEtat;
            // The state is looked up through the UI service by the FiltreTravauxClient window id
            // and the filter code. The entry returned may lack its ZoneDeSaisie.
            var etat = this.InstanceFor<EtatFenetreUIService>(EtatFenetreUIService.DefaultDescription).DonnerElementParFenetreIdEtCode(CommonCst.Fenetre.FiltreTravauxClient, codeFiltre, out brEtat);
            result.Merge(brEtat);

            if (result.IsSuccess && etat != null)
            {
                // Après détermination que l'état de fenêtre n'est pas en cache on le charge et on le met en cache.
                if (etat.ZoneDeSaisie == null)
                {
                    // The full state is loaded by id and added back through the UI service, so a
                    // later lookup for the same code finds it with its ZoneDeSaisie.
                    etat = ServiceProviderHelper<IEtatFenetreService>.Instance.ChargerEtatFenetreParId(etat.Id, out brEtat);

                    result.Merge(brEtat);

                    if (result.IsSuccess && etat != null)
                    {
                        this.InstanceFor<EtatFenetreUIService>(EtatFenetreUIService.DefaultDescription).AjouterElement(etat);
                    }
                }

                // On récupère le filtre enregistré dans l'état de fenêtre.
                if (result.IsSuccess && etat != null && etat.ZoneDeSaisie != null && etat.ZoneDeSaisie.ContainsKey(CommonCst.EtatFenetreZoneDeSaisieFiltreKey))
                {
                    var serializer = new DataContractSerializer(typeof(TravauxClientFournisseurFiltre));

                    // The saved filter is stored as text in ZoneDeSaisie. It is written to a
                    // memory stream as UTF-8 with leaveOpen set to true, so disposing the writer
                    // flushes it without closing the stream, and the stream is then rewound and
                    // deserialised.
                    using (Stream serializedStream = new MemoryStream(4096))
                    {
                        using (var writer = new StreamWriter(serializedStream, Encoding.UTF8, 4096, true))
                        {
                            writer.Write(etat.ZoneDeSaisie[CommonCst.EtatFenetreZoneDeSaisieFiltreKey]);
                        }

                        serializedStream.Position = 0;
                        result.Value = (TravauxClientFournisseurFiltre)serializer.ReadObject(serializedStream);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Détermine le critère pour récupérer les listes de tva.
        /// </summary>
        /// <returns>Un <see cref="BusinessResult"/> représentant les critères déterminés.</returns>
        private BusinessResult<CriteresListeTva> DeterminerCriteresListeTva()
        {
            // The criteria are built in two steps, the invoicing company and then the accounting
            // year. Value stays null if either step fails.
            var brCriteres = new BusinessResult<CriteresListeTva>();

            // Chargement de la société facturante.
            var brSocieteFacturante = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId);
            brCriteres.Merge(brSocieteFacturante);

            // The accounting year is looked up only once the company is known, because it uses the
            // company's dossier code. The year containing the working date is chosen, or else the
            // last open year.
            if (brCriteres.IsSuccess)
            {
                // Chargement de l'exercice comptable pour lequel on veut récupérer les tvas.
                var brExoComptaSocie = this.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADateOuDernierExerciceOuvert(brSocieteFacturante.Value.Dossier.Code, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
                brCriteres.Merge(brExoComptaSocie);

                if (brCriteres.IsSuccess)
                {
                    // The criteria ask for sales and purchase VAT at the working date, with
                    // TVAEtalon set, for that company and year.
                    brCriteres.Value = new CriteresListeTva
                        {
                            DateReference = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail,
                            TVAEtalon = true,
                            Exercice = brExoComptaSocie.Value,
                            Societe = brSocieteFacturante.Value,
                            TypeTva = TypeTVA.VenteAchat
                        };
                }
            }

            return brCriteres;
        }

        /// <summary>
        /// Charge la liste des tvas selon des critères.
        /// </summary>
        /// <returns>Un <see cref="BusinessResult"/> représentant la liste des tva.</returns>
        private BusinessResult<List<TaxeValeurAjoutee>> ChargerListeTauxTva()
        {
            var brListeTva = new BusinessResult<List<TaxeValeurAjoutee>>();

            // A failure building the criteria stops here with Value null. The VAT list is read
            // only when criteria were built.
            var brCriteres = this.DeterminerCriteresListeTva();

            brListeTva.Merge(brCriteres);

            if (brListeTva.IsSuccess && brCriteres.Value != null)
            {
                // Chargement de la liste des tvas.
                var brTauxTvas = this.InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireListeTva(brCriteres.Value);
                brListeTva.Merge(brTauxTvas);

                if (brListeTva.IsSuccess && brTauxTvas != null)
                {
                    brListeTva.Value = brTauxTvas.Value;
                }
            }

            return brListeTva;
        }

        #endregion Méthodes privées

        #region Commandes

        /// <summary>
        /// Affiche le récapitulatif des informations à envoyer.
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void AfficherRecapListeInfosEnvoyeesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecapitulatifEnvoiConnecteurModule> e)
        {
            // The wait indicator covers the loading done for the recap, and any error returned is
            // reported through CheckBusinessResult.
            Wait.ShowWaitStatus();
            e.EntityView.CheckBusinessResult(e.EntityView.AfficherRecapitulatifInfosAEnvoyer());
        }

        /// <summary>
        /// Ouvre la fenêtre de paramétrage du connecteur puis réinitialise le connecteur.
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void ModifierParamConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecapitulatifEnvoiConnecteurModule> e)
        {
            // Any settings window already open is closed before the dialog is opened again.
            SaisieParamConnecteurFormProxy.Instance.FermerFenetre();

            // The current connector is passed for a temporary change, with duplication turned off.
            var infoFenetreConnecteur = new InfoFenetreConnecteur
                {
                    Connecteur = e.EntityView.CurrentItem.Entity.Connecteur,
                    Dupliquer = false,
                    EstModificationTemporaire = true,
                };

            // Only a Yes result reinitialises the window. The connector is passed directly, so
            // InitialiserConnecteur wraps it without reloading, gives it a new Id and clears the
            // cached customers. Any other result leaves the window unchanged.
            if (SaisieParamConnecteurFormProxy.Instance.ShowDialog(infoFenetreConnecteur) == DialogResult.Yes)
            {
                e.EntityView.InitialiserConnecteur(infoFenetreConnecteur);
            }
        }

        /// <summary>
        /// Permet de choisir le répertoire d'export.
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void RechercherRepertoireExportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecapitulatifEnvoiConnecteurModule> e)
        {
            // The folder dialog starts at the current export path when one is set.
            using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (!e.EntityView.CurrentItem.Connecteur.CheminExport.IsNullOrEmpty())
                {
                    folderBrowserDialog.SelectedPath = e.EntityView.CurrentItem.Connecteur.CheminExport;
                }

                // The path is kept only when the user confirms and the folder exists; it is then
                // stored on the connector through SetValueWithoutEdit.
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(folderBrowserDialog.SelectedPath) && Directory.Exists(folderBrowserDialog.SelectedPath))
                {
                    e.EntityView.CurrentItem.Connecteur.SetValueWithoutEdit(SaisieParamConnecteur.ConnecteurView.CheminExportProperty, folderBrowserDialog.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Annule la saisie et ferme la fenêtre.
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecapitulatifEnvoiConnecteurModule> e)
        {
            // Edits are cancelled before the window is closed.
            e.EntityView.CancelEdit();
            SaisieRecapitulatifEnvoiConnecteurFormProxy.Instance.FermerFenetre();
        }

        /// <summary>
        /// Envoie les données, affiche les rapports de synchronisation et enregistre l'historique des envois.
        /// </summary>
        /// <param name="sender">Emetteur de l'évènement.</param>
        /// <param name="e">Arguments de l'évènement.</param>
        private static void EnvoyerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecapitulatifEnvoiConnecteurModule> e)
        {
            Wait.ShowWaitStatus();

            // ExporterDonnees shows its own wait indicator, loads the lists and runs the export
            // that matches the connector type.
            var brRapports = e.EntityView.ExporterDonnees();
            // The send date is taken once, after the export returns. The same value goes to the
            // connector and to every history entry.
            var dateEnvoi = DateTime.Now;

            // An unexpected web-service error is written to the log, and a warning naming the
            // connector type is added before the result is checked.
            if (brRapports.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
            {
                ConnecteurUIRules.AlimenterFichierLogWebServicePrestashop(brRapports);
                brRapports.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, BusinessErrorResGestionCom.Connecteur.ErreurEnvoiConnecteur,
                    EnumHelper.GetResourceString(e.EntityView.CurrentItem.Connecteur.TypeConnecteur));
            }

            // The connector is saved and history written only when CheckBusinessResult returns
            // true and at least one report came back. Otherwise, including when errors occurred,
            // the no-data message is shown.
            if (e.EntityView.CheckBusinessResult(brRapports) && !brRapports.Value.IsNullOrEmpty())
            {
                e.EntityView.CurrentEntity.Connecteur.EtatSynchro.DtDernierEnvoi = dateEnvoi;
                // The connector is saved at the Envoi step with its new last-send date. The two
                // flags come from the dossier's modules in the default UI context.
                e.EntityView.CheckBusinessResult(ServiceProviderHelper<IConnecteurService>.Instance.SauverConnecteur(e.EntityView.CurrentEntity.Connecteur,
                    EtapeCreationConnecteurEnum.Envoi,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleConnecteurClient,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif));

                // Reports are shown in a dialog with no extra buttons before the history is saved.
                ListeRapportsSynchroConnecteurProxy.Instance.ShowDialog(brRapports.Value, DialogHostButton.None);

                var listeHistoriques = new List<HistoriqueEnvoiConnecteur>();

                // An articles entry is added unless the article selection is Aucun. A customers
                // entry is added only when a customer selection is set and is not Aucun. Each
                // entry carries the reports for its own data type.
                if (e.EntityView.CurrentItem.Connecteur.ParamEnvoiArticles.SelectionArticles != TypeSelectionEnvoiConnecteurEnum.Aucun)
                {
                    listeHistoriques.Add(HistoriqueConnecteurRules.CreerHistoriqueEnvoiConnecteur(e.EntityView.CurrentEntity.Connecteur,
                        TypeDonneesSynchroConnecteurEnum.Articles,
                        e.EntityView.CurrentEntity.Connecteur.ParamEnvoiArticles.SelectionArticles,
                        dateEnvoi,
                        ConnecteurUIRules.CreerRapportSynchronisation(brRapports.Value, TypeDonneesSynchroConnecteurEnum.Articles)));
                }

                if (e.EntityView.CurrentItem.Connecteur.ParamEnvoiClients.SelectionClient.HasValue
                    && e.EntityView.CurrentItem.Connecteur.ParamEnvoiClients.SelectionClient != TypeSelectionEnvoiConnecteurEnum.Aucun)
                {
                    listeHistoriques.Add(HistoriqueConnecteurRules.CreerHistoriqueEnvoiConnecteur(e.EntityView.CurrentEntity.Connecteur,
                        TypeDonneesSynchroConnecteurEnum.Clients,
                        e.EntityView.CurrentEntity.Connecteur.ParamEnvoiClients.SelectionClient.Value,
                        dateEnvoi,
                        ConnecteurUIRules.CreerRapportSynchronisation(brRapports.Value, TypeDonneesSynchroConnecteurEnum.Clients)));
                }

                if (!listeHistoriques.IsNullOrEmpty())
                {
                    // History entries are saved in one call, and only when at least one was made.
                    e.EntityView.CheckBusinessResult(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeHistoriqueEnvoiConnecteur(listeHistoriques));
                }
            }
            else
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Connecteur.AbsenceDeDonneesAEnvoyer), MessageBoxButton.OK);
            }

            // The window is closed after every send, whatever the outcome.
            SaisieRecapitulatifEnvoiConnecteurFormProxy.Instance.FermerFenetre();
        }

        #endregion Commandes

        #region Propriétés

        /// <summary>
        /// Obtient la commande <see cref="AfficherRecapListeInfosEnvoyeesCommand"/>.
        /// </summary>
        public ViewCommand AfficherRecapListeInfosEnvoyeesCommand
        {
            get
            {
                return this.GetValue(AfficherRecapListeInfosEnvoyeesCommandProperty);
            }
        }

        /// <summary>
        /// Obtient la commande <see cref="ModifierParamConnecteurCommand"/>.
        /// </summary>
        public ViewCommand ModifierParamConnecteurCommand
        {
            get
            {
                return this.GetValue(ModifierParamConnecteurCommandProperty);
            }
        }

        /// <summary>
        /// Obtient la commande <see cref="RechercherRepertoireExportCommand"/>.
        /// </summary>
        public ViewCommand RechercherRepertoireExportCommand
        {
            get
            {
                return this.GetValue(RechercherRepertoireExportCommandProperty);
            }
        }

        /// <summary>
        /// Obtient la commande <see cref="AnnulerCommand"/>.
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            get
            {
                return this.GetValue(AnnulerCommandProperty);
            }
        }

        /// <summary>
        /// Obtient la commande <see cref="EnvoyerCommand"/>.
        /// </summary>
        public ViewCommand EnvoyerCommand
        {
            get
            {
                return this.GetValue(EnvoyerCommandProperty);
            }
        }

        /// <summary>
        /// Obtient la propriété <see cref="ListeParamsEnvoiConnecteurProperty"/>
        /// </summary>
        public ObservableCollection<ParamEnvoiConnecteurUI> ListeParamsEnvoiConnecteur
        {
            get
            {
                return this.GetValue(ListeParamsEnvoiConnecteurProperty);
            }
        }

        /// <summary>
        /// Obtient la propriété <see cref="VisibiliteCheminExportProperty"/>
        /// </summary>
        public Visibility VisibiliteCheminExport
        {
            get
            {
                // Computed from the connector type on each read. The export path is hidden for
                // PrestaShop and shown for every other type, including when there is no current
                // item or connector.
                if (this.CurrentItem != null && this.CurrentItem.Connecteur != null && 
                    this.CurrentItem.Connecteur.TypeConnecteur == TypeConnecteurEnum.PrestaShop)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        #endregion Propriétés

        #region IClientKarnottDataProvider Members

        /// <inheritdoc cref="IClientKarnottDataProvider"/>
        public BusinessResult<FamilleTiers> DonnerFamilleTiers(Guid id)
        {
            // Looks up a customer family by id through the family UI service, as part of the
            // IClientKarnottDataProvider members.
            return this.InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(id);
        }

        /// <inheritdoc cref="IClientKarnottDataProvider"/>
        public BusinessResult<Titre> DonnerTitre(Guid id)
        {
            // Reads one title by id, passing a Titre whose only value set is that id.
            return this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre { Id = id });
        }
        #endregion IClientKarnottDataProvider Members
    }
}
