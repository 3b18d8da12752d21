/*
 * Drives the data-entry screen for a mutage stock movement, keeping the mutage entity
 * (CurrentItem.Mutage) in step with an attached nomenclature consumption view
 * (CurrentItem.Consommation) and storing comments through a separate streaming comment service.
 * Selecting an entry in the navigation list loads the mutage by id, rebuilds one consumption line
 * and its supply lines from it, fills the content ids for the mutage date and then loads its
 * comment. After the framework save succeeds, the module resolves container ids, saves the mutage
 * through IMutageService, updates the navigation list, and copies server values back. It then
 * saves the comment if it was flagged as changed and updates the cost price. CommentaireModifie is
 * set by the comment property handler and cleared by the save handler. ParamStock is cached on
 * first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription.IPPropertyDescriptor;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieMutage;
using Lanlavik.GC.GestionCom.Usages;
using Lanlavik.Reporting.PL.Client;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Common.Referentiels;
using Lanlavik.Windows.Data.Streaming;
using Lanlavik.GC.ComptaMat.Rules.Listes;
using Lanlavik.GC.Common.Reporting;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Client.Pilote;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Client.Params;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Cuverie.Client;
using Lanlavik.GC.Cuverie.Client.Inventaire;
using Lanlavik.GC.Cuverie.Client.Parametres;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Client.Produits;
using Lanlavik.GC.GestionCom.Client.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using IView = Lanlavik.GC.GestionCom.Usages.IView;
using Lanlavik.Reporting.PL.Windows;
using Lanlavik.GC.GestionCom.Stock.SaisieMouvements;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Client.Commentaires;
using Lanlavik.GC.Common.Client.Millesimes;
using Lanlavik.GC.ComptaMat.EmprisesGen.Entrepot;
using Lanlavik.GC.Common.Reporting.Trace;

namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    ///   This is the module view model for the Mutage screen.
    /// </summary>
    public class SaisieMutageModule
        : SaisieMetierUIItemModule<MutageUI, MutageUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit,
          INomencConsoView {
        #region Fields

        /// <summary>
        /// Paramétres du stock
        /// </summary>
        ParamStock _paramStock = null;


        #endregion

        #region Constructors and Destructor
        /// <summary>
        ///   Initializes a new instance of the <see cref="SaisieMutageModule" /> class.
        /// </summary>
        public SaisieMutageModule() {
            // Every handler is attached before Manager.Add() at the end of the constructor, which
            // opens a new entry as soon as the module is built.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            ChargerDonneesReferencesUtiles();
            MutageUIView.CommentaireProperty.Changed += CommentaireProperty_Changed;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            // The navigation list is restricted to mutage headers, matching TypeSaisieMetier
            // further down.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.Mutage;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMutageForm.Commentaire");
            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;
            NomencConsoView.LigneProperty.CurrentItemChange += LigneProperty_CurrentItemChange;
            // This subscription goes through a shared view instance, so the handler can be raised
            // for lines of other modules; NomencConsoLigneViewInstance_Validating filters on the
            // view's module for that reason.
            NomencConsoLigneView.NomencConsoLigneViewInstance.Validating +=
                            NomencConsoLigneViewInstance_Validating;

            NomencConsoLigneView.NomencIdProperty.Changed += NomencIdProperty_Changed;
            NomencConsoLigneView.ClientIdProperty.Changed += ClientIdProperty_Changed;

            NomencConsoFournitureView.QtProperty.Changed += QtProperty_Changed;

            // Le Texte du bouton "Cuvée" dépend du paramètre "Notion" (cuvée / tirage).
            BusinessResult result;
            LibelleCuvee = InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", InfosDossierUIContext.DefaultContext.NotionCuvee, out result);
            // A failed lookup is reported here, but LibelleCuvee keeps whatever value the call
            // returned.
            CheckBusinessResult(result);

            // The synthesis panel starts collapsed, and Manager.Add() then puts the screen
            // straight into creation of a new mutage.
            _syntheseExpanded = false;
            Manager.Add();
        }

        /// <summary>
        /// Recomputes the cost price of the manufactured article each time a supply quantity
        /// changes. It reads the stock parameters fresh from the provider rather than through the
        /// cached ParamStock property, and unlike MettreAJourPrixRevient it does not look at
        /// ValorisationStock.
        /// </summary>
        void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?> e) {
            var mutageUIView = CurrentItem.Mutage;
            BusinessResult result;
            ParamStock parametre = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out result);
            // Stops when stock parameters cannot be read or fabrication is not valued at cost
            // price, so the cost price is left as it is in those cases.
            if (!CheckBusinessResult(result) || parametre.TypeValFabrication != StockCst.TypeValFabricationEnum.PrixRevient) return;
            if (mutageUIView.PMPAMout.HasValue
                && mutageUIView.PMPAMout.GetValueOrDefault() != default(double)
                && mutageUIView.PMPAAlcoolUtilise.HasValue
                && mutageUIView.PMPAAlcoolUtilise.GetValueOrDefault() != default(double)
                && mutageUIView.VolumeMout.HasValue
                && mutageUIView.VolumeMout.GetValueOrDefault() != default(decimal)
                && mutageUIView.VolumeAlcoolUtilise.HasValue
                && mutageUIView.VolumeAlcoolUtilise.GetValueOrDefault() != default(decimal)) {
                // Cost price is computed only when both price and both volumes are present and
                // non-zero, and only when fabrication is valued at cost price.
                mutageUIView.SetValueWithoutEdit(MutageView.PrixRevientArticleFabriqueProperty, (decimal?)MutageRules.CalculerPrixDeRevient(mutageUIView.PMPAMout.Value,
                    mutageUIView.PMPAAlcoolUtilise.Value,
                    mutageUIView.VolumeMout.Value,
                    mutageUIView.VolumeAlcoolUtilise.Value,
                    NomencConsoView.UpdatingEntity.Ligne));
            }
            else {
                // Any missing or zero price or volume sets the cost price to 0 rather than keeping
                // the previous figure; for example, PMPAMout 2.5 with VolumeMout 0 gives 0.
                mutageUIView.SetValueWithoutEdit(MutageView.PrixRevientArticleFabriqueProperty, new decimal?(default(decimal)));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Registers which reference services each provider must load, then loads them in one batch
        /// per provider. The cuverie provider collects millésimes, containers, oenological products
        /// and stock units, and the gestion com provider collects the other lists.
        /// </summary>
        private void ChargerDonneesReferencesUtiles() {
            var cuverieDataProvider = InstanceFor<CuverieDataProvider>(CuverieDataProvider.DefaultDescription);
            var gestionComDataProvider = InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            var produitDataProvider = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            var paramComptaMatDataProvider = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            var stockDataProvider = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            var inventaireDataProvider = InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription);
            var parametresDataProvider = InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription);

            // Cached list queries of both providers are emptied before the new registrations are
            // added.
            cuverieDataProvider.ViderRequetesCacheListe();
            gestionComDataProvider.ViderRequetesCacheListe();
            produitDataProvider.FamArtUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            paramComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            paramComptaMatDataProvider.EntrFiscUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotSocieteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            paramComptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            inventaireDataProvider.ListeContenantsUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            parametresDataProvider.ProduitOenologiqueUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            stockDataProvider.UniteStockUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            // Stock parameters are registered as a cached query rather than as reference data,
            // unlike every other line in this block.
            stockDataProvider.ParamStockUIService.AjouterRequeteCache(gestionComDataProvider);
            stockDataProvider.NotionCuveeUIService.AjouterDonneesRefACharger(gestionComDataProvider);


            BusinessResult result;
            // The gestion com load is skipped when the cuverie load fails, so at most one error is
            // reported from this method.
            cuverieDataProvider.ChargerDonneesRef(out result);
            if (!CheckBusinessResult(result)) return;
            gestionComDataProvider.ChargerDonneesRef(out result);
            CheckBusinessResult(result);
        }

        /// <summary>
        /// Command bindings are built by the shared CommandBindingSaisieMetier helper of the base
        /// screen.
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e) {
            CommandBindingSaisieMetier(e);
        }

        /// <summary>
        /// Déclenche la recomposition du tableau des fournitures à chaque modification des lignes de la nomenclature
        /// Methode déclenchée au sortir de la nomenclature, au moment de sa validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Evenement PropertyChanged</param>
        private void NomencConsoLigneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView> e) {
            // Nothing is rebuilt for a line whose children are in error or that is not being
            // edited.
            if (e.IsChildInError || !e.EntityView.IsEditing)
                return;
            // The match relies on ChargerMutageParId giving the consumption line the mutage's own
            // Id; a line from another module, or from a module with no mutage, leaves
            // mutageAValider null.
            MutageView mutageAValider = null;
            // Mise à jour du mutage actuel à valider si et seulement si la nomenclature appartient au mutage en cours de saisie
            if (e.EntityView.Module is SaisieMutageModule && (e.EntityView.Module as SaisieMutageModule).CurrentItem.Mutage != null && (e.EntityView.Module as SaisieMutageModule).CurrentItem.Mutage.Id.IsEqual(e.EntityView.Id))
                mutageAValider = (e.EntityView.Module as SaisieMutageModule).CurrentItem.Mutage;
            // On arrive sur la dernière sortie de nomenclature, on peut mettre à jour les données du mutage validées
            if (mutageAValider != null) {
                // Reset de la liste des fournitures
                if (mutageAValider.Fournitures.Count > 0) {
                    // The supplies are cleared and rebuilt from scratch on each validation, so
                    // lines removed from the nomenclature disappear and repeated validations do
                    // not duplicate rows.
                    mutageAValider.Fournitures.Clear();
                }
                // Alimentation du tableau des fournitures
                foreach (var nomencConsoFournitureView in e.EntityView.Fourniture) {
                    // Supply lines with no product are skipped inside AlimenterMutageFourniture,
                    // so the mutage may end up with fewer supplies than the nomenclature line.
                    AlimenterMutageFourniture(nomencConsoFournitureView, mutageAValider);
                }

            }
        }

        /// <summary>
        /// Copies the client chosen on the consumption line onto the current mutage, only while the
        /// line is edited, attached to a module, and when the value actually differs.
        /// </summary>
        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e) {
            if (e.EntityView.IsEditing && e.EntityView.Module != null && CurrentItem != null && CurrentItem.Mutage != null && !CurrentItem.Mutage.ClientId.IsEqual(e.EntityView.ClientId)) {
                CurrentItem.Mutage.ClientId = e.EntityView.ClientId;
            }
        }

        /// <summary>
        /// Copies the nomenclature chosen on the consumption line onto the current mutage, with the
        /// same conditions as the client handler above.
        /// </summary>
        private void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e) {
            if (e.EntityView.IsEditing && e.EntityView.Module != null && CurrentItem != null && CurrentItem.Mutage != null && !CurrentItem.Mutage.NomenclatureId.IsEqual(e.EntityView.NomencId)) {
                CurrentItem.Mutage.NomenclatureId = e.EntityView.NomencId;
            }
        }

        /// <summary>
        /// Méthode appelée lorsque la ligne courante de la nomemclature a changée
        /// Déclenche le rechargement du mutage (incluant sa nomenclature)
        /// </summary>
        private void LigneProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<NomencConsoLigneView> e) {
            // Recharge du mutage de la nomenclature courante : on a fait une autre sélection sur la première nomenclature
            if (CurrentItem != null && CurrentItem.Consommation != null && CurrentItem.Consommation.Ligne.CurrentPosition >= 0 && CurrentItem.Consommation.Ligne.CurrentItem != null)
                CurrentItem.Consommation.AllerSurLigne(CurrentItem.Mutage.Id);
        }

        /// <summary>
        /// Runs the business save after the framework save.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
            // Nothing is sent when the framework save failed; the flag is set below to whether
            // every merged result succeeds.
            if (!e.Success)
                return;
            // Container ids are resolved from the selected content ids before the mutage is sent.
            // The result object collects every later outcome so that a single check reports them
            // all.
            BusinessResult<ContenuListe> brContenant = ObtenirContenantAssocieContenu();
            // The updating entity is sent, and the saved mutage returned by the service is used
            // for the navigation list and the copied-back values.
            BusinessResult<Mutage> result = Lanlavik.ServiceModel.ServiceProviderHelper<IMutageService>.Instance.SauverMutage(CurrentItem.UpdatingEntity.Mutage);
            brContenant.Merge(result);
            if (result.IsSuccess && result.Value != null) {
                //On met à jour le commentaire du Mutage
                result.Value.Commentaire = CurrentItem.Commentaire;

                // A new mutage is appended to the navigation list, and a modified one replaces its
                // entry; an unchanged item leaves the list as it is.
                if (CurrentItem.IsAdded) {
                    Manager.AjouterElement(DonnerEntiteNavigation(result.Value));
                }
                else if (CurrentItem.IsModified) {
                    Manager.ModifierElement(DonnerEntiteNavigation(result.Value));
                }
                // The piece number, stock movement id and system date come from the server and are
                // written back without going through the editing path.
                CurrentItem.Mutage.SetValueWithoutEdit(MutageView.NrPieceProperty, (int?)result.Value.NrPiece);
                CurrentItem.Mutage.SetValueWithoutEdit(MutageView.MvtStockIdProperty, result.Value.MvtStockId);
                CurrentItem.Mutage.SetValueWithoutEdit(MutageView.DtSystemeProperty, (DateTime?)result.Value.DtSysteme);
                // The flag is cleared only when the comment save succeeds, so a failed comment is
                // sent again on the next save.
                if (CommentaireModifie) {
                    BusinessResult brComment = SauverCommentaire(CurrentItem.Commentaire, result.Value.Id);

                    brContenant.Merge(brComment);
                    if (brComment.IsSuccess)
                        CommentaireModifie = false;
                }
                brContenant.Merge(MettreAJourPrixRevient());
            }

            // e.Success becomes false if the container lookup, mutage save, comment save or cost
            // price update failed.
            e.Success = CheckBusinessResult(brContenant);
        }

        /// <summary>
        /// The comment is deleted first and the mutage second; because of short-circuiting, a
        /// failed comment deletion leaves the mutage in place. The list entry is removed only when
        /// both calls succeed.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e) {
            if (CurrentItem != null &&
                            CheckBusinessResult(SupprimerCommentaire(CurrentItem.Mutage.Id)) && CheckBusinessResult(Lanlavik.ServiceModel.ServiceProviderHelper<IMutageService>.Instance.SupprimerMutageParId(CurrentItem.Mutage.Id))) {
                Manager.SupprimerElementCourant();
            }
        }

        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
            // The navigation outcome is the outcome of the full load, including contents of the
            // day and comment.
            e.Sucess = ChargerMutageParId(e.Entity.Id);
        }

        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
            // Marks as selected the navigation entry whose id equals the mutage currently shown.
            e.Selection = e.Entity.Id.IsEqual(CurrentItem.Mutage.Id);
        }

        /// <summary>
        /// Lors du changement du commentaire l'on modifie le flag ( commentaireModifie ) afin de le sauvegarder. 
        /// </summary>
        void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MutageUI, MutageUIView, string> e) {
            // Any change to the comment text marks it for saving in Manager_SaveExecuted.
            CommentaireModifie = true;
        }

        /// <summary>
        /// Describes where mutage comments live, as a schema, a table, a key column and a comment
        /// column. Save, delete and load all use it, so the three calls address the same row, keyed
        /// by the mutage id under MutageId.
        /// </summary>
        public static CommentaireContexteUI InitialiserCommentaireContexte() {
            return new CommentaireContexteUI
                       {
                           NomChampCle = "MutageId",
                           NomChampCommentaire = "Commentaire",
                           NomTable = "MutageCommentaire",
                           SchemaBDD = "GCGestCom"
                       };
        }

        /// <summary>
        /// Sends one value, the comment text under the comment column name, for the row keyed by
        /// mvtId. The memory stream is disposed when the call returns, so the service must have
        /// read it by then.
        /// </summary>
        private BusinessResult SauverCommentaire(string commentaire, Guid mvtId) {
            BusinessResult br = new BusinessResult();
            using (var stream = new System.IO.MemoryStream()) {
                var parametre = new Lanlavik.CFGIP.Common.StreamingSQL.Commentaires();
                var context = InitialiserCommentaireContexte();

                parametre.ValeursCommentaires.Add(context.NomChampCommentaire, commentaire);
                var streamParam = CreerCommentaireStreamParameter(parametre, stream, context, mvtId);
                ResponseBase response = Lanlavik.ServiceModel.ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(streamParam);

                br.Merge(response.Br);
                // The error is reported here and the result is still returned, so the caller can
                // merge it into its own outcome.
                CheckBusinessResult(br);
                //stream passe dans le service
            }
            return br;
        }

        /// <summary>
        /// Deletion sends an empty comment set; only the key dictionary identifies the row.
        /// </summary>
        private BusinessResult SupprimerCommentaire(Guid mvtId) {
            BusinessResult br = new BusinessResult();
            using (var stream = new System.IO.MemoryStream()) {
                var parametre = new Lanlavik.CFGIP.Common.StreamingSQL.Commentaires();
                var context = InitialiserCommentaireContexte();
                var streamParam = CreerCommentaireStreamParameter(parametre, stream, context, mvtId);
                ResponseBase response = Lanlavik.ServiceModel.ServiceProviderHelper<ICommentaireStreamingService>.Instance.SupprimerCommentaire(streamParam);

                br.Merge(response.Br);
                CheckBusinessResult(br);
                //stream passe dans le service
            }
            return br;
        }

        /// <summary>
        /// Serializes the comment set into the given stream with DataContractSerializer and wraps
        /// it with the table, schema and key value. The caller owns the stream and disposes it
        /// after the service call.
        /// </summary>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Lanlavik.CFGIP.Common.StreamingSQL.Commentaires commentaires,
                                                                                       System.IO.MemoryStream stream, CommentaireContexteUI contexte,
                                                                                       Guid mvtId) {
            var dataContractSerializer = new System.Runtime.Serialization.DataContractSerializer(typeof(Lanlavik.CFGIP.Common.StreamingSQL.Commentaires));
            dataContractSerializer.WriteObject(stream, commentaires);
            // The stream is rewound after writing; otherwise the service would start reading at
            // the end and receive nothing.
            stream.Position = 0;
            var parameter = new CommentaireStreamParameters {
                IdentifiantsDescriptions = new Dictionary<string, object> {
                    {contexte.NomChampCle,mvtId}
                },
                NomTable = contexte.NomTable,
                SchemaBdd = contexte.SchemaBDD,
                InStream = stream
            };
            return parameter;
        }

        /// <summary>
        /// Loads the comment of the current mutage into the screen; when no comment is found the
        /// property is not touched.
        /// </summary>
        private BusinessResult ChargerCommentaire() {
            BusinessResult<string> br = ChargerCommentaire(CurrentItem.Mutage.Id);

            if (CheckBusinessResult(br))
                if (br.Value != null) {
                    CurrentItem.SetValueWithoutEdit(MutageUIView.CommentaireProperty, br.Value);
                }
            return br;
        }

        /// <summary>
        /// Fetches the comment of one mutage. Value stays null when the service fails, returns no
        /// values, or returns an empty text.
        /// </summary>
        internal BusinessResult<string> ChargerCommentaire(Guid mvtId) {
            BusinessResult<string> result = new BusinessResult<string>();
            using (var stream = new System.IO.MemoryStream()) {
                var parametre = new Lanlavik.CFGIP.Common.StreamingSQL.Commentaires();
                var context = InitialiserCommentaireContexte();
                // The comment column is listed with an empty value in the request, unlike the
                // delete request, which sends no column.
                parametre.ValeursCommentaires.Add(context.NomChampCommentaire, "");
                var streamParam = CreerCommentaireStreamParameter(parametre, stream, context, mvtId);
                
                using (StreamResponse response = Lanlavik.ServiceModel.ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(streamParam)) {
                    // The response stream is read inside the using block, before the response and
                    // its stream are disposed.
                    Lanlavik.CFGIP.Common.StreamingSQL.CommentairesResponse reponse = CommentairesStreamingHelper.LireReponse(response.Stream);
                    result.Merge(response.Br);
                    if (CheckBusinessResult(result)) {
                        if (reponse.ValeursCommentaires.Count > 0 && !reponse.ValeursCommentaires[context.NomChampCommentaire].IsNullOrEmpty())
                            result.Value = reponse.ValeursCommentaires[context.NomChampCommentaire];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the navigation list entry from the saved mutage. The label is the comment cut to
        /// its first 50 characters: an 80-character comment keeps characters 0 to 49, and a null or
        /// short comment is used as is.
        /// </summary>
        private static EnteteMvtListe DonnerEntiteNavigation(Mutage mutage) {

            EnteteMvtListe entiteNavigation = new EnteteMvtListe { Dt = mutage.Dt, Id = mutage.Id, NrPiece = mutage.NrPiece };
            string str = mutage.Commentaire;
            if (!String.IsNullOrEmpty(str) && str.Length > 50)
                str = str.Substring(0, 50);
            entiteNavigation.Libelle = str;

            return entiteNavigation;
        }

        /// <summary>
        /// Rebuilds the whole screen item from a stored mutage. It returns false, and
        /// CalculerMutage is skipped, when any merged step fails.
        /// </summary>
        private bool ChargerMutageParId(Guid mutageId) {
            BusinessResult<Mutage> result = Lanlavik.ServiceModel.ServiceProviderHelper<IMutageService>.Instance.ChargerMutageParId(mutageId);
            if (result.IsSuccess && result.Value != null) {
                //On charge le mutage et le prix de revient associé.
                var entity = result.Value;
                var view = new MutageUI { Mutage = entity };
                var consommation = new NomencConsoLigne();
                //On appele la methode initialiser
                view.Consommation = MutageRules.InitialiserEntiteConsommation(entity.SocieteId, entity.DepotId);
                view.Consommation.Ligne.Add(consommation);
                // The line takes the mutage's Id, which is what
                // NomencConsoLigneViewInstance_Validating compares to find the mutage to update.
                consommation.Id = view.Mutage.Id;
                consommation.ProduitId = entity.ProduitFabrique.Id;
                consommation.CondiId = entity.ProduitFabrique.CondiId;
                // The line quantity is the total mutated volume; for example, 950 of must and 50
                // of alcohol give 1000.0.
                consommation.Qt = Convert.ToDouble((entity.VolumeAlcoolUtilise + entity.VolumeMout));

                consommation.NomencId = entity.NomenclatureId;
                consommation.ClientId = entity.ClientId;


                // Each stored supply becomes a nomenclature supply line. Pmpa is copied only when
                // present, so otherwise the line keeps its default.
                foreach (MutageFourniture mutageFourniture in entity.Fournitures) {
                    var nomencConso = new NomencConsoFourniture();
                    consommation.Fourniture.Add(nomencConso);
                    nomencConso.DepotId = mutageFourniture.DepotId;
                    nomencConso.Id = mutageFourniture.Id;
                    nomencConso.ProduitId = mutageFourniture.ProduitId;
                    nomencConso.Qt = mutageFourniture.Qt;
                    nomencConso.UniteStockId = mutageFourniture.UniteStockId;
                    nomencConso.QtDispo = mutageFourniture.QtDispo;
                    nomencConso.LotId = mutageFourniture.LotId;
                    nomencConso.FournisseurId = mutageFourniture.FournisseurId;

                    if (mutageFourniture.Pmpa.HasValue)
                        nomencConso.Pmpa = mutageFourniture.Pmpa.Value;
                }

                //Chargement du cache
                var requeteCache = new ProduitRequetesCache();
                // The product cache is filled from the loaded mutage before the item becomes
                // current, and any cache error is merged into the load result.
                MutageRules.AjouterRequeteCache(result.Value, requeteCache);
                BusinessResult b;
                ProduitDataProvider.ChargerCache(requeteCache, out b);
                result.Merge(b);

                // The new item is made current first, because the content and comment steps below
                // read CurrentItem and CurrentEntity.
                Manager.MoveCurrentTo(view);
                result.Merge(ObtenirContenuDuJourAPartirContenant());
                //On va chercher le commentaire associé
                result.Merge(ChargerCommentaire());
            }
            bool b1 = CheckBusinessResult(result);
            if (b1) {
                // Mutage figures are recomputed only after a fully successful load.
                CurrentItem.Mutage.CalculerMutage();
            }
            return b1;
        }

        /// <summary>
        /// For the must, alcohol and manufactured-article containers, looks up the contents on the
        /// mutage date and keeps the first content's id. Each lookup runs only if the previous
        /// container is set and its lookup succeeded. For example, no must container means none of
        /// the three ids is filled.
        /// </summary>
        private BusinessResult<ContenuListe> ObtenirContenuDuJourAPartirContenant() {
            var brDernierContenu = new BusinessResult<ContenuListe>();

            if (!CurrentEntity.Mutage.ContenantMoutId.IsNullOrEmpty()) {
                // Container ids are read from CurrentEntity, but the content ids are written to
                // CurrentItem.Mutage.
                var containKey = EntityKey.Create(new ContenusDuJour { ContenantId = CurrentEntity.Mutage.ContenantMoutId.Value, Date = CurrentItem.Mutage.Dt.Value });
                BusinessResult br;
                var contenusDuJourMout = InstanceFor<ContenusDuJourUIService>(ContenusDuJourUIService.DefaultDescription).DonnerElement(containKey, out br);
                brDernierContenu.Merge(br);
                if (br.IsSuccess && contenusDuJourMout != null) {
                    //On charge le dernier contenu lié au contenant d'étape correspondant à la  date du mutage
                    CurrentItem.Mutage.ContenuMoutId = contenusDuJourMout.ListeContenusDuJour.First().Id;
                    if (!CurrentEntity.Mutage.ContenantAlcoolUtiliseId.IsNullOrEmpty()) {
                        var containKey2 = EntityKey.Create(new ContenusDuJour { ContenantId = CurrentEntity.Mutage.ContenantAlcoolUtiliseId.Value, Date = CurrentItem.Mutage.Dt.Value });
                        BusinessResult br2;
                        var contenusDuJourAlcool = InstanceFor<ContenusDuJourUIService>(ContenusDuJourUIService.DefaultDescription).DonnerElement(containKey2, out br2);
                        brDernierContenu.Merge(br2);
                        if (br2.IsSuccess && contenusDuJourAlcool != null) {
                            //On charge le dernier contenu lié au contenant d'étape correspondant à la  date du mutage
                            CurrentItem.Mutage.ContenuAlcoolUtiliseId = contenusDuJourAlcool.ListeContenusDuJour.First().Id;

                            if (!CurrentEntity.Mutage.ContenantArticleFabriqueId.IsNullOrEmpty()) {
                                var containKey3 = EntityKey.Create(new ContenusDuJour { ContenantId = CurrentEntity.Mutage.ContenantArticleFabriqueId.Value, Date = CurrentItem.Mutage.Dt.Value });
                                BusinessResult br3;
                                var contenusDuJourArticle = InstanceFor<ContenusDuJourUIService>(ContenusDuJourUIService.DefaultDescription).DonnerElement(containKey3, out br3);
                                brDernierContenu.Merge(br3);
                                if (br3.IsSuccess && contenusDuJourArticle != null) {
                                    //On charge le dernier contenu lié au contenant d'étape correspondant à la  date du mutage
                                    CurrentItem.Mutage.ContenuArticleFabriqueId = contenusDuJourArticle.ListeContenusDuJour.First().Id;
                                }
                            }
                        }
                    }
                }
            }
            return brDernierContenu;
        }

        /// <summary>
        /// Performs the reverse of the lookup above, turning each selected content id back into its
        /// container id, in the same must, alcohol, article cascade.
        /// </summary>
        private BusinessResult<ContenuListe> ObtenirContenantAssocieContenu() {
            var brContenant = new BusinessResult<ContenuListe>();

            if (!CurrentItem.Mutage.ContenuMoutId.IsNullOrEmpty()) {
                var br = InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription).DonnerElement(CurrentItem.Mutage.ContenuMoutId.Value);
                brContenant.Merge(br);
                // The check uses the accumulated result, so an earlier failure stops every later
                // step.
                if (brContenant.IsSuccess && br.Value != null && !br.Value.ContenantId.IsNullOrEmpty()) {
                    CurrentItem.Mutage.SetValueWithoutEdit(MutageView.ContenantMoutIdProperty, br.Value.ContenantId);
                    if (!CurrentItem.Mutage.ContenuAlcoolUtiliseId.IsNullOrEmpty()) {
                        var br2 = InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription).DonnerElement(CurrentItem.Mutage.ContenuAlcoolUtiliseId.Value);
                        brContenant.Merge(br2);
                        if (brContenant.IsSuccess && br2.Value != null && !br2.Value.ContenantId.IsNullOrEmpty()) {
                            CurrentItem.Mutage.SetValueWithoutEdit(MutageView.ContenantAlcoolUtiliseIdProperty, br2.Value.ContenantId);
                            if (!CurrentItem.Mutage.ContenuArticleFabriqueId.IsNullOrEmpty()) {
                                var br3 = InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription).DonnerElement(CurrentItem.Mutage.ContenuArticleFabriqueId.Value);
                                brContenant.Merge(br3);
                                if (brContenant.IsSuccess && br3.Value != null && !br3.Value.ContenantId.IsNullOrEmpty()) {
                                    CurrentItem.Mutage.SetValueWithoutEdit(MutageView.ContenantArticleFabriqueIdProperty, br3.Value.ContenantId);
                                }
                            }
                        }
                    }
                }
            }
            return brContenant;
        }

        /// <summary>
        /// Méthode de copie d'une ligne provenant de la nomenclature dans une ligne du tableau des fournitures du mutage
        /// </summary>
        /// <param name="fourniture">Ligne de nomenclature</param>
        private static void AlimenterMutageFourniture(NomencConsoFournitureView fourniture, MutageView mutageAValider) {
            if (fourniture.Produit == null)
                return;
            var mutageFourniture = mutageAValider.Fournitures.Add();
            mutageFourniture.BeginEdit();
            if (!mutageFourniture.ProduitId.IsEqual(fourniture.ProduitId)) {
                mutageFourniture.ProduitId = fourniture.ProduitId;
            }
            if (mutageFourniture.Qt != fourniture.Qt) {
                mutageFourniture.Qt = fourniture.Qt;
            }
            if (mutageFourniture.Pmpa != fourniture.Pmpa) {
                mutageFourniture.Pmpa = fourniture.Pmpa;
            }
            if (mutageFourniture.QtDispo != fourniture.QtDispo) {
                mutageFourniture.QtDispo = fourniture.QtDispo;
            }
            //peut valoir nullable : attention!
            mutageFourniture.UniteStockId = fourniture.UniteStockId;
            if (!mutageFourniture.LotId.IsEqual(fourniture.LotId)) {
                mutageFourniture.LotId = fourniture.LotId;
            }
            if (!mutageFourniture.Id.IsEqual(fourniture.Id)) {
                mutageFourniture.Id = fourniture.Id;
            }
            if (!mutageFourniture.FournisseurId.IsEqual(fourniture.FournisseurId)) {
                mutageFourniture.FournisseurId = fourniture.FournisseurId;
            }

            if (!mutageFourniture.DepotId.IsEqual(fourniture.DepotId)) {
                mutageFourniture.DepotId = fourniture.DepotId;
            }

            if (!mutageFourniture.EmplacementId.IsEqual(fourniture.EmplacementId)) {
                mutageFourniture.EmplacementId = fourniture.EmplacementId;
            }
            mutageFourniture.EndEdit();
        }

        /// <summary>
        /// Pushes the computed cost price of the manufactured article to the price service. This
        /// happens only when stock parameters are loaded, stock valuation is on and fabrication is
        /// valued at cost price; otherwise an empty result is returned.
        /// </summary>
        private BusinessResult MettreAJourPrixRevient() {
            var result = new BusinessResult();
            //si le stock est valorisé et la fabrication valorisée au prix de revient
            if (this.ParamStock != null && this.ParamStock.ValorisationStock == true && this.ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PrixRevient) {
                var prixRevient = CurrentItem.Mutage.PrixRevientArticleFabrique;

                result = PrixRevientUIService.MettreAJourPrixRevient(CurrentItem.Mutage.ProduitFabrique.Id, (double)prixRevient);
            }
            return result;
        }
        #endregion

        #region Droits

        /// <summary>
        /// Each rights code of this screen maps to the matching mutage stock-movement feature
        /// identifier for consultation, creation, modification, deletion and printing.
        /// </summary>
        public override string CodeFonctionnaliteConsultation {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockMutageConsultation; }
        }

        public override string CodeFonctionnaliteCreation {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockMutageCreation; }
        }

        public override string CodeFonctionnaliteModification {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockMutageModification; }
        }

        public override string CodeFonctionnaliteSuppression {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockMutageSuppression; }
        }

        public override string CodeFonctionnaliteedition {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockMutageEdition; }
        }

        #endregion

        public Guid CurrentItemDepotId {
            // Guid.Empty stands for no current item; the same holds for CurrentItemSocieteId
            // below.
            get { return CurrentItem != null ? CurrentItem.Mutage.DepotId : Guid.Empty; }
        }

        public Guid CurrentItemSocieteId {
            get { return CurrentItem != null ? CurrentItem.Mutage.SocieteId : Guid.Empty; }
        }

        public override int NrPieceSaisieMetier {
            // Returns 0 when the current item has no mutage, otherwise its piece number.
            get { return CurrentItem.Mutage == null ? 0 : CurrentItem.Mutage.NrPiece.Value; }
        }

        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier {
            get { return StockCst.IEnteteMvtSaisie.Mutage; }
        }

        public string DeviseCourante
        {
            get
            {
                BusinessResult br;
                // The currency is requested from the service on every read and is not cached; only
                // its symbol is returned.
                string result = InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription).DonnerDeviseCourante(out br).Symbole;
                CheckBusinessResult(br);
                return result;
            }
        }

        private StockDataProvider StockDataProvider {
            // Both provider properties resolve the instance again through InstanceFor on every
            // read.
            get { return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
        }

        public ProduitDataProvider ProduitDataProvider {
            get { return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Paramétres du stock
        /// </summary>
        public ParamStock ParamStock {
            get {
                // Loaded on first read only. If the service returns null, the field stays null and
                // the next read tries again.
                if (_paramStock == null) {
                    BusinessResult result;
                    _paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out result);
                    CheckBusinessResult(result);
                }
                return _paramStock;
            }
        }

        #region Propriétés ajoutées

        /// <summary>
        /// Texte du bouton "Cuvée" : peut contenir le mot "Cuvée" ou "Tirage", suivant le paramètre "Notion".
        /// </summary>
        public string LibelleCuvee { get; set; }

        public static Visibility ContenuVisibilite
        {
            get
            {
                // Contents are shown when the application is the cellar software or the folder has
                // an active ERP module, as decided by ApplicationRules.EstCuveOuERP.
                return ApplicationRules.EstCuveOuERP(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                                                     UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                        ? Visibility.Visible
                        : Visibility.Collapsed;
            }
        }

        public static Visibility ContenantVisibilite
        {
            get
            {
                // Containers are shown when EstGCSeule holds for the negated cellar-software flag
                // and the ERP flag. Both visibilities are static and re-read the default contexts
                // on each access.
                return ApplicationRules.EstGCSeule(!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                                                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                        ? Visibility.Visible
                        : Visibility.Collapsed;
            }
        }

        #endregion

        #region Commentaire

        /// <summary>
        /// Booléen indiquant que le commentaire a été modifié et doit être sauvegardé.
        /// </summary>
        public bool CommentaireModifie { get; set; }

        #endregion

        #region Nomenclature

        /// <summary>
        /// Retourne la reférence à la <see cref="NomencConsoView"/> associée à la saisie de mvts de stock.
        /// </summary>
        /// <value>La vue sur la nomenclature.</value>
        public NomencConsoView NomencConsoView {
            // The nomenclature view is the consumption of the current item, or null when there is
            // none.
            get { return CurrentItem == null ? null : CurrentItem.Consommation; }
        }

        /// <summary>
        /// Indique si la nomenclature remplie par cet module est en mode post-stockage.
        /// </summary>
        /// <value><c>true</c> si mode post-stockage; sinon, <c>false</c>.</value>
        public bool ModeAffichageCondi {
            // This module never fills the nomenclature in post-storage mode.
            get { return false; }
        }

        /// <summary>
        /// Holds whether the synthesis panel is expanded; the constructor sets it to false.
        /// </summary>
        private bool _syntheseExpanded;

        public bool SyntheseExpanded {
            get { return _syntheseExpanded; }
            set { _syntheseExpanded = value; }
        }

        public string MsgSuppressionNomenclature {
            // Returns a resource key for the confirmation message, not the message text itself.
            get { return "GestionCom.Stock.SaisieMutageForm.ConfirmSupprNomenclature"; }
        }

        #endregion
    }

}
