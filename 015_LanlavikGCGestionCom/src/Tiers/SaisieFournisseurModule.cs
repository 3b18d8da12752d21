/*
 * Supplier entry screen module. It loads a supplier by code, by id, or by stepping to the first,
 * previous, next or last one, and turns the service's supplier plus purchase VAT taxes into the
 * shared client/supplier UI entity. Setting CodeFournisseur either sets FournisseurId or starts a
 * new entry with that code. Setting FournisseurId reloads the full record unless EnChargement is
 * true, which the navigation methods set around their own load. Saving writes the supplier, then
 * an edited comment, then the delivery address list. Deleting is refused while related windows are
 * open, and the rights codes depend on the cuverie flag and the purchase option.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;


namespace Lanlavik.GC.GestionCom.Tiers
{    

    /// <summary>
    /// Supplier version of the shared client/supplier entry module: it overrides the base module's
    /// load, navigation, save and delete hooks with supplier service calls, and supplies the
    /// supplier-specific icons, window id and rights codes.
    /// </summary>
    public class SaisieFournisseurModule : SaisieClientFournisseurModuleBase
    {
        #region Fields

        /// <summary>
        /// Gets the clé de propriété pour FournisseurId.
        /// </summary>
        public static readonly ViewValueProperty<SaisieFournisseurModule, Guid> FournisseurIdProperty =
           new ViewValueProperty<SaisieFournisseurModule, Guid>(
           "FournisseurId", Guid.Empty);

        /// <summary>
        /// Gets the clé de propriété pour CodeFournisseur.
        /// </summary>
        public static readonly ViewValueProperty<SaisieFournisseurModule, string> CodeFournisseurProperty =
           new ViewValueProperty<SaisieFournisseurModule, string>(
           "CodeFournisseur");

        /// <summary>
        /// Visibility key for the navigator, registered without a default value, unlike
        /// FournisseurIdProperty, which defaults to Guid.Empty.
        /// </summary>
        public static readonly ViewValueProperty<SaisieFournisseurModule, Visibility> NePasAfficherNavigateurProperty =
            new ViewValueProperty<SaisieFournisseurModule, Visibility>(
            "NePasAfficherNavigateur");

        /// <summary>
        /// Visibility key for the context menu, also registered without a default value.
        /// </summary>
        public static readonly ViewValueProperty<SaisieFournisseurModule, Visibility> NePasAfficherContextMenuProperty =
            new ViewValueProperty<SaisieFournisseurModule, Visibility>(
            "NePasAfficherContextMenu");

        #endregion

        #region Constructeur et destructeur

        /// <summary>
        /// Wires the three handlers that drive loading: a code change, an id change, and the reset
        /// when the shared view sets default values.
        /// </summary>
        public SaisieFournisseurModule()
            : base()
        {
            // The property keys and the view instance are static, so each constructed module adds
            // another subscription to the same shared events.
            FournisseurIdProperty.Changed += FournisseurIdProperty_Changed;
            // Runs ClientFournisseurUIViewInstance_SetDefaultValues whenever the shared view fills
            // default values, which resets this screen for a new entry.
            ClientFournisseurUIView.ClientFournisseurUIViewInstance.SetDefaultValues += ClientFournisseurUIViewInstance_SetDefaultValues;
            // A code change goes through CodeFournisseurProperty_Changed, which ends either in a
            // FournisseurId change or in a new item.
            CodeFournisseurProperty.Changed += CodeFournisseurProperty_Changed;
        }
        #endregion

        #region Methodes privées

        /// <summary>
        /// Permet de charger la fournisseur via son code.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeFournisseurProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ClientFournisseurUI>, SaisieFournisseurModule, string> e)
        {
            // A null or empty code does nothing, so clearing the field keeps the current supplier
            // on screen.
            if (!string.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> br;
                // Asks the service for the supplier with that code and all its information (Tout);
                // the tuple's first item is the supplier, or null.
                br = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParCode(e.CurrentValue, InfosAChargerFournisseurEnum.Tout);
                // When the check fails, neither the id nor a new item is touched.
                if (CheckBusinessResult(br))
                {
                    // A supplier with a non-empty id was found. For example, an existing code
                    // gives its id, and that assignment runs FournisseurIdProperty_Changed, which
                    // loads the full record.
                    if (br.Value != null && br.Value.Item1 != null && !br.Value.Item1.Id.IsNullOrEmpty())
                    {
                        FournisseurId = br.Value.Item1.Id;
                    }
                    else
                    {
                        // Unknown code: a new item is added and the typed code is copied into it,
                        // so the user goes on creating a supplier with that code.
                        Manager.Add();
                        // BeginEdit is only called when the new current item is not already in
                        // edit mode, so an edit that is already open is kept as is.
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
        /// Réinitialisation de la saisie lors de l'initialisation des valeurs par défaut.
        /// </summary>
        void ClientFournisseurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ClientFournisseurUI, ClientFournisseurUIView> e)
        {
            // Resets the id to Guid.Empty. The id handler ignores empty values, so this triggers
            // no load.
            FournisseurId = Guid.Empty;
            // Selects the supplier search section in the tree menu, moves focus to the code field
            // and marks contacts as not loaded for the next supplier.
            MenuTreeViewModule.SelectionnerElementParId(EnumHelper.GetDataValue(ClientFournisseurSectionEnum.FournisseurRechercheFournisseur));
            MettreFocusSurCode();
            ModuleContacts.ListeContactsChargee = false;
        }

        /// <summary>
        /// On remplit l'entité courante à partir de la FournisseurView correspondante.
        /// </summary>
        void FournisseurIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ClientFournisseurUI>, SaisieFournisseurModule, Guid> e)
        {

            // Skips the load while a navigation method runs (EnChargement true), since those build
            // the entity themselves, and skips empty ids such as the one set on reset.
            if (!EnChargement && !e.CurrentValue.IsNullOrEmpty())
            {
                // On recherche le client fournisseur
                BusinessResult<ClientFournisseurUI> br = new BusinessResult<ClientFournisseurUI>();
                // The UI-typed result br starts empty and collects the errors of the supplier and
                // tax calls, so a single check against the view covers both.
                BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur;
                // Loads the supplier with all its information by id.
                brFournisseur = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(e.CurrentValue, InfosAChargerFournisseurEnum.Tout);
                br.Merge(brFournisseur);
                // Goes on only if no error was merged and the service returned a tuple.
                if (e.EntityView.CheckBusinessResult(br) && brFournisseur.Value != null)
                {
                    // On donne la liste des taxes
                    BusinessResult<IEnumerable<GC.GestionCom.Documents.Taxe>> brTaxes = InstanceFor<GC.GestionCom.Documents.TaxeUIService>(GC.GestionCom.Documents.TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(GC.GestionCom.Documents.TypeDocumentTaxeEnum.Achat, GC.GestionCom.Documents.TypeTaxeEnum.TVA);
                    // The purchase VAT taxes are merged into the same result. A tax failure skips
                    // the conversion, but the contacts are still reset below.
                    br.Merge(brTaxes);
                    if (e.EntityView.CheckBusinessResult(br))
                    {
                        // Builds the UI entity from the supplier and its taxes and makes it the
                        // manager's current item.
                        br.Value = ClientFournisseurTransformation.FournisseurVersClientFournisseurUI(brFournisseur.Value.Item1, brTaxes.Value);
                        Manager.MoveCurrentTo(br.Value);

                        // Only the id, name and code are copied into the light Fournisseur placed
                        // in the supplier cache.
                        Fournisseur fournisseur = new Fournisseur { Id = br.Value.Id, Nom = br.Value.Nom, Code = br.Value.Code };
                        // on inscrit le fournisseur dans le cache
                        InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription).AjouterElementDansLeCache(fournisseur);
                        // on met à jour la valeur de l'id
                        ((ViewBase<ClientFournisseurUI>)CurrentItem).SetValueWithoutEdit(ClientFournisseurUIView.IdProperty, e.CurrentValue);
                    }

                    // Contacts are flagged as not loaded, then the sender and the current section
                    // are passed to ChargerContactsSiSectionContactSelectionnee.
                    ModuleContacts.ListeContactsChargee = false;
                    ChargerContactsSiSectionContactSelectionnee(sender, ClientFournisseurSection);
                }
            }
            // Runs whatever the id was, even an empty one or during EnChargement: on the Relations
            // section, the current item's relations flag is cleared so it reads as not yet loaded.
            if (ClientFournisseurSection == ClientFournisseurSectionEnum.Relations && CurrentItem != null)
            {
                CurrentItem.RelationGRCUIViewDejaCharge = false;
            }
        }

        /// <summary>
        /// Charger le premier fournisseur visible par la personne connecté
        /// </summary>
        /// <returns>Retourne le premier fournisseur</returns>
        protected override BusinessResult<ClientFournisseurUI> ChargerPremierClientFournisseur()
        {
            // Each navigation method keeps EnChargement true while it runs, so the FournisseurId
            // set in ChargerFournisseur does not start a second load in
            // FournisseurIdProperty_Changed.
            try
            {
                EnChargement = true;
                BusinessResult<ClientFournisseurUI> br = new BusinessResult<ClientFournisseurUI>();
                BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur;
                // Asks the service for the first supplier with all its information.
                brFournisseur = ServiceProviderHelper<IFournisseurService>.Instance.ChargerPremierFournisseur((InfosAChargerFournisseurEnum.Tout));
                // On failure, only the service errors are returned and no value is set.
                if (!CheckBusinessResult(brFournisseur))
                {
                    br.Merge(brFournisseur);
                    return br;
                }
                // ChargerFournisseur returns a new result that replaces br. Merging brFournisseur
                // afterwards adds the service messages to it.
                br = ChargerFournisseur(brFournisseur.Value);
                br.Merge(brFournisseur);
                return br;
            }
            finally
            {
                // The finally block resets the flag on every return and on any exception, so later
                // id changes load again.
                EnChargement = false;
            }
        }

        /// <summary>
        /// Charger le fournisseur précédant le fournisseur courant
        /// </summary>
        /// <returns>Retourne le fournisseur précédent</returns>
        protected override BusinessResult<ClientFournisseurUI> ChargerClientFournisseurPrecedent()
        {
            try
            {
                EnChargement = true;
                BusinessResult<ClientFournisseurUI> br = new BusinessResult<ClientFournisseurUI>();
                // With no current item there is no code to step back from, so an empty result with
                // no value is returned.
                if (CurrentItem != null)
                {
                    BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur;
                    // The previous supplier is found from the current item's code.
                    brFournisseur = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurPrecedent(CurrentItem.Code, InfosAChargerFournisseurEnum.Tout);
                    if (!CheckBusinessResult(brFournisseur))
                    {
                        br.Merge(brFournisseur);
                        return br;
                    }
                    br = ChargerFournisseur(brFournisseur.Value);
                    br.Merge(brFournisseur);
                }
                // Reached both with and without a current item.
                return br;
            }
            finally
            {
                EnChargement = false;
            }
        }

        /// <summary>
        /// Charger le fournisseur à partir d'un tuple de FournisseurSaisie et InformationsRetourClientFournisseur et retourne la valeur de cette opération
        /// </summary>
        /// <param name="tupleFournisseur">Le tuple contenant le fournisseur saisie et les informations de retour</param>
        private BusinessResult<ClientFournisseurUI> ChargerFournisseur(Tuple<FournisseurSaisie, InformationsRetourClientFournisseur> tupleFournisseur)
        {
            // Converts a loaded tuple into the UI entity. A null tuple gives a result with no
            // value and leaves FournisseurId unchanged.
            BusinessResult<ClientFournisseurUI> br = new BusinessResult<ClientFournisseurUI>();
            // The result is new here, so in practice the only condition that matters is whether
            // the tuple is null.
            if (br.IsSuccess && tupleFournisseur != null)
            {
                // On donne la liste des taxes
                BusinessResult<IEnumerable<GC.GestionCom.Documents.Taxe>> brTaxes = InstanceFor<GC.GestionCom.Documents.TaxeUIService>(GC.GestionCom.Documents.TaxeUIService.DefaultDescription).DonnerTaxesFiltrees(GC.GestionCom.Documents.TypeDocumentTaxeEnum.Achat, GC.GestionCom.Documents.TypeTaxeEnum.TVA);
                // If getting the taxes fails, the result carries the tax errors and no value, and
                // the id is not set.
                br.Merge(brTaxes);
                if (br.IsSuccess)
                {
                    // Same conversion as the id handler, but this path does not call
                    // Manager.MoveCurrentTo.
                    br.Value = ClientFournisseurTransformation.FournisseurVersClientFournisseurUI(tupleFournisseur.Item1, brTaxes.Value);

                    // Caches a light Fournisseur with only the id, name and code.
                    Fournisseur fournisseur = new Fournisseur { Id = br.Value.Id, Nom = br.Value.Nom, Code = br.Value.Code };
                    // on inscrit le fournisseur dans le cache
                    InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription).AjouterElementDansLeCache(fournisseur);
                    // This assignment fires FournisseurIdProperty_Changed. Because the callers set
                    // EnChargement, that handler skips its reload and only runs the Relations flag
                    // step.
                    FournisseurId = br.Value.Id;
                }
            }
            return br;
        }

        /// <summary>
        /// Charger le fournisseur suivant le fournisseur courant
        /// </summary>
        /// <returns>Retourne le fournisseur suivant</returns>
        protected override BusinessResult<ClientFournisseurUI> ChargerClientFournisseurSuivant()
        {
            try
            {
                EnChargement = true;
                BusinessResult<ClientFournisseurUI> br = new BusinessResult<ClientFournisseurUI>();
                // Returns an empty result with no value when no item is current.
                if (CurrentItem == null)
                {
                    return br;
                }
                BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur;
                // Like the previous-supplier case, this reads CurrentItem.Code only when there is
                // a current item.
                brFournisseur = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurSuivant(CurrentItem.Code, InfosAChargerFournisseurEnum.Tout);
                // On failure, returns only the service errors.
                if (!CheckBusinessResult(brFournisseur))
                {
                    br.Merge(brFournisseur);
                    return br;
                }
                // Same merge order as the other navigation methods: the conversion result first,
                // then the service messages.
                br = ChargerFournisseur(brFournisseur.Value);
                br.Merge(brFournisseur);
                return br;
            }
            finally
            {
                EnChargement = false;
            }
        }

        /// <summary>
        /// Charger le dernier fournisseur visible par la personne connecté
        /// </summary>
        /// <returns>Retourne le dernier fournisseur</returns>
        protected override BusinessResult<ClientFournisseurUI> ChargerDernierClientFournisseur()
        {
            try
            {
                // Same EnChargement guard as the other navigation methods.
                EnChargement = true;
                BusinessResult<ClientFournisseurUI> br = new BusinessResult<ClientFournisseurUI>();
                BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur;
                // Asks the service for the last supplier with all its information.
                brFournisseur = ServiceProviderHelper<IFournisseurService>.Instance.ChargerDernierFournisseur(InfosAChargerFournisseurEnum.Tout);
                // On failure, returns only the service errors.
                if (!CheckBusinessResult(brFournisseur))
                {
                    br.Merge(brFournisseur);
                    return br;
                }
                // Converts the tuple, then appends the service messages.
                br = ChargerFournisseur(brFournisseur.Value);
                br.Merge(brFournisseur);
                return br;
            }
            finally
            {
                // Resets the flag on every way out of the method.
                EnChargement = false;
            }
        }

        /// <summary>
        /// Sauver le client fournisseur courant
        /// </summary>
        /// <returns>Le résultat de la sauvegarde</returns>
        protected override BusinessResult SauverClientFournisseurCourant()
        {
            // Saving runs in order: supplier, then the comment, then the delivery addresses. Each
            // later step runs only if the earlier ones succeeded.
            BusinessResult br = new BusinessResult();
            
            // The edited copy (UpdatingEntity) is converted. If that gives null, nothing is saved
            // and an empty result is returned.
            FournisseurSaisie fournisseurSaisie = ClientFournisseurTransformation.ClientFournisseurUIVersFournisseur(CurrentItem.UpdatingEntity);
            if (fournisseurSaisie != null)
            {
                // The id is read before the save and used for the comment and both address service
                // calls.
                Guid id = ClientFournisseurUIRules.RecupererClientFournisseurId(CurrentItem);
                // br is replaced by the save result, so its errors decide whether the later steps
                // run.
                br = ServiceProviderHelper<IFournisseurService>.Instance.SauverFournisseur(fournisseurSaisie);
                if (br.IsSuccess)
                {
                    // The comment is saved only when CommentaireModifie is set and true. Null
                    // counts as unchanged.
                    if (CurrentItem.CommentaireModifie != null)
                    {
                        if ((bool)CurrentItem.CommentaireModifie)
                        {
                            br.Merge(ModuleTiersCommun.SauverCommentaire(fournisseurSaisie.BlocNotes, id));
                        }
                    }
                    if (br.IsSuccess)
                    {
                        // Stays null when the supplier already carries delivery addresses. The
                        // later condition treats null like "no stored address".
                        BusinessResult<bool> brAdresseLivraisonExiste = null;
                        

                        //Il n'y a pas d'adresse de livraison ou elle existe deja en base et elle est à null
                        if (fournisseurSaisie.AdressesLivraison == null || fournisseurSaisie.AdressesLivraison.Count == 0)
                        {
                            brAdresseLivraisonExiste = ServiceProviderHelper<IAdresseLivraisonService>.Instance.ExisterAdresseLivraison(id, false);
                            br.Merge(brAdresseLivraisonExiste);
                            // No stored address, and delivery goes to the billing address (Oui):
                            // an address built from the billing address is added.
                            if (CheckBusinessResult(brAdresseLivraisonExiste) && !brAdresseLivraisonExiste.Value && fournisseurSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui)
                            {
                                fournisseurSaisie.AdressesLivraison.Add(AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(fournisseurSaisie));
                                //Récupération du transporteur par défaut de la famille de tiers pour le fournisseur
                                var brFamille = InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(fournisseurSaisie.FamilleTiersId);
                                // A failed family lookup ends the save here, after the supplier
                                // and comment are already written.
                                br.Merge(brFamille);
                                if (!br.IsSuccess)
                                {
                                    return br;
                                }
                                if (brFamille.Value != null)
                                {
                                    // If the family has a carrier or a port billing type, both
                                    // values are copied onto every address, even when one of them
                                    // is empty.
                                    if (!brFamille.Value.TransporteurId.IsNullOrEmpty() || !brFamille.Value.TypeFacturationPort.IsNullOrEmpty())
                                    {
                                        foreach (AdresseLivraison adresseLivraison in fournisseurSaisie.AdressesLivraison)
                                        {
                                            adresseLivraison.TransporteurId = brFamille.Value.TransporteurId;
                                            adresseLivraison.TypeFacturationPortId = brFamille.Value.TypeFacturationPort;
                                        }
                                    }
                                }
                            } 
                            // May append the stored addresses to the list. Its errors go into br.
                            ModifierAdresseLivraison(br, fournisseurSaisie, id, brAdresseLivraisonExiste);
                        }
                        //Il y a des adresses de livraison et on écrase l'existant par la nouvelle liste
                        if ((brAdresseLivraisonExiste == null || !brAdresseLivraisonExiste.Value) || (fournisseurSaisie.AdressesLivraison != null && fournisseurSaisie.AdressesLivraison.Count>0))
                        {
                            // dans le cas d'une livraison à l'adresse de facturation il n'y a qu'une adresse de livraison et elle prend les informations de l'adresse de facturation
                            if (fournisseurSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui)
                            {
                                // With delivery to the billing address, the list is cut to one
                                // address built from the billing address. A single existing entry
                                // is used as its base; with zero or several entries a blank
                                // address is used instead.
                                AdresseLivraison adresseSelectionnee= new AdresseLivraison();
                                if (fournisseurSaisie.AdressesLivraison.Count == 1)
                                {
                                    adresseSelectionnee = fournisseurSaisie.AdressesLivraison[0];
                                }
                                fournisseurSaisie.AdressesLivraison.Clear();
                                fournisseurSaisie.AdressesLivraison.Add(AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(fournisseurSaisie, adresseSelectionnee));
                            }
                            // This block runs when no existence check ran, when the check found no
                            // stored address, or when the list is not empty. For example, an empty
                            // list with stored addresses and nothing appended skips it, and the
                            // stored addresses stay as they are.
                            AdressesLivraisonStreamParameters streamParams = new AdressesLivraisonStreamParameters();
                            using (var memoryStream = new MemoryStream())
                            {
                                // The list is written as XML by DataContractSerializer, and
                                // Position is set back to 0 so the service reads it from the
                                // start.
                                new DataContractSerializer(typeof(List<AdresseLivraison>)).WriteObject(memoryStream, fournisseurSaisie.AdressesLivraison);
                                memoryStream.Position = 0;
                                streamParams.InStream = memoryStream;
                                streamParams.TiersId = id;
                                streamParams.TypeTiers = TypeTiersEnum.FOURNISSEUR;
                                // The call stays inside the using block so the stream is still
                                // open while the service reads it.
                                AdressesLivraisonSauverResponse response = ServiceProviderHelper<IAdresseLivraisonStreamingService>.Instance.SauverAdressesLivraisons(streamParams);
                                br.Merge(response.Br);
                            }
                        }
                        // Only a fully successful save makes the code writable and invalidates the
                        // supplier cache.
                        if (br.IsSuccess)
                        {
                            CurrentItem.VisibiliteCode = RightType.Writable;
                            InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription).InvaliderCache();
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Appends the stored delivery addresses to fournisseurSaisie's list when stored addresses
        /// exist, the name or contact details changed, and delivery goes to the billing address.
        /// Errors are merged into the caller's br.
        /// </summary>
        private void ModifierAdresseLivraison(BusinessResult br, FournisseurSaisie fournisseurSaisie, Guid id, BusinessResult<bool> brAdresseLivraisonExiste)
        {
            // Despite its name, the flag is set for both kinds of name: the physical person's or
            // the company's Description or Coordonnees marked as modified.
            bool denominationPhysiqueModifiee = false;
            if (CurrentItem.TypeDenomination == TypeDenomination.Physique)
            {
                denominationPhysiqueModifiee = ((CurrentItem.PersonnePhysique != null) && ((CurrentItem.PersonnePhysique.Description.IsModified) || (CurrentItem.PersonnePhysique.Coordonnees.IsModified))); 
            }
            else
            {
                // A missing company UI object or Entreprise leaves the flag false.
                denominationPhysiqueModifiee = ((CurrentItem.ClientFournisseurEntrepriseUI != null) && (CurrentItem.ClientFournisseurEntrepriseUI.Entreprise != null) && ((CurrentItem.ClientFournisseurEntrepriseUI.Entreprise.Description.IsModified) || (CurrentItem.ClientFournisseurEntrepriseUI.Entreprise.Coordonnees.IsModified)));
            }
            // The existence result must pass its check and be true. The caller only reaches this
            // with an empty or null list.
            if ((CheckBusinessResult(brAdresseLivraisonExiste) && brAdresseLivraisonExiste.Value) && denominationPhysiqueModifiee && fournisseurSaisie.LivrerAAdresseFact == GestionMultiAdressesEnum.Oui)
            {
                //On ajoute les adresses de livraison en base en plus de la fiche d'adresse de facturation
                AdressesLivraisonChargerParameters param = new AdressesLivraisonChargerParameters();
                param.TiersId = id;
                param.TypeTiers = TypeTiersEnum.FOURNISSEUR;
                // Loads the supplier's stored delivery addresses as a stream.
                AdressesLivraisonChargerStreamResponse adressesLivraisonResponse = ServiceProviderHelper<IAdresseLivraisonStreamingService>.Instance.ChargerAdressesLivraisonsParTiersId(param);
                br.Merge(adressesLivraisonResponse.Br);
                // Checks the combined br, which also holds any earlier errors. On failure the list
                // is left unchanged.
                if (!base.CheckBusinessResult(br))
                {
                    return;
                }
                // Reads the stream back as a List<AdresseLivraison> and adds it after any address
                // already in the list, such as one built from the billing address.
                List<AdresseLivraison> adresseLivraisons = (List<AdresseLivraison>)new DataContractSerializer(typeof(List<AdresseLivraison>)).ReadObject(adressesLivraisonResponse.Stream);
                fournisseurSaisie.AdressesLivraison.AddRange(adresseLivraisons);
            }
        }

        /// <summary>
        /// Supprimer le client fournisseur courant
        /// </summary>
        protected override BusinessResult SupprimerClientFournisseurCourant(bool suppressionPhysique)
        {
            // Deletes the current supplier only when no related window is open and the interop
            // side allows it.
            BusinessResult br = new BusinessResult();
            BusinessResult<bool> brEstSuppressible = new BusinessResult<bool>();
            // A blank or whitespace code skips all checks, and the deletion then depends only on
            // brEstSuppressible's initial value.
            if (!String.IsNullOrWhiteSpace(CurrentEntity.Code))
            {
                // Each open window that works on tiers adds its own error. All four checks run, so
                // every conflict is reported at once.
                if (UIFormProxy<TravauxFournisseurFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<TravauxFournisseurFormProxy>.Instance.GetInstance() as TravauxFournisseurForm))
                {
                    brEstSuppressible.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstTravauxClientFournisseurOuvert,
                        BusinessErrorResGestionCom.ClientFournisseur.EstTravauxFournisseurOuvert);
                }
                // && binds tighter than ||, so either the single campaign window or the campaign
                // list window being shown adds the error.
                if (UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieCampagneCommunicationFormProxy>.Instance.GetInstance() as SaisieCampagneCommunicationForm) ||
                    UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieListeCampagneCommunicationFormProxy>.Instance.GetInstance() as SaisieListeCampagneCommunicationForm))
                {
                    brEstSuppressible.AddError(BusinessErrorKindsGestionCom.CampagneCommunication.EstCampagneCommunicationOuvert,
                        BusinessErrorResGestionCom.CampagneCommunication.EstCampagneCommunicationOuvert);
                }
                if (UIFormProxy<SaisieTableauBordGRCPlanningClientFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieTableauBordGRCPlanningClientFormProxy>.Instance.GetInstance() as SaisieTableauBordGRCPlanningClientForm))
                {
                    brEstSuppressible.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstTravauxRelationsClientFournisseurOuvert,
                        BusinessErrorResGestionCom.ClientFournisseur.EstTravauxRelationsFournisseurOuvert);
                    //Ne pas s'occuper des autres fenetres liees car à ce stade on ne pourrait les traiter pour un fournisseur
                }
                if (UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.GetInstance() as SaisieCourrierMailingForm))
                {
                    brEstSuppressible.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.EstCourrierMailingOuvert,
                        BusinessErrorResGestionCom.ClientFournisseur.EstCourrierMailingOuvert);
                }
                // The interop authorisation is asked for only when no window conflict was found.
                // Its result replaces brEstSuppressible and supplies the Value checked below.
                br.Merge(brEstSuppressible);        
                if (br.IsSuccess)
                {
                    brEstSuppressible = TiersInteropServiceProxy.Instance.EstSuppressionFournisseurAutorise(CurrentEntity.Code);
                    br.Merge(brEstSuppressible);
                }
            }
            // Both a clean result and a true authorisation are needed to delete.
            if (br.IsSuccess && brEstSuppressible.Value)
            {
                //Interaction avec Main Form
                FournisseurSaisie fournisseurAVerifier = ClientFournisseurTransformation.ClientFournisseurUIVersFournisseur(CurrentEntity);

                // Passes the id, the name kind, whether the tiers has another role, and whether
                // the deletion is physical.
                BusinessResult brSuppression = ServiceProviderHelper<IFournisseurService>.Instance.SupprimerFournisseurParId(CurrentEntity.Id, CurrentEntity.TypeDenomination, GestionRolesTiersRules.PossedeAutreRole(fournisseurAVerifier), suppressionPhysique);
                br.Merge(brSuppression);
                // Only a successful physical deletion also removes the supplier by code on the
                // interop side and invalidates the client cache.
                if (brSuppression.IsSuccess && suppressionPhysique)
                {
                    TiersInteropServiceProxy.Instance.SupprimerFournisseurParCode(CurrentEntity.Code);
                    InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).InvaliderCache();
                }
            }
            return br;
        }
        #endregion


        #region Propriétés

        /// <summary>
        /// True while a navigation method runs. FournisseurIdProperty_Changed reads it to skip
        /// reloading.
        /// </summary>
        public bool EnChargement { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété FournisseurId.
        /// </summary>
        public Guid FournisseurId
        {
            // Backed by FournisseurIdProperty, whose default is Guid.Empty.
            get { return GetValue(FournisseurIdProperty); }
            // Setting a new value runs FournisseurIdProperty_Changed.
            set { SetValue(FournisseurIdProperty, value); }
        }

        /// <summary>
        /// Miscellaneous invoicing is always hidden for suppliers.
        /// </summary>
        public override Visibility FacturationDiversVisibilite
        {
            get
            { return Visibility.Collapsed; }
        }

        /// <summary>
        /// Tells shared code this module handles suppliers.
        /// </summary>
        public override TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.FOURNISSEUR;
        }

        /// <summary>
        /// Suppliers have their own icons for the invoice list and multi-address delivery sections.
        /// Every other section uses the base icon.
        /// </summary>
        protected override string DonnerIconeResourceId(ClientFournisseurSectionEnum section)
        {
            switch (section)
            {
                case ClientFournisseurSectionEnum.ListeFacturesFournisseur:
                    return "IconeSaisieFacturesFourn";
                case ClientFournisseurSectionEnum.LivraisonsMultiAdresses:
                    return "IconeLivraisonFourn";
                default:
                    return base.DonnerIconeResourceId(section);
            }
        }
        
        /// <summary>
        /// A new window state holding only the supplier entry window id is built on each read.
        /// </summary>
        protected override GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                var etatFenetre = new GC.Common.EtatFenetre
                {
                    FenetreId = GC.Common.CommonCst.Fenetre.SaisieFournisseurForm
                };

                return etatFenetre;
            }
        }

        /// <summary>
        /// Setting a non-empty value runs CodeFournisseurProperty_Changed, which looks up the
        /// supplier by code.
        /// </summary>
        public string CodeFournisseur
        {
            get { return GetValue(CodeFournisseurProperty); }
            set { SetValue(CodeFournisseurProperty, value); }
        }
        /// <summary>
        /// Visibility value stored under NePasAfficherNavigateurProperty.
        /// </summary>
        public Visibility NePasAfficherNavigateur
        {
            get { return GetValue(NePasAfficherNavigateurProperty); }
            set { SetValue(NePasAfficherNavigateurProperty, value); }
        }

        /// <summary>
        /// Visibility value stored under NePasAfficherContextMenuProperty.
        /// </summary>
        public Visibility NePasAfficherContextMenu
        {
            get { return GetValue(NePasAfficherContextMenuProperty); }
            set { SetValue(NePasAfficherContextMenuProperty, value); }
        }
        /// <summary>
        /// Rights are picked in order: cuverie software first, then the active purchase option,
        /// then general tiers rights. For example, with no cuverie and purchase active, this gives
        /// the purchase creation right.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Cas du logiciel Nouvelle génération pour la cuverie
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
                }
                // Si le module Achat est actif, on pointe sur le droit achat sinon on pointe sur les tiers généraux
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive)
                {
                    return IdentifiantsFonctionnalites.Achats.FournisseurCreation;
                }
                else
                {
                    return IdentifiantsFonctionnalites.General.ParametreTiersFournisseursCreation;
                }
            }
        }

        /// <summary>
        /// Same order as creation: cuverie, then the purchase option, then general tiers
        /// modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                // Cas du logiciel Nouvelle génération pour la cuverie
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
                }
                // Si le module Achat est actif, on pointe sur le droit achat sinon on pointe sur les tiers généraux
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive)
                {
                    return IdentifiantsFonctionnalites.Achats.FournisseurModification;
                }
                else
                {
                    return IdentifiantsFonctionnalites.General.ParametreTiersFournisseursModification;
                }
            }
        }

        /// <summary>
        /// Same order again, for the suppression right.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                // Cas du logiciel Nouvelle génération pour la cuverie
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
                }
                // Si le module Achat est actif, on pointe sur le droit achat sinon on pointe sur les tiers généraux
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive)
                {
                    return IdentifiantsFonctionnalites.Achats.FournisseurSuppression;
                }
                else
                {
                    return IdentifiantsFonctionnalites.General.ParametreTiersFournisseursSuppression;
                }
            }
        }

        /// <summary>
        /// Same order again, for the consultation right.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                // Cas du logiciel Nouvelle génération pour la cuverie
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
                }
                // Si le module Achat est actif, on pointe sur le droit achat sinon on pointe sur les tiers généraux
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionAchatActive)
                {
                    return IdentifiantsFonctionnalites.Achats.FournisseurConsultation;
                }
                else
                {
                    return IdentifiantsFonctionnalites.General.ParametreTiersFournisseursConsultation;
                }
            }
        }
        #endregion
    }
}
