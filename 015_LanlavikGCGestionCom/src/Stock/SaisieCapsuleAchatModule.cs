/*
 * Handles the entry of capsule purchase receipts: it keeps one current capsule purchase, saves and
 * deletes it through the capsule purchase service, and keeps a navigation list of movement headers
 * in step with it. On a successful save, the piece is stored with the negotiant accounting
 * exercise for its company, depot and date. An added or modified piece is then reloaded and its
 * header line is added to or updated in the list. When stock valuation is on, the cost prices of
 * capsules with a positive quantity are updated next. Choosing a list entry loads the piece by id,
 * and two routed commands clear quantities or pick capsules through a modal list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieCapsuleAchat;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;
    public class SaisieCapsuleAchatModule :
        SaisieMetierUIItemModule<CapsuleAchat, CapsuleAchatView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        /// <summary>
        /// Cached stock parameters, loaded on the first read of ParamStock and reused after that.
        /// </summary>
        private ParamStock _paramStock;
        /// <summary>
        /// Created on the first read of FournisseurDonnee and reused for every exercise lookup.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        /// <summary>
        /// The five feature codes (consultation, creation, modification, edition, deletion) all
        /// come from the capsule receipt stock movement identifiers.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsuleConsultation; }
        }
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsuleCreation; }
        }
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsuleModification; }
        }
        public override string CodeFonctionnaliteedition
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsuleEdition; }
        }
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsuleSuppression; }
        }

        public override int NrPieceSaisieMetier
        {
            get { return CurrentItem.NrPiece.Value; }
        }

        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return StockCst.IEnteteMvtSaisie.CapsuleAchat; }
        }

        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // SocieteId is null when no piece is loaded, so the window state then carries only
                // the window id.
                EtatFenetre etatFenetre = new EtatFenetre { FenetreId = CommonCst.Fenetre.SaisieCapsuleAchat, SocieteId = CurrentItem == null ? (Guid?)null : CurrentItem.SocieteId };
                return etatFenetre;
            }
        }

        /// <summary>
        /// The commands are created once per type and shared by every instance; each module binds
        /// them to its own handlers in Manager_NeedCommandsBinding.
        /// </summary>
        static SaisieCapsuleAchatModule()
        {
            ViderQuantitesCommand = new RoutedCommand("ViderQuantites", typeof(SaisieCapsuleAchatModule));
            OuvrirListeCapsuleCommand = new RoutedCommand("OuvrirListeCapsule", typeof(SaisieCapsuleAchatModule));
        }

        public SaisieCapsuleAchatModule()
            : base(true)
        {
            // Ajout des gestionnaires d'event
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.NeedCommandBindings += Manager_NeedCommandsBinding;

            // The navigation list only shows capsule purchase headers, and its caption joins two
            // resource strings with " - ".
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.CapsuleAchat;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCapsuleAchatForm.TypeCapsules") + " - " + ApplicationResources.Instance.GetString("GestionCom.Stock.StockPiece.Commentaire");
            Manager.OnNavigationChanged += NavigationListeManager_OnNavigationChanged;
            Manager.OnNeedSelection += NavigationListeManager_OnNeedSelection;

            // Handlers are attached first, then a new empty entry is created so the screen opens
            // ready for input.
            Manager.Add();
        }



        /// <summary>
        /// Runs after the manager's save and does nothing when that save failed. The piece is
        /// reloaded and relisted only when it was added or modified; an unchanged piece is saved
        /// but neither reloaded nor relisted. Violations from the save, the reload or the cost
        /// price update are merged into one result and raised together at the end.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                BusinessResult sauvegarderesult;
                // ExoComptaNegociant is computed at this point and is null if its lookup was
                // rejected.
                ServiceProviderHelper<ICapsuleAchatService>.Instance.SauverCapsuleAchat(CurrentEntity, ExoComptaNegociant, out sauvegarderesult);
                if (sauvegarderesult.IsSuccess)
                {
                    BusinessResult chargerAchatResult;
                    // IsAdded and IsModified are read before ChargerCapsuleAchat replaces
                    // CurrentEntity with the reloaded piece.
                    if (CurrentItem.IsAdded)
                    {
                        var capsCharge = ServiceProviderHelper<ICapsuleAchatService>.Instance.ChargerCapsuleAchatParId(CurrentEntity.Id, out chargerAchatResult);
                        ChargerCapsuleAchat(capsCharge);
                        sauvegarderesult.Merge(chargerAchatResult);

                        EnteteMvtListe entityAAjouter = new EnteteMvtListe();
                        AffecterEntiteNavigation(entityAAjouter, CurrentEntity);
                        Manager.AjouterElement(entityAAjouter);
                    }
                    else if (CurrentItem.IsModified)
                    {
                        var capsCharge = ServiceProviderHelper<ICapsuleAchatService>.Instance.ChargerCapsuleAchatParId(CurrentEntity.Id, out chargerAchatResult);
                        ChargerCapsuleAchat(capsCharge);
                        sauvegarderesult.Merge(chargerAchatResult);

                        EnteteMvtListe entityAAjouter = new EnteteMvtListe();
                        AffecterEntiteNavigation(entityAAjouter, CurrentEntity);
                        Manager.ModifierElement(entityAAjouter);
                    }
                }

                // A failed save or reload marks the command as unsuccessful and skips the cost
                // price update.
                if (!sauvegarderesult.IsSuccess)
                {
                    e.Success = false;
                }
                else if (ParamStock != null && ParamStock.ValorisationStock)
                {
                    // Mise à jour du prix de revient des articles

                    List<Lanlavik.GC.GestionCom.Produits.ArticlePrixRevient> produitsAMajPrixRevient = new List<ArticlePrixRevient>();
                    //creation de la liste des articles ayant une quantite superieure a 0
                    foreach (CapsuleAchatDetailView capsDetail in CurrentItem.Details)
                    {
                        // Only lines with a positive quantity update cost prices; for example, a
                        // line with Quantite 0 and PrixUnitaire 12.5 is skipped.
                        if (capsDetail.Quantite > 0)
                        {
                            // The price is sent as text in the current UI culture, so 12.5 becomes
                            // "12,5" under a French culture.
                            produitsAMajPrixRevient.Add(new ArticlePrixRevient { PrixRevient = Convert.ToString(capsDetail.PrixUnitaire, CultureInfo.CurrentUICulture), ProduitId = capsDetail.CapsuleId });
                        }
                    }

                    // appel du service UI
                    sauvegarderesult.Merge(PrixRevientUIService.MettreAJourPrixRevient(produitsAMajPrixRevient));
                }

                if (sauvegarderesult.HasViolations())
                {
                    ThrowBusinessResult(sauvegarderesult);
                }
            }
        }

        /// <summary>
        /// Builds the list label as type label, " - ", NrDaaDsa, " - ", Commentaire. Banal and
        /// reseller capsules share one label, and any other type gets no prefix. For example, a
        /// neutral capsule with NrDaaDsa "123" and comment "x" gives "&lt;neutral label&gt; - 123 -
        /// x".
        /// </summary>
        private static void AffecterEntiteNavigation(EnteteMvtListe entiteARajouter, CapsuleAchat entiteCapsAchat)
        {
            entiteARajouter.Dt = entiteCapsAchat.Dt;
            entiteARajouter.NrPiece = entiteCapsAchat.NrPiece;
            entiteARajouter.Id = entiteCapsAchat.Id;

            string typeCapsule = "";
            switch (entiteCapsAchat.TypeCapsule)
            {
                case ParametreCst.TypeCapsuleEnum.CapsBanal:
                case ParametreCst.TypeCapsuleEnum.CapsRevendeur:
                    typeCapsule = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCapsuleAchatForm.CapsuleBanal")+" - ";
                    break;
                case ParametreCst.TypeCapsuleEnum.CapsPerso:
                    typeCapsule = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCapsuleAchatForm.CapsulePerso")+" - ";
                    break;
                case ParametreCst.TypeCapsuleEnum.CapsNeutre:
                    typeCapsule = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCapsuleAchatForm.CapsuleNeutre")+" - ";
                    break;
            }

            string libelle = typeCapsule + entiteCapsAchat.NrDaaDsa;
            libelle += " - " + entiteCapsAchat.Commentaire;

            // Labels longer than 50 characters are cut to their first 50.
            if (libelle.Length > 50)
            {
                libelle = libelle.Substring(0, 50);
            }
            entiteARajouter.Libelle = libelle;
        }

        /// <summary>
        /// Deletes by CurrentItem.Id. The list entry is removed only after the service succeeds; on
        /// failure the command is marked unsuccessful and the result is raised.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (CurrentEntity != null)
            {
                BusinessResult result;
                ServiceProviderHelper<ICapsuleAchatService>.Instance.SupprimerCapsuleAchatParId(CurrentItem.Id, out result);
                if (!result.IsSuccess)
                {
                    e.Success = false;
                    ThrowBusinessResult(result);
                }
                else
                {
                    Manager.SupprimerElementCourant();
                }
            }
        }

        /// <summary>
        /// A null piece falls back to a fresh entry instead of leaving the previous data on screen.
        /// </summary>
        private void ChargerCapsuleAchat(CapsuleAchat capsuleAchatACharger)
        {
            if (capsuleAchatACharger != null)
            {
                CurrentEntity = capsuleAchatACharger;
            }
            else
            {
                Manager.Add();
            }
        }

        /// <summary>
        /// Returns true only when the service succeeds and returns a piece. A service failure is
        /// reported and gives false, and so does a missing piece.
        /// </summary>
        private Boolean ChargerCapsuleAchatParId(Guid idACharger)
        {
            BusinessResult dataresult;
            var capsuleChargee = ServiceProviderHelper<ICapsuleAchatService>.Instance.ChargerCapsuleAchatParId(idACharger, out dataresult);

            if (!dataresult.IsSuccess)
            {
                ThrowBusinessResult(dataresult);
                return false;
            }

            if (capsuleChargee != null)
            {
                ChargerCapsuleAchat(capsuleChargee);
                return true;
            }
            return false;
        }

        #region Exercice rempli via donnees AcheVente

        // Exercice de la pièce, peut etre pas le meme que celui du referentiel.
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exercice = null;
                // Recomputed on every read with no cache. It needs a current item whose Dt has a
                // value, and returns null when CheckBusinessResult rejects the result.
                BusinessResult<ExoComptaMat> exoResult = ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.SocieteId, CurrentItem.DepotId, CurrentItem.Dt.Value, FournisseurDonnee);

                if (CheckBusinessResult(exoResult))
                {
                    exercice = exoResult.Value;
                }

                return exercice;
            }
        }

        #endregion Exercice rempli via donnees AcheVente


        /// <summary>
        /// Paramètre de la fonctionnalité "Stock"
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                // Loaded once; if the service returns null, the next read tries again.
                if (_paramStock == null)
                {
                    BusinessResult dataresult;
                    _paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out dataresult);
                    // The service result is passed on whether or not the load succeeded.
                    ThrowBusinessResult(dataresult);
                }
                return _paramStock;
            }
        }

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                if (_fournisseurDonnee == null)
                {
                    // The provider is built with this module as its context.
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }

        /// <summary>
        /// Suppression des quantités en détail + maj de l'entête
        /// </summary>
        private void ViderQuantites(object sender, ExecutedRoutedEventArgs e)
        {
            // All quantities are set to 0, but only when at least one is positive. Each line is
            // put into edit mode before its quantity changes, and EndEdit is not called here.
            if (CurrentItem.Details != null && CurrentItem.Details.Count > 0)
            {
                if (CurrentItem.Details.Any(detail => detail.Quantite > 0))
                {
                    foreach (var detail in CurrentItem.Details)
                    {
                        detail.BeginEdit();
                        detail.Quantite = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sélection des capsules à ajouter/retirer du bon
        /// </summary>
        private void OuvrirListeCapsule(object sender, ExecutedRoutedEventArgs e)
        {
            // Commits the line being edited so that its quantity is current before the selection
            // is read.
            if(CurrentItem.Details.CurrentItem != null && CurrentItem.Details.CurrentItem.IsEditing)
            {
                CurrentItem.Details.CurrentItem.EndEdit();
            }

            // Liste des capsules chargées et à jour
            List<Capsule> produitsCharges = CurrentItem.ListeCapsuleEntete;
            // Every detail line goes into the initial list, and only lines with a positive
            // quantity go into the preselection.
            List<Capsule> listeCapsulesInit = new List<Capsule>();
            List<Capsule> listeCapsulesSelect = new List<Capsule>();

            foreach (var capsuleAchatDetail in CurrentItem.Details)
            {
                listeCapsulesInit.Add(capsuleAchatDetail.DetailCapsule);
                if (capsuleAchatDetail.Quantite > 0)
                {
                    listeCapsulesSelect.Add(capsuleAchatDetail.DetailCapsule);
                }
            }
            // Adds detail capsules that are missing from the header list, so the dialog can offer
            // every capsule already on the piece.
            foreach (Capsule capsule in listeCapsulesInit)
            {
                if (!produitsCharges.Exists(caps => caps.Id.IsEqual(capsule.Id)))
                {
                    produitsCharges.Add(capsule);
                }
            }


            List<Capsule> listeSelectionnee;
            // The dialog gets the capsules on offer, the capsules on the piece and the preselected
            // ones, and returns the user's final choice.
            DialogResult dr = CapsuleListeFormProxy.Instance.ShowModal(produitsCharges, listeCapsulesInit, listeCapsulesSelect, out listeSelectionnee);

            // Details change only when the user confirms with OK.
            if (dr == DialogResult.Ok)
            {
                // Suppression des capsules déchargées
                List<CapsuleAchatDetailView> listeCapsulesACharger = new List<CapsuleAchatDetailView>();
                // Lines to drop are collected first and removed afterwards, because removing from
                // Details while enumerating it would break the enumeration.
                foreach (var capsuleAchatDetail in CurrentItem.Details)
                {
                    if (!listeSelectionnee.Exists(produit => produit.Id.IsEqual(capsuleAchatDetail.CapsuleId)))
                    {
                        listeCapsulesACharger.Add(capsuleAchatDetail);
                    }
                }
                foreach (CapsuleAchatDetailView capsuleAchatDetail in listeCapsulesACharger)
                {
                    CurrentItem.Details.Remove(capsuleAchatDetail);
                }

                // Ajout des produits chargés
                foreach (Capsule capsuleListe in listeSelectionnee)
                {
                    // Only capsules not yet on the piece get a new line, so existing quantities
                    // are kept. For example, if A is already present and A and B are chosen, only
                    // B is added.
                    if (!CurrentItem.Details.Any(produit => produit.CapsuleId.IsEqual(capsuleListe.Id)))
                    {
                        // A new line gets only a fresh Guid and the capsule id, and its other
                        // values stay at their defaults.
                        CapsuleAchatDetail capsuleAchatDetail = new CapsuleAchatDetail();
                        capsuleAchatDetail.Id = Guid.NewGuid();
                        capsuleAchatDetail.CapsuleId = capsuleListe.Id;
                        CurrentItem.Details.AddEntity(capsuleAchatDetail);
                        CurrentItem.Details.CurrentItem.EndEdit();
                    }
                }
            }
        }

        #region Préparation des Commands
        #region ViderQuantiteCommand

        public static RoutedCommand ViderQuantitesCommand;

        /// <summary>
        /// CanExecute stays false unless there is a current piece with at least one detail line.
        /// </summary>
        private void ViderQuantitesCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {

            if (CurrentItem != null && CurrentItem.Details != null &&
                CurrentItem.Details.Count > 0)
            {
                e.CanExecute = true;
            }
        }

        #endregion ViderQuantiteCommand

        #region OuvrirListeCapsule

        public static RoutedCommand OuvrirListeCapsuleCommand;

        private void OuvrirListeCapsuleCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Capsule selection is always available.
            e.CanExecute = true;
        }

        #endregion

        /// <summary>
        /// Binds both capsule commands, then adds the common entry bindings.
        /// </summary>
        private void Manager_NeedCommandsBinding(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(ViderQuantitesCommand, ViderQuantites, ViderQuantitesCanExecute));
            e.CommandBindings.Add(new CommandBinding(OuvrirListeCapsuleCommand, OuvrirListeCapsule, OuvrirListeCapsuleCanExecute));

            CommandBindingSaisieMetier(e);
        }
        #endregion Préparation des Commands


        void NavigationListeManager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Success reflects whether the chosen piece was loaded.
            e.Sucess = ChargerCapsuleAchatParId(e.Entity.Id);
        }

        void NavigationListeManager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks the list entry whose id matches the current piece as selected.
            if (e.Entity.Id.Equals(CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        public RightType PrixUnitaireDroit
        {
            get
            {
                // The unit price is editable only when stock valuation is on, which is the same
                // condition that triggers the cost price update on save.
                return ((ParamStock != null && ParamStock.ValorisationStock) ? RightType.ReadWrite : RightType.None);
            }
        }

        public StockDataProvider StockDataProvider
        {
            // Fetched on every read through InstanceFor with the default description.
            get { return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
        }
    }
}
