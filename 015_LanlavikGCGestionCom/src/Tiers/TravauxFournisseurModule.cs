/*
 * Drives the supplier work screen, which has a search grid (Items) and a working list
 * (ItemsTravail). The tab in OngletSelectionne decides which grid an action reads its rows from:
 * the selected rows, or else the current row. Actions open supplier entry, grouped update,
 * printing, label mailing, the general ledger, stock consultation, history and purchase documents.
 * Some of them first check user rights or load missing supplier data. Loading replicates tables
 * and then sends the filter to the streaming supplier service as a serialized stream. The
 * constructor links the grid's current row to the supplier information sheet, so the sheet follows
 * the row the user is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

using Lanlavik;
using Lanlavik.Collections;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Resources;
using Lanlavik.Data.ResultModel.Models.Internal;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Transversal.UIEntities.Internal;
using Lanlavik.GC.GestionCom.EditionInformation;
using Lanlavik.GC.GestionCom.Entities.Irsa;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using Lanlavik.GC.GestionCom.UIEntities.TravauxTiers;
using Lanlavik.GC.Menus;
using Lanlavik.GC.UIEntities.Internal;
using Lanlavik.GC.UIEntities.Tiers;
using Lanlavik.IrsaWS;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Prototype.Irsa;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Supplier version of the generic client/supplier work module. It binds the base class to the
    /// supplier list, view and manager types and keeps the generic filter types.
    /// </summary>
    public class TravauxFournisseurModule : TravauxClientFournisseurModule<TravauxFournisseurModule, FournisseurListe, FournisseurListeView, TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView, TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>, TravauxClientFournisseurFiltreUIView<TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>, TravauxClientFournisseurFiltre, TravauxClientFournisseurFiltreView>, TravauxFournisseurModuleManager>
    {
        #region Methodes privées/protégées

        protected override void ExclureElementsListeTemporaire(bool lancerSelection)
        {
            // The selected ids from the search grid are copied into a new list first, so the
            // removals below work from a fixed set of ids and not from a live selection.
            var listeIds = new List<Guid>(Items.SelectedItems.Select(x => x.Id));
            foreach (var id in listeIds)
            {
                // Looks up each id in the working list with GuidHelper.IsEqual. Ids that are not
                // in the working list give null and are skipped, so selecting rows that were never
                // added causes no error.
                var objSelectionne = Entity.ItemsTravail.Find(x => GuidHelper.IsEqual(x.Id, id));
                if (objSelectionne != null)
                    Entity.ItemsTravail.Remove(objSelectionne);
            }
            // The removals change Entity.ItemsTravail directly, so the working view is refreshed
            // before switching to the working tab to show the shortened list.
            ItemsTravail.Refresh();
            OngletSelectionne = OngletSelectionneTravauxTiersEnum.Travail;
            // When lancerSelection is true, every item left in the temporary list is selected
            // again through the work interface.
            if (lancerSelection)
                ITravauxClientFournisseur.SelectionnerTousItemsTemporaires();
        }

        #region Recuperer code & Id tiers selectionnes

        /// <summary>
        /// Returns the codes for the grid of the active tab: Items on the Recherche tab,
        /// ItemsTravail on any other tab. For example, on Recherche with three selected rows it
        /// returns three codes; with none selected it returns the one code of the current row.
        /// </summary>
        protected override IEnumerable<string> RecupererListeCodeTiersSelectionnes()
        {
            if (OngletSelectionne == OngletSelectionneTravauxTiersEnum.Recherche)
            {
                if (Items.SelectedItems.Count > 0)
                    return Items.SelectedItems.Select(x => x.Code);
                return new List<string>() { Items.CurrentItem.Code };
            }
            if (ItemsTravail.SelectedItems.Count > 0)
                return ItemsTravail.SelectedItems.Select(x => x.Code);
            return new List<string>() { ItemsTravail.CurrentItem.Code };
        }

        /// <summary>
        /// Returns the code of every row in the active tab's grid, whatever is selected.
        /// OuvrirImprimersVers uses it when VerifierUtilisationItemCourant returns true.
        /// </summary>
        protected IEnumerable<string> RecupererListeCodeTiers()
        {
            if (OngletSelectionne == OngletSelectionneTravauxTiersEnum.Recherche)
                return Items.Select(x => x.Code);
            return ItemsTravail.Select(x => x.Code);
        }

        /// <summary>
        /// Same tab and fallback rule as RecupererListeCodeTiersSelectionnes, but for ids. The
        /// result is always built into a new List&lt;Guid&gt;, so callers can add to it or keep it
        /// apart from the grid selection.
        /// </summary>
        protected override List<Guid> RecupererListeIdTiersSelectionnes()
        {
            if (OngletSelectionne == OngletSelectionneTravauxTiersEnum.Recherche)
            {
                if (Items.SelectedItems.Count > 0)
                    return new List<Guid>(Items.SelectedItems.Select(x => x.Id));
                return new List<Guid>() { Items.CurrentItem.Id };
            }
            if (ItemsTravail.SelectedItems.Count > 0)
                return new List<Guid>(ItemsTravail.SelectedItems.Select(x => x.Id));
            return new List<Guid>() { ItemsTravail.CurrentItem.Id };
        }

        #endregion Recuperer code & Id tiers selectionnes

        #region Ouvrir

        /// <summary>
        /// Shows the supplier entry form with no parameter, so no supplier code is passed in.
        /// </summary>
        protected override void OuvrirSaisieTiers()
        {
            SaisieFournisseurFormProxy.Instance.Show();
        }

        protected override void ModifierTiers()
        {
            // Only the first code is used. When several rows are selected, the form opens on the
            // first one in selection order.
            var codeTiers = RecupererListeCodeTiersSelectionnes().First();
            var paramIdainouFournisseur = new ParamClientFournisseurUI();
            paramIdainouFournisseur.CodeTiers = codeTiers;
            SaisieFournisseurFormProxy.Instance.Show(paramIdainouFournisseur);
        }

        protected override void ModifierTiersGroupe()
        {
            // The grouped update opens only when the user holds the TravauxFournisseurMajGroupee
            // right; otherwise the method does nothing more.
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Achats.TravauxFournisseurMajGroupee))
            {
                var paramIdainouFournisseur = new ParamMajGroupeeClientFournisseur();
                paramIdainouFournisseur.TypeTiers = TypeTiersEnum.Fournisseur;
                // Every selected id, or the current row's id when nothing is selected, goes into
                // the parameter before the modal dialog opens with TypeTiers set to Fournisseur.
                foreach (var idTiers in RecupererListeIdTiersSelectionnes())
                {
                    paramIdainouFournisseur.ListeTiersId.Add(idTiers);
                }
                MajGroupeeClientFournisseurFormProxy.Instance.ShowDialog(paramIdainouFournisseur);
            }
        }

        #endregion Ouvrir

        #region Vibilité des groupes en Consultation et en Document

        protected override Visibility DonnerVibiliteGroupeConsultation()
        {
            // The consultation group is visible as soon as one right is held: supplier history,
            // ledger consultation or stock consultation. Each check is called with false as its
            // second argument.
            if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Achats.HistoriqueFournisseur, false)
                || DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.ComptabiliteConsultationGL, false)
                || DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Stocks.ConsultationEditionConsulter, false))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        protected override Visibility DonnerVibiliteGroupeDocument()
        {
            // Same rule for the document group: holding any one right among purchase invoice,
            // purchase delivery and purchase order makes it visible.
            if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Achats.FactureAchat, false)
                || DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Achats.LivraisonAchat, false)
                || DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Achats.CommandesAchat, false))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        #endregion Vibilité des groupes en Consultation et en Document

        protected override void OuvrirImprimersVers()
        {
            // The interop service lives in a using block, so it is disposed once the print call
            // returns.
            using (var tiersInterop = new TiersInteropService())
            {
                IEnumerable<string> listeCodeTiers;
                // When VerifierUtilisationItemCourant returns false, only the selected (or
                // current) codes are printed. When it returns true, every code of the active grid
                // is sent.
                if (!VerifierUtilisationItemCourant())
                {
                    listeCodeTiers = RecupererListeCodeTiersSelectionnes();
                }
                else
                {
                    listeCodeTiers = RecupererListeCodeTiers();
                }
                tiersInterop.ImprimerVersListeFournisseur(listeCodeTiers);
            }
        }

        protected override void OuvrirMailingEtiquettes()
        {
            // The open mailing window is closed first, then shown again with the selected supplier
            // ids in Etiquette mode, so it opens with the new parameters.
            SaisieCourrierMailingFormProxy.Instance.FermerFenetre();
            SaisieCourrierMailingFormProxy.Instance.Show(new InfosOuvertureCourrierMailingUI{ListeClientFournisseurIds = RecupererListeIdTiersSelectionnes(), ParamCourrierMailing = ParamCourrierMailingEnum.Etiquette});
        }

        protected override string DonnerNombreElementsSelectionnes()
        {
            // Returns the resource text used for the selected-supplier count; the wording is
            // specific to suppliers.
            return ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.TravauxClientFournisseur.NbElementsFournisseurSelection");
        }

        /// <summary>
        /// Procedure pour ouvrir le grand livre sur le compte associé au tiers
        /// </summary>
        protected override void OuvrirGrandLivreTiers()
        {
            // Gets one supplier row. The error message passed here is for the case where several
            // suppliers are selected; a null result ends the method.
            var tiersSelectionne = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesGrandLivre);
            if (tiersSelectionne != null)
            {
                var br = new BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>>();
                // Accounting data is loaded only when the row does not already hold it. It is
                // stored with SetValueWithoutEdit, so a second call on the same row skips the
                // service call.
                if (tiersSelectionne.InfosComptables == null)
                {
                    br = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(tiersSelectionne.Id, ClientFournisseurUIRules.ChercherInformationsAChargerFournisseur(ClientFournisseurSectionEnum.Comptabilite));
                    // A failed load stops here, before the row is changed or the ledger is opened.
                    if (!CheckBusinessResult(br))
                        return;
                    tiersSelectionne.SetValueWithoutEdit(FournisseurListeView.InfosComptablesProperty, br.Value.Item1.InformationsComptables);
                }
                // The ledger opens only for a non-empty account code. Its result is merged into
                // br, so one CheckBusinessResult call reports errors from both the load and the
                // opening. When the data was already cached, br is still the empty result made
                // above.
                if (tiersSelectionne.InfosComptables != null && !string.IsNullOrEmpty(tiersSelectionne.InfosComptables.CompteComptable))
                {
                    var brComptaUIRule = ComptaUIRules.OuvrirGrandLivreSurCompte(tiersSelectionne.InfosComptables.CompteComptable, this);
                    br.Merge(brComptaUIRule);
                    CheckBusinessResult(br);
                }
            }
        }

        /// <summary>
        /// Procedure pour ouvrir la consultation des stocks sur le tiers selectionné
        /// </summary>
        protected override void OuvrirVisualisationStockTiers()
        {
            // Gets one supplier row, using the error message for several selected suppliers in a
            // stock request.
            var tiersSelectionne = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesStock);
            if (tiersSelectionne != null)
            {
                // Only the role data (GestionRolesTiers) is loaded, because only EstDepot is
                // needed to decide whether stock can be shown.
                var br = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(tiersSelectionne.Id, InfosAChargerFournisseurEnum.GestionRolesTiers);
                if (!CheckBusinessResult(br))
                    return;
                if (br.Value.Item1.GestionRolesTiers.EstDepot)
                {
                    // The stock form gets a three-element array with the supplier id in the middle
                    // and Guid.Empty at both ends. It opens only when that middle id is not empty.
                    var infosTiers = new Guid[] { Guid.Empty, tiersSelectionne.Id, Guid.Empty };
                    if (!Guid.Empty.Equals(infosTiers[1]))
                        ConsultStockFormProxy.Instance.Show(infosTiers);
                }
                else
                {
                    // A supplier that is not a depot gets a warning instead of the stock form.
                    DialogBox.Warning(BusinessErrorResGestionCom.TravauxClientFournisseur.TiersAPasDepot);
                }
            }
        }

        /// <summary>
        /// Procedure pour ouvrir l'historique correspondant au tiers
        /// </summary>
        protected override void OuvrirHistoriqueTiers()
        {
            // The supplier history right is checked before a row is taken, so a user without the
            // right never gets the several-suppliers error.
            if (!DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Achats.HistoriqueFournisseur))
                return;
            var tiersSelectionne = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesHistorique);
            if (tiersSelectionne != null)
            {
                // A MenuInterop, built with true, opens the history for the supplier's code and is
                // disposed right after the call.
                using (var menu = new MenuInterop(true))
                {
                    menu.OuvrirHistoriqueFournisseurParTiers(tiersSelectionne.Code);
                }
            }
        }

        #region Ouvrir Facture / Livraison / Commande Tiers

        /// <summary>
        /// Ouvre sur la facture d'achat liée au fournisseur sélectionné
        /// </summary>
        protected override void OuvrirFactureTiers()
        {
            // Purchase invoices need the FactureAchat right. The delivery and order methods below
            // make no right check of their own.
            if (!DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Achats.FactureAchat))
                return;
            var tiersSelectionne = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesFacture);
            if (tiersSelectionne != null)
            {
                using (var menu = new MenuInterop(true))
                {
                    menu.OuvrirSaisieFactureAchatParTiers(tiersSelectionne.Code);
                }
            }
        }

        /// <summary>
        /// Ouvre sur la livraison d'achat liée au fournisseur sélectionné
        /// </summary>
        protected override void OuvrirLivraisonTiers()
        {
            // Opens purchase delivery entry for the code of the single selected or current
            // supplier.
            var tiersSelectionne = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesLivraison);
            if (tiersSelectionne != null)
            {
                using (var menu = new MenuInterop(true))
                {
                    menu.OuvrirSaisieLivraisonAchatParTiers(tiersSelectionne.Code);
                }
            }
        }

        /// <summary>
        /// Ouvre sur la commande d'achat liée au fournisseur sélectionné
        /// </summary>
        protected override void OuvrirCommandeTiers()
        {
            // Opens purchase order entry for the code of the single selected or current supplier.
            var tiersSelectionne = RecuperaterItemSelectionneOuCourrant(BusinessErrorResGestionCom.TravauxClientFournisseur.PlusieursTiersSelectionnesCommande);
            if (tiersSelectionne != null)
            {
                using (var menu = new MenuInterop(true))
                {
                    menu.OuvrirSaisieCommandeAchatParTiers(tiersSelectionne.Code);
                }
            }
        }

        #endregion Ouvrir Facture / Livraison / Commande Tiers

        #endregion Methodes privées/protégées

        #region Gestion Filtre
        /// <summary>
        /// The filters of this module are stored under the TravauxClientFournisseur window
        /// identifier, the same one used for the client and supplier work screens.
        /// </summary>
        protected override Lanlavik.GC.Common.CommonCst.Fenetre Fenetre { get { return Lanlavik.GC.Common.CommonCst.Fenetre.TravauxClientFournisseur; } }

        protected override TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre> DonnerFiltreInitial()
        {
            // Alimentation des listes déroulantes dans les filtres
            TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre> travauxTiersFiltreUI = null;
            // Loads the visible contact means first; if that load fails, the method returns null
            // without reading the general parameters.
            var brMoyenContact = InstanceFor<MoyenContactUIService>().DonnerListeVisible();
            if (CheckBusinessResult(brMoyenContact))
            {
                var paramTiersUIService = InstanceFor<ParamGenTiersUIService>();
                var brParamTiers = paramTiersUIService.DonnerElement();
                // The parameter result is merged into the contact result, so one check covers both
                // loads.
                brMoyenContact.Merge(brParamTiers);
                // A filter is built only when both loads succeed, the contact list is not empty
                // and the parameters are present; in every other case null is returned.
                if (CheckBusinessResult(brMoyenContact) && !EnumerableHelper.IsNullOrEmpty(brMoyenContact.Value) && brParamTiers.Value != null)
                {
                    travauxTiersFiltreUI = TravauxClientFournisseurUIRules.InitialiserFiltreUI<TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>>(TypeTiersEnum.Fournisseur, brMoyenContact.Value);
                    travauxTiersFiltreUI.ListeValeursLibresTravauxTiers = TravauxClientFournisseurUIRules.InitialiserListeZonesLibres(TypeTiersEnum.Fournisseur, brParamTiers.Value.ListeZonesLibres);
                    // The filter fields from DonnerListeChampsFiltrage are added after the filter
                    // UI and its free zones are initialised.
                    travauxTiersFiltreUI.TravauxClientFournisseurFiltre.ChampsFiltrage.AddRange(DonnerListeChampsFiltrage());
                }
            }
            return travauxTiersFiltreUI;
        }

        protected override void NettoyerFiltre(TravauxClientFournisseurFiltre filtre)
        {
            // Cleaning the filter is left to TravauxClientFournisseurRules.ObtenirFiltreEpure,
            // which receives the filter object itself.
            TravauxClientFournisseurRules.ObtenirFiltreEpure(filtre);
        }

        protected override BusinessResult<List<FournisseurListe>> ChargerListe(InfosAChargerClientFournisseurListeEnum infosACharger, TravauxClientFournisseurFiltre filtre)
        {
            var br = new BusinessResult<List<FournisseurListe>>();
            // The tables the filter needs are replicated before the query is sent to the service.
            ReplicationTableInteropEnum replicationTableInterop = ClientFournisseurListeUIRules.DonnerTablesARepliquer(filtre);
            ReplicationTableInteropServiceProxy.Instance.RepliquerTablesParadox(replicationTableInterop);
            using (var stream = new MemoryStream())
            {
                var dataContractSerializer = new DataContractSerializer(typeof(TravauxClientFournisseurFiltre));
                // The filter is serialized with DataContractSerializer. The stream position goes
                // back to 0 because writing leaves it at the end, and the service would then read
                // nothing.
                dataContractSerializer.WriteObject(stream, filtre);
                stream.Position = 0;
                var parameters = new TravauxFournisseurListeChargerParameters
                {
                    InfosACharger = infosACharger | ClientFournisseurListeUIRules.DonnerInfosAChargerPourFiltreAvances(filtre, this.InfosColonnesChampsGCLookup),
                    InStream = stream
                };
                var response = ServiceProviderHelper<IFournisseurStreamingService>.Instance.ChargerFournisseurListeAvecFiltreTravaux(parameters);
                // If the response is null, br is returned with no value and no error. The list is
                // deserialized from the response stream only when the service result succeeded;
                // its messages are merged into br in either case.
                if (response != null)
                {
                    br.Merge(response.Br);
                    if (response.Br.IsSuccess)
                    {
                        var streamSerializer = new DataContractSerializer(typeof(List<FournisseurListe>));
                        br.Value = (List<FournisseurListe>)streamSerializer.ReadObject(response.Stream);
                    }
                }
            }
            return br;
        }

        protected override TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre> InitialiserFiltreUI(TravauxClientFournisseurFiltre filtre, IEnumerable<MoyenContact> listMoyenContact, ParamGenTiers paramGenTiers)
        {
            // Both filtre and paramGenTiers are required; listMoyenContact is passed on without a
            // check.
            Requires.NotNull(filtre, "filtre");
            Requires.NotNull(paramGenTiers, "paramGenTiers");
            var travauxFicheClientFournisseurFiltreUI = TravauxClientFournisseurUIRules.InitialiserFiltreUI<TravauxClientFournisseurFiltreUI<TravauxClientFournisseurFiltre>>(filtre, TypeTiersEnum.Fournisseur, listMoyenContact);
            var filtreStandard = filtre.FiltreStandard;
            if (filtreStandard != null)
            {
                // A HashSet is used, so a supplier id that appears more than once in the standard
                // filter is counted once.
                var listeTiersIdResultat = new HashSet<Guid>();
                #region Recuperer Familles Clients / Fournisseur
                // Cas où il y a des tiers pour les filtres avancés
                if (!EnumerableHelper.IsNullOrEmpty(filtreStandard.ListeTiersId))
                {
                    // Rajout des tiers
                    listeTiersIdResultat.UnionWith(filtreStandard.ListeTiersId);
                }
                if (!EnumerableHelper.IsEmpty(listeTiersIdResultat))
                {
                    // The suppliers for the collected ids are loaded only when at least one id
                    // exists. Errors from that load are reported through CheckBusinessResult.
                    var brListeClientFournisseurUIService = InstanceFor<FournisseurListeUIService>().ChargerListe(listeTiersIdResultat);
                    CheckBusinessResult(brListeClientFournisseurUIService);
                }
                #endregion Recuperer Familles Clients / Fournisseur
            }
            // The free-zone values are rebuilt from the personalised filter and the zones declared
            // in the general parameters.
            travauxFicheClientFournisseurFiltreUI.ListeValeursLibresTravauxTiers = TravauxClientFournisseurUIRules.InitialiserListeZonesLibres(filtre.FiltrePersonnalise, TypeTiersEnum.Fournisseur, paramGenTiers.ListeZonesLibres);
            travauxFicheClientFournisseurFiltreUI.TravauxClientFournisseurFiltre.ChampsFiltrage.AddRange(DonnerListeChampsFiltrage());
            // The advanced filter content is updated only after the filter fields are added, so
            // the update sees the complete field list.
            MettreAJourContenuFiltreAvance(travauxFicheClientFournisseurFiltreUI);
            return travauxFicheClientFournisseurFiltreUI;
        }

        /// <summary>
        /// Initialiser la liste des information pour les colonnes de l'affichage des clients fournisseurs
        /// </summary>
        protected override Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> InitialiserInfosColonnesChampsClientFournisseur()
        {
            // Starts as an empty dictionary, so a failed parameter load returns no columns instead
            // of null.
            var dicoInfosColumns = new Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();
            var br = InstanceFor<ParamGenTiersUIService>().DonnerElement();
            if (CheckBusinessResult(br))
            {
                // The column dictionary, keyed by string, comes from the supplier lookup rules
                // applied to the general parameters.
                dicoInfosColumns = ClientFournisseurListeUIRules.DonnerInfosColonnesChampsFournisseurGCLookup(br.Value);
            }
            return dicoInfosColumns;
        }
        #endregion

        #region construction
        /// <summary>
        /// The default constructor passes an empty option array to the main constructor.
        /// </summary>
        public TravauxFournisseurModule()
            : this(new UIModuleOption[0])
        {
        }

        public TravauxFournisseurModule(params UIModuleOption[] options)
            : base(options)
        {
            // Each change of the grid's current row is sent on to the information sheet module.
            ItemsProperty.CurrentItemChange += ItemsProperty_CurrentItemChange;
            // Opening or closing the information sheet raises this handler, which marks the filter
            // as edited.
            FicheInfoFournisseurModule.EstFicheInformationOuverteProperty.Changed += EstFicheInformationOuverteProperty_Changed;
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            // The information sheet module gets this module as its owner, and only after the base
            // initialisation has finished.
            FicheInfoFournisseurModule.InitializeModuleOwner(this);
        }

        void EstFicheInformationOuverteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoFournisseur>, FicheInfoFournisseurModule, bool> e)
        {
            // Any change of the sheet's open state sets EstEditeFiltre to true; the new value in
            // the event is not read.
            FiltreVisuelManagerModule.EstEditeFiltre = true;
        }

        void ItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<FournisseurListeView> e)
        {
            // When there is no current row, Guid.Empty is passed, so the sheet is told that no
            // supplier is current.
            if (e.NewCurrentItem != null)
            {
                FicheInfoFournisseurModule.MiseAJourTiersCourrantId(e.NewCurrentItem.Id);
            }
            else
            {
                FicheInfoFournisseurModule.MiseAJourTiersCourrantId(Guid.Empty);
            }
        }
        #endregion construction

        #region Utilisation du module

        /// <summary>
        /// Module de la fiche information fournisseur
        /// </summary>
        public FicheInfoFournisseurModule FicheInfoFournisseurModule { get { return InstanceFor<FicheInfoFournisseurModule>(FicheInfoFournisseurModule.Description); } }

        #endregion
    }
}
