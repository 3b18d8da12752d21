/*
 * Handles the event wiring, loading and saving of a bottling-style stock entry whose view holds a
 * header-and-details part (MiseBt) and a consumption part (Consommation) that share line Ids.
 * Loading goes through ChargerUneMiseBt: the service returns the entity, tier, stock and product
 * caches are filled, and only then is CurrentEntity set so edit rights can be derived from it.
 * While editing, paired handlers keep the current consumption line and the current detail line
 * aligned by Id, push company and depot changes to the consumption, and copy client, nomenclature
 * and supplies back onto the detail line. On save, a date check and an optional cellar sync check
 * come before SauverMiseBt, and the follow-up notifications run only when the save succeeded.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Cadran;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Windows;
using Lanlavik.GC.Common.Parametrage;
using Lanlavik.GC.ComptaMat.Client.Contexte;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.UIContracts;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Dialogs;
using Lanlavik.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using System.Linq.Expressions;
using Produit = Lanlavik.GC.GestionCom.Produits.Produit;

namespace Lanlavik.GC.GestionCom.Stock {
    using Common = Lanlavik.GC.Common;
    using ProduitUIService = Lanlavik.GC.GestionCom.Produits.ProduitUIService;
    /// <summary>
    /// Module de saisie d'une mise en bouteilles.
    /// </summary>
    public partial class SaisieMisesBtModule :
        SaisieMetierUIItemModule<
            MisesBtUI, MisesBtUIView, EnteteMvtListe,
            EnteteMvtListeNavigationModule>,
        INomencConsoView {

        /// <summary>
        /// Méthode de recherche du produit utilisé parmis les composant de consommation de la mise.
        /// </summary>
        private Guid AlimenterProduitUtilise(Produit produitVrac) {
            // Every lookup result is merged into this one resultBL, and each later test checks
            // that cumulative result, so a violation from an earlier lookup stays in it for all
            // the following supplies.
            var resultBL = new BusinessResult();

            // Walks every supply of every consumption line of MisesBtOrdre and returns the first
            // supply product that has a family, whose family has a VinAlcId, and whose packaging
            // has Loge set to false; if none qualifies, the bulk product's Id is returned, so
            // produitVrac must not be null in that case.
            foreach (NomencConsoLigne item in MisesBtOrdre.Consommation.Ligne) {
                foreach (var itemFourniture in item.Fourniture) {

                    //résultat de la requête du produit
                    var resultBLProduit = this.InstanceFor<ProduitUIService>().DonnerElement(itemFourniture.ProduitId);
                    resultBL.Merge(resultBLProduit);
                    if (CheckBusinessResult(resultBL) && resultBLProduit.Value != null && !GuidHelper.IsNullOrEmpty(resultBLProduit.Value.FamPdtId)) {
                        //résultat de la requête de la famille du produit
                        var resultBLFamilleArticle = this.InstanceFor<FamArtUIService>().DonnerElement((Guid)resultBLProduit.Value.FamPdtId);
                        resultBL.Merge(resultBLFamilleArticle);
                        if (CheckBusinessResult(resultBL) && resultBLFamilleArticle.Value != null && !GuidHelper.IsNullOrEmpty(resultBLFamilleArticle.Value.VinAlcId)) {
                            //résultat de la requête du conditionnement du produit
                            var resultBLCondiProduit = this.InstanceFor<ConditionnementUIService>().DonnerElement(resultBLProduit.Value.CondiProduitId.GetValueOrDefault());
                            resultBL.Merge(resultBLCondiProduit);
                            if (CheckBusinessResult(resultBL) && resultBLCondiProduit.Value != null && !resultBLCondiProduit.Value.Loge) {
                                //on a trouvé le produit utilisé
                                return itemFourniture.ProduitId;
                            }
                        }
                    }
                }
            }
            //C'est le vrac qui est utilisé
            return produitVrac.Id;
        }

        /// <summary>
        /// Positionnement sur la ligne de mise bt correspondant à la ligne de consommation courante.
        /// </summary>
        private void LigneProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<NomencConsoLigneView> e) {
            // Consumption lines and detail lines are paired by Id, so this linear search moves the
            // detail current item to the line whose Id matches the current consumption line; if no
            // Id matches, the detail position is left unchanged.
            if (this.CurrentItem != null) {
                if (this.CurrentItem.Consommation != null
                    && this.CurrentItem.Consommation.Ligne.CurrentPosition >= 0
                    && this.CurrentItem.Consommation.Ligne.CurrentItem != null) {
                    foreach (MisesBtDetailsView item in this.CurrentItem.MiseBt.Details) {
                        if (GuidHelper.IsEqual(item.Id, this.CurrentItem.Consommation.Ligne.CurrentItem.Id)) {
                            this.CurrentItem.MiseBt.Details.MoveCurrentTo(item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Déclenchement de la recherche de la nomenclature lorsque l'on change la ligne de mise bt.
        /// </summary>
        private void DetailsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<MisesBtDetailsView> e) {
            // Reverse pairing of the handler above: when a detail line becomes current, the
            // consumption is positioned on the line with the same Id through AllerSurLigne.
            if (this.CurrentItem != null && this.CurrentItem.MiseBt != null) {
                if (this.CurrentItem.MiseBt.Details.CurrentPosition >= 0 && this.CurrentItem.MiseBt.Details.CurrentItem != null) {
                    this.CurrentItem.Consommation.AllerSurLigne(this.CurrentItem.MiseBt.Details.CurrentItem.Id);
                }
            }
        }

        /// <summary>
        /// Notification de la consommation lorsque le dépôt du produit utilisé change.
        /// </summary>
        private void ProduitUtiliseDepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid> e) {
            // The IsEditing guard limits the notification to changes made during an edit; the
            // depot goes as the fourth argument and Guid.Empty as the first, while the company
            // handler below passes its value as the third.
            if (e.EntityView.IsEditing) {
                this.CurrentItem.Consommation.NotifierDonneeModifiee(
                                                            Guid.Empty,
                                                            NomencConsoEnum.DonneeModifiee.DepotIdChangee,
                                                            null,
                                                            this.CurrentItem.MiseBt.ProduitUtiliseDepotId);
            }
        }

        /// <summary>
        /// Notification de la consommation lorsque l'id de la société change.
        /// </summary>
        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid> e) {
            if (e.EntityView.IsEditing) {
                this.CurrentItem.Consommation.NotifierDonneeModifiee(
                                                            Guid.Empty,
                                                            NomencConsoEnum.DonneeModifiee.SocieteIdChangee,
                                                            e.EntityView.SocieteId);
            }
        }

        /// <summary>
        /// Report du client de la ligne de consommation sur la ligne de mise bt courante.
        /// </summary>
        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e) {
            // The view's Module is cast with as, and the value is copied onto the current detail
            // line only when it differs, so an equal value causes no assignment on the detail
            // line.
            if (e.EntityView.IsEditing && e.EntityView.Module != null
                && (e.EntityView.Module as SaisieMisesBtModule).CurrentItem != null
                && (e.EntityView.Module as SaisieMisesBtModule).CurrentItem.MiseBt.Details.CurrentItem != null
                && !GuidHelper.IsEqual((e.EntityView.Module as SaisieMisesBtModule).CurrentItem.MiseBt.Details.CurrentItem.ClientId, e.EntityView.ClientId)) {
                (e.EntityView.Module as SaisieMisesBtModule).CurrentItem.MiseBt.Details.CurrentItem.ClientId = e.EntityView.ClientId;
            }
        }

        /// <summary>
        /// Report de la nomenclature de la ligne de consommation sur la ligne de mise bt courante.
        /// </summary>
        private void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e) {
            // Same pattern as the client handler: the consumption line's NomencId is written to
            // NomenclatureId on the current detail line only if the module, current item and
            // detail line exist and the values differ.
            if (e.EntityView.IsEditing && e.EntityView.Module != null
                && (e.EntityView.Module as SaisieMisesBtModule).CurrentItem != null
                && (e.EntityView.Module as SaisieMisesBtModule).CurrentItem.MiseBt.Details.CurrentItem != null
                && !GuidHelper.IsEqual((e.EntityView.Module as SaisieMisesBtModule).CurrentItem.MiseBt.Details.CurrentItem.NomenclatureId, e.EntityView.NomencId)) {
                (e.EntityView.Module as SaisieMisesBtModule).CurrentItem.MiseBt.Details.CurrentItem.NomenclatureId = e.EntityView.NomencId;
            }
        }

        /// <summary>
        /// Définition des valeurs par défaut lors de l'initialisation de PropertyDescriptor.
        /// </summary>
        private void MisesBtViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MisesBt, MisesBtView> e) {
            //Valorisation par défaut des droits sur les contenants
            this.ModificationContenantsEtQuantitesRightType = RightType.Edition;
        }

        /// <summary>
        /// Validation de la mise en bouteilles.
        /// </summary>
        private void NomencConsoLigneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView> e) {
            // Runs only for a line in edit mode with no child in error; it rebuilds the supplies
            // of the matching detail line from the consumption line's supplies.
            if (!e.IsChildInError && e.EntityView.IsEditing) {
                MisesBtDetailsView ligne = null;
                // The current detail line is used directly when its Id matches the validated line;
                // otherwise the details of this module's CurrentItem are scanned for the same Id.
                if (((SaisieMisesBtModule)e.EntityView.Module).CurrentItem.MiseBt.Details.CurrentItem != null
                    && GuidHelper.IsEqual(((SaisieMisesBtModule)e.EntityView.Module).CurrentItem.MiseBt.Details.CurrentItem.Id, e.EntityView.Id)) {
                    ligne = ((SaisieMisesBtModule)e.EntityView.Module).CurrentItem.MiseBt.Details.CurrentItem;
                }
                else {
                    foreach (MisesBtDetailsView item in this.CurrentItem.MiseBt.Details) {
                        if (GuidHelper.IsEqual(item.Id, e.EntityView.Id)) {
                            ligne = item;
                            break;
                        }
                    }
                }

                // If no detail line matches, nothing is copied.
                if (ligne != null) {
                    // Existing supplies are cleared before copying, so the detail line ends with
                    // exactly the copied set instead of accumulating duplicates on each
                    // validation.
                    if (ligne.Fournitures.Count > 0)
                        ligne.Fournitures.Clear();
                    foreach (NomencConsoFournitureView item in e.EntityView.Fourniture) {
                        // Supplies without a Produit are skipped: a consumption line with three
                        // supplies, one of them with Produit null, gives the detail line two
                        // supplies.
                        if (item.Produit != null) {
                            MisesBtFournituresView newFourn = ligne.Fournitures.Add();
                            // Each field is set inside BeginEdit/EndEdit and only when it differs
                            // from the new row's value, except UniteStockId, which is always
                            // assigned.
                            newFourn.BeginEdit();
                            if (!GuidHelper.IsEqual(newFourn.ProduitId, item.ProduitId))
                                newFourn.ProduitId = item.ProduitId;
                            if (newFourn.Qt != item.Qt)
                                newFourn.Qt = item.Qt;
                            if (newFourn.Pmpa != item.Pmpa)
                                newFourn.Pmpa = item.Pmpa;
                            if (newFourn.QtDispo != item.QtDispo)
                                newFourn.QtDispo = item.QtDispo;
                            newFourn.UniteStockId = item.UniteStockId;
                            if (!GuidHelper.IsEqual(newFourn.LotId, item.LotId))
                                newFourn.LotId = item.LotId;
                            // The supply Id is carried over too, so each detail supply keeps the
                            // same Id as its consumption supply.
                            if (!GuidHelper.IsEqual(newFourn.Id, item.Id))
                                newFourn.Id = item.Id;
                            if (!GuidHelper.IsEqual(newFourn.FournisseurId, item.FournisseurId))
                                newFourn.FournisseurId = item.FournisseurId;
                            if (!GuidHelper.IsEqual(newFourn.DepotId, item.DepotId))
                                newFourn.DepotId = item.DepotId;
                            if (!GuidHelper.IsEqual(newFourn.EmplacementId, item.EmplacementId))
                                newFourn.EmplacementId = item.EmplacementId;
                            newFourn.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permet de choisir si le needSelection du module de navigation de la saisie de mise en bouteilles doit afficher la mise en cours.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, Common.NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
            // Only a match with the loaded record sets Selection to true; for other rows
            // e.Selection is left as the caller set it.
            if (e.Entity.Id.Equals(this.CurrentItem.MiseBt.Id))
                e.Selection = true;
        }

        /// <summary>
        /// Evènement lorsque le module de navigation de la saisie de mise en bouteilles change de valeur.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, Common.NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
            // The load result becomes the navigation success flag; edit rights are recomputed only
            // when the load succeeded.
            e.Sucess = ChargerUneMiseBt(e.Entity.Id);
            if (e.Sucess)
                ModificationContenantsEtQuantitesRightType = MisesBtRules.EstSaisieModifiable
                    (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                     UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif,
                     CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve);
            // The order and intervention references are cleared after every navigation, whether or
            // not the load succeeded.
            if (MisesBtIntervention != null)
                MisesBtIntervention = null;
            if (MisesBtOrdre != null)
                MisesBtOrdre = null;
        }

        /// <summary>
        /// Méthode pour charger une mise en bouteilles à partir de son identifiant.
        /// </summary>
        /// <param name="misesBtId">Identifiant de la mise en bouteilles.</param>
        public void OuvrirMisesBtParId(Guid misesBtId) {
            // The boolean result of the load is ignored here.
            ChargerUneMiseBt(misesBtId);
        }

        /// <summary>
        /// Méthode de chargement de la mise en bouteille sélectionné.
        /// </summary>
        /// <param name="MisesBtId">Identifiant de la mise en bouteille.</param>
        /// <returns>RetourLogique.</returns>
        private bool ChargerUneMiseBt(Guid MisesBtId) {
            // The service returns the entity plus, through out parameters, the container contents
            // list and a business result; the entity is converted to the UI form before the result
            // is checked.
            var uiEntity = TransfererEntiteVersUIEntite(ServiceProviderHelper<IMisesBtService>.Instance.ChargerParId(MisesBtId, out var listeContenus, out var resultBl));
            // On violations the result goes to ThrowBusinessResult; if that returns, the method
            // still returns whether uiEntity is non-null.
            if (resultBl.HasViolations()) {
                ThrowBusinessResult(resultBl);
            }
            else if (uiEntity != null) {
                // Alimentation des caches
                TiersRequetesCache tiersCache = new TiersRequetesCache();
                StockRequetesCache stockCache = new StockRequetesCache();
                ProduitRequetesCache produitCache = new ProduitRequetesCache();
                // The rules register on the three caches the tier, stock and product queries the
                // record needs, so the providers can load them in one pass each before the view is
                // shown.
                MisesBtRules.AjouterRequeteCache(uiEntity.MiseBt, tiersCache, stockCache, produitCache);


                BusinessResult resultBLCaches = new BusinessResult();

                // The three cache loads run first and their results are merged so that
                // ThrowBusinessResult sees all failures together.
                this.TiersDataProvider.ChargerCache(tiersCache, out BusinessResult resultBLTierCache);
                this.StockDataProvider.ChargerCache(stockCache, out BusinessResult resultBLStockCache);
                this.ProduitDataProvider.ChargerCache(produitCache, out BusinessResult resultBLProduitCache);
                resultBLCaches.Merge(resultBLTierCache);
                resultBLCaches.Merge(resultBLStockCache);
                resultBLCaches.Merge(resultBLProduitCache);
                ThrowBusinessResult(resultBLCaches);

                // Permet d'afficher le contenant en libellé qui sert à la mise en bt
                if (listeContenus != null) {
                    InstanceFor<ListeContenusUIService>().AjouterContenusListesAuCacheSaisie(listeContenus, out BusinessResult resultBL);
                    resultBLCaches.Merge(resultBL);
                }
                else {
                    // Without a contents list, each container Id is looked up in the day's
                    // contents for the record's date Dt, and the first contents Id found is added;
                    // containers with no entry or a failed lookup add nothing.
                    foreach (var contenantId in uiEntity.MiseBt.ListeContenantId) {
                        var entityKeyContenusDuJour = EntityKey.Create(new ContenusDuJour { ContenantId = contenantId, Date = uiEntity.MiseBt.Dt });
                        var contenusDuJour = InstanceFor<ContenusDuJourUIService>().DonnerElement(entityKeyContenusDuJour, out var resultBL);
                        if (CheckBusinessResult(resultBL)) {
                            if (contenusDuJour != null && contenusDuJour.ListeContenusDuJour.Any()) {
                                uiEntity.MiseBt.ListeContenuId.Add(contenusDuJour.ListeContenusDuJour[0].Id);
                            }
                        }
                    }
                }

                // CurrentEntity must be assigned before the rights are computed, because
                // EstSaisieModifiable reads CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve.
                this.CurrentEntity = uiEntity;

                // Edit rights depend on three flags: the application cellar flag, the ERP module
                // flag of the folder, and whether this record is synchronised with the cellar.
                ModificationContenantsEtQuantitesRightType = MisesBtRules.EstSaisieModifiable
                    (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                     UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif,
                     CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve);

                // A new sub-module is created on every load and filled from the record's Addition
                // part and its date.
                this.Submodule = UIModuleFactory.CreateModule<SaisieMisesBtAdditionEffervescentModule>();
                this.Submodule.LoadFrom(uiEntity.Addition, uiEntity.MiseBt.Dt);

                // Takes the product of the first content with a positive initial quantity in a
                // bulk container: contents (0, bulk, A) and (120, bulk, B) give B; with no
                // contents list or no match the value is null.
                CurrentItem.MiseBt.ProduitCuverieObtenuId = listeContenus?.FirstOrDefault(x => x.QuantiteInitiale > decimal.Zero && x.ContenantListe.TypeContenant == TypeContenantEnum.Vrac)?.ProduitId;
            }
            return uiEntity != null;
        }

        /// <summary>
        /// Transformation de l'Entité MisesBt en EnteteMvtListe.
        /// </summary>
        private static EnteteMvtListe MisesBtVersListeNavigationTransformation(MisesBt miseATransformer) {
            // Builds the navigation row from Id, date and piece number; the label is the comment
            // cut to 50 characters.
            EnteteMvtListe miseBtListe = new EnteteMvtListe();
            miseBtListe.Id = miseATransformer.Id;
            miseBtListe.Dt = miseATransformer.Dt;
            miseBtListe.NrPiece = miseATransformer.NrPiece;
            // An 80-character comment becomes its first 50 characters; a comment of 50 characters
            // or fewer, empty or null is copied as is.
            if (!EnumerableHelper.IsNullOrEmpty(miseATransformer.Commentaire) && miseATransformer.Commentaire.Length > 50)
                miseBtListe.Libelle = miseATransformer.Commentaire.Substring(0, 50);
            else
                miseBtListe.Libelle = miseATransformer.Commentaire;
            return miseBtListe;
        }

        /// <summary>
        /// Ajout des liaisons de commandes.
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e) {
            // The two module commands are bound with their execute and can-execute handlers, then
            // the common entry bindings are added by CommandBindingSaisieMetier.
            e.CommandBindings.Add(new CommandBinding(FormChoixCondiCommand, FormChoixCondi, FormChoixCondiCanExecute));
            e.CommandBindings.Add(new CommandBinding(HabillageMiseBtCommand, HabillageMiseBt, HabillageMiseBtCanExecute));

            CommandBindingSaisieMetier(e);
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
            // Nothing runs unless the save step reported success.
            if (e.Success) {
                MessageBoxResult resultDateFinTirage = ControlerCoherenceDates(CurrentEntity.MiseBt.DtDebut, CurrentEntity.MiseBt.Dt);
                // A No answer to the date warning cancels the save by setting Success to false.
                if (resultDateFinTirage == MessageBoxResult.No) {
                    e.Success = false;
                    return;
                }
                // Only a Yes, given directly when no warning is needed, leads on; any other result
                // leaves e.Success as it is and skips SauverMiseBt.
                if (resultDateFinTirage == MessageBoxResult.Yes) {

                    // The cellar sync check applies only when both the viticulture application
                    // flag and the ERP module flag are set; its outcome overwrites e.Success
                    // before SauverMiseBt receives e.
                    if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole && UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                        e.Success = ControlerSynchronisationCuverie(CurrentItem);

                    SauverMiseBt(e);

                    // After a successful save the rights are recomputed from the saved record's
                    // sync flag, the order and intervention references are dropped, and the
                    // manufacturing order is notified.
                    if (e.Success) {
                        ModificationContenantsEtQuantitesRightType = MisesBtRules.EstSaisieModifiable
                            (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                             UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif,
                             CurrentEntity.MiseBt.EstMiseSynchroniseeAvecCuve);
                        if (this.MisesBtOrdre != null)
                            this.MisesBtOrdre = null;
                        if (this.MisesBtIntervention != null)
                            this.MisesBtIntervention = null;
                        NotifierOrdreFabrication();

                        // For a newly added record the lists are invalidated and container changes
                        // are notified with false.
                        if (CurrentItem.IsAdded) {
                            InvaliderListes();
                            NotifierModificationsContenants(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Controle de la synchronisation cuverie.
        /// </summary>
        private bool ControlerSynchronisationCuverie(MisesBtUIView misesBtUIView) {
            // A null sync flag or a true flag lets the save go on; only a false flag triggers the
            // service check.
            bool isValide = true;
            if (misesBtUIView.MiseBt.EstMiseSynchroniseeAvecCuve != null) {
                if (misesBtUIView.MiseBt.EstMiseSynchroniseeAvecCuve == false) {
                    // If the service reports that the stock movement is already synchronised with
                    // the cellar, a message is shown and the save is refused; a failed check also
                    // refuses it.
                    var resultBL = ServiceProviderHelper<IMisesBtService>.Instance.EstMvtStockMiseBtSynchroniseCuverie(misesBtUIView.MiseBt.Id);
                    if (CheckBusinessResult(resultBL)) {
                        if (resultBL.Value) {
                            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.MiseAJourGcImpossible"), MessageBoxButton.OK);
                            isValide = false;
                        }
                    }
                    else {
                        isValide = false;
                    }
                }
            }
            return isValide;
        }

        /// <summary>
        /// Controle de la cohérence des dates de debut et fin de tirage.
        /// </summary>
        private static MessageBoxResult ControlerCoherenceDates(DateTime dateDebut, DateTime dateFin) {
            // Dates are compared by day only: a start on day 10 and an end on day 12 pass with Yes
            // and no prompt, while an end on day 13 shows a Yes/No warning whose answer is
            // returned.
            if (DateHelper.IsGreaterThan(dateFin, dateDebut.AddDays(2), DateComparisonType.Date)) {
                return Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DialogBoxDateFinTirageConfirmation", dateFin, dateDebut), MessageBoxButton.YesNo);
            }
            return MessageBoxResult.Yes;
        }

        /// <summary>
        /// Notification de l'ordre de fabrication.
        /// </summary>
        private void NotifierOrdreFabrication() {
            // The notification is sent only when the record is linked to a manufacturing order;
            // the notifier is resolved by its description and receives that order's Id.
            if (!GuidHelper.IsNullOrEmpty(CurrentItem.MiseBt.OrdreFabricationId)) {
                ModificationsOrdreFabricationNotifierEventArgs args = new ModificationsOrdreFabricationNotifierEventArgs();
                args.OrdreFabricationId = (Guid)CurrentItem.MiseBt.OrdreFabricationId;
                this.InstanceFor<UINotifier<ModificationsOrdreFabricationNotifierEventArgs>>(NotifierDescriptions.ModificationOrdreFabricationNotifierDescription).Notify(args);
            }
        }
    }
}
