/*
 * Handles the commands of an inventory entry screen: resetting detail lines, opening the product
 * form that fits the line's product type, adding a blank or copied line, deleting a line, starting
 * the inventory and printing the annual inventory declaration (DAI) and the stock declaration.
 * Long-running handlers set BoutonInactif to true and restore it in a finally block, and the print
 * CanExecute handlers read it so those buttons stay disabled while work runs. The DAI print first
 * finds one fiscal entity from the selected depots. It then works out the end-of-campaign month
 * and loads the campaign, fills the shared DAIDataProvider fields and lists, and calls the report
 * service. Finally it empties the provider in a finally block. Errors along that path are gathered
 * into one BusinessResult and thrown together at the end, and the data providers are fetched
 * through InstanceFor each time one of their properties is read.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    #region Frequent usings

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Assistant;
    using Lanlavik.GC.Common.Droits;
    using Lanlavik.GC.Common.Process;
    using Lanlavik.GC.Common.ReportG;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Interop;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Cuverie.Parametres.ConfigurationVinAlc;
    using Lanlavik.GC.GestionCom.Achats;
    using Lanlavik.GC.GestionCom.Stock.Impressions;
    using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
    using Lanlavik.GC.Menus;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Service;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;

    using GestionComCst = Lanlavik.GC.GestionCom.GestionComCst;
    using BusinessErrorKindsCuverie = Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using BusinessErrorResCuverie = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
    using BusinessErrorKindsComptaMat = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;
    using BusinessErrorKindsGestionCom = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
    using BusinessErrorResComptaMat = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat;

    #endregion

    /// <summary>
    /// Defines the SaisieInventaireModule entity.
    /// </summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        /// <summary>
        /// RAZ des lignes d'inventaire.
        /// </summary>
        private static void RAZLignesInventaireCommandProperty_Execute(
            object sender,
            ViewCommandExecutedEventArgs<SaisieInventaireModule> e)
        {
            // Disables the module buttons for the whole reset. The outer finally sets
            // BoutonInactif back to false even when the confirmation is refused, the loop returns
            // early or an exception escapes.
            e.EntityView.BoutonInactif = true;
            try
            {
                MessageBoxResult _result;
                // Only a Yes answer goes on to reset the lines. Any other answer leaves every
                // detail line as it was.
                _result = DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmRAZLignes", MessageBoxButton.YesNo);

                if (_result == MessageBoxResult.Yes)
                {
                    try
                    {
                        // The flag is raised only while the lines are reset. The inner finally
                        // clears it, so it is not left set after the early return below or an
                        // exception.
                        e.EntityView._estEnRazLignesInventaire = true;

                        foreach (InventaireDetailView _detail in e.EntityView.CurrentItem.Details)
                        {
                            // EstLigneIncomplete returns a BusinessResult. If CheckBusinessResult
                            // rejects it, the method returns at once: lines already handled keep
                            // their reset values and later lines are left untouched.
                            BusinessResult<bool> _brValue = _detail.EstLigneIncomplete();
                            if (!e.EntityView.CheckBusinessResult(_brValue))
                            {
                                return;
                            }

                            // A line is reset when it is complete, or when it holds stock even
                            // though it is incomplete. An incomplete line with PossedeDuStock
                            // false is skipped, so it keeps its entered quantity.
                            if ((_brValue.Value == false)
                                || (_detail.PossedeDuStock == true))
                            {
                                // The edits are wrapped in BeginEdit/EndEdit: quantity goes to
                                // zero, the inventory PMPA is set back to the theoretical one, and
                                // the line is marked as taken into account.
                                _detail.BeginEdit();
                                _detail.QtInventaire = 0;
                                _detail.PmpaInventaire = _detail.PmpaTheorique;
                                // The flag is written only when it is false, so a line already
                                // taken into account is not set again.
                                if (_detail.EstPriseEnCompte.Value == false)
                                {
                                    _detail.EstPriseEnCompte = true;
                                }

                                _detail.EndEdit();
                            }
                        }

                        // Only for the two "prise en compte" inventory types is the
                        // taking-into-account on incomplete families cancelled after the reset. An
                        // empty Nullable<Guid> is passed rather than a family id.
                        if ((e.EntityView.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.PriseEnCompteComplete)
                            || (e.EntityView.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.PriseEnCompteAvecRuptureDistributeur))
                        {
                            e.EntityView.AnnulerPriseEnCompteSurFamilleIncompletes(new Nullable<Guid>());
                        }
                    }
                    finally
                    {
                        e.EntityView._estEnRazLignesInventaire = false;
                    }
                }
            }
            finally
            {
                e.EntityView.BoutonInactif = false;
            }
        }

        #region Commands methods

        /// <summary>
        /// Ouvre la fiche article grace au bouton
        /// </summary>
        public void OuvrirFicheArticle(object sender, ExecutedRoutedEventArgs e)
        {
            // The form is chosen from the product type of the selected line, compared ordinally.
            // Each matching branch returns, so only one form opens. A type other than the three
            // tested falls through to MenuInterop at the end.
            if (string.Equals(this.CurrentItem.Details.CurrentItem.Produit.TypeProduitId, GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
            {
                // The line's VinAlc is copied onto its family before the family is passed by
                // reference to the creation form, so the form opens on that family with the line's
                // VinAlc.
                FamArt _famille = this.CurrentItem.Details.CurrentItem.Famille;
                _famille.VinAlc = this.CurrentItem.Details.CurrentItem.VinAlc;
                UIFormProxy<SaisieFamVinAlcFormProxy>.Instance.ShowModalCreationAutreVinAlc(ref _famille); 
                return;
            }

            if (string.Equals(this.CurrentItem.Details.CurrentItem.Produit.TypeProduitId, GestionCom.Produits.ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.Ordinal))
            {
                UIFormProxy<SaisieProduitOenologiqueFormProxy>.Instance.ShowModal(this.CurrentItem.Details.CurrentItem.ProduitId);
                return;
            }

            if (string.Equals(this.CurrentItem.Details.CurrentItem.Produit.TypeProduitId, GestionCom.Produits.ProduitCst.TypeProduit.MATIERE_SECHE, StringComparison.Ordinal))
            {
                UIFormProxy<SaisieMatiereSecheFormProxy>.Instance.ShowModal(this.CurrentItem.Details.CurrentItem.ProduitId);
                return;
            }

            // Fallback for any other product type: opens the product entry form by the product id
            // through MenuInterop.
            MenuInterop _interop = new MenuInterop(true);
            _interop.OuvrirSaisieArticleSuivantId(this.CurrentItem.Details.CurrentItem.ProduitId);
        }

        /// <summary>
        /// Autorise l'ouverture de la fiche
        /// </summary>
        private void OuvrirFicheArticleCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Requires a current inventory, a selected detail line and a non-empty product id,
            // which are the values the Execute handler reads without further checks.
            e.CanExecute =
                (this.CurrentItem != null)
                && (this.CurrentItem.Details.CurrentItem != null)
                && !this.CurrentItem.Details.CurrentItem.ProduitId.Equals(Guid.Empty);
        }

        /// <summary>
        /// Commande d'ajout de ligne sans élément sélectionné
        /// </summary>
        public void AjouterLigneVierge(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the line entry in creation mode without a prefilled detail, unlike
            // AjouterLigneArticle, which passes a copy.
            this.OuvrirSaisieLigneEnCreation();
        }

        /// <summary>
        /// Autorise ou non l'exécution de cette commande
        /// </summary>
        private void AjouterLigneViergeCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Lines can be added only after the inventory has been started, that is once
            // EstCommence is true.
            e.CanExecute =
                (this.CurrentItem != null)
                && (this.CurrentItem.EstCommence == true);
        }

        /// <summary>
        /// Commande d'ajout de ligne avec les données de l'élément sélectionné
        /// </summary>
        public void AjouterLigneArticle(object sender, ExecutedRoutedEventArgs e)
        {
            // Duplique la ligne sélectionnée dans la saisie de ligne
            InventaireDetailView _detailSelected = this.CurrentItem.Details.CurrentItem;
            // Builds the new detail from the key fields of the selected line: company, depot,
            // product, family, VinAlc, stock unit and degrees. The detention right and the date
            // come from the inventory header instead, and Dt.Value is read directly.
            InventaireDetail _detail = new InventaireDetail { SocieteId = _detailSelected.SocieteId, DepotId = _detailSelected.DepotId, ProduitId = _detailSelected.ProduitId, FamPdtId = _detailSelected.FamPdtId, VinAlcId = _detailSelected.VinAlcId, UniteStockId = _detailSelected.UniteStockId, DegreTheorique = _detailSelected.DegreTheorique, DegreInventaire = _detailSelected.DegreInventaire, DetentionDroitId = this.CurrentItem.DetentionDroitId, Dt = this.CurrentItem.Dt.Value };

            // The fiscal state is always set to the Aucun code, whatever state the selected line
            // has.
            _detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            // Ajout des nouvelles données
            if (string.Equals(_detailSelected.Produit.TypeProduitId, GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) == false)
            {
                // For any product other than bulk wine/alcohol, conditioning, vintage and cuvee
                // are copied from the product. Centilisation is copied only when the line has a
                // conditioning. Bulk lines leave these fields unset.
                _detail.CondiProduitId = _detailSelected.Produit.CondiProduitId;
                _detail.MillesimeId = _detailSelected.Produit.MillesimeId;
                _detail.CuveeId = _detailSelected.Produit.CuveeId;
                if (_detailSelected.CondiProduit != null)
                {
                    _detail.Centilisation = _detailSelected.CondiProduit.Volume;
                }
            }

            // The copy starts with zero quantity. The volume is set to zero only when the selected
            // line has a VinAlc and is otherwise left at its default.
            _detail.QtInventaire = 0;
            if (_detailSelected.VinAlc != null)
                _detail.VolInventaire = 0;

            // The prepared detail is handed to the line entry as the starting values of the new
            // line.
            this.OuvrirSaisieLigneEnCreation(_detail);
        }

        /// <summary>
        /// Autorise ou non l'exécution de cette commande
        /// </summary>
        private void AjouterLigneArticleCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Same conditions as for a blank line, plus a selected line, since the copy reads from
            // it.
            e.CanExecute =
                (this.CurrentItem != null)
                && (this.CurrentItem.Details.CurrentItem != null)
                && (this.CurrentItem.EstCommence == true);
        }

        /// <summary>
        /// Commande de suppression de ligne
        /// </summary>
        public void SupprimerLigne(object sender, ExecutedRoutedEventArgs e)
        {
            // Only an OK answer removes the selected line. Any other result leaves the details
            // unchanged.
            if (DialogBox.Confirm(this.DeleteRequestMessage) == MessageBoxResult.OK)
            {
                this.CurrentItem.Details.RemoveCurrentItem();
            }
        }

        /// <summary>
        /// Autorise ou non l'exécution de cette commande
        /// </summary>
        private void SupprimerLigneCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Deletion first needs a started inventory with a selected line. The next step may
            // tighten this depending on the inventory type.
            e.CanExecute =
                (this.CurrentItem != null)
                && (this.CurrentItem.Details.CurrentItem != null)
                && (this.CurrentItem.EstCommence == true);
            if (e.CanExecute == true)
            {
                // For the distributor-break type and the three "prise en compte" types, a line
                // that holds stock cannot be deleted. For every other type, any selected line of a
                // started inventory can be deleted.
                if ((this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.InventaireAvecRuptureDistributeur) ||
                    (this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.PriseEnCompteComplete) ||
                     (this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.PriseEnCompteAvecRuptureDistributeur) ||
                     (this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.PriseEnCompteFamilleIncomplete))
                {
                    e.CanExecute = !this.CurrentItem.Details.CurrentItem.PossedeDuStock;
                }               
            }             
        }

        #region Démarrer inventaire

        /// <summary>
        /// <see cref="CommencerInventaireCommandProperty"/>
        /// </summary>
        [DependOn("BoutonInactif")]
        [DependOn("CurrentItem.SocieteId")]
        [DependOn("CurrentItem.DepotsId.Count")]
        [DependOn("CurrentItem.EstSelectionDepotsEnErreur")]
        [DependOn("CurrentItem.EstEnregistre")]
        public ViewCommand CommencerInventaireCommand
        {
            // The command is read from its dependency property. The DependOn attributes above list
            // the properties it depends on: busy state, company, depot count, depot selection
            // error and saved state.
            get { return this.GetValue<ViewCommand>(CommencerInventaireCommandProperty); }
        }

        /// <summary>
        /// <see cref="CommencerInventaireCommandProperty"/>
        /// </summary>
        private static void CommencerInventaireCommandProperty_CanExecute(
            object sender,
            ViewCommandCanExecuteEventArgs<SaisieInventaireModule> e)
        {
            // Whether the inventory can start is decided entirely by
            // EstDemarrageInventairePossible on the module.
            e.CanExecute = EstDemarrageInventairePossible(e.EntityView);
        }

        /// <summary>
        /// <see cref="CommencerInventaireCommandProperty"/>
        /// </summary>
        private static void CommencerInventaireCommandProperty_Execute(
            object sender,
            ViewCommandExecutedEventArgs<SaisieInventaireModule> e)
        {
            // Starting is delegated to CommencerInventaire on the module instance carried by the
            // event arguments.
            e.EntityView.CommencerInventaire();
        }

        #endregion Démarrer inventaire

        #region Impression

        /// <summary>
        /// Commande d'impression
        /// </summary>
        public void Imprimer(object sender, ExecutedRoutedEventArgs e)
        {
            // BoutonInactif is raised around the print step and lowered in finally.
            // ImprimerCanExecute reads it to keep the command disabled meanwhile.
            this.BoutonInactif = true;
            try
            {
            }
            finally
            {
                this.BoutonInactif = false;
            }
        }

        /// <summary>
        /// Autorise ou non l'exécution de cette commande
        /// </summary>
        private void ImprimerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Printing is enabled only when the module is not busy, an inventory is loaded and it
            // has at least one detail line.
            e.CanExecute = ((this.BoutonInactif == false)
                && (this.CurrentItem != null)
                && (this.CurrentItem.Details.Count > 0));
        }

        /// <summary>
        /// Commande de déclaration des DAI : imprime la déclaration annuelle d'inventaire
        /// </summary>
        public void ImprimerDAI(object sender, ExecutedRoutedEventArgs e)
        {
            // Without the DAI edition right, the command returns without doing anything or showing
            // any message.
            if (DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Stocks.MvtStockInventaireFdCEdition))
            {
                this.BoutonInactif = true;

                // Each service call below writes its result into this variable through an out
                // parameter, and that result is then merged into _globalResult.
                BusinessResult _br = null;

                try
                {
                    // Collects every violation of the DAI checks and loads. The result is thrown
                    // once, at the end, if it holds any violation.
                    BusinessResult _globalResult = new BusinessResult();

                    // Test si manque l'enregistrement
                    if (this.CurrentItem.IsEditing && this.CurrentItem.Details.Count > 0)
                    {
                        // An inventory still being edited and holding lines must be saved first.
                        // In that case only this violation is recorded and no other check or load
                        // runs.
                        _globalResult.EntitiesRef[this.CurrentItem.Entity].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.DAIEnregistrementInventaireObligatoire, BusinessViolationLevel.ErrorLevel, SAISIEINVENTAIRE_FORMRESX + ".DAIEnregistrementInventaireObligatoire");
                    }
                    else
                    {
                        // EntrFiscId
                        List<Guid> _entrFiscIdList = new List<Guid>();

                        // Gathers the distinct fiscal entity ids of the selected depots. Depots
                        // not found or without a fiscal entity add nothing, but their lookup
                        // errors are merged. Example: depots A and B on entity E1 and C without
                        // one give the list [E1].
                        foreach (Guid _depotId in this.CurrentItem.DepotsId)
                        {
                            DepotSociete _depot = this.StockDataProvider.DepotSocieteUIService.DonnerElementParEntityKey(this.CurrentItem.SocieteId, _depotId, out _br);
                            _globalResult.Merge(_br);
                            if (_depot != null && !GuidHelper.IsNullOrEmpty(_depot.EntrFiscId))
                            {
                                if (_entrFiscIdList.IndexOf(_depot.EntrFiscId.Value) == -1)
                                {
                                    _entrFiscIdList.Add(_depot.EntrFiscId.Value);
                                }
                            }
                        }

                        // With no fiscal depot, an error is set on DepotsId. With exactly one
                        // entity, the header is set to it. With several, the header must already
                        // hold one of them, otherwise the user is asked to select an entity.
                        switch (_entrFiscIdList.Count)
                        {
                            case 0:
                                _globalResult.EntitiesRef[this.CurrentEntity].PropertiesRef[InventaireView.DepotsIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.AucunDepotFiscal, BusinessViolationLevel.ErrorLevel, SAISIEINVENTAIRE_FORMRESX + ".AucunDepotFiscal");
                                break;
                            case 1:
                                if (!GuidHelper.IsEqual(this.CurrentItem.EntrFiscId, _entrFiscIdList[0]))
                                {
                                    this.CurrentItem.EntrFiscId = _entrFiscIdList[0];
                                }
                                break;
                            default:
                                if (GuidHelper.IsNullOrEmpty(this.CurrentItem.EntrFiscId) || _entrFiscIdList.IndexOf(this.CurrentItem.EntrFiscId.Value) == -1)
                                {
                                    _globalResult.EntitiesRef[this.CurrentItem.Entity].PropertiesRef[InventaireView.EntrFiscIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Inventaire.DAISelectionnerEntrFisc, BusinessViolationLevel.ErrorLevel, SAISIEINVENTAIRE_FORMRESX + ".DAISelectionnerEntrFisc");
                                }
                                break;
                        }

                        // Mois de déclaration
                        DateTime _moisInventaire = this.CurrentItem.Dt.Value;

                        // Recherche la date de fin de campgne
                        if (_globalResult.IsSuccess)
                        {
                            // The end-of-campaign date is computed for the single entity now on
                            // the header. DernierMoisNonCloture is cleared from that result before
                            // merging, so that condition alone does not block the print.
                            List<Guid> _entrFiscIdLst = new List<Guid>();
                            _entrFiscIdLst.Add(this.CurrentItem.EntrFiscId.Value);

                            BusinessResult _brFinCpg = new BusinessResult();
                            _moisInventaire = this.CurrentItem.CalculerDtInventaireFinCpg(_entrFiscIdLst, _brFinCpg);
                            _brFinCpg.Clear(BusinessErrorKindsGestionCom.Inventaire.DernierMoisNonCloture);
                            _globalResult.Merge(_brFinCpg);
                        }

                        // Campagne et valeur par défaut de mois
                        Campagne _campagne = null;
                        if (_globalResult.IsSuccess)
                        {
                            // Loads the campaign for the entity and the computed month. When
                            // nothing else has failed and no campaign is found, CampagneNonOuverte
                            // is recorded on Dt with the month shown as a short date.
                            _campagne = this.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription).CampagneUIService.ChargerElementParEntrFiscDt(this.CurrentItem.EntrFiscId.Value, _moisInventaire, out _br);
                            _globalResult.Merge(_br);
                            if (_globalResult.IsSuccess && _campagne == null)
                            {
                                _globalResult.EntitiesRef[this.CurrentEntity].PropertiesRef[InventaireView.DtProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneNonOuverte, BusinessViolationLevel.ErrorLevel, BusinessErrorResComptaMat.Campagne.CampagneNonOuverte, _moisInventaire.ToShortDateString());
                            }
                        }

                        #region Récupère les éléments nécessaires à l'impression

                        if (_globalResult.IsSuccess)
                        {
                            // Both lists are filled by ChargerDAIIterations through out
                            // parameters.
                            List<DAIIterationSTOCKFINCPG> _daiIterationStockFinCpg;
                            List<DAIIterationRecapCRD> _daiIterationRecapCRD;

                            // Loads the fiscal entity, then its regional parameters by region id
                            // and entity id. These are used later for the loss inscription and the
                            // bottling loss rate.
                            EntrFisc _entrFisc = this.ComptaMatParameterDataProvider.EntrFiscUIService.DonnerElement(this.CurrentItem.EntrFiscId.Value, out _br);
                            _globalResult.Merge(_br);

                            ParamRegion _paramRegion = this.ComptaMatParameterDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(_entrFisc.ParamRegionId, _entrFisc.Id);

                            // The stock parameters supply the CapsStockPhyLivVte flag that is
                            // passed to the DAI loading.
                            ParamStock _paramStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out _br);
                            _globalResult.Merge(_br);

                            // Récupère les DAI
                            BusinessResult _brDai =
                                ServiceProviderHelper<IImpressionDAIService>.Instance.ChargerDAIIterations(
                                    _entrFisc,
                                    _moisInventaire,
                                    _paramStock.CapsStockPhyLivVte,
                                    out _daiIterationStockFinCpg,
                                    out _daiIterationRecapCRD);
                            _globalResult.Merge(_brDai);

                            // Each non-empty category code in the CRD recap is replaced in place
                            // by the label of that taxable category, so the rows hold labels when
                            // they reach the report.
                            if (_daiIterationRecapCRD.Count > 0)
                            {
                                foreach (DAIIterationRecapCRD _recapCrdDto in _daiIterationRecapCRD)
                                {
                                    if (!String.IsNullOrEmpty(_recapCrdDto.CategPdtImposable))
                                    {
                                        _recapCrdDto.CategPdtImposable =
                                            this.ComptaMatParameterDataProvider.CategPdtImposableUIService
                                            .DonnerElement(_recapCrdDto.CategPdtImposable, out _br).Libelle;
                                        _globalResult.Merge(_br);
                                    }
                                }
                            }

                            // The shared DAIDataProvider is filled only when every check and load
                            // so far has succeeded.
                            if (_globalResult.IsSuccess)
                            {
                                // Propriétés de l'infobase
                                DAIDataProvider.DAIChampUnique.InfoBase.EntrFiscId = this.CurrentItem.EntrFiscId.Value;
                                // InfoBase gets the company, the declaration month and the
                                // campaign alongside the entity. The print step below reads the
                                // entity and the company back from it.
                                DAIDataProvider.DAIChampUnique.InfoBase.SocieteId = this.CurrentItem.SocieteId;
                                DAIDataProvider.DAIChampUnique.InfoBase.MoisDeclaration = _moisInventaire;
                                DAIDataProvider.DAIChampUnique.InfoBase.CampagneId = _campagne.Id;

                                // Edition définitive ou provisoire (type d'impression)
                                DAIDataProvider.DAIChampUnique.EditionProvisoire = (this.CurrentItem.TypeEdition == TypeEditionEnum.Provisoire);

                                // Récupère la valeur de l'inscription des pertes en comptabilité matière dans le paramétrage régional du territoire de l'entreprise.
                                DAIDataProvider.DAIChampUnique.InscriptionPerte = EntrFiscRules.InscriptionPertesComptaMat(_entrFisc, _paramRegion);

                                // Récupère le taux de perte d'embouteillage sur le territoire du déclarant
                                DAIDataProvider.DAIChampUnique.TauxPerteEmbouteillage = _paramRegion.ParamRegionDetails.TauxPerteEmbouteillage;

                                // Données sur les "iteration"
                                DAIDataProvider.DAIIterationStockFinCpg.AddRange(_daiIterationStockFinCpg);
                                // AddRange appends to whatever the provider lists already hold.
                                // ViderDataProvider is called in the finally below after each
                                // attempt.
                                DAIDataProvider.DAIIterationStockCRD.AddRange(_daiIterationRecapCRD);
                            }                            

                            // The finally of this block calls ViderDataProvider whether the print
                            // succeeds, records errors or throws.
                            try
                            {
                            // Imprimer
                            if (_globalResult.IsSuccess)
                            {
                                // Imprimer les DAI
                                DAIParamRG _DAIRg = new DAIParamRG();

                                // The report parameters take the entity id back from the provider,
                                // the DAI form code, the print flag and the computed month.
                                _DAIRg.EntrFiscId = DAIDataProvider.DAIChampUnique.InfoBase.EntrFiscId;
                                _DAIRg.FormeDAI = CommonCst.CodeForm.CodeForm_DAI;
                                _DAIRg.ImprimerDAI = true;
                                _DAIRg.MoisInventaire = _moisInventaire;

                                // The company code comes from the billing entity's Dossier. This
                                // lookup's result is thrown at once through ThrowBusinessResult
                                // instead of being merged like the others.
                                EntrepriseFacturante _entrepriseFacturante = CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(
                                                DAIDataProvider.DAIChampUnique.InfoBase.SocieteId, out _br);
                                base.ThrowBusinessResult(_br);

                                _DAIRg.SocieteCode = _entrepriseFacturante.Dossier.Code;

                                // The report service result is merged so that its errors are
                                // thrown with the others below.
                                ReportGComptaMatServiceProxy.Instance.ImprimerDAI(_DAIRg, out _br);

                                _globalResult.Merge(_br);
                            }

                            }
                            finally
                            {
                                // Pour nettoyer DAIChampUnique, DAIIterationSTOCKFINCPG et DAIIterationRecapCRD
                                DAIDataProvider.ViderDataProvider();
                            }
                        }

                        #endregion
                    }

                    // Violations are thrown here, whether they came from the save check, the depot
                    // checks, the loads or the print.
                    if (_globalResult.HasViolations())
                    {
                        base.ThrowBusinessResult(_globalResult);
                    }
                }
                finally
                {
                    // Re-enables the module buttons when the method leaves the block, normally or
                    // by an exception.
                    this.BoutonInactif = false;
                }
            }
        }

        /// <summary>
        /// Autorise ou non l'exécution de cette commande
        /// </summary>
        private void ImprimerDAICanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Only the busy state and a loaded inventory are checked here. The DAI right is tested
            // inside ImprimerDAI, which does nothing without it.
            e.CanExecute = ((this.BoutonInactif == false)
              && (this.CurrentItem != null));
        }

        /// <summary>
        /// <see cref="ImprimerDeclarationDeStockCommandProperty"/>
        /// </summary>
        public ViewCommand ImprimerDeclarationDeStockCommand
        {
            // The command is read from its dependency property like CommencerInventaireCommand.
            get { return this.GetValue<ViewCommand>(ImprimerDeclarationDeStockCommandProperty); }
        }

        /// <summary>
        /// <see cref="ImprimerDeclarationDeStockCommandProperty"/>
        /// </summary>
        private static void ImprimerDeclarationDeStockCommandProperty_Execute(
            object sender,
            ViewCommandExecutedEventArgs<SaisieInventaireModule> e)
        {
            // Avertissement d'inventaire
            DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertInventaireARealiser", e.EntityView.CurrentItem.Dt.Value.AddDays(1).ToString("d", System.Globalization.CultureInfo.CurrentCulture));

            // Recherche le depot fiscal
            Guid _depotId = e.EntityView.CurrentItem.DepotsId.FirstOrDefault();
            // The warning shown first gives the day after Dt in the current culture's short date
            // format. Only the first selected depot is used; with no depot, nothing is printed
            // after the warning.
            if (!GuidHelper.IsNullOrEmpty(_depotId))
            {
                BusinessResult _br;
                // The stock declaration is printed only when the depot lookup succeeds and the
                // depot has a fiscal entity. It uses that entity, the company and Dt.
                DepotSociete _depotSociete = e.EntityView.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerElementParEntityKey(e.EntityView.CurrentItem.SocieteId, _depotId, out _br);
                if (_br.IsSuccess && _depotSociete != null && !GuidHelper.IsNullOrEmpty(_depotSociete.EntrFiscId))
                {
                    // The printer object is disposed by the using block once printing returns.
                    using (ImpressionDeclarationStock _impressionDeclarationStock = new ImpressionDeclarationStock())
                    {
                        e.EntityView.CheckBusinessResult(_impressionDeclarationStock.Imprimer(e.EntityView.CurrentItem.SocieteId, _depotSociete.EntrFiscId.Value, e.EntityView.CurrentItem.Dt.Value));
                    }
                }

                // The depot lookup result is checked whether or not the declaration was printed.
                e.EntityView.CheckBusinessResult(_br);
            }            
        }

        #endregion Impression

        #endregion

        #region Web services

        /// <summary>
        /// Each data provider below is resolved through InstanceFor with its default description
        /// every time the property is read.
        /// </summary>
        private DAIDataProvider DAIDataProvider
        {
            get { return InstanceFor<DAIDataProvider>(DAIDataProvider.DefaultDescription); }
        }

        private CommonDataProvider CommonDataProvider
        {
            get { return InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription); }
        }

        private StockDataProvider StockDataProvider
        {
            get { return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
        }

        private ParametreComptaMatDataProvider ComptaMatParameterDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #endregion Web services

        /// <summary>
        /// Récupère les données de l'entité paramStock
        /// </summary>
        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult _br;
                // The stock parameters are loaded again on each read. A failed load is thrown
                // through ThrowBusinessResult before any value is returned.
                var paramStock = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out _br);
                this.ThrowBusinessResult(_br);
                return paramStock;
            }
        }

        #region PropertySave

        #region IsEnteteExpanded

        /// <summary>
        /// Expanded l'entete de l'inventaire
        /// </summary>    
        public bool IsEnteteExpanded
        {
            // Stored as a dependency value of the module, read and written through GetValue and
            // SetValue.
            get { return this.GetValue<bool>(IsEnteteExpandedProperty); }
            set { this.SetValue<bool>(IsEnteteExpandedProperty, value); }
        }        

        #endregion

        #region TypeInventaireDefaut

        /// <summary>
        /// <see cref="TypeInventaireDefautProperty"/>
        /// </summary>  
        public Lanlavik.GC.GestionCom.Stock.StockCst.TypeInventaireEnum TypeInventaireDefaut
        {
            // The default inventory type is held as a dependency value, read and written through
            // GetValue and SetValue like IsEnteteExpanded.
            get { return this.GetValue<Lanlavik.GC.GestionCom.Stock.StockCst.TypeInventaireEnum>(TypeInventaireDefautProperty); }
            set { this.SetValue<Lanlavik.GC.GestionCom.Stock.StockCst.TypeInventaireEnum>(TypeInventaireDefautProperty, value); }
        }

        #endregion

        #endregion

    }
}
