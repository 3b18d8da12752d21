using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.DockableTools;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.Compta;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>Module fonctionnel de la saisie initiale de l'inventaire</summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        #region Propriétés

        #region De présentation

        /// <summary>Titre de la module de stock. </summary>
        [DependOn("TypeInventaireDefaut")]
        public string TitreFenetre
        {
            get
            {
                var titre = ApplicationResources.Instance.GetString(SAISIEINVENTAIRE_FORMRESX + ".FormTitreInventaire");
                switch (TypeInventaireDefaut)
                {
                    case StockCst.TypeInventaireEnum.FinCampagne:
                        titre = ApplicationResources.Instance.GetString(SAISIEINVENTAIRE_FORMRESX + ".FormTitreInventaireFinCpg");
                        break;
                    // Falls back to the generic inventory title when the default type matches none
                    // of these cases, so other types always get a non-null title from the resource
                    // file.
                    case StockCst.TypeInventaireEnum.Demarrage:
                        titre = ApplicationResources.Instance.GetString(SAISIEINVENTAIRE_FORMRESX + ".FormTitreInventaireDemarrage");
                        break;
		            case StockCst.TypeInventaireEnum.Douane:
                        titre = ApplicationResources.Instance.GetString(SAISIEINVENTAIRE_FORMRESX + ".FormTitreInventaireDouane");
                        break;
                    case StockCst.TypeInventaireEnum.FinCampagneCRD:
                        titre = ApplicationResources.Instance.GetString(SAISIEINVENTAIRE_FORMRESX + ".FormTitreInventaireFinCpgCRD");
                        break;
                    default:
                        break;
                }
                return titre;
            }
        }


        /// <summary>Nom de la notion cuvée à utiliser du dossier courant</summary>
        public string NotionCuveeUtilisee
        {
            get
            {
                BusinessResult result;
                // A missing cuvée notion yields an empty label rather than null, so bindings on
                // this text never receive null; a business error is raised before that fallback is
                // reached.
                var notionCuvee = InstanceFor<NotionCuveeUIService>().ObtenirNotionCuvee(InfosDossierUIContext.DefaultContext.NotionCuvee, out result);
                ThrowBusinessResult(result);
                return notionCuvee != null ? notionCuvee.Libelle : String.Empty;
            }
        }


        /// <summary>Type de droit sur l'inventaire.
        /// S'il s'agit d'un inventaire clôturé, alors le droit est à lecture seule.
        /// </summary>
        [DependOn("CurrentItem.TypeEdition")]
        public RightType AccessibiliteInventaire
        {
            get
            {
                if (CurrentItem != null)
                {
                    if (CurrentItem.TypeEdition == Lanlavik.GC.Common.TypeEditionEnum.Readonly)
                        return RightType.ReadOnly;
                }
                return RightType.Modulation;
            }
        }

        /// <summary>Exercice comptabilité matière négociant</summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exoCompta = null;
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                {
                    BusinessResult<ExoComptaMat> result;
                    foreach (var depotId in CurrentItem.DepotsId)
                    {
                        // Depots are tried in order and the first one that yields an accounting
                        // year wins; only the viticulture product looks for one, so other products
                        // always get null.
                        result = Compta.ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.SocieteId, depotId, CurrentItem.Dt.Value, FournisseurDonnee);
                        if (CheckBusinessResult(result))
                            exoCompta = result.Value;
                        // Stops on the first non-null value even when the result carried
                        // violations, in which case exoCompta keeps its previous value.
                        if (result.Value != null)
                            break;
                    }
                }
                return exoCompta;
            }
        }

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Created lazily and kept for the module's lifetime, so every accounting-year
                // lookup shares one data provider bound to this module.
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }
        #endregion

        #region Regroupements
        /// <summary>Permet de déplier automatiquement les regroupements dans la liste des lignes d'inventaire</summary>
        public bool DeplierAutoRgps
        {
            get { return GetValue(DeplierAutoRgpsProperty); }
            set { SetValue(DeplierAutoRgpsProperty, value); }
        }

        /// <summary>Permet de connaitre le premier niveau de regroupement de donnés</summary>
        public string RgpPremierNiveau
        {
            get { return GetValue(RgpPremierNiveauProperty); }
            set { SetValue(RgpPremierNiveauProperty, value); }
        }

        /// <summary>Permet de connaitre le second niveau de regroupement de donnés</summary>
        public string RgpSecondNiveau
        {
            get { return GetValue(RgpSecondNiveauProperty); }
            set { SetValue(RgpSecondNiveauProperty, value); }
        }

        /// <summary>Permet de recalculer le regroupement et le tri </summary>
        private void RgpPremierNiveauProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<Inventaire>, SaisieInventaireModule, string> e)
        {
            // Clearing the first level also clears the second; the return is safe because
            // resetting the second level fires its own handler, which regroups the list.
            if (String.IsNullOrEmpty(e.CurrentValue) && !String.IsNullOrEmpty(RgpSecondNiveau))
            {
                RgpSecondNiveau = null;
                return;
            }

            // Si une ligne est en cours de saisie alors on la valide
            if (CurrentItem.Details.CurrentItem != null
                && ((OwnedEditableObjectBase)CurrentItem.Details.CurrentItem).IsEditing)
                ((OwnedEditableObjectBase)CurrentItem.Details.CurrentItem).EndEdit();
            // The line being edited is committed before regrouping, because changing the grouping
            // and sorting of the view while an item is still in edit is refused by the collection
            // view.
            AppliquerRegroupement();
        }

        /// <summary>Permet de recalculer le regroupement et le tri </summary>
        private void RgpSecondNiveauProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<Inventaire>, SaisieInventaireModule, string> e)
        {
            // Si une ligne est en cours de saisie alors on la valide
            if (CurrentItem.Details.CurrentItem != null
                && ((OwnedEditableObjectBase)CurrentItem.Details.CurrentItem).IsEditing)
                ((OwnedEditableObjectBase)CurrentItem.Details.CurrentItem).EndEdit();
            AppliquerRegroupement();
        }

        /// <summary>Initialiser les filtres au premier niveau de regroupement</summary>
        private void LookupRgpPremierNiveau_Initialize(object sender, InitializeLookupModuleEventArgs<CritereRgpInventaireUIFilter> e)
        {
            if (CurrentItem != null)
            {
                // The criterion already chosen on the other level is excluded so the same property
                // cannot be used for both grouping levels.
                e.Params.CriteresAExclure.Clear();
                if (!String.IsNullOrEmpty(RgpSecondNiveau))
                {
                    e.Params.CriteresAExclure.Add(RgpSecondNiveau);
                }
                // Depot-based criteria are offered only when more than one depot is selected,
                // since grouping by a single depot gives one group.
                e.Params.EstMultiDepot = CurrentItem.DepotsId.Count > 1;
            }
        }

        /// <summary>Initialiser les filtres au second niveau de regroupement</summary>
        private void LookupRgpSecondNiveau_Initialize(object sender, InitializeLookupModuleEventArgs<CritereRgpInventaireUIFilter> e)
        {
            if (CurrentItem != null)
            {
                e.Params.CriteresAExclure.Clear();
                if (!String.IsNullOrEmpty(RgpPremierNiveau))
                {
                    e.Params.CriteresAExclure.Add(RgpPremierNiveau);
                }
                e.Params.EstMultiDepot = CurrentItem.DepotsId.Count > 1;
            }
        }

        /// <summary>SecondNiveauRightType, le second niveau ne peut pas alimenté s'il n'y a pas de premier</summary>
        [DependOn("RgpPremierNiveau")]
        public RightType RgpSecondNiveauRightType
        {
            get
            {
                // The second level can only be set once a first level exists, matching the nesting
                // order applied in AppliquerRegroupement.
                if (!String.IsNullOrEmpty(RgpPremierNiveau))
                {
                    return RightType.Modulation;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>Créer les regroupements pour le tri des articles dans la liste des produits.</summary>
        private void AppliquerRegroupement()
        {
            if (CurrentItem != null)
            {
                // Sorting and grouping are rebuilt from scratch on each call, so calling this
                // twice never stacks duplicate descriptions.
                CurrentItem.Details.SortDescriptions.Clear();
                CurrentItem.Details.GroupDescriptions.Clear();

                if (!String.IsNullOrEmpty(RgpPremierNiveau))
                {
                    CurrentItem.Details.GroupDescriptions.Add(new PropertyGroupDescription(RgpPremierNiveau));
                    // Each grouping property is also sorted ascending so lines of a group sit
                    // together; without the sort, groups would follow insertion order.
                    CurrentItem.Details.SortDescriptions.Add(new SortDescription(RgpPremierNiveau, ListSortDirection.Ascending));
                    if (!String.IsNullOrEmpty(RgpSecondNiveau))
                    {
                        CurrentItem.Details.GroupDescriptions.Add(new PropertyGroupDescription(RgpSecondNiveau));
                        CurrentItem.Details.SortDescriptions.Add(new SortDescription(RgpSecondNiveau, ListSortDirection.Ascending));
                    }
                }

                // Product code is always the last sort key, so lines within the innermost group,
                // or the whole list when nothing is grouped, are ordered by code.
                CurrentItem.Details.SortDescriptions.Add(new SortDescription("CodeProduit", ListSortDirection.Ascending));
            }
        }

        #endregion

        #endregion

        #region Gestion de l'entête

        #region Charger Inventaire

        private BusinessResult<bool> ChargerInventaire(Guid idInventaire)
        {
            var result = new BusinessResult<bool>();
            var inventaire = ServiceProviderHelper<IInventaireServices>.Instance.ChargerEntete(idInventaire);
            result.Merge(inventaire);
            if (result.IsSuccess && inventaire.Value != null)
            {
                CurrentEntity = inventaire.Value;
                Guid? genNumero = null;
                // Details come in pages: the out value is the key of the next page and null or
                // empty means the last page was read.
                var genDetails = ServiceProviderHelper<IInventaireServices>.Instance.ChargerListeInventaireDetail(idInventaire, default(Guid?), out genNumero, inventaire.Value.TypeInventaireId);

                result.Merge(genDetails);
                if (result.IsSuccess)
                {
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                    {
                        // With the ERP module active, container identifiers are converted to
                        // content identifiers before the lines reach the entity.
                        TransformerContenantIdEnContenuId(genDetails.Value, inventaire.Value.Dt);
                    }
                    CurrentEntity.Details.AddRange(genDetails.Value);

                    if (!GuidHelper.IsNullOrEmpty(genNumero))
                    {
                        do
                        {
                            genDetails = ServiceProviderHelper<IInventaireServices>.Instance.ChargerListeInventaireDetail(idInventaire, genNumero, out genNumero, inventaire.Value.TypeInventaireId);
                            result.Merge(genDetails);
                            // A failed page stops paging, but the lines already added stay in the
                            // entity.
                            if (!result.IsSuccess) break;
                            if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                            {
                                TransformerContenantIdEnContenuId(genDetails.Value, inventaire.Value.Dt);
                            }
                            CurrentEntity.Details.AddRange(genDetails.Value);
                        } while (!GuidHelper.IsNullOrEmpty(genNumero));
                    }
                }
            }
            // Regrouping, cursor placement and expanding the header happen only after a successful
            // load, so a failure leaves the view untouched.
            if (result.IsSuccess)
            {
                // Charger les données utiles des lignes d'inventaire
                result.Merge(ChargerDonneesUtiles(CurrentEntity.Details));

                // Grouper => trier les lignes d'inventaire en fonction des regroupements sélectionnés
                AppliquerRegroupement();

                // Marking the inventory as started makes the depot choice read-only once it has
                // lines.
                CurrentItem.EstCommence = true;

                // Positionner le curseur sur la premier ligne.
                CurrentItem.Details.MoveCurrentToFirst();

                // Déployer l'entête de l'inventaire
                IsEnteteExpanded = true;

                result.Value = true;
            }
            return result;
        }

        #endregion

        #region Proposition inventaire

        /// <summary>Appel au service qui fais la proposition d'inventaire.
        /// Selon les choix de l'utilisateur
        /// 		Type d'article à Inventorier
        /// 		Type d'inventaire (Démarrage ou de fin d'exercice ...)
        /// 		Dépôts concernées
        /// 		Dates des opérations à prendre en compte => Obtenue par l'exercice sélectionné
        /// 	Inventaire, la liste de ses lignes d'inventaires doit-être mise à jour pour que l'opérateur connaisse précisément les lignes qui composeront son inventaire (les lignes seront envoyées au service inventaire lors de l'enregistrement de celui-ci)
        /// </summary>
        public void ChargerPropositionInventaireDetail()
        {
            Wait.ShowWaitStatus();
            // Any previous proposal is discarded first, so calling this again replaces the lines
            // rather than appending to them.
            CurrentItem.Entity.Details.Clear();
            BusinessResult result = new BusinessResult();
            var depotsId = new List<Guid>();
            // The depots are copied into a new list before being passed to the stock options.
            foreach (var depotId in CurrentItem.DepotsId)
            {
                depotsId.Add(depotId);
            }
            // The detention-right filter is passed only when its selector is editable; otherwise
            // null is sent.
            CalculStockOptions options = CalculStockRules.InitialiserPourInventaire(CurrentItem.TypeArtInventaireId, ParametreStock.StockPhyBtParFisca, CurrentItem.Dt.Value, CurrentItem.SocieteId, depotsId, (CurrentItem.ChoixDetentionDroitRightType == RightType.Modulation) ? CurrentItem.DetentionDroitId : null);
            if (CurrentItem.ListeSelectionProduits != null && CurrentItem.ListeSelectionProduits.Count > 0)
            {
                options.Filtres.Produits = CurrentItem.ListeSelectionProduits;
            }
            if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
            {
                options.Filtres.ModeERP = true;
            }
            // Tank mode and ERP mode exclude each other: tank mode is set only for the tank
            // product without an active ERP module.
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve
                && !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
            {
                options.Filtres.ModeCuve = true;
            }
            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif
                    || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                options.Filtres.EstConcerneBourbes = true;
            }

            Guid? idInventaire = null;
            // Si l'inventaire n'est pas une création
            if (!CurrentItem.IsAdded)
                idInventaire = CurrentItem.Id;

            // Recherche  la liste des produits à inventorier
            // En fonction du critère une propostion sera renvoyée
            var propositionInventaireDetail = ServiceProviderHelper<IInventaireServices>.Instance.ChargerPropositionInventaireDetail(
                CurrentItem.TypeInventaireId,
                options,
                idInventaire,
                CurrentItem.EstValorisationPmpa.Value);

            result.Merge(propositionInventaireDetail);
            if (result.IsSuccess && propositionInventaireDetail.Value != null)
            {
                bool isLotObligatoireLieACuverie = false, controlLot = false;
                BusinessResult<IEnumerable<Conditionnement>> listeConditionnement = null;
                string produitsAvecCtrlLotObligatoire = string.Empty;

                if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                {
                    var paramSync = InstanceFor<ParametresDataProvider>().ParamSynchroUIService.DonnerElement();
                    result.Merge(paramSync);
                    // CEE 0334019: Pas d'ERP dans le dossier. On ne remonte pas d'info
                    if (result.IsSuccess && paramSync.Value != null)
                    {
                        // Mandatory-lot checking applies only when the ERP sync settings ask for
                        // inventory synchronisation and the article type includes wine/alcohol.
                        controlLot = (paramSync.Value.InventaireASynchroniser == true
                            && CurrentItem.TypeArtInventaireId.HasFlag(StockCst.StockTypeArticleEnum.VinAlcool));
                        if (controlLot)
                        {
                            listeConditionnement = InstanceFor<ConditionnementUIService>().DonnerListe();
                            result.Merge(listeConditionnement);
                        }
                    }
                }

                // Useful data is loaded for the whole proposal before the loop, so each line is
                // complete when the lot and bulk checks run.
                result.Merge(ChargerDonneesUtiles(propositionInventaireDetail.Value));

                foreach (var ligne in propositionInventaireDetail.Value)
                {
                    if (controlLot)
                    {
                        #region controle lot obligatoire

                        var produitData = InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(
                            ligne.ProduitId, out var resultatProduit);
                        result.Merge(resultatProduit);
                        FamArt famille = null;
                        if (ligne.FamPdtId != null)
                        {
                            result.Merge(resultatProduit);
                            famille = InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(ligne.FamPdtId.Value, out resultatProduit);
                        }
                        Conditionnement condi = null;
                        // The packaging is looked up only when the line has one and the packaging
                        // list was loaded; otherwise null is given to the lot check.
                        if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(ligne.CondiProduitId) && listeConditionnement.Value != null)
                        {
                            condi = listeConditionnement.Value.FirstOrDefault(condi2 => GuidHelper.IsEqual(condi2.Id, ligne.CondiProduitId.Value));
                        }
                        if (InventaireRules.ControlerLotObligatoire(ligne, produitData, famille, condi, controlLot))
                        {
                            isLotObligatoireLieACuverie = true;
                            // The codes and labels of every product with a mandatory lot are
                            // collected one per line for the clipboard.
                            produitsAvecCtrlLotObligatoire += produitData.Code + " " + produitData.LibCourt + Environment.NewLine;
                        }

                        #endregion controle lot obligatoire
                    }

                    // The bulk-exit check runs for every line whether or not lot checking is on;
                    // its violations are merged and the line is still added.
                    result.Merge(InventaireRules.ControlerProduitSortirVrac(ligne, this));

                    // On ajoute le résultat dans la liste des lignes d'inventaire du module
                    CurrentItem.Entity.Details.Add(ligne);
                }

                // Affichage de l'avertissement de la non suppression d'élévation de lot
                if (isLotObligatoireLieACuverie)
                {
                    // Offending lines are kept; the user is only warned, and the product list is
                    // placed on the clipboard.
                    result.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.LotObligatoireLieACuverie, BusinessViolationLevel.Warning,
                        BusinessErrorResGestionCom.Inventaire.LotObligatoireLieACuverie);
                    ClipboardCopyHelper.SetText(produitsAvecCtrlLotObligatoire);
                }
            }

            // On met à jour la vue contextuelle
            CurrentItem.Details.Refresh();

            // Grouper => trier les lignes d'inventaire en fonction des regroupements sélectionnés
            AppliquerRegroupement();

            // Réduit l'entête de la saisie pour laisser la place à la grille
            IsEnteteExpanded = false;

            // The grid is refreshed and regrouped even on failure so it shows what was loaded
            // before the error is raised.
            if (!result.IsSuccess)
            {
                ThrowBusinessResult(result);
                return;
            }

            // Traitement de la prise en cpte s'il s'agit d'un inventaire de fin ou de démarrage
            if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.FinCampagne
                 || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Demarrage
                 || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Douane
                 || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.FinCampagneCRD)
            {
                // Automatic take-into-account is applied only for start, end of season, customs
                // and end of season CRD inventories.
                if (ModifierPriseEnCompte(true, false))
                {
                    if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Demarrage
                || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Douane)
                    {
                        Guid? prsFamille = null;
                        // Families left incomplete get their take-into-account cancelled; the null
                        // family argument is passed as is.
                        AnnulerPriseEnCompteSurFamilleIncompletes(prsFamille);
                    }
                }
            }
            // Warnings alone do not raise; only errors are thrown after the take-into-account
            // step.
            if (result.HasViolations(BusinessViolationLevel.Error))
            {
                ThrowBusinessResult(result);
            }
        }

        #endregion

        #endregion

        #region Gestion ligne d'inventaire

        private static InventaireListe DonnerInventaireListe(InventaireView inventaireView)
        {
            return new InventaireListe()
            {
                Id = inventaireView.Id,
                Commentaire = inventaireView.Commentaire,
                Dt = inventaireView.Dt.Value,
                NrPiece = inventaireView.NrPiece.Value,
            };
        }

        /// <summary>Ajouter la ligne dans le contexte de l'inventaire</summary>
        private void AjouterLigneDansInventaire(InventaireDetail inventaireDetail)
        {
            // Rechercher les doublons
            var doublon = ChercherDoublons(CurrentItem.Details.ToList(), inventaireDetail);
            // A duplicate line is not added; the cursor moves to the existing line so the user
            // sees it.
            if (doublon != null)
            {
                DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertDoublonLigne");
                CurrentItem.Details.MoveCurrentTo(doublon);
                return;
            }

            // Calcul le stock théorique d'une ligne d'entrée ou de sortie
            var result = new BusinessResult();
            BusinessResult resultParamStock;

            // The stock parameters must exist, otherwise a null-reference error with a resource
            // message is raised before the stock is computed.
            CalculStockResultat stockFin = ServiceProviderHelper<ICalculStockServices>.Instance.DonnerStockFin(inventaireDetail, ExceptionHelper.CheckNullRef(StockDataProvider.ParamStockUIService.DonnerElement(out resultParamStock),
                ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.ParamStock, CultureInfo.CurrentUICulture)).StockPhyBtParFisca, out result);
            ThrowBusinessResult(resultParamStock);

            if (stockFin != null && result.IsSuccess)
            {
                // Compléter les propriétés de l'inventaire détail (thérorique et valorisation PMPA)
                result.Merge(CompleterInventaireDetail(inventaireDetail, stockFin));
                // A failure while completing the line raises before the line is added to the
                // inventory.
                if (!result.IsSuccess)
                    ThrowBusinessResult(result);

                // Ajouter la ligne d'inventaire dans le contexte de l'inventaire
                AjoutLigneAvecGestionRegroupement(inventaireDetail);

                // For start and customs inventories a newly entered line is taken into account at
                // once.
                if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Demarrage
                 || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Douane)
                {
                    // On a saisi une nouvelle ligne pour un inventaire de démarrage ou
                    // de Douane.  On la prend en compte
                    ModifierPriseEnCompteSurFamille(true, false, CurrentItem.Details.CurrentItem);
                }
            }
            else
                ThrowBusinessResult(result);
        }

        /// <summary>
        /// Compléter les propriétés de l'inventaire détail (thérorique et valorisation PMPA)
        /// </summary>
        /// <param name="inventaireDetail">Ligne d'inventaire détail à compléter</param>
        /// <param name="stockFin">Stock fin théorique</param>
        /// <returns>BusinessResult</returns>
        private BusinessResult CompleterInventaireDetail(InventaireDetail inventaireDetail, CalculStockResultat stockFin)
        {
            var result = new BusinessResult();

            // MAJ ID de la ligne pour les autres méthodes
            inventaireDetail.Id = Guid.NewGuid();

            // Mise à jour automatique des champs Théoriques, selon le stock calculé.
            // IMPORTANT : toujours mis à jour le PMPA théorique quelque soit le fait que l'utilisateur saisisse un PMPA ou pas
            inventaireDetail.QtTheorique = stockFin.QtStockFin;
            inventaireDetail.VolTheorique = stockFin.VolStockFin;
            inventaireDetail.VolAlcPurTheorique = stockFin.VolAlcPurStockFin;
            inventaireDetail.DegreTheorique = stockFin.Degre;

            // Gère si le degré n'est pas saisi ou nul alors on le remplace par le théorique
            if (!inventaireDetail.DegreInventaire.HasValue || inventaireDetail.DegreInventaire.Value == 0.0)
            {
                inventaireDetail.DegreInventaire = stockFin.Degre;
            }

            // Le calcul des volumes inventoriés est automatique.
            if (inventaireDetail.VolAlcPurTheorique.HasValue)
            {
                // Pure-alcohol volume is derived from the counted volume and the degree;
                // VolInventaire must have a value here or Value throws.
                if (inventaireDetail.DegreInventaire.HasValue)
                    inventaireDetail.VolAlcPurInventaire = (System.Decimal?)StockRules.ConvVolumeVersVolAlcPur(inventaireDetail.VolInventaire.Value, inventaireDetail.DegreInventaire.Value);
            }


            // En cas de vinAlc ou de Alcool alors on met à jour la quantité calculée en compta matière
            if (!GuidHelper.IsNullOrEmpty(inventaireDetail.VinAlcId))
            {
                // This call reuses result and overwrites it, so only the last call's outcome
                // remains in result.
                inventaireDetail.VolStockComptaMat = ServiceProviderHelper<ICalculStockServices>.Instance.DonnerStockFinComptaMat(inventaireDetail,
                    StockDataProvider.ParamStockUIService.DonnerElement(out result).StockPhyBtParFisca, out result);
            }

            // S'il s'agit d'un inventaire valoriser alors on calcul le PMPA
            // Gestion du calcul de la valorisation PMPA
            if (ParametreStock != null && ParametreStock.ValorisationStock)
            {
                var pmpa = ServiceProviderHelper<IPmpaService>.Instance.DonnerPMPAPourInventaireDetail(inventaireDetail, out var resultatPmpa);

                if (!resultatPmpa.IsSuccess)
                {
                    result.Merge(resultatPmpa);
                    return result;
                }
                // The theoretical and counted average costs are both set to the computed value;
                // the user may change the counted one later.
                inventaireDetail.PmpaTheorique = pmpa;
                inventaireDetail.PmpaInventaire = pmpa;
            }
            return result;
        }

        /// <summary>Ajoute une ligne d'inventaire en intervenant sur la position de la ligne si la liste est en mode regroupement</summary>
        private void AjoutLigneAvecGestionRegroupement(InventaireDetail inventaireDetail)
        {
            // CEE 0245492 : gérer l'ajout à la dernière ligne car le curseur n'est pas encore positionner sur celle-ci pendant le décochage d'une case à cocher
            if (CurrentItem.Details.CurrentPosition == CurrentItem.Details.Count - 1)
            {
                CurrentItem.Details.AddEntity(inventaireDetail);
            }
            else if (CurrentItem.Details.GroupDescriptions.Count == 0)
            {
                // Without grouping, the line goes right after the current one; with grouping, it
                // is appended and its place comes from the group sort.
                CurrentItem.Details.InsertEntity(CurrentItem.Details.CurrentPosition + 1, inventaireDetail);
            }
            else
            {
                CurrentItem.Details.AddEntity(inventaireDetail);
            }
        }

        #endregion

        #region Visibiliter de la fenetre contextuelle des flyouts

        private bool EstInventaireVinAlc
        {
            get
            {
                // True only when the article type is exactly wine/alcohol; combined flags do not
                // count.
                if (CurrentItem != null && CurrentItem.TypeArtInventaireId == StockCst.StockTypeArticleEnum.VinAlcool)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>Lecture seule si l'inventaire est commencé et contient des lignes</summary>
        [DependOn("CurrentItem.EstCommence")]
        [DependOn("CurrentItem.Details.Count")]
        public RightType DepotsRightType
        {
            get
            {
                if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Depots).Visible)
                {
                    // Depots become read-only once the inventory is started and has lines, since
                    // lines depend on the depots chosen.
                    if (CurrentItem != null && CurrentItem.EstCommence && CurrentItem.Details.Count > 0)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.Modulation;
                    }
                }
                return RightType.Invisible;
            }
        }

        /// <summary>Lecture seule si la fiche est enregistrée</summary>
        [DependOn("CurrentItem.EstEnregistre")]
        public RightType SocieteRightType
        {
            get
            {
                if (VisibiliteCommunUIService.DonnerVisibiliter(VisibiliteCommunEnum.Societe).Visible)
                {
                    if (CurrentItem != null && CurrentItem.EstEnregistre)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.Modulation;
                    }
                }
                return RightType.Invisible;
            }
        }

        /// <summary>liste déroulante type d'article : Alcool,Produit Ou Vin,Alcool</summary>
        [DependOn("CurrentItem.EstEnregistre")]
        public RightType TypeArtInventaireIdRightType
        {
            get
            {
                // The article type is only editable for the viticulture product outside the tank
                // product and outside start, end of season, CRD and customs inventories; otherwise
                // it is hidden.
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole
                    && TypeInventaireDefaut != StockCst.TypeInventaireEnum.FinCampagne
                    && TypeInventaireDefaut != StockCst.TypeInventaireEnum.Demarrage
                    && TypeInventaireDefaut != StockCst.TypeInventaireEnum.FinCampagneCRD
				    && TypeInventaireDefaut != StockCst.TypeInventaireEnum.Douane
                    && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    if (CurrentItem != null && CurrentItem.EstEnregistre)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.Modulation;
                    }
                }
                return RightType.Invisible;
            }
        }

        #endregion
    }
}
