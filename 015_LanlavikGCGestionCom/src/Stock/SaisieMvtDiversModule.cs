/*
 * Drives the entry screen for miscellaneous stock movements (Divers). Its rights properties decide
 * which columns and fields can be edited or seen, based on whether the software is viticole or
 * cuve and on the visibility services. The constructor wires the navigation manager's events,
 * preloads reference data, computes the fixed rights and opens a blank movement. Navigation loads
 * a movement by id; deletion removes it through the service and then from the list. Saving passes
 * the entity and the négociant's compta-matière exercise to IMvtDiversService, may update cost
 * prices, reloads the saved piece into the navigation list and invalidates vin/alcool caches when
 * degrees changed.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.SaisieMvtDivers;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules; // Lanlavik.GC.Common holds another
    /// <summary>
    /// Module gérant la saisie du mouvement de diverses, affiche la Liste des mouvements
    /// dans une <see cref="DiversView"/> et les informations dans une collection de <see cref="DiversDetailView"/>.
    /// </summary>
    public class SaisieMvtDiversModule : SaisieMetierUIItemModule<Divers, DiversView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit
    {
        #region Propriétés

        #region Droits

        /// <summary>
        /// Identifiant de la fonctionnalité de consultation en pages d'accueil d'un mouvement de divers
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // Each feature code below comes in two variants: cuve software uses the GeneralCV
            // identifiers and every other edition uses the Stocks ones, so rights checks follow
            // the running edition.
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMouvementDiversConsultationCV : IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDiversConsultation; }
        }

        /// <summary>
        /// Identifiant de la fonctionnalité de création d'un mouvement de divers
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMouvementDiversCreationCV : IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDiversCreation; }
        }

        /// <summary>
        /// Identifiant de la fonctionnalité de modification d'un mouvement de divers
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMouvementDiversModificationCV : IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDiversModification; }
        }

        /// <summary>
        /// Identifiant de la fonctionnalité de suppression d'un mouvement de divers
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMouvementDiversSuppressionCV : IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDiversSuppression; }
        }

        /// <summary>
        /// Identifiant de la fonctionnalité de la consultation en bandeau des éditions
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMouvementDiversEditionCV : IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDiversEdition; }
        }

        /// <summary>
        /// Récupère le numéro de pièce courant
        /// </summary>
        /// <returns>Numéro de pièce courant</returns>
        public override int NrPieceSaisieMetier
        {
            // Reads NrPiece.Value directly, so a current item whose piece number has a value is
            // required; with no current item or no number the getter throws.
            get { return CurrentItem.NrPiece.Value; }
        }

        /// <summary>
        /// Type de saisie métier utilisée par les fonctionnalités de la saisie de mouvement de divers
        /// </summary>
        public override Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return StockCst.IEnteteMvtSaisie.Divers; }
        }

        #endregion

        /// <summary>
        /// Retourne les caractéristiques permettant d'identifier l'état de la fenêtre
        /// </summary>
        protected override Lanlavik.GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            // With no current item the window state carries a null SocieteId, so it is identified
            // by the window id alone.
            get { return new Lanlavik.GC.Common.EtatFenetre() { FenetreId = Lanlavik.GC.Common.CommonCst.Fenetre.SaisieDivers, SocieteId = CurrentItem == null ? null : (Guid?)CurrentItem.SocieteId }; }
        }

        /// <summary>
        /// Fournit le drois d'accès à la colonne Societe
        /// </summary>
        public static RightType ColonneSocieteRight
        {
            // The static column rights map a visibility concept to Update when it is visible and
            // to None when it is not, so hidden concepts also hide their columns.
            get { return VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.Societe) ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Fournit le drois d'accès à la colonne depot
        /// </summary>
        public static RightType ColonneDepotRight
        {
            get { return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.AfficherLeDepot) ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Fournit le drois d'accès à la colonne emplacement
        /// </summary>
        public static RightType ColonneEmplacementRight
        {
            get { return VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.ZoneStockage) ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir un millesime
        /// </summary>
        public RightType MillesimeRight { get; set; }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir une cuvée
        /// </summary>
        public RightType CuveeRight { get; set; }

        /// <summary>
        /// Indique si le contenu est saisissable
        /// </summary>
        [DependOn("CurrentItem.EstMvterComptaMat")]
        public RightType EtatFiscalRight
        {
            get
            {
                // Evaluated in order: outside viticole software, or in cuve software, the answer
                // is None; then None if there is no item; otherwise Update when the movement posts
                // to compta matière or the fiscal-state list concept is visible. Example:
                // viticole, not cuve, EstMvterComptaMat false and concept hidden gives None.
                // DependOn refreshes it when EstMvterComptaMat changes.
                return EstLogicielViti && !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? CurrentItem == null ? RightType.None : CurrentItem.EstMvterComptaMat.Value || VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.AfficherListeEtatFiscal) ? RightType.Update : RightType.None : RightType.None;
            }
        }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir un droit de détention
        /// </summary>
        public RightType DetentionDroitRight { get; set; }

        /// <summary>
        /// Indique si le contenu est saisissable
        /// </summary>
        public static RightType MvterComptaMatRight
        {
            // Static counterpart of the first condition of EtatFiscalRight: editable only in
            // viticole software that is not cuve.
            get { return EstLogicielViti && !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir un droit de paiement
        /// </summary>
        public RightType PaiementDroitRight
        {
            // A tasting-withdrawal (DSA) exercise or cuve software hides the payment right;
            // otherwise the compta-matière visibility of the payment type decides.
            get { return EstDSAExo || UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve ? RightType.None : VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ComptaTypeDroitPaiement).Visible.VisibilityToRightType(); }
        }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir le degré
        /// </summary>
        public RightType DegreRight { get; set; }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir les volumes purs
        /// </summary>
        public RightType VolDegrePurRight { get; set; }

        /// <summary>
        /// Indique si l'utilisateur pourra saisir la colonne "Justification"
        /// </summary>
        public static RightType JustificationRight
        {
            // The justification column exists only in viticole software.
            get { return EstLogicielViti ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Fournit le drois d'accès à la colonne capsule
        /// </summary>
        public RightType ColonneCapsuleRight
        {
            // The capsule column needs both viticole software and the French application.
            get { return EstLogicielViti && UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Indique si l'utilisateur peut saisir le PU entree
        /// </summary>
        public RightType PuEntreeDroit
        {
            // Unit entry price is editable only when stock valuation is enabled; ParamStock loads
            // on first use, so this getter can hit the service once.
            get { return ParamStock != null && ParamStock.ValorisationStock ? RightType.Update : RightType.None; }
        }

        /// <summary>
        /// Indique si l'utilisateur peut accéder aux informations de stocks de la ligne courante
        /// </summary>
        [DependOn("CurrentItem.DiversDetail.CurrentPosition")]
        [DependOn("CurrentItem.DiversDetail.CurrentItem.ProduitDetail.ProduitKey")]
        public RightType InfosStockRight
        {
            get
            {
                // Visible only when a detail line is selected and has product details; the
                // DependOn attributes re-evaluate it when the selected line or its product key
                // changes.
                return (CurrentItem != null) && (CurrentItem.DiversDetail != null) && (!CurrentItem.DiversDetail.IsEmpty) && (CurrentItem.DiversDetail.CurrentItem != null) && (CurrentItem.DiversDetail.CurrentItem.ProduitDetail != null) ? RightType.Visible : RightType.None;
            }
        }

        /// <summary>
        /// Spécifie la visibilité du libelle NomModifiable
        /// </summary>
        public Visibility LibelleNomModifiableVisibilite
        {
            // Shown only when the movement is a conversion (Conversion true); LibelleNomModifiable
            // supplies the matching label text.
            get { return CurrentItem == null || !CurrentItem.Conversion.HasValue || !CurrentItem.Conversion.Value ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// Terme utilisé pour désigner la cuvée
        /// </summary>
        public string TermeCuvee { get; set; }
        #endregion

        /// <summary>
        /// Construit le module
        /// </summary>
        public SaisieMvtDiversModule()
            : base(true)
        {
            // The list is typed and labelled before any event is hooked, so the first navigation
            // already filters on Divers movements.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.Divers;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.Commentaire");
            Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNavigationChanged);
            Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNeedSelection);
            Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);

            // Reference data is loaded before the rights block, which reads the EntrFisc and
            // VinAlc lists that this load registers.
            ChargerDonneesReferencesUtiles();

            // Fournir le droit d'accès au Millessime
            if (EstLogicielViti)
            {
                // Vintage and cuvée rights are computed once here, so later visibility changes are
                // not seen until the module is rebuilt.
                MillesimeRight = VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ComptaAfficherMillesime).Visible.VisibilityToRightType();
                CuveeRight = VisibiliteGestionComUIService.DonnerVisibiliter(GestionCom.VisibiliteGestionComEnum.AfficherLaNotionCuvee).Visible.VisibilityToRightType();
                BusinessResult result;
                // Only the visible fiscal activities are examined to decide whether the detention
                // column is shown.
                List<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> listeActifs = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListeVisible(out result).ToList();
                ThrowBusinessResult(result);
                bool detentionVis = false;
                // In cuve software the loop is skipped and detentionVis stays false, so the
                // detention right becomes None.
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    foreach (ComptaMat.Parametre.EntrFisc activites in listeActifs)
                    {
                        BusinessResult resultAlc;
                        // The VinAlc list does not depend on the current activity; it feeds
                        // EstPaiementMiseBt, which says whether payment happens at bottling.
                        var listeAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe(out resultAlc).ToList();
                        ThrowBusinessResult(resultAlc);
                        // The first activity that requires the detention column is enough; the
                        // loop stops there.
                        if (ComptaMat.Parametre.EntrFiscRules.AfficherColonneDetention(activites, ComptaMat.Parametre.VinAlcRules.EstPaiementMiseBt(listeAlc)))
                        {
                            detentionVis = true;
                            break;
                        }
                    }
                }
                DetentionDroitRight = detentionVis.VisibilityToRightType();
            }
            else
            {
                MillesimeRight = RightType.None;
                CuveeRight = RightType.None;
                DetentionDroitRight = RightType.None;
            }

            // Fournir le droit d'accès au degré
            if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.ComptaVolPur).Visible && !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
            {
                DegreRight = RightType.Update;
                VolDegrePurRight = RightType.Visible;
            }
            else
            {
                DegreRight = RightType.None;
                VolDegrePurRight = RightType.None;
            }

            // Save and delete go through these handlers, which call IMvtDiversService and then
            // update the navigation list.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

            //récupération du nom de la cuvée
            BusinessResult res;
            // Localises the term for cuvée from the dossier's cuvée notion, so labels use the
            // dossier's own word.
            TermeCuvee = NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out res);
            ThrowBusinessResult(res);

            // Ajouter un nouveau mouvement de divers
            Manager.Add();
        }

        /// <summary>
        /// Charge les données de références des services utilisés dans la vue
        /// </summary>
        private void ChargerDonneesReferencesUtiles()
        {
            #region Initialisation

            // Provider instances are fetched once here and used only to register and load
            // reference data.
            var gestionComDataProvider = InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            var stockDataProvider = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            var produitDataProvider = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            var parametreComptaMatDataProvider = InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription);
            #endregion

            #region  suppression des données pour l'UserContext dans l'entityCache, puis suppression dans le cacheUI (uimodule OnEnd)
            gestionComDataProvider.ViderRequetesCacheListe();
            #endregion

            #region Ajout des données de références à charger

            // Each reference service registers its data with the GestionCom provider so one call
            // loads them all; ParamStock is registered as a cached request instead.
            produitDataProvider.FamArtUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            parametreComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            parametreComptaMatDataProvider.EntrFiscUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotSocieteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.ParamStockUIService.AjouterRequeteCache(gestionComDataProvider);
            stockDataProvider.NotionCuveeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            produitDataProvider.CompoCodeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            #endregion
            #region Chargement en cache des DR ajoutés par les descendants
            BusinessResult result;
            // Loads everything registered above in one pass; the result is checked rather than
            // thrown.
            gestionComDataProvider.ChargerDonneesRef(out result);
            CheckBusinessResult(result);
            #endregion
        }

        /// <summary>
        /// Marks as selected the navigation row whose id matches the displayed movement; it reads
        /// CurrentItem.Id, so a current item is expected here.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            if (GuidHelper.IsEqual(e.Entity.Id, CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Adds the commands common to business entry screens to the manager's bindings.
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            //Ajout des nouvelles commandes
            CommandBindingSaisieMetier(e);
        }


        /// <summary>
        /// Obtient l'identifiant du depot courant
        /// </summary>
        public Guid CurrentItemDepotId
        {
            // Prefers the depot of the selected detail line, falls back to the header depot, and
            // gives Guid.Empty when nothing is displayed.
            get
            {
                if (CurrentItem != null)
                {
                    if (CurrentItem.DiversDetail != null && CurrentItem.DiversDetail.CurrentItem != null)
                        return CurrentItem.DiversDetail.CurrentItem.DepotId;
                    return CurrentItem.DepotId;
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Obtient l'identifiant de la societe courante
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            // Guid.Empty stands for no current movement.
            get { return CurrentItem != null ? CurrentItem.SocieteId : Guid.Empty; }
        }

        /// <summary>
        /// Charge le mouvement de divers correspondant à l'identifiant
        /// </summary>
        /// <param name="idACharger">Identifiant du mouvement à charger</param>
        private bool ChargerMvtDiversParId(Guid idACharger)
        {
            // Returns true only when the service succeeds and returns a movement, which then
            // becomes CurrentEntity. A null movement returns false and leaves the display
            // unchanged; a failed result is thrown first.
            Divers mvtDiversRecharge = null;
            BusinessResult result;

            mvtDiversRecharge = ServiceProviderHelper<IMvtDiversService>.Instance.ChargerParId(idACharger, out result);

            if (result.IsSuccess)
            {
                if (mvtDiversRecharge != null)
                {
                    CurrentEntity = mvtDiversRecharge;
                    return true;
                }
                return false;
            }
            else
            {
                ThrowBusinessResult(result);
                return false;
            }
        }

        /// <summary>
        /// AffecterEntiteNavigation
        /// </summary>
        /// <param name="mvtDiversRecharge">Mouvement de divers rechargé</param>
        /// <returns>Elément de la liste de navigation</returns>
        private EnteteMvtListe AffecterEntiteNavigation(Divers mvtDiversRecharge)
        {
            // Brings CurrentEntity into line with the reloaded movement and builds the navigation
            // row for it.
            string resultCommentaire = string.Empty;

            if (CurrentEntity != null)
            {
                // For a different id the reloaded movement replaces the entity; for the same id
                // only the piece number is copied, so the entity already bound to the view stays
                // in place.
                if (!GuidHelper.IsEqual(CurrentEntity.Id, mvtDiversRecharge.Id))
                {
                    CurrentEntity = mvtDiversRecharge;
                }
                else
                {
                    CurrentEntity.NrPiece = mvtDiversRecharge.NrPiece;
                }

                // The stock movement id may change on save, so it is copied when it differs.
                if (!GuidHelper.IsEqual(CurrentEntity.MvtStockId, mvtDiversRecharge.MvtStockId))
                {
                    CurrentEntity.MvtStockId = mvtDiversRecharge.MvtStockId;
                }
            }
            // The row carries id, piece number and date; its label comes from the comment.
            EnteteMvtListe listeNavigationEntity = new EnteteMvtListe() { Id = CurrentEntity.Id, NrPiece = CurrentEntity.NrPiece, Dt = CurrentEntity.Dt };

            resultCommentaire = CurrentEntity.Commentaire;
            // Labels are cut to 50 characters: a 72-character comment keeps its first 50, while
            // null, empty or short comments pass through unchanged.
            if (!string.IsNullOrEmpty(resultCommentaire) && resultCommentaire.Length > 50)
            {
                resultCommentaire = resultCommentaire.Substring(0, 50);
            }
            listeNavigationEntity.Libelle = resultCommentaire;

            return listeNavigationEntity;
        }

        /// <summary>
        /// Runs after the manager's save command; nothing is done unless the event arrives marked
        /// successful, and e.Success then reflects the service save.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                BusinessResult resultSauvegarder;
                Guid? pieceIdSauve = null;
                var divSauver = CurrentEntity;
                // DRM observations are sent only if at least one line needs them by
                // MvtDiversRules; otherwise a deep copy with empty observations is saved, so the
                // text on screen is left untouched.
                if (!String.IsNullOrWhiteSpace(CurrentEntity.ObservationsDRMDemat))
                {
                    bool aDesLignesNoMvterAvecObservation = false;
                    foreach (var l in CurrentEntity.DiversDetail)
                    {
                        if (MvtDiversRules.EstObservationObligatoirePourLigne(l.DepotId, CurrentEntity.SocieteId, l.MvtComptaMatNatureId, l.EstMvterComptaMat, CurrentItem.EstDepotDRMDematAvecObservation))
                        {
                            aDesLignesNoMvterAvecObservation = true;
                            break;
                        }
                    }
                    if (!aDesLignesNoMvterAvecObservation)
                    {
                        divSauver = CurrentEntity.DeepCopy();
                        divSauver.ObservationsDRMDemat = string.Empty;
                    }
                }
                // The exercise is taken from the first line that posts to compta matière; the
                // service returns the saved piece id.
                ServiceProviderHelper<IMvtDiversService>.Instance.Sauver(divSauver, ExoComptaNegociant, out pieceIdSauve, out resultSauvegarder, true);

                // A missing piece id is handled as a failure even when the result reports success.
                if (resultSauvegarder.IsSuccess && pieceIdSauve.HasValue)
                {
                    BusinessResult resultRechargementMvtDivers;
                    // With stock valuation, every line that has an entry quantity sends its unit
                    // entry price as the product's cost price.
                    if (ParamStock != null && ParamStock.ValorisationStock)
                    {
                        //mise à jour du prix de revient

                        List<ArticlePrixRevient> listeProduitAModifier = new List<ArticlePrixRevient>();
                        foreach (DiversDetailView divdetail in CurrentItem.DiversDetail)
                        {
                            if (divdetail.QteEntree != null)
                            {
                                // The price is turned into text with the current UI culture, so a
                                // French culture writes a decimal comma.
                                listeProduitAModifier.Add(new ArticlePrixRevient { PrixRevient = Convert.ToString(divdetail.PrixUnitaireEntree, CultureInfo.CurrentUICulture), ProduitId = divdetail.ProduitCourant.Id });
                            }
                        }
                        resultSauvegarder.Merge(PrixRevientUIService.MettreAJourPrixRevient(listeProduitAModifier));
                    }
                    // The piece is reloaded by id so the number and stock ids assigned on save
                    // reach the navigation list.
                    var mvtDiversRecharge = ServiceProviderHelper<IMvtDiversService>.Instance.ChargerParId(pieceIdSauve.Value, out resultRechargementMvtDivers);
                    resultSauvegarder.Merge(resultRechargementMvtDivers);
                    if (resultSauvegarder.IsSuccess)
                    {
                        // A new movement adds a navigation row and a modified one replaces its
                        // row; IsAdded and IsModified are read before the view is refreshed.
                        if (CurrentItem.IsAdded)
                        {
                            Manager.AjouterElement(AffecterEntiteNavigation(mvtDiversRecharge));
                        }
                        else if (CurrentItem.IsModified)
                        {
                            Manager.ModifierElement(AffecterEntiteNavigation(mvtDiversRecharge));
                        }
                        ThrowBusinessResult(resultSauvegarder);
                        e.Success = true;
                        // Refreshes the bound view properties, then drops caches whose degrees may
                        // now be out of date.
                        DiversView.DiversViewInstance.RaisePropertiesChanged(CurrentItem);
                        ViderCachesSuiteSauvegarde();
                    }
                    else
                    {
                        // A failure in cost-price update or reload marks the save as failed even
                        // though the movement itself was stored.
                        e.Success = false;
                        ThrowBusinessResult(resultSauvegarder);
                    }
                }
                else
                {
                    // Either the service failed or no piece id came back.
                    e.Success = false;
                    ThrowBusinessResult(resultSauvegarder);
                }
            }
        }

        /// <summary>
        /// Permet de vider les caches utilisés pour la vue et qui contiennet des informations modifiés par la sauvegarde
        /// </summary>
        private void ViderCachesSuiteSauvegarde()
        {
            // Only bulk wine/alcohol lines with a degree can change cached degrees; other lines
            // are skipped.
            foreach (var mvtView in CurrentItem.DiversDetail)
            {
                if (string.Equals(mvtView.ProduitDetail.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    if (mvtView.ProduitDetail.Degre != null)
                    {
                        // Finds the product's vin/alcool record through the product, article
                        // family and VinAlc lookups.
                        var resultDonne = ProduitRules.DonnerVinAlcDuProduit(mvtView.ProduitDetail.Produit.Id,
                            InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement,
                            InstanceFor<Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService>(Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService.DefaultDescription).DonnerElement,
                            InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>(Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService.DefaultDescription).DonnerElement);
                        if (CheckBusinessResult(resultDonne) && resultDonne.Value != null)
                        {
                            //si millesime
                            if (resultDonne.Value.Millesime && mvtView.ProduitDetail.MillesimeId != null)
                            {
                                BusinessResult resultRech;
                                var millesime = InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcMillesimeUIService>(Lanlavik.GC.ComptaMat.Parametre.VinAlcMillesimeUIService.DefaultDescription).DonnerElementParEntityKey(resultDonne.Value.Id, mvtView.ProduitDetail.MillesimeId.Value, out resultRech);
                                CheckBusinessResult(resultRech);
                                if (millesime != null)
                                {
                                    // Equal degrees (difference treated as zero by IsDoubleNull)
                                    // skip the line; a different degree, or a vintage that cannot
                                    // be found, invalidates the vintage list.
                                    if (MathHelper.IsDoubleNull(mvtView.ProduitDetail.Degre.Value - millesime.Degre))
                                    {
                                        continue;
                                    }
                                }
                                InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcMillesimeUIService>(Lanlavik.GC.ComptaMat.Parametre.VinAlcMillesimeUIService.DefaultDescription).InvaliderListe();
                            }
                            else if (!MathHelper.IsDoubleNull(resultDonne.Value.DegreNonMillesime - mvtView.ProduitDetail.Degre.Value))
                            {
                                InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>(Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService.DefaultDescription).InvaliderListe();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no entity is displayed.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (CurrentEntity != null)
            {
                BusinessResult resultat;
                // The movement, its stock movement and its compta-matière movement are deleted
                // together by id; the fourth argument is passed as null.
                ServiceProviderHelper<IMvtDiversService>.Instance.SupprimerParId(
                    CurrentEntity.Id ,
                    CurrentEntity.MvtStockId, 
                    CurrentEntity.MvtComptaMatId,null, out resultat);
                if (resultat.IsSuccess)
                {
                    // The list row is removed only after the service confirms; a failure keeps it
                    // and marks the command failed.
                    Manager.SupprimerElementCourant();
                }
                else
                {
                    e.Success = false;
                    ThrowBusinessResult(resultat);
                }
            }
        }

        /// <summary>
        /// Loads the chosen row's movement; on success with a selected detail line, observation
        /// visibility is recomputed from that line's depot, nature and posting flag.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            e.Sucess = ChargerMvtDiversParId(e.Entity.Id);
            if (e.Sucess && CurrentItem.DiversDetail.CurrentItem != null)
                CurrentItem.CalculerVisibiliteChampObservation(CurrentItem.DiversDetail.CurrentItem.DepotId, CurrentItem.DiversDetail.CurrentItem.MvtComptaMatNatureId, CurrentItem.DiversDetail.CurrentItem.EstMvterComptaMat.Value, true);
        }

        /// <summary>
        /// Indique si le logiciel est viti
        /// </summary>
        private static bool EstLogicielViti
        {
            // Viticole edition flag from the application context; most rights above start from it.
            get { return UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole; }
        }


        /// <summary>
        /// Retourne le service de la notion de cuvée
        /// </summary>
        public NotionCuveeUIService NotionCuveeUIService
        {
            // Resolved on every access rather than stored.
            get { return InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription); }
        }

        /// <summary>
        /// Exercice de comptabilité matière du négociant,
        /// celui de la première ligne qui mouvemente la comptabilité matière
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            // Scans lines in order and returns the exercise for the first line posting to compta
            // matière that yields one; every line uses the header date. Returns null when no line
            // posts or none gives an exercise.
            get
            {
                ExoComptaMat exoComptaMat = null;
                foreach (var dt in CurrentItem.DiversDetail)
                {
                    if (dt.EstMvterComptaMat.Value)
                    {
                        var resOaMvt = ExoComptaMatRules.DonnerExoComptaNegociant(dt.SocieteId, dt.DepotId, CurrentItem.Dt.Value, FournisseurDonnee);
                        // A failed lookup leaves the value null, so the scan goes on to the next
                        // line.
                        if (CheckBusinessResult(resOaMvt))
                        {
                            exoComptaMat = resOaMvt.Value;
                        }
                        if (exoComptaMat != null)
                        {
                            break;
                        }
                    }
                }
                return exoComptaMat;
            }
        }
        /// <summary>
        /// Permet de fournir et de créer un fournisseur de donnée valorisé par le module
        /// </summary>
        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            // Created once per module and bound to it, so exercise lookups share one provider.
            get
            {
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        /// <summary>
        /// Renvoi la ParamStock
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                // Cached after the first non-null load; if the service returns null, the next
                // access asks again.
                if (_paramStock == null)
                {
                    BusinessResult resultat;
                    _paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out resultat);
                    ThrowBusinessResult(resultat);
                }
                return _paramStock;
            }
        }
        private ParamStock _paramStock;

        /// <summary>
        /// Renvoi vrai si exo DSA
        /// </summary>
        public bool EstDSAExo
        {
            // True when the header's movement title type is the tasting withdrawal (compared
            // case-insensitively); PaiementDroitRight uses this to hide payment rights.
            get { return CurrentItem != null && string.Equals(CurrentItem.TypeTitreMvtsId, ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum.RetraitDegustation.GetDataValue(), StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Retourne le libellé devant le champ NomModifiable
        /// </summary>
        public string LibelleNomModifiable
        {
            // Gives the conversion label only when Conversion is true and the comment contains the
            // ConversionNYPRemplie text; every other case, including no item or a null comment,
            // gives the cuverie label.
            get { return CurrentItem == null || !CurrentItem.Conversion.HasValue || !CurrentItem.Conversion.Value || CurrentItem.Commentaire == null || !CurrentItem.Commentaire.Contains(Lanlavik.GC.Common.CommonCst.GCTreatmentTypeEnum.ConversionNYPRemplie.GetResourceString()) ? ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.IssuCuverie") : ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtDiversForm.IssuConversion"); }
        }

        /// <summary>
        /// Retourne le DataProvider du domaine métier Stock
        /// </summary>
        public Lanlavik.GC.GestionCom.Stock.StockDataProvider StockDataProvider
        {
            // Also read by the ParamStock getter, which uses its ParamStock service.
            get { return InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>(Lanlavik.GC.GestionCom.Stock.StockDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Retourne le DataProvider du domaine métier ParametreComptamat
        /// </summary>
        public Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            // The constructor reads the EntrFisc and VinAlc services through this provider.
            get { return InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Commande pour afficher la fenêtre des intervention sur les cuves selon l'intervention liée au divers courant
        /// </summary>
        public ViewCommand OuvrirSaisieInterventionCommand
        {
            // The command instance comes from the registered property below, whose handler is
            // static and receives the module as the entity view.
            get { return GetValue<ViewCommand>(OuvrirSaisieInterventionCommandProperty); }
        }

        /// <summary>
        /// Description de la proprieté <see cref="OuvrirSaisieInterventionCommand"/>
        /// </summary>
        public static readonly ViewCommandProperty<SaisieMvtDiversModule> OuvrirSaisieInterventionCommandProperty = new ViewCommandProperty<SaisieMvtDiversModule>("OuvrirSaisieInterventionCommand", OuvrirSaisieInterventionCommandProperty_Execute);

        /// <summary>
        /// Opens the intervention entry form modally for the linked intervention; with no
        /// InterventionId the command does nothing.
        /// </summary>
        private static void OuvrirSaisieInterventionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMvtDiversModule> e)
        {
            //Permet de vérifier que l'id sur l'intervention est renseigné
            if (e.EntityView.Entity.CurrentItem.InterventionId.HasValue)
            {
                UIFormProxy<Lanlavik.GC.Cuverie.Interventions.SaisieInterventionFormProxy>.Instance.ShowModal(e.EntityView.Entity.CurrentItem.InterventionId.Value);
            }
        }
    }
}
