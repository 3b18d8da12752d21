/*
 * Converts a TransfertStockCommercialisable and its stock lines into an MvtComptaMat and an
 * MvtStock. For each stock line that passes a date rule, both transformations write an outgoing
 * detail built from the stock data. They also write a deep-copied incoming detail that points at
 * the destination lot found through the transfer's detail lines. Lots, products, conditionings,
 * packaging, VinAlc data and fiscal warehouse information are all read from the
 * FournisseurAncetreMvtBase passed in. Both public methods run validation rules on what they build
 * and set Value to null when no detail was produced, keeping any messages in the BusinessResult.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GC.ComptaMat.Parametre;
    using GC = Lanlavik.GC;
    using GC.GestionCom.Produits;
    using Lanlavik.Data;

    #endregion

    /// <summary>
    /// Classe de transformation TransfertStockCommercialisable=>MvtComptaMat.
    /// </summary>
    public static class TransfertStockCommercialisableTransformation
    {
        /// <summary>
        /// Déetermine le conditionnement.
        /// </summary>
        /// <param name="stockCondiProduitId">Id du conditionnement du stock.</param>
        /// <param name="produitCondiId">Id du conditionnement du produit.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données.</param>
        /// <returns>Conditionnement.</returns>
        private static Conditionnement DonnerConditionnement(Guid? stockCondiProduitId, Guid? produitCondiId, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // A stock-level conditioning id takes precedence; the product's conditioning id is
            // used only when the stock's id is null or empty as GuidHelper judges it.
            return !GuidHelper.IsNullOrEmpty(stockCondiProduitId) ? fournisseurDonnees.CondiUtilise(stockCondiProduitId) : fournisseurDonnees.CondiUtilise(produitCondiId);
        }

        #region Methodes privées statiques

        /// <summary>
        /// Détermine le millesime id.
        /// </summary>
        /// <param name="stockMillesimeId">Millesime Id du stock</param>
        /// <param name="produit">Produit.</param>
        /// <returns>Millesimeid.</returns>
        private static Guid? DonnerMillesimeId(Guid? stockMillesimeId, Produit produit)
        {
            // Only products whose TypeProduitId matches
            // ParametreCst.TypeProduit.ProduitVinAlcVrac, ignoring case, take the millesime from
            // the stock line; every other product type uses produit.MillesimeId.
            return string.Equals(produit.TypeProduitId, ParametreCst.TypeProduit.ProduitVinAlcVrac, StringComparison.OrdinalIgnoreCase) ? stockMillesimeId : produit.MillesimeId;
        }

        /// <summary>
        /// Determine la cuvee id.
        /// </summary>
        /// <param name="stockCuveeId">Cuvee Id du stock</param>
        /// <param name="produit">Produit.</param>
        /// <returns>Cuveeid.</returns>
        private static Guid? DonnerCuveeId(Guid? stockCuveeId, Produit produit)
        {
            // Same rule as DonnerMillesimeId, applied to the cuvee: the stock-level value for
            // ProduitVinAlcVrac products, the product-level value otherwise.
            return string.Equals(produit.TypeProduitId, ParametreCst.TypeProduit.ProduitVinAlcVrac, StringComparison.OrdinalIgnoreCase) ? stockCuveeId : produit.CuveeId;
        }

        /// <summary>
        /// Détermine l'état fiscal.
        /// </summary>
        /// <param name="stockDetentionDroitId">Detention Id du stock.</param>
        /// <param name="stockEtatFiscalLogeId">Etat fiscal si.</param>
        /// <returns>Etat Fiscal.</returns>
        private static string DeterminerEtatFiscalMvt(string stockDetentionDroitId, string stockEtatFiscalLogeId)
        {
            // When the detention code equals Acquitte, ignoring case, the fiscal state is forced
            // to SousCRD whatever the stock line says; otherwise the stock's EtatFiscalLogeId
            // passes through unchanged, including null.
            return string.Equals(stockDetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase) ? ParametreCst.EtatFiscalLogeCode.SousCRD : stockEtatFiscalLogeId;
        }

        /// <summary>
        /// Ajoute l'id dans la liste si non null ou empty et s'il n'existe pas déjà dans la liste.
        /// </summary>
        /// <param name="id">Id à ajouter.</param>
        /// <param name="listeId">Liste d'id.</param>
        private static void AjouterIdDansListe(Guid? id, List<Guid> listeId)
        {
            // Null or empty ids are skipped, and the IndexOf check keeps the list free of
            // duplicates, so a lot shared by several stock lines is listed once. The linear search
            // makes each add proportional to the list length.
            if (!GuidHelper.IsNullOrEmpty(id) && listeId.IndexOf(id.Value) == -1)
            {
                listeId.Add(id.Value);
            }
        }

        #endregion

        /// <summary>
        /// Transformation TransfertStockCommercialisable => MvtComptaMat.
        /// </summary>
        /// <param name="transfertStockCommercialisable">TransfertStockCommercialisable.</param>
        /// <param name="ligneStock">Liste de Stock.</param>
        /// <param name="fournisseurDonnees">Objet gerant les informations dont à besoin la transformation.</param>
        /// <param name="estReenregistrementTransfertSuiteInventaire">Spécifie que c'est un reenregistrement suite à inventaire.</param>
        /// <param name="dateInventaire">Date d'inventaire ..</param>
        /// <param name="listeLotIdAInscrireComptaMat">Liste des lotid à inscrire en comptamat.</param>
        /// <returns><c>BusinessResult</c> du result généré.</returns>
        public static BusinessResult<GC.ComptaMat.Declarations.MvtComptaMat> VersMvtComptaMat(TransfertStockCommercialisable transfertStockCommercialisable, List<Stock> ligneStock, FournisseurAncetreMvtBase fournisseurDonnees, bool estReenregistrementTransfertSuiteInventaire, DateTime? dateInventaire, out List<Guid> listeLotIdAInscrireComptaMat)
        {
            // Builds one MvtComptaMat holding every detail, then validates a per-warehouse copy of
            // it. The lot ids to record are returned through the out list even when the result
            // Value ends up null.
            Lanlavik.Requires.NotNull(transfertStockCommercialisable, nameof(transfertStockCommercialisable));
            Lanlavik.Requires.NotNull(fournisseurDonnees, nameof(fournisseurDonnees));
            Lanlavik.Requires.NotNull(ligneStock, nameof(ligneStock));

            // Déclarations.
            var result = new BusinessResult<GC.ComptaMat.Declarations.MvtComptaMat> { Value = new GC.ComptaMat.Declarations.MvtComptaMat() };
            // The out list is assigned before the loop, so it comes back empty rather than
            // unassigned when no lot qualifies.
            listeLotIdAInscrireComptaMat = new List<Guid>();

            // Initialisation.
            result.Value.Id = Guid.NewGuid();
            // Header fields come from the transfer and the provider; the detail dates, by
            // contrast, are derived per lot below.
            result.Value.DtReference = transfertStockCommercialisable.Dt;
            result.Value.PieceReference = fournisseurDonnees.PieceReference;
            result.Value.DtSysteme = transfertStockCommercialisable.DtSysteme;

            // Création des detail.
            foreach (var stock in ligneStock)
            {
                // The lot is fetched before the date filter because both the filter and the detail
                // date depend on it.
                var lot = fournisseurDonnees.LotUtilise(stock.LotId);

                // On ne traite que les transferts supérieurs à la date spécifiée.
                if (TransfertStockCommercialisableRules.EstTransfertInscritEnComptaMatiere(lot, estReenregistrementTransfertSuiteInventaire, transfertStockCommercialisable.Dt, dateInventaire))
                {
                    // The lot is recorded as soon as it passes the date rule and before the
                    // fiscal-warehouse check, so a lot can appear in the out list even when no
                    // detail is written for it.
                    AjouterIdDansListe(lot.Id, listeLotIdAInscrireComptaMat);

                    // On ne traite que les stocks rattachés à un entrepôt fiscal.
                    var infosLieesEntrFisc = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(s => Lanlavik.GuidHelper.IsEqual(s.DepotId, stock.DepotId) && Lanlavik.GuidHelper.IsEqual(s.SocieteId, stock.SocieteId));
                    // Stock lines whose depot and company match no entry, or match one without an
                    // EntrepotFiscal, are skipped without adding details or errors.
                    if (infosLieesEntrFisc != null && infosLieesEntrFisc.EntrepotFiscal != null)
                    {
                        var produit = fournisseurDonnees.ProduitUtilise(stock.ProduitId);

                        // VinAlc.
                        var vinalc = fournisseurDonnees.VinAlcUtiliseDuProduit(stock.ProduitId);

                        // Création détail sortie.
                        var mvtComptaMatDetail = new GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        mvtComptaMatDetail.Id = Guid.NewGuid();
                        infosLieesEntrFisc = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(s => Lanlavik.GuidHelper.IsEqual(s.DepotId, stock.DepotId) && Lanlavik.GuidHelper.IsEqual(s.SocieteId, stock.SocieteId));
                        // The detail date is derived from the lot's DtTirage, which must have a
                        // value here or Value throws. The campaign is then picked from that
                        // derived date, not from the transfer date.
                        mvtComptaMatDetail.Dt = VinAlcRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(lot.DtTirage.Value);

                        mvtComptaMatDetail.CampagneId = infosLieesEntrFisc.CampagneCorrespondante(mvtComptaMatDetail.Dt).Id;
                        Conditionnement condi = DonnerConditionnement(stock.CondiProduitId, produit.CondiProduitId, fournisseurDonnees);
                        // Centilisation, conditioning type and container type all come from the
                        // chosen conditioning, and the registre is always None for these
                        // movements.
                        mvtComptaMatDetail.Centilisation = condi.Volume;
                        mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condi);
                        mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue<ParametreCst.TypeContenant>(GC.ComptaMat.Declarations.MvtComptaMatRules.DonnerTypeContenant(condi.Loge));
                        mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue<ParametreCst.Registre>(ParametreCst.Registre.None);
                        mvtComptaMatDetail.DetentionDroitId = stock.DetentionDroitId;
                        mvtComptaMatDetail.EtatFiscalLogeId = DeterminerEtatFiscalMvt(stock.DetentionDroitId, stock.EtatFiscalLogeId);
                        mvtComptaMatDetail.EntrFiscId = infosLieesEntrFisc.EntrepotFiscal.Id;
                        mvtComptaMatDetail.MillesimeId = DonnerMillesimeId(stock.MillesimeId, produit);
                        mvtComptaMatDetail.MvtComptaMatId = result.Value.Id;
                        // The nature marks both details as this transfer; only the sense,
                        // TypeCommercialisation and NrLot later distinguish the outgoing detail
                        // from the incoming copy.
                        mvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.TransfertStockCommercialisable);
                        mvtComptaMatDetail.NrLot = lot.NrLot;
                        mvtComptaMatDetail.ProduitId = stock.ProduitId;
                        // The whole physical quantity of the stock line moves; there is no partial
                        // quantity per line.
                        mvtComptaMatDetail.Quantite = stock.QtPhysique;
                        mvtComptaMatDetail.Reference = produit.Code;
                        mvtComptaMatDetail.MvtComptaMatSensId = StockCst.MvtStockSensCode.Sortie;
                        mvtComptaMatDetail.TypeCommercialisation = GC.ComptaMat.Declarations.TypeCommercialisationEnum.SortieEnCommercialisable;
                        mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Sortie);
                        mvtComptaMatDetail.VinAlcId = vinalc.Id;
                        // Packaging is optional: without it the colis quantity passed to the
                        // conversion is 0 and its code is null.
                        var emballage = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
                        mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(stock.QtPhysique, stock.UniteStockId, condi.Volume, condi.Code, emballage?.QtColis ?? 0, emballage?.Code, out var message);
                        // Conversion messages are merged into the result instead of stopping the
                        // loop, so one failing line can add an error while the other lines are
                        // still built.
                        result.Merge(message);
                        result.Value.Details.Add(mvtComptaMatDetail);

                        // Création détail entrée.
                        // On copie la sortie en entrée.
                        var lotCommercialisable = RecupererLotCommercialisable(transfertStockCommercialisable, fournisseurDonnees, stock);
                        // The deep copy gives the incoming detail the same quantity, volume,
                        // warehouse and date as the outgoing one. Only the id, sense,
                        // commercialisation type, lot number and parent link are changed below.
                        var mvtComptaMatDetailEntrree = CloneableManager.DeepCopy(mvtComptaMatDetail);
                        mvtComptaMatDetailEntrree.Id = Guid.NewGuid();
                        mvtComptaMatDetailEntrree.MvtComptaMatSensId = StockCst.MvtStockSensCode.Entree;
                        mvtComptaMatDetailEntrree.TypeCommercialisation = GC.ComptaMat.Declarations.TypeCommercialisationEnum.EntreeCommercialisationAutoTransfert;
                        // When the transfer has no matching detail or no destination lot, the lot
                        // number falls back to the TRSFCOMM constant.
                        mvtComptaMatDetailEntrree.NrLot = lotCommercialisable?.NrLot ?? GestionComCst.TransfertStockCommercialisable.TRSFCOMM;
                        // The parent link ties each incoming line to its outgoing line, so details
                        // come in sortie/entree pairs that share one EntrFiscId.
                        mvtComptaMatDetailEntrree.ParentMvtComptaMatDetailId = mvtComptaMatDetail.Id;
                        result.Value.Details.Add(mvtComptaMatDetailEntrree);
                    }
                }
            }

            // Création des mvtcomptamat par entréeFiscalid
            foreach (Guid entreFiscId in result.Value.Details.Select(ef => ef.EntrFiscId).Distinct())
            {
                // Each distinct fiscal warehouse gets its own deep copy stripped down to its
                // details, so Controler sees one warehouse at a time while errors accumulate in
                // the shared result. The copies are then dropped, and result.Value keeps every
                // detail.
                var mvtComptaMat = CloneableManager.DeepCopy(result.Value);

                // On supprime les autres détail de la copie.
                mvtComptaMat.Details.RemoveAll(ef => !Lanlavik.GuidHelper.IsEqual(ef.EntrFiscId, entreFiscId));

                // The warehouse is looked up here by EntrepotFiscal.Id instead of by depot and
                // company. Each EntrFiscId was taken from such an entry above, and this lookup
                // takes the campaign at the transfer date.
                var infosLieesEntrFisc = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(s => s.EntrepotFiscal != null && Lanlavik.GuidHelper.IsEqual(s.EntrepotFiscal.Id, entreFiscId));
                GC.ComptaMat.Declarations.MvtComptaMatRules.Controler(
                                  mvtComptaMat,
                                  infosLieesEntrFisc.CampagneCorrespondante(transfertStockCommercialisable.Dt),
                                  fournisseurDonnees.DicoVinAlc,
                                  fournisseurDonnees.ListeLibelleFiscal,
                                  fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                  fournisseurDonnees.EstConcerneRegistreDeCave,
                                  fournisseurDonnees.DicoStatutDeclarant,
                                  infosLieesEntrFisc.EntrepotFiscal,
                                  infosLieesEntrFisc.ParamEntrFisc,
                                  result);
            }

            // On vide le resultat si aucun detail.
            if (result.Value.Details.Count == 0)
            {
                // Nulling Value keeps the errors and messages already merged, so callers need to
                // check Value for null before reading it.
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Recupérer le lot commercialisable.
        /// </summary>
        /// <param name="transfertStockCommercialisable">Transfert</param>
        /// <param name="fournisseurDonnees">Fournisseur de données.</param>
        /// <param name="stock">Stock.</param>
        /// <returns>Le lotcommercialisable créé.</returns>
        private static Lot RecupererLotCommercialisable(TransfertStockCommercialisable transfertStockCommercialisable, FournisseurAncetreMvtBase fournisseurDonnees, Stock stock)
        {
            // Matches a transfer detail on both product and origin lot, with LotTirageOrigineId
            // equal to the stock's LotId. The first match wins. The method returns null when
            // nothing matches or when the match's destination lot id is null or empty.
            Lot lot = null;
            var transfertStockCommercialisableDetail = transfertStockCommercialisable.ListeTransfertStockCommercialisableDetail.Find(l => Lanlavik.GuidHelper.IsEqual(l.ProduitId, stock.ProduitId) && Lanlavik.GuidHelper.IsEqual(l.LotTirageOrigineId, stock.LotId));
            if (transfertStockCommercialisableDetail != null && !Lanlavik.GuidHelper.IsNullOrEmpty(transfertStockCommercialisableDetail.LotCommercialisableDestinationId))
            {
                lot = fournisseurDonnees.LotUtilise(transfertStockCommercialisableDetail.LotCommercialisableDestinationId);
            }

            return lot;
        }

        /// <summary>
        /// Transformation TransfertStockCommercialisable => MvtStock.
        /// </summary>
        /// <param name="transfertStockCommercialisable">TransfertStockCommercialisable.</param>
        /// <param name="ligneStock">Liste de Stock.</param>
        /// <param name="nrPiece">Numero de piece.</param>
        /// <param name="fournisseurDonnees">Objet gerant les informations dont à besoin la transformation.</param>
        /// <returns><c>BusinessResult</c> du result généré.</returns>
        public static BusinessResult<MvtStock> VersMvtStock(TransfertStockCommercialisable transfertStockCommercialisable, List<Stock> ligneStock, int nrPiece, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Builds a single MvtStock of paired outgoing and incoming details. Unlike
            // VersMvtComptaMat, it neither checks fiscal warehouses nor records lot ids, and it
            // filters lots through LotRules and the VinAlc's month count.
            Lanlavik.Requires.NotNull(transfertStockCommercialisable, nameof(transfertStockCommercialisable));
            Lanlavik.Requires.NotNull(ligneStock, nameof(ligneStock));
            Lanlavik.Requires.NotNull(fournisseurDonnees, nameof(fournisseurDonnees));

            // Déclarations.
            var result = new BusinessResult<MvtStock> { Value = new MvtStock() };

            // Initialisation.
            result.Value = new MvtStock
            {
                MvtStockNatureId = StockCst.MvtStockNatureCode.TransfertCommercialisable,
                Dt = transfertStockCommercialisable.Dt,
                NrPiece = nrPiece
            };

            // Création des detail.
            foreach (var stock in ligneStock)
            {
                // A line is kept when the LotRules reference date, computed from DtTirage and
                // NbMoisAvantCommercialisation, is on or before the transfer date (Compare <= 0),
                // so a date equal to the transfer date still qualifies.
                var lot = fournisseurDonnees.LotUtilise(stock.LotId);
                var vinalc = fournisseurDonnees.VinAlcUtiliseDuProduit(stock.ProduitId);

                // On ne traite que les transferts inferieurs à la date spécifiée.
                if (DateTime.Compare(LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lot.DtTirage.Value, vinalc.NbMoisAvantCommercialisation), transfertStockCommercialisable.Dt) <= 0)
                {
                    var produit = fournisseurDonnees.ProduitUtilise(stock.ProduitId);

                    // Condi.
                    var condi = DonnerConditionnement(stock.CondiProduitId, produit.CondiProduitId, fournisseurDonnees);

                    // Emball.
                    var emball = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

                    // Création détail sortie.
                    var mvtStockDetail = new MvtStockDetail();
                    mvtStockDetail.Id = Guid.NewGuid();
                    mvtStockDetail.Centilisation = condi.Volume;
                    mvtStockDetail.CondiId = condi.Id;
                    mvtStockDetail.CuveeId = DonnerCuveeId(stock.CuveeId, produit);
                    mvtStockDetail.DepotId = stock.DepotId;
                    mvtStockDetail.DetentionDroitId = stock.DetentionDroitId;
                    // The filter's LotRules date is computed again here, so the movement is dated
                    // at the lot's reference date rather than at the transfer date.
                    mvtStockDetail.Dt = LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lot.DtTirage.Value, vinalc.NbMoisAvantCommercialisation);
                    mvtStockDetail.DtSysteme = transfertStockCommercialisable.DtSysteme;
                    // EmbalId is set only when packaging exists and otherwise keeps the detail's
                    // default.
                    if (emball != null)
                    {
                        mvtStockDetail.EmbalId = emball.Id;
                    }

                    mvtStockDetail.EmplacementId = stock.EmplacementId;
                    mvtStockDetail.EtatFiscalLogeId = DeterminerEtatFiscalMvt(stock.DetentionDroitId, stock.EtatFiscalLogeId);
                    mvtStockDetail.LotId = stock.LotId;
                    mvtStockDetail.MillesimeId = DonnerMillesimeId(stock.MillesimeId, produit);
                    mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    mvtStockDetail.ProduitId = stock.ProduitId;
                    mvtStockDetail.Quantite = stock.QtPhysique;
                    mvtStockDetail.SocieteId = stock.SocieteId;
                    // Only the physical stock quantity type is moved.
                    mvtStockDetail.TypeStockQteId = StockCst.TypeStockQte.Physique;
                    mvtStockDetail.UniteStockId = stock.UniteStockId;
                    mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(stock.QtPhysique, stock.UniteStockId, condi.Volume, condi.Code, emball?.QtColis ?? 0, emball?.Code, out var message);
                    result.Merge(message);
                    result.Value.MvtStockDetail.Add(mvtStockDetail);

                    // Création détail entrée.
                    // On copie la sortie en entrée.
                    var lotCommercialisable = RecupererLotCommercialisable(transfertStockCommercialisable, fournisseurDonnees, stock);
                    // The incoming copy keeps the depot, emplacement and every other field. Only
                    // the id, sense and LotId change, and LotId becomes null when no destination
                    // lot is found.
                    var mvtStockDetailEntree = CloneableManager.DeepCopy(mvtStockDetail);
                    mvtStockDetailEntree.Id = Guid.NewGuid();
                    mvtStockDetailEntree.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                    mvtStockDetailEntree.LotId = lotCommercialisable?.Id;
                    result.Value.MvtStockDetail.Add(mvtStockDetailEntree);
                }
            }

            // MvtStockRules.Controler runs only when no merged conversion message has made the
            // result fail, and it adds its findings to the same result.
            if (result.IsSuccess)
            {
                MvtStockRules.Controler(result.Value, fournisseurDonnees, result);
            }

            // On vide le resultat si aucun detail.
            if (result.Value.MvtStockDetail.Count == 0)
            {
                // The emptiness check runs after validation, so Controler may receive an MvtStock
                // with no details; the returned Value is then null.
                result.Value = null;
            }

            return result;
        }
    }
}
