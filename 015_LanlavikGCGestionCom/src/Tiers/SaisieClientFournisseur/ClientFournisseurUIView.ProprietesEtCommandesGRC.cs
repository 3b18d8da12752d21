/*
 * Extends the client/supplier entity view with display properties and the commands that create,
 * edit and delete GRC relations. Stored properties read and write through GetValue/SetValue on
 * their registered property descriptors. Computed ones such as LibelleFamille and
 * LibelleClientFournisseur query providers from the Module on every read, and their DependOn
 * attributes tie them to the properties they use. The command handlers are static and take the
 * view from the event arguments: creation builds a ConteneurDonneesGRC, opens a dialog and reloads
 * the relations on OK; editing first looks up the relation type to pick the dialog; deletion asks
 * for confirmation, deletes, synchronises and reloads. ChargerListeRelationsGRC merges the
 * service's event list with a working list fetched by Code, then hands the result to
 * MiseAJourVisuelRelationsGRC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Vue représentant un client dans l'interface utilisateur.
    /// </summary>
    public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI> 
    {
        /// <summary>
        /// Méthode chargeant les informations EDI d un CiFo au moment de l'appel de la propriété de visibilité des informations EDI.
        /// </summary>
        private static void InformationsEDIProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<ClientFournisseurUIView> e)
        {
            // The load runs only while InformationsEDI is null, so once the service result or the
            // initialisation has filled it, later visibility events make no service call.
            if (e.ParentView.InformationsEDI == null)
            {
                // ChercherInformationsACharger restricts the request to the EDI section, so
                // ChargerClientParId does not reload the whole client; the result's Value is a
                // tuple whose Item1 carries the EDI data.
                var resultatBR = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(e.ParentView.Id, ClientFournisseurUIRules.ChercherInformationsACharger(ClientFournisseurSectionEnum.InformationsEDI));
                // When CheckBusinessResult rejects the result, nothing is assigned, so the next
                // visibility event tries the load again.
                if (e.ParentView.CheckBusinessResult(resultatBR))
                {
                    // Delivery addresses are filled in here only if no other section has loaded
                    // them into the view yet.
                    if (e.ParentView.ListeAdressesLivraisons == null)
                    {
                        // Si les adresses de livraisons ne sont pas chargées, on alimente l'entité éditée avec les informations des adresses de livraisons.
                        var listeAdressesLivraisonsUI = ChargerListeAdressesLivraisonsUI(e.ParentView);

                        // A null or empty address list is not kept: a new
                        // ListeAdressesLivraisonsUI is created instead, so after this block
                        // Entity.ListeAdressesLivraisons is never null.
                        if (listeAdressesLivraisonsUI.AdressesLivraisons != null && listeAdressesLivraisonsUI.AdressesLivraisons.Count > 0)
                            e.ParentView.Entity.ListeAdressesLivraisons = listeAdressesLivraisonsUI; 
                        else
                        {
                            e.ParentView.Entity.ListeAdressesLivraisons = new ListeAdressesLivraisonsUI();
                            // The newly created list is passed to Initialiser after it is attached
                            // to the entity, so the initialised instance is the one the entity
                            // holds.
                            ListeAdressesLivraisonsUIRules.Initialiser(e.ParentView.Entity.ListeAdressesLivraisons);
                        }
                    }

                    // If the service returns no value or no EDI block, InitialiserInformationsEDI
                    // sets up the entity's EDI data instead of leaving it unset.
                    if (resultatBR.Value != null && resultatBR.Value.Item1.InformationsEDI != null)
                        // Si des informations EDI existent on les charge dans l'entité éditée.
                        e.ParentView.Entity.InformationsEDI = resultatBR.Value.Item1.InformationsEDI;
                    else
                        ClientFournisseurUIRules.InitialiserInformationsEDI(e.ParentView.Entity);
                }
            }
        }
        #region Propriétés ClientFournisseurUIView - Informations
        /// <summary>
        /// Obtient le libellé de la famille tiers associée au client.
        /// </summary>
        /// <returns>
        /// Libellé de la famille tiers associée au client.
        /// </returns>
        [DependOn("FamilleTiersId")]
        public string LibelleFamille
        {
            get
            {
                // Stays empty when there is no Module, when the family id is null or empty, when
                // the lookup fails or when it returns no value.
                String result = string.Empty;
                if (this.Module != null && !GuidHelper.IsNullOrEmpty(this.FamilleTiersId))
                {
                    // The label is fetched from the module's TiersDataProvider on every read and
                    // is not cached; DependOn on FamilleTiersId makes bindings read it again after
                    // the family changes.
                    BusinessResult<FamilleTiers> br = ((IObjectProvider)this.Module).InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).FamilleUIService.DonnerElement(this.FamilleTiersId);
                    if (this.CheckBusinessResult(br) && br.Value != null)
                    {
                        result = br.Value.Libelle;
                    }
                }
                // An empty string, never null, is returned, so bindings always receive text.
                return result;
            }
        }

        /// <summary>
        /// NePasMontrerDansLesListes
        /// </summary>
        public bool NePasMontrerDansLesListes
        {
            get
            {
                // Backed by NePasMontrerDansLesListesProperty; its display is governed by the
                // static VisibiliteNePasMontrer further down.
                return this.GetValue<bool>(NePasMontrerDansLesListesProperty);
            }
            set
            {
                this.SetValue<bool>(NePasMontrerDansLesListesProperty, value);
            }
        }

        /// <summary>
        /// Accessibilité du code client
        /// </summary>
        public RightType VisibiliteCode
        {
            get
            {
                // The code field's access right is stored as a RightType on the view rather than
                // on the entity.
                return this.GetValue<RightType>(VisibiliteCodeProperty);
            }
            set
            {
                this.SetValue<RightType>(VisibiliteCodeProperty, value);
            }
        }

        /// <summary>
        /// Droits d'accessibilité à la famille client
        /// </summary>
        public RightType AccesFamille { get; set; }

        /// <summary>
        /// Modification utilisée au moment du passage de la ligne GRID en cours de modification à aucune sélection.
        /// </summary>
        public bool ValeursExpedEnCoursModification
        {
            get
            {
                return this.GetValue<bool>(ValeursExpedEnCoursModificationProperty);
            }
            set
            {
                this.SetValue<bool>(ValeursExpedEnCoursModificationProperty, value);
            }
        }

        /// <summary>
        /// Modification utilisée au moment du passage de la ligne GRID en cours de modification à aucune sélection.
        /// </summary>
        public bool ConsignesEnCoursModification
        {
            get
            {
                return this.GetValue<bool>(ConsignesEnCoursModificationProperty);
            }
            set
            {
                this.SetValue<bool>(ConsignesEnCoursModificationProperty, value);
            }
        }

        /// <summary>
        /// Modification utilisée au moment du passage de la ligne GRID en cours de modification à aucune sélection.
        /// </summary>
        public bool RemarquesEnCoursModification
        {
            get
            {
                return this.GetValue<bool>(RemarquesEnCoursModificationProperty);
            }
            set
            {
                this.SetValue<bool>(RemarquesEnCoursModificationProperty, value);
            }
        }

        /// <summary>
        /// Type de droit pour la gestion des adresses de livraison
        /// </summary>
        public RightType AdresseLivraisonRightType
        {
            get
            {
                // Access right for delivery-address management, kept as a view property so
                // bindings can read it.
                return this.GetValue<RightType>(AdresseLivraisonRightTypeProperty);
            }
            set
            {
                this.SetValue<RightType>(AdresseLivraisonRightTypeProperty, value);
            }
        }
        #endregion Propriétés ClientFournisseurUIView - Informations

        #region Propriétés ClientFournisseurUIView - Client
        /// <summary>
        /// AdresseFacturante
        /// </summary>
        public bool AdresseFacturante
        {
            get
            {
                return this.GetValue<bool>(AdresseFacturanteProperty);
            }
            set
            {
                this.SetValue<bool>(AdresseFacturanteProperty, value);
            }
        }

        /// <summary>
        /// ProprietePourMiseEnEdition
        /// </summary>
        public bool ProprietePourMiseEnEdition
        {
            get
            {
                return this.GetValue<bool>(ProprietePourMiseEnEditionProperty);
            }
            set
            {
                this.SetValue<bool>(ProprietePourMiseEnEditionProperty, value);
            }
        }
        #endregion  Propriétés ClientFournisseurUIView - Client

        #region Propriétés ClientFournisseurUIView - En-tête
        /// <summary>
        /// DataContextEntreprisePersonnePhysique
        /// </summary>
        [DependOn("TypeDenomination")]
        public AdresseView DataContextEntreprisePersonnePhysique
        {
            get
            {
                // PersonnePhysique uses the person's address; every other TypeDenomination,
                // including EntrepriseIndividuelle, uses the company's head-office address. The as
                // casts give null when the description's address is not an AdresseView.
                return this.TypeDenomination == TypeDenomination.PersonnePhysique ? PersonnePhysique.Description.Adresse as AdresseView : ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial as AdresseView;
            }
        }

        /// <summary>
        /// DataContextCoordonnees
        /// </summary>
        [DependOn("TypeDenomination")]
        public CoordonneesView DataContextCoordonnees
        {
            get
            {
                // Same choice as DataContextEntreprisePersonnePhysique, but through direct casts
                // to TiersView<PersonnePhysique> and TiersView<Entreprise>, so the source object
                // must be of that type.
                return this.TypeDenomination == TypeDenomination.PersonnePhysique ? ((TiersView<PersonnePhysique>)PersonnePhysique).Coordonnees : ((TiersView<Entreprise>)ClientFournisseurEntrepriseUI.Entreprise).Coordonnees;
            }
        }
        #endregion Propriétés ClientFournisseurUIView - En-tête

        #region LibelleClientFournisseur
        /// <summary>
        /// Photo et Description du client (en une ligne) pour impression facture par exemple
        /// </summary>
        [DependOn("TypeDenomination")]
        [DependOn("Titre")]
        [DependOn("Prenom")]
        [DependOn("Nom")]
        [DependOn("PersonnePhysique.Description.Adresse.Commune")]
        [DependOn("PersonnePhysique.Description.Adresse.CodePostal")]
        [DependOn("ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.Commune")]
        [DependOn("ClientFournisseurEntrepriseUI.Entreprise.Description.AdresseSiegeSocial.CodePostal")]
        [DependOn("ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination")]
        public string LibelleClientFournisseur
        {
            get
            {
                string result = string.Empty;
                // Starts with an empty BusinessResult so titrePechonnerie.Value can still be read
                // below when no Titre is set.
                BusinessResult<Titre> titrePechonnerie = new BusinessResult<Titre>();
                if (!GuidHelper.IsNullOrEmpty(this.Titre))
                {
                    // The title is read by building a Titre that carries only its Id. The outcome
                    // of CheckBusinessResult is not used, so a failed read still continues with
                    // whatever Value the result holds.
                    titrePechonnerie = ((IObjectProvider)this.Module).InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre() { Id = (Guid)this.Titre });
                    this.CheckBusinessResult(titrePechonnerie);
                }

                // Three outcomes: PersonnePhysique and EntrepriseIndividuelle get a resource
                // prefix plus the text from the rules helper, Entreprise builds its text inline,
                // and any other TypeDenomination returns an empty string.
                if (this.TypeDenomination == TypeDenomination.PersonnePhysique || this.TypeDenomination == TypeDenomination.EntrepriseIndividuelle)
                {
                    if (this.TypeDenomination == TypeDenomination.PersonnePhysique)
                    {
                        result = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieClientForm.Particulier");
                    }
                    else if (this.TypeDenomination == TypeDenomination.EntrepriseIndividuelle)
                    {
                        result = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieClientForm.EntrepriseIndividuelle");
                    }
                    // The address passed is DataContextEntreprisePersonnePhysique, so for
                    // EntrepriseIndividuelle it is the head-office address and not a personal one.
                    result += ClientFournisseurUIRules.RecupererInformationPourLibelleParticulierEntrIndiv(
                        titrePechonnerie,
                        this.Prenom,
                        this.DataContextEntreprisePersonnePhysique,
                        this.Nom);
                }
                else if (this.TypeDenomination == TypeDenomination.Entreprise)
                {
                    result = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieClientForm.Societe");
                    // Example: with title code T, denomination Alpha, postal code 75001 and
                    // commune Paris, the result is the Societe resource followed by " : T Alpha -
                    // 75001 Paris". Without a title it becomes " :  Alpha" with two spaces,
                    // because the space before the denomination is always added.
                    if (titrePechonnerie.Value != null || this.ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination != null)
                    {
                        result += " : ";
                        if (titrePechonnerie.Value != null)
                        {
                            result += titrePechonnerie.Value.Code;
                        }
                        result += " " + ClientFournisseurEntrepriseUI.Entreprise.Description.Denomination;
                    }

                    // The postal code and commune are added when at least one is non-null; a
                    // missing one appears as an empty slot between the separators.
                    if (this.DataContextEntreprisePersonnePhysique.CodePostal != null || this.DataContextEntreprisePersonnePhysique.Commune != null)
                    {
                        result += " - " + this.DataContextEntreprisePersonnePhysique.CodePostal + " " + this.DataContextEntreprisePersonnePhysique.Commune;
                    }
                }
                return result;
            }
        }
        #endregion LibelleClientFournisseur

        #region VisibiliteOptionTPVClient
        public System.Windows.Visibility VisibiliteOptionTPVClient
        {
            get
            {
                // Visible only when the dossier has the TPV option active and the tiers is a
                // client; BoolToVisibility turns the combined flag into a Visibility.
                return this.BoolToVisibility(InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive && TypeTiers == TypeTiersEnum.Client);
            }
        }
        #endregion VisibiliteOptionTPVClient

        #region VisibiliteNePasMontrer
        public static System.Windows.Visibility VisibiliteNePasMontrer
        {
            get
            {
                // Static and based only on the dossier context, so every view gets the same value:
                // Visible on a central site, Collapsed otherwise.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion  VisibiliteNePasMontrer

        #region VisibiliteRendreInutilisable
        public static System.Windows.Visibility VisibiliteRendreInutilisable
        {
            get
            {
                // Follows the same central-site rule as VisibiliteNePasMontrer.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion  VisibiliteRendreInutilisable

        #region MandatVisible
        /// <summary>
        /// Propriété déclarant de savoir si le mandat doit être visible ou pas
        /// </summary>
        public bool MandatVisible
        {
            get
            {
                return this.GetValue<bool>(MandatVisibleProperty);
            }
            set
            {
                this.SetValue<bool>(MandatVisibleProperty, value);
            }
        }
        #endregion 

        #region CreerRendezVousCommand
        /// <summary>
        /// Commande de création d'un rendez-vous
        /// </summary>
        public ViewCommand CreerRendezVousCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(CreerRendezVousCommandProperty);
            }
        }

        private static void CreerRendezVousCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // The dialog receives a new container holding the current user's collaborator and this
            // tiers; the relation list is reloaded only when the user confirms with OK.
            if (UIFormProxy<SaisieRendezVousGRCFormProxy>.Instance.
                   ShowDialog(CreerConteneurGRC(e.EntityView),
                   DialogHostButton.OKCancelButtons) == DialogResult.OK)
            {
                ChargerListeRelationsGRC(e.EntityView);
            }
        }
        #endregion

        #region CreerTacheCommand
        /// <summary>
        /// Commande de création d'une tâche
        /// </summary>
        public ViewCommand CreerTacheCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(CreerTacheCommandProperty);
            }
        }

        private static void CreerTacheCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // Same flow as rendez-vous creation, but with the task form.
            if (UIFormProxy<SaisieTacheGRCFormProxy>.Instance.
                  ShowDialog(CreerConteneurGRC(e.EntityView),
                  DialogHostButton.OKCancelButtons) == DialogResult.OK)
            {
                ChargerListeRelationsGRC(e.EntityView);
            }
        }

        #endregion

        #region Méthodes liées aux commandes de GRC
        /// <summary>
        /// Création du conteneur de données GRC.
        /// </summary>
        /// <param name="entityView">Vue du client ou fournisseur.</param>
        /// <returns>Conteneur de données GRC</returns>
        private static ConteneurDonneesGRC CreerConteneurGRC(ClientFournisseurUIView entityView)
        {
            // TypeTiers comes from the module, cast through object to
            // SaisieClientFournisseurModuleBase, so the view's Module must derive from that type.
            ConteneurDonneesGRC conteneur = new ConteneurDonneesGRC() { TypeTiers = ((SaisieClientFournisseurModuleBase)(object)entityView.Module).ObtenirTypeTiers() };
            BusinessResult<Guid> resultatCollaborateur = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
            // If no collaborator can be found for the signed-in user, the container is still
            // returned, just without a collaborator id.
            if (resultatCollaborateur.IsSuccess)
            {
                conteneur.ListeCollaId.Add(resultatCollaborateur.Value);
            }
            // The tiers id comes from RecupererClientFournisseurId and not directly from the
            // view's Id.
            conteneur.ListeTiersId.Add(ClientFournisseurUIRules.RecupererClientFournisseurId(entityView));

            return conteneur;
        }
        #endregion

        #region CreerEnvoiCourrierCommand
        /// <summary>
        /// Commande de création d'un relation pour l'envoi de courrier ou mailing.
        /// </summary>
        public ViewCommand CreerEnvoiCourrierCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(CreerEnvoiCourrierCommandProperty);
            }
        }

        private static void CreerEnvoiCourrierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // && binds tighter than ||, which gives two paths. If the module is not recordable,
            // only the code is checked with ValiderCode. If it is recordable, the entity is saved
            // through SaveExecutedDefault and the window opens only if the save succeeds.
            // Short-circuiting means ValiderCode does not run on the recordable path.
            if (!((IEditableObject)e.EntityView.Module).IsRecordable &&
                e.EntityView.CheckBusinessResult(TiersRules.ValiderCode(e.EntityView.UpdatingEntity, TypeCodificationTiersEnum.ClientFournisseur)) ||
                ((IEditableObject)e.EntityView.Module).IsRecordable &&
                e.EntityView.Module.Manager.SaveExecutedDefault(e.EntityView.UpdatingEntity))
            {
                // Any courrier/mailing window is closed first. The form is then opened for this
                // tiers alone, in Courrier mode for a client and in Mailing mode for any other
                // TypeTiers.
                UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.FermerFenetre();
                UIFormProxy<SaisieCourrierMailingFormProxy>.Instance.Show(new InfosOuvertureCourrierMailingUI()
                {
                    ListeClientFournisseurIds = new List<Guid>() { e.EntityView.Id },
                    ParamCourrierMailing = e.EntityView.TypeTiers == TypeTiersEnum.Client ? ParamCourrierMailingEnum.Courrier : ParamCourrierMailingEnum.Mailing
                });
            }
        }
        #endregion CreerEnvoiCourrierCommand

        #region CreerEnvoiMailCommand
        /// <summary>
        /// Commande de création d'un relation pour l'envoi d'un mail.
        /// </summary>
        public ViewCommand CreerEnvoiMailCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(CreerEnvoiMailCommandProperty);
            }
        }

        private static void CreerEnvoiMailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // The mail command reuses CreerRelationGRC, which opens email sending and then reloads
            // the relations.
            CreerRelationGRC(e);
        }
        #endregion

        #region CreerAutreRelationGRCCommand
        /// <summary>
        /// Commande de création d'une autre relation GRC
        /// </summary>
        public ViewCommand CreerAutreRelationGRCCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(CreerAutreRelationGRCCommandProperty);
            }
        }
        private static void CreerAutreRelationGRCCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // Same flow as rendez-vous and task creation, but with the generic GRC form.
            if (UIFormProxy<SaisieAutreGRCFormProxy>.Instance.
                  ShowDialog(CreerConteneurGRC(e.EntityView),
                  DialogHostButton.OKCancelButtons) == DialogResult.OK)
            {
                ChargerListeRelationsGRC(e.EntityView);
            }
        }
        #endregion

        #region ModifierRelationCommand
        /// <summary>
        /// Commande modifiant une relation GRC
        /// </summary>
        public ViewCommand ModifierRelationCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(ModifierRelationCommandProperty);
            }
        }
        /// <summary>
        /// Méthode de modification d'une relation à partir du clientFournisseurView.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void ModifierRelationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            Guid idEvenement = Guid.Empty;
            // A parameter that is not a Guid leaves Guid.Empty, which ModifierRelation treats as
            // nothing to do.
            if (e.Parameter is Guid)
            {
                idEvenement = (Guid)e.Parameter;
            }

            ModifierRelation(idEvenement, e.EntityView);
        }

        /// <summary>
        /// Méthode de modification d'une relation à partir du clientFournisseurView et de l'identifiant de l'évènement GRC.
        /// </summary>
        /// <param name="id">Identifiant de l'évènement GRC.</param>
        /// <param name="clientFournisseurView">Vue client ou fournisseur</param>
        public static void ModifierRelation(Guid id, ClientFournisseurUIView clientFournisseurView)
        {
            // The view must not be null; a null or empty id then returns without any service call.
            Requires.NotNull(clientFournisseurView, "clientFournisseurView");

            if (!GuidHelper.IsNullOrEmpty(id))
            {
                BusinessResult<GRCTypeEvenementEnum> typeRelationBR = ServiceProviderHelper<IGRCService>.Instance.TrouverTypeRelation(id);
                // dr starts as Cancel, so a relation type with no case in the switch opens no
                // dialog and causes no reload.
                DialogResult dr = DialogResult.Cancel;
                if (clientFournisseurView.CheckBusinessResult(typeRelationBR))
                {
                    var conteneur = new ConteneurDonneesGRC() { Identifiant = id };
                    switch (typeRelationBR.Value)
                    {
                        case GRCTypeEvenementEnum.RendezVous:
                            // Rendez-vous edits go through TraiterModificationRdv with the view;
                            // the other types open their form directly with a container that holds
                            // only the relation id.
                            dr = TraiterModificationRdv(conteneur, clientFournisseurView);
                            break;
                        case GRCTypeEvenementEnum.Tache:
                            dr = UIFormProxy<SaisieTacheGRCFormProxy>.Instance.
                                        ShowDialog(conteneur,
                                        DialogHostButton.OKCancelButtons);
                            break;
                        // Avoir, Devis and Autre all use the generic GRC form.
                        case GRCTypeEvenementEnum.Avoir:
                        case GRCTypeEvenementEnum.Devis:
                        case GRCTypeEvenementEnum.Autre:
                            dr = UIFormProxy<SaisieAutreGRCFormProxy>.Instance.
                                        ShowDialog(conteneur,
                                        DialogHostButton.OKCancelButtons);
                            break;
                    }

                    if (dr == DialogResult.OK)
                    {
                        ChargerListeRelationsGRC(clientFournisseurView);
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de modifier ou supprimer une relation GRC.
        /// Cette méthode comprend initialement la logique commune à la modification et à la suppression.
        /// </summary>
        /// <param name="clientFournisseurView">clientFournisseurView</param>
        /// <param name="relationId">Identifiant de la relation sélectionnée</param>
        /// <param name="methodeModificationOuSuppressionRelation">Méthode permettant de modifier ou supprimer la relation GRC sélectionnée</param>
        private static void ModifierEtSupprimerRelationGRC(ClientFournisseurUIView clientFournisseurView, Guid relationId, Action<Guid> methodeModificationOuSuppressionRelation)
        {
            // The callback runs, and the list is reloaded, only when OuvrirFenetreDelphiAutorise
            // returns true for this view.
            if (OuvrirFenetreDelphiAutorise(clientFournisseurView))
            {
                methodeModificationOuSuppressionRelation(relationId);
                ChargerListeRelationsGRC(clientFournisseurView);
            }
        }
        #endregion

        #region SupprimerRelationCommand
        /// <summary>
        /// Commande supprimant une relation GRC
        /// </summary>
        public ViewCommand SupprimerRelationCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(SupprimerRelationCommandProperty);
            }
        }
        /// <summary>
        /// Méthode de suppression d'une relation à partir du clientFournisseurView.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void SupprimerRelationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            Guid relationId = Guid.Empty;
            if (e.Parameter is Guid)
            {
                relationId = (Guid)e.Parameter;
            }
            // Both a non-empty id and a Yes answer are needed; because of short-circuiting, no
            // confirmation is shown when the id is empty.
            if (!GuidHelper.IsNullOrEmpty(relationId) && DialogBox.ShowDeletingWarning() == MessageBoxResult.Yes)
            {
                // The relation type is fetched before deletion because SynchroniserEvenement needs
                // it together with the id.
                BusinessResult<GRCTypeEvenementEnum> recupTypeRelationResultat = ServiceProviderHelper<IGRCService>.Instance.TrouverTypeRelation(relationId);
                if (e.EntityView.CheckBusinessResult(recupTypeRelationResultat))
                {
                    BusinessResult resultatSuppression = ServiceProviderHelper<IGRCService>.Instance.SupprimerRelation(relationId);
                    if (e.EntityView.CheckBusinessResult(resultatSuppression))
                    {
                        // Synchronisation runs only after the deletion has succeeded.
                        ActionComInteropServiceProxy.Instance.SynchroniserEvenement(relationId, recupTypeRelationResultat.Value);
                    }
                }
                // The list is reloaded after any confirmed deletion, whatever the outcome of the
                // type lookup or the deletion.
                ChargerListeRelationsGRC(e.EntityView);
            }
        }
        #endregion

        #region VisualisationStockCommand
        /// <summary>
        /// Commande de visualisation du stock
        /// </summary>
        public ViewCommand VisualisationStockCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(VisualisationStockCommandProperty);
            }
        }

        private static void VisualisationStockCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // Three-slot array with the view's Id in the middle slot and Guid.Empty in the other
            // two.
            Guid[] param = new Guid[] { Guid.Empty, e.EntityView.Id, Guid.Empty };
            // Only the middle slot is checked: nothing opens when the view's Id is null or empty.
            if (!GuidHelper.IsNullOrEmpty(param[1]))
            {
                UIFormProxy<ConsultStockFormProxy>.Instance.Show(param);
            }
        }
        #endregion VisualisationStockCommand       

        #region Méthodes liées aux commandes de Grc        
        /// <summary>
        /// Méthode permettant de créer une relation
        /// </summary>
        /// <param name="e">ViewCommandExecutedEventArgs</param>
        private static void CreerRelationGRC(ViewCommandExecutedEventArgs<ClientFournisseurUIView> e)
        {
            // The email window is opened only when OuvrirFenetreDelphiAutorise allows it for this
            // view.
            if (OuvrirFenetreDelphiAutorise(e.EntityView))
            {
                List<Guid> listeIdTiers = new List<Guid>() { e.EntityView.Id };
                // The email is prepared for this tiers alone.
                BusinessResult<Lanlavik.Data.Messaging.Message> brMessage = EnvoiMailHelper.OuvrirEnvoiEmail(listeIdTiers);

                // The result is checked so errors are shown, but the relation list is reloaded
                // whatever the outcome.
                e.EntityView.CheckBusinessResult(brMessage);

                ChargerListeRelationsGRC(e.EntityView);
            }
        }

        /// <summary>
        /// méthode permettant de charger la liste des relations GRC sur la grille de la Rpt995
        /// dans un ClientFournisseurUIView 
        /// </summary>
        /// <param name="clientFournisseurView">clientFournisseurView</param>
        private static void ChargerListeRelationsGRC(ClientFournisseurUIView clientFournisseurView)
        {
            // Two sources are read: the GRC service by the view's Id and the interop working list
            // by the view's Code. Both are fetched before either result is checked.
            BusinessResult<List<EvenementGRCListe>> resultat = ServiceProviderHelper<IGRCService>.Instance.ChargerListeEvenementsGRCCliFour(clientFournisseurView.Id);
            List<EvenementGRCListe> listeTravailTiers = TiersInteropServiceProxy.Instance.ChargerListeRelationClientTravail(clientFournisseurView.Code);
            // If the service call fails or returns null, the view keeps its current list and the
            // working list is discarded.
            if (clientFournisseurView.CheckBusinessResult(resultat) && resultat.Value != null)
            {
                //Comparaison des identifiants Delphi remonté pour mise à jour dans GC
                IEnumerable<Guid> guidListe = resultat.Value.Select(evenement => evenement.IdEvenement);
                //Ajout des évènements initiés par l'application Delphi et non existants dans la table GC_INTEROP_ACTIONCOM.
                foreach (EvenementGRCListe evenementAAjouter in from evenement in listeTravailTiers where !guidListe.Contains(evenement.IdEvenement) select evenement)
                {
                    // guidListe is a deferred projection over resultat.Value, so each added event
                    // is seen by later Contains checks: working entries that share an IdEvenement
                    // are added only once. Contains finishes its pass before Add runs, so growing
                    // the list does not break that enumeration.
                    resultat.Value.Add(evenementAAjouter);
                }
                // The merged list, service events followed by working-only events, is passed to
                // MiseAJourVisuelRelationsGRC to refresh the display.
                MiseAJourVisuelRelationsGRC(clientFournisseurView, resultat);
            }
        }
        #endregion
    }
}
