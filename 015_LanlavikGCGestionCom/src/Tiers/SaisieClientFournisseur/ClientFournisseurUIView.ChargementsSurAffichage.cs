/*
 * Loads, on first display, each section of the client or supplier entry view and adjusts which
 * excise (accises) and invoicing fields are accessible. Each static LoadingValueOnVisible handler
 * checks whether its section is still null or not yet loaded, then fetches it by the tiers Id from
 * the client or supplier service, or initialises it through ClientFournisseurUIRules. Results go
 * through CheckBusinessResult before they are stored on the parent view's Entity. GRC data and GRC
 * relations each have a flag that stops a second load, while the other sections rely on their
 * value being non-null. Delivery addresses can be rebuilt from the billing address when the tiers
 * delivers to its billing address.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Vue de sousformulaire de saisie de client/Fournisseurs
    /// </summary>
    /// <remarks>
    /// <para>Cette vue contient toutes les informations permettant de saisir un client/fournisseur</para>
    /// </remarks>
    public partial class ClientFournisseurUIView :
        EntityViewBase<ClientFournisseurUI>
    {
        #region Proprietes

        /// <summary>
        /// Fonction qui permet de vérifier les informations accessibiliteOperateur.
        /// </summary>
        /// <param name="clientFournisseurUIView">Client courant.</param>
        /// <param name="modificationPays">Vérifiant si appelé après changement de Pays.</param>
        public static void VerifierAccessibiliteInfosAccisesOperateur(ClientFournisseurUIView clientFournisseurUIView, Boolean modificationPays)
        {
            // Fails at once on a null view; every later step reads sections of that view.
            Requires.NotNull(clientFournisseurUIView, "clientFournisseurUIView");

            // Both sections are fetched before the test below, which reads them; the excise
            // section can still be null afterwards, so the test checks it.
            RecupererInformationFacturation(clientFournisseurUIView);
            RecupererInformationAccise(clientFournisseurUIView);

            // Nothing changes unless a taxation country is set, the tiers is not a natural person
            // (TypeDenomination.Physique) and the excise section exists.
            if (!String.IsNullOrEmpty(clientFournisseurUIView.InformationsFacturation.PaysTaxationId)
                && clientFournisseurUIView.TypeDenomination != TypeDenomination.Physique
                && clientFournisseurUIView.InformationsAccises != null)
            {
                // Looks up the taxation country through the country UI service obtained from the
                // module.
                BusinessResult<Pays> bResPays = clientFournisseurUIView.Module.InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerElement(clientFournisseurUIView.InformationsFacturation.PaysTaxationId);
                // A failed business result or a country that is not found ends the method with
                // every accessibility left as it was.
                if (clientFournisseurUIView.CheckBusinessResult(bResPays) && bResPays.Value != null)
                {
                    // Operator accessibility comes from comparing the tiers' taxation country with
                    // the current company's country, read from the default dossier context.
                    clientFournisseurUIView.InformationsAccises.AccessibiliteOperateur = ClientFournisseurRules.VerifierAccessibiliteInfosAcciseOperateur(bResPays.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante);

                    // When operator fields are enabled, an Operateur or OperateurExonere status is
                    // reset to NonSoumis; any other status is kept.
                    if (clientFournisseurUIView.InformationsAccises.AccessibiliteOperateur == RightType.Enabled)
                    {
                        if (clientFournisseurUIView.InformationsAccises.StatutMvtProduitSoumisAccises == StatutMvtProduitSoumisAccisesEnum.Operateur
                            || clientFournisseurUIView.InformationsAccises.StatutMvtProduitSoumisAccises == StatutMvtProduitSoumisAccisesEnum.OperateurExonere)
                        {
                            // A section already in edit mode takes the ordinary setter; otherwise
                            // SetValueWithoutEdit writes the value without opening an edit. The
                            // same split is used for the DSA fields below.
                            if (clientFournisseurUIView.InformationsAccises.IsEditing)
                            {
                                clientFournisseurUIView.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.NonSoumis;
                            }
                            else
                            {
                                clientFournisseurUIView.InformationsAccises.SetValueWithoutEdit(InformationsAccisesView.StatutMvtProduitSoumisAccisesProperty, StatutMvtProduitSoumisAccisesEnum.NonSoumis);
                            }
                        }
                    }

                    // Compared ordinally with the France code. For another country, a tiers
                    // already marked DSA exempt (true) is set back to false with an empty NrUT,
                    // and the exemption field is enabled. For France the field is hidden and its
                    // value is left as it is.
                    if (!string.Equals(bResPays.Value.Id, CommonCst.Pays.France, StringComparison.Ordinal))
                    {
                        // On peut avoir deja saisi le champ DSA Exo avant le passage dans cette methode.
                        if (clientFournisseurUIView.InformationsAccises.EstSoumisDSAExo.HasValue)
                        {
                            // On verifie si le tiers a deja ete qualifie exo.
                            if (clientFournisseurUIView.InformationsAccises.EstSoumisDSAExo.Value)
                            {
                                // Si oui on passe le champ a NOK.
                                if (clientFournisseurUIView.InformationsAccises.IsEditing)
                                {
                                    clientFournisseurUIView.InformationsAccises.EstSoumisDSAExo = false;
                                    clientFournisseurUIView.InformationsAccises.NrUT = String.Empty;
                                }
                                else
                                {
                                    // The cast to bool? makes the boxed value match the nullable
                                    // type of EstSoumisDSAExo.
                                    clientFournisseurUIView.InformationsAccises.SetValueWithoutEdit(InformationsAccisesView.EstSoumisDSAExoProperty, (bool?)false);
                                    clientFournisseurUIView.InformationsAccises.SetValueWithoutEdit(InformationsAccisesView.NrUTProperty, String.Empty);
                                }
                            }
                        }

                        // On rend visible les informations d’exo.
                        clientFournisseurUIView.InformationsAccises.AccessibiliteEstSoumisDSAExo = RightType.Enabled;
                    }
                    else
                    {
                        // On rend invisible la qualification d'un tiers comme exonéré.
                        clientFournisseurUIView.InformationsAccises.AccessibiliteEstSoumisDSAExo = RightType.Hidden;
                    }

                    // Status checks run last, once the accessibilities above are set;
                    // modificationPays is passed through so the rules know whether a country
                    // change triggered the call.
                    ClientFournisseurUIRules.ControlerChangerStatut(bResPays.Value, clientFournisseurUIView, modificationPays);
                }
            }
        }

        #region Liste Adresses Livraisons

        /// <summary>
        /// MAJ de la ListeAdressesLivraisons si connexité avec InformationsFacturation.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void ListeAdressesLivraisonsProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // A null list means the first display: the stored delivery addresses are used when
            // there are any, otherwise a new list is created and initialised by
            // ListeAdressesLivraisonsUIRules.
            if (e.ParentView.ListeAdressesLivraisons == null)
            {
                // On recupere la liste d'adresses de livraisons en donnees
                ListeAdressesLivraisonsUI listeAdressesDonnees = ChargerListeAdressesLivraisonsUI(e.ParentView);

                //Si la liste en donnée est non null et contient des éléments, on prend celle-ci
                if (listeAdressesDonnees.AdressesLivraisons != null && listeAdressesDonnees.AdressesLivraisons.Count > 0)
                {
                    // The loaded list is kept only when it has at least one address; an empty list
                    // falls through to a new list.
                    e.ParentView.Entity.ListeAdressesLivraisons = listeAdressesDonnees;
                }
                else
                {
                    // On crée une nouvelle liste d'adresses de livraisons
                    ListeAdressesLivraisonsUI listeAdressesLivraisonsUI = new ListeAdressesLivraisonsUI();

                    // On ajoute les informations venant de l'informationFacturation
                    ListeAdressesLivraisonsUIRules.Initialiser(listeAdressesLivraisonsUI);

                    // On affecte la liste nouvellement créée aux liste d'adresse de livraisons venant la vue client
                    e.ParentView.Entity.ListeAdressesLivraisons = listeAdressesLivraisonsUI;
                }
            }
            else // Si le tiers est facturant alors la liste d'adresses de livraisons découle de l'adresse de facturations.
            {
                // Once loaded, a tiers that delivers to its billing address has its list rebuilt
                // as one address built from the billing data and the current rows.
                if (e.ParentView.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui
                    && e.ParentView.ListeAdressesLivraisons.AdressesLivraisons != null)
                {
                    // On crée une nouvelle liste d'adresses de livraisons
                    var listeAdressesDonnees = new ListeAdressesLivraisonsUI();

                    // Built from the rows currently shown in the view, so edits that are not yet
                    // saved are carried into the new address.
                    AdresseLivraison adresseLivraison = CreerAdresseLivraisonFacturanteCompleteAPartirDeView(e.ParentView, e.ParentView.ListeAdressesLivraisons.AdressesLivraisons);

                    listeAdressesDonnees.AdressesLivraisons.Add(adresseLivraison);

                    // Replacement only happens when the current rows validate in the UI culture;
                    // if they do not, the list is left untouched.
                    if (e.ParentView.ListeAdressesLivraisons.AdressesLivraisons.Validate(CultureInfo.CurrentUICulture))
                    {
                        // The pending edit on the rows is closed before the entity list is cleared
                        // and refilled.
                        e.ParentView.ListeAdressesLivraisons.AdressesLivraisons.EndEdit();

                        //Supprime des AdressesLivraisons
                        e.ParentView.Entity.ListeAdressesLivraisons.AdressesLivraisons.Clear();
                        // The entity list now holds exactly the one rebuilt address; Refresh makes
                        // the view rows reflect it.
                        e.ParentView.Entity.ListeAdressesLivraisons.AdressesLivraisons.AddRange(listeAdressesDonnees.AdressesLivraisons);

                        // Refresh les donnees de la view model
                        e.ParentView.ListeAdressesLivraisons.AdressesLivraisons.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Retourne la liste d'adresses de livraisons d'un client si elle existe.
        /// </summary>
        /// <param name="clientFournisseurUIView">La client/fournisseur courant.</param>
        /// <returns>La liste d'adresses de livraison du client si elle existe.</returns>
        private static ListeAdressesLivraisonsUI ChargerListeAdressesLivraisonsUI(ClientFournisseurUIView clientFournisseurUIView)
        {
            // On crée une nouvelle liste d'adresses de livraisons
            ListeAdressesLivraisonsUI listeAdressesLivraisons = new ListeAdressesLivraisonsUI();

            // An empty or null Guid (a tiers not yet saved) skips the service call, and an empty
            // list is returned.
            Guid id = ClientFournisseurUIRules.RecupererClientFournisseurId(clientFournisseurUIView);

            if (!GuidHelper.IsNullOrEmpty(id))
            {
                // The tiers type goes with the Id so the service looks up client or supplier
                // addresses.
                AdressesLivraisonChargerParameters adressesLivraisonsChargerParameters = new AdressesLivraisonChargerParameters() { TiersId = id, TypeTiers = clientFournisseurUIView.TypeTiers };

                // The addresses arrive as a stream, separate from the business result in Br.
                AdressesLivraisonChargerStreamResponse adressesLivraisonChargerStreamResponse = ServiceProviderHelper<IAdresseLivraisonStreamingService>.Instance.ChargerAdressesLivraisonsParTiersId(adressesLivraisonsChargerParameters);

                // The stream is deserialized into a List<AdresseLivraison> with
                // DataContractSerializer before Br is checked.
                List<AdresseLivraison> listeAdressesLivraison = (List<AdresseLivraison>)new DataContractSerializer(typeof(List<AdresseLivraison>)).ReadObject(adressesLivraisonChargerStreamResponse.Stream);

                // A failed result or a null list leaves the returned list empty.
                if (clientFournisseurUIView.CheckBusinessResult(adressesLivraisonChargerStreamResponse.Br)
                    && listeAdressesLivraison != null)
                {
                    // When delivery is to the billing address, the stored rows are merged into one
                    // default address, and the delivery address fields are enabled.
                    if (clientFournisseurUIView.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui)
                    {
                        AdresseLivraison adresseLivraison = CreerAdresseLivraisonFacturanteComplete(clientFournisseurUIView, listeAdressesLivraison);

                        listeAdressesLivraisons.AdressesLivraisons.Add(adresseLivraison);

                        clientFournisseurUIView.AdresseLivraisonRightType = RightType.Enabled;
                    }
                    else
                    {
                        // Otherwise only addresses whose EstAdresseFacturation is false are
                        // collected and added. For example, three stored addresses with one
                        // flagged as billing give two delivery addresses.
                        List<AdresseLivraison> listeAdressesLivraisonAVirer = new List<AdresseLivraison>();
                        foreach (AdresseLivraison adresseCourante in listeAdressesLivraison)
                        {
                            if (!adresseCourante.EstAdresseFacturation)
                            {
                                listeAdressesLivraisonAVirer.Add(adresseCourante);
                            }
                        }

                        listeAdressesLivraisons.AdressesLivraisons.AddRange(listeAdressesLivraisonAVirer);
                    }
                }
            }

            // Never null: an empty Id, a failed load or no matching address all return an empty
            // list.
            return listeAdressesLivraisons;
        }

        /// <summary>
        /// Créer l'adresse de livraison contenant les informations de son adresse de facturation.
        /// </summary>
        /// <param name="clientFournisseurUIView">La clientFournisseurUIView courante.</param>
        /// <param name="listeAdresseLivraison">La liste d'adresses de livraison actuelle</param>
        /// <returns>Une <see cref="AdresseLivraison"/> contenant toutes les informations de son adresse facturante.</returns>
        private static AdresseLivraison CreerAdresseLivraisonFacturanteComplete(ClientFournisseurUIView clientFournisseurUIView, List<AdresseLivraison> listeAdresseLivraison)
        {
            //Récupération de la dernière modif du tiers en cours, associé à la nouvelle adresse
            IClientFournisseurSaisie entity = null;
            // The entity being edited is converted to the supplier or client form according to
            // TypeTiers; for any other type, entity stays null and is passed on as null.
            if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                entity = ClientFournisseurTransformation.ClientFournisseurUIVersFournisseur(clientFournisseurUIView.UpdatingEntity);
            }
            else if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
            {
                entity = ClientFournisseurTransformation.ClientFournisseurUIVersClient(clientFournisseurUIView.UpdatingEntity);
            }
            // The new address starts from the tiers' billing address, so it reflects unsaved
            // changes made in the view.
            AdresseLivraison adresse = AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(entity);
            // The rebuilt address is marked as the default, since it becomes the only delivery
            // address.
            adresse.AdresseParDefaut = true;

            // Each stored row overwrites the scalar fields, so the last row's values win, while
            // AddRange appends each row's JoursSemaine, so the days of every row accumulate.
            foreach (AdresseLivraison adresseCourante in listeAdresseLivraison)
            {
                // Both callers reach this method only when the value is Oui, so the test holds on
                // every pass.
                if (clientFournisseurUIView.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui)
                {
                    adresse.Consignes = adresseCourante.Consignes;
                    adresse.EmballageParDefautId = adresseCourante.EmballageParDefautId;
                    adresse.JoursSemaine.AddRange(adresseCourante.JoursSemaine);
                    adresse.Remarques = adresseCourante.Remarques;
                    adresse.TransporteurId = adresseCourante.TransporteurId;
                    adresse.TypeFacturationPortId = adresseCourante.TypeFacturationPortId;
                    // Reusing the stored address and contact Ids ties the rebuilt address to the
                    // records that already exist rather than to new ones.
                    adresse.Adresse.Id = adresseCourante.Adresse.Id;
                    adresse.Coordonnees.Id = adresseCourante.Coordonnees.Id;
                    adresse.GLNLivraison = adresseCourante.GLNLivraison;
                }
            }

            return adresse;
        }

        /// <summary>
        /// Créer l'adresse de livraison contenant les informations de son adresse de facturation à partir d'une ListView.
        /// </summary>
        /// <param name="clientFournisseurUIView">La clientFournisseurUIView courante.</param>
        /// <param name="listeAdresseLivraison">La liste d'adresses de livraison actuelle</param>
        /// <returns>Une <see cref="AdresseLivraison"/> contenant toutes les informations de son adresse facturante.</returns>
        private static AdresseLivraison CreerAdresseLivraisonFacturanteCompleteAPartirDeView(ClientFournisseurUIView clientFournisseurUIView, ListView<AdresseLivraisonView> listeAdresseLivraison)
        {
            //Récupération de la dernière modif du tiers en cours, associé à la nouvelle adresse
            IClientFournisseurSaisie entity = null;
            // Same steps as CreerAdresseLivraisonFacturanteComplete, but reading
            // AdresseLivraisonView rows from the list view instead of stored AdresseLivraison
            // objects.
            if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                entity = ClientFournisseurTransformation.ClientFournisseurUIVersFournisseur(clientFournisseurUIView.UpdatingEntity);
            }
            else if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
            {
                entity = ClientFournisseurTransformation.ClientFournisseurUIVersClient(clientFournisseurUIView.UpdatingEntity);
            }
            // As in the other builder, the billing address of the converted entity is the starting
            // point and is marked as the default.
            AdresseLivraison adresse = AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(entity);
            adresse.AdresseParDefaut = true;

            // Scalar fields come from the last view row, and JoursSemaine collects the days of
            // every row.
            foreach (AdresseLivraisonView adresseCourante in listeAdresseLivraison)
            {
                if (clientFournisseurUIView.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui)
                {
                    adresse.Consignes = adresseCourante.Consignes;
                    adresse.EmballageParDefautId = adresseCourante.EmballageParDefautId;
                    adresse.JoursSemaine.AddRange(adresseCourante.JoursSemaine);
                    adresse.Remarques = adresseCourante.Remarques;
                    adresse.TransporteurId = adresseCourante.TransporteurId;
                    adresse.TypeFacturationPortId = adresseCourante.TypeFacturationPortId;
                    adresse.Adresse.Id = adresseCourante.Adresse.Id;
                    adresse.Coordonnees.Id = adresseCourante.Coordonnees.Id;
                    adresse.GLNLivraison = adresseCourante.GLNLivraison;
                }
            }

            return adresse;
        }

        #endregion Liste Adresses Livraisons

        #region Informations GRC
        /// <summary>
        /// MAJ de la InformationsGRC si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void InformationsGRCUIProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // The flag allows one load per view, whether or not the load succeeded.
            if (!e.ParentView._informationsGRCUIDejaCharge)
            {
                // For an existing tiers, GRC data is loaded by Id; any type other than Client goes
                // to the supplier service.
                if (!e.ParentView.IsAdding)
                {
                    BusinessResult<InformationsGRC> result;
                    if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                    {
                        result = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsGRCParClientId(e.ParentView.Id);
                    }
                    else
                    {
                        result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsGRCParFournisseurId(e.ParentView.Id);
                    }
                    // A null value or a failed result leaves InformationsGRCUI unchanged.
                    if (e.ParentView.CheckBusinessResult(result) && result.Value != null)
                    {
                        // The loaded GRC data is completed with the client's fairs and shows
                        // before it is stored.
                        BusinessResult<InformationsGRCUI> brResult = ClientFournisseurUIRules.CompleterInformationsGRCAvecClientFoiresEtSalons(result.Value, e.ParentView.Module);
                        if (e.ParentView.CheckBusinessResult(brResult))
                        {
                            e.ParentView.Entity.InformationsGRCUI = brResult.Value;
                        }
                    }
                }
                else
                {
                    // For a new tiers, the UI object and then its GRC data are initialised in that
                    // order, since the completion step reads
                    // Entity.InformationsGRCUI.InformationsGRC.
                    ClientFournisseurUIRules.InitialiserInformationsGRCUI(e.ParentView.Entity);

                    // A failed initialisation is reported, but the steps below still run.
                    e.ParentView.CheckBusinessResult(
                        ClientFournisseurUIRules.InitialiserInformationsGRC(e.ParentView.Entity, e.ParentView.Module));

                    BusinessResult<InformationsGRCUI> brResult = ClientFournisseurUIRules.CompleterInformationsGRCAvecClientFoiresEtSalons(
                            e.ParentView.Entity.InformationsGRCUI.InformationsGRC, e.ParentView.Module);
                    if (e.ParentView.CheckBusinessResult(brResult))
                    {
                        e.ParentView.Entity.InformationsGRCUI = brResult.Value;
                    }
                }

                // Set after either branch, so a failed load is not retried when the section is
                // shown again.
                e.ParentView._informationsGRCUIDejaCharge = true;
            }
        }
        #endregion Informations GRC

        /// <summary>
        /// MAJ de la ListeRelationsGRC si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void ListeRelationsGRCProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // Relations are loaded on the first display only; the public flag is set afterwards,
            // whatever the loading produced.
            if (!e.ParentView.RelationGRCUIViewDejaCharge)
            {
                ChargerListeRelationsGRC(e.ParentView);
                e.ParentView.RelationGRCUIViewDejaCharge = true;
            }
        }

        /// <summary>
        /// GetSet Booléen indiquant si la relationGRC a été chargé une fois ou pas.
        /// </summary>
        public bool RelationGRCUIViewDejaCharge { get; set; }

        #region InformationsComptables

        /// <summary>
        /// MAJ de la InformationsComptables si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void InformationsComptablesProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // Only loaded while null; after a failed result it stays null, so the next display
            // tries again.
            if (e.ParentView.InformationsComptables == null)
            {
                BusinessResult<InformationsComptables> result;
                // Client uses the client service; every other type uses the supplier service.
                if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                {
                    result = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsComptablesParClientId(e.ParentView.Id);
                }
                else
                {
                    result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsComptablesParFournisseurId(e.ParentView.Id);
                }
                if (e.ParentView.CheckBusinessResult(result))
                {
                    // When nothing is stored, accounting data is created from the tiers and the
                    // account number is then recomputed, in that order, because
                    // MettreAJourCompteComptable works on the section just created.
                    if (result.Value != null)
                    {
                        //on récupère celle-ci.
                        e.ParentView.Entity.InformationsComptables = result.Value;
                    }
                    else
                    {
                        //on en crée une à partir des informations du tiers.
                        ClientFournisseurUIRules.InitialiserInformationsComptables(e.ParentView.Entity);
                        //Rechargement du compte comptable du ModelisationCompte
                        MettreAJourCompteComptable(e.ParentView);
                    }
                }
            }
        }
        #endregion InformationsComptables

        #region InformationsFacturation
        /// <summary>
        /// MAJ de la InformationsFacturation  si connexité avec InformationsGeneralesEntreprise.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void InformationsFacturationProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // Same loading rule as the accounting section: a stored value, else a new one when the
            // call succeeds; a failed call leaves it null.
            if (e.ParentView.InformationsFacturation == null)
            {
                BusinessResult<InformationsFacturation> result;
                if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                {
                    result = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsFacturationParClientId(e.ParentView.Id);
                }
                else
                {
                    result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsFacturationParFournisseurId(e.ParentView.Id);
                }
                if (e.ParentView.CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        e.ParentView.Entity.InformationsFacturation = result.Value;
                    }
                    else
                    {
                        ClientFournisseurUIRules.InitialiserInformationsFacturation(e.ParentView.Entity);
                    }
                }
            }

            // A null section at this point means loading failed, and the TTC accessibility cannot
            // be set.
            if (e.ParentView.InformationsFacturation == null)
            {
                return;
            }

            //(BZK-17573) Si les informations comptables du tiers sont en mode autoliquidation.   
            e.ParentView.RecupererInformationsComptables();
            // TTC is enabled only when the accounting data exists and AutoLiquidation is true;
            // null, false or missing accounting data hide it.
            if (e.ParentView.InformationsComptables != null)
            {
                if (e.ParentView.InformationsComptables.AutoLiquidation != null
                    && e.ParentView.InformationsComptables.AutoLiquidation.Value)
                {
                    // InformationsFacturation is set at this point.
                    e.ParentView.InformationsFacturation.AccessibiliteTTC = RightType.Enabled;
                }
                else
                {
                    e.ParentView.InformationsFacturation.AccessibiliteTTC = RightType.Hidden;
                }
            }
            else
            {
                e.ParentView.InformationsFacturation.AccessibiliteTTC = RightType.Hidden;
            }
        }
        #endregion InformationsFacturation

        #region ClientFournisseurEntrepriseUI

        /// <summary>
        /// MAJ de la ClientFournisseurEntrepriseUI  si connexité avec InformationsGeneralesEntreprise.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void ClientFournisseurEntrepriseUIProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // The company section is never fetched from a service; it is created through the rules
            // the first time it is null.
            if (e.ParentView.ClientFournisseurEntrepriseUI == null)
            {

                ClientFournisseurUIRules.InitialiserEntiteUIEntreprise(e.ParentView.Entity);

            }
        }
        #endregion ClientFournisseurEntrepriseUI

        #region InformationsAccises

        /// <summary>
        /// MAJ de la InformationsAccises si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void InformationsAccisesProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // Excise data follows the same pattern: loaded by Id when null, initialised when
            // nothing is stored, left null after a failed call.
            if (e.ParentView.InformationsAccises == null)
            {
                BusinessResult<InformationsAccises> result;
                if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                {
                    result = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsAccisesParClientId(e.ParentView.Id);
                }
                else
                {
                    result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsAccisesParFournisseurId(e.ParentView.Id);
                }
                if (e.ParentView.CheckBusinessResult(result))
                {
                    if (result.Value != null)
                    {
                        //on récupère celle-ci.
                        e.ParentView.Entity.InformationsAccises = result.Value;
                    }
                    else
                    {
                        //on en crée une à partir des informations du tiers.
                        ClientFournisseurUIRules.InitialiserInformationsAccises(e.ParentView.Entity);
                    }
                }
            }
        }
        #endregion InformationsAccises

        #region Regroupements Transferts Documents + Liste formes, Documents

        /// <summary>
        /// MAJ de la ListeFormesDocuments si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void ListeFormesDocumentsProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // Either section being null reloads both, and both are then overwritten with the
            // stored value or a new initialised one.
            if (e.ParentView.ListeFormesDocuments == null || e.ParentView.RegroupementsTransfertsDocuments == null)
            {
                if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                {
                    // DonneesDocument limits what is loaded to the document data of the client.
                    BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> result = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(e.ParentView.Id, InfosAChargerClientEnum.DonneesDocument);

                    // A failed result or a missing client leaves both sections as they were.
                    if (e.ParentView.CheckBusinessResult(result) && result.Value != null && result.Value.Item1 != null)
                    {
                        if (result.Value.Item1.ListeFormesDocuments != null)
                        {
                            e.ParentView.Entity.ListeFormesDocuments = result.Value.Item1.ListeFormesDocuments;
                        }
                        else
                        {
                            ClientFournisseurUIRules.InitialiserListeFormesDocuments(e.ParentView.Entity);
                        }
                        if (result.Value.Item1.RegroupementsTransfertsDocuments != null)
                        {
                            e.ParentView.Entity.RegroupementsTransfertsDocuments = result.Value.Item1.RegroupementsTransfertsDocuments;
                        }
                        else
                        {
                            ClientFournisseurUIRules.InitialiserRegroupementsTransfertsDocuments(e.ParentView.Entity);
                        }
                    }
                }
                else if (e.ParentView.TypeTiers == TypeTiersEnum.Fournisseur)
                {
                    // Same loading for a supplier; a tiers that is neither client nor supplier
                    // gets nothing.
                    BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(e.ParentView.Id, InfosAChargerFournisseurEnum.DonneesDocument);
                    if (e.ParentView.CheckBusinessResult(result) && result.Value != null && result.Value.Item1 != null)
                    {
                        if (result.Value.Item1.ListeFormesDocuments != null)
                        {
                            e.ParentView.Entity.ListeFormesDocuments = result.Value.Item1.ListeFormesDocuments;
                        }
                        else
                        {
                            ClientFournisseurUIRules.InitialiserListeFormesDocuments(e.ParentView.Entity);
                        }
                        if (result.Value.Item1.RegroupementsTransfertsDocuments != null)
                        {
                            e.ParentView.Entity.RegroupementsTransfertsDocuments = result.Value.Item1.RegroupementsTransfertsDocuments;
                        }
                        else
                        {
                            ClientFournisseurUIRules.InitialiserRegroupementsTransfertsDocuments(e.ParentView.Entity);
                        }
                    }
                }
            }
        }

        #endregion Regroupements Transferts Documents + Liste formes, Documents

        #region Bloc Notes

        /// <summary>
        /// MAJ du BlocNotes si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void BlocNotesProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // The comment is loaded only through a module of the matching type; a client in a
            // supplier module, or the reverse, leaves BlocNotes null.
            if (e.ParentView.BlocNotes == null)
            {
                if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                {
                    if (e.ParentView.Module is SaisieClientModule)
                    {
                        // The comment is read through the module's shared tiers part, by the tiers
                        // Id.
                        BusinessResult<string> result = (e.ParentView.Module as SaisieClientModule).ModuleTiersCommun.ChargerCommentaire(e.ParentView.Id);

                        if (e.ParentView.CheckBusinessResult(result))
                        {
                            // A successful call always creates the notes block, and a null comment
                            // leaves Commentaire at its initial value.
                            e.ParentView.Entity.BlocNotes = new BlocNotesUI();

                            if (result.Value != null)
                            {
                                e.ParentView.Entity.BlocNotes.Commentaire = result.Value;
                            }
                        }
                    }
                }
                else if (e.ParentView.Module is SaisieFournisseurModule)
                {
                    // For any non-client type, the supplier module loads the comment in the same
                    // way.
                    BusinessResult<string> result = (e.ParentView.Module as SaisieFournisseurModule).ModuleTiersCommun.ChargerCommentaire(e.ParentView.Id);

                    if (e.ParentView.CheckBusinessResult(result))
                    {
                        e.ParentView.Entity.BlocNotes = new BlocNotesUI();

                        if (result.Value != null)
                        {
                            e.ParentView.Entity.BlocNotes.Commentaire = result.Value;
                        }
                    }
                }
            }
        }
        #endregion Bloc Notes

        #region Valeurs Zones libres tiers

        /// <summary>
        /// MAJ de la ListeValeursZonesLibresTiers si connexité avec InformationsFacturation parentes.
        /// </summary>
        /// <param name="sender">envoyeur de l'événement</param>
        /// <param name="e">parametres de l'événement</param>
        private static void ListeValeursZonesLibresTiersProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // Only a non-null stored list is assigned; otherwise the value stays null and is
            // fetched again on the next display.
            if (e.ParentView.ListeValeursZonesLibresTiers == null)
            {
                if (e.ParentView.TypeTiers == TypeTiersEnum.Client)
                {
                    // ValeurZonesLibresTiers limits the client load to the free-zone values.
                    BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> result = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(e.ParentView.Id, InfosAChargerClientEnum.ValeurZonesLibresTiers);

                    if (e.ParentView.CheckBusinessResult(result) && result.Value != null && result.Value.Item1 != null && result.Value.Item1.ListeValeursZonesLibresTiers != null)
                    {
                        e.ParentView.Entity.ListeValeursZonesLibresTiers = result.Value.Item1.ListeValeursZonesLibresTiers;
                    }
                }
                else
                {
                    // Any non-client type loads the same data through the supplier service.
                    BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> result = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(e.ParentView.Id, InfosAChargerFournisseurEnum.ValeurZonesLibresTiers);

                    if (e.ParentView.CheckBusinessResult(result) && result.Value != null && result.Value.Item1 != null && result.Value.Item1.ListeValeursZonesLibresTiers != null)
                    {
                        e.ParentView.Entity.ListeValeursZonesLibresTiers = result.Value.Item1.ListeValeursZonesLibresTiers;
                    }
                }
            }
        }
        #endregion Valeurs Zones libres tiers
       
        #endregion Proprietes
    }
}
