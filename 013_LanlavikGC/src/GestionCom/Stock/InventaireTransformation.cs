/*
 * Turns an inventory count into a stock movement and builds inventory lines from stock results.
 * InventaireVersMvtStock goes through each line that is taken into account.
 * InventaireDetailVersMvtStockDetail turns the gap between the counted and theoretical values into
 * a movement detail. The method then reads the product, packaging, conditioning and family from
 * the FournisseurInventaire and sets the sync state. Lines tracked in pure alcohol are split into
 * entries by degree, using the ListeStockParDegre rows that IsEqual matches. Each line gets the
 * new detail Id written back, or null when it is skipped. MvtStockRules.Controler then checks the
 * whole movement. CalculStockResultatVersInventaireDetail seeds a line whose counted values equal
 * its theoretical ones.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Contient les méthodes de transformation des lignes d'un écran Inventaire en un écran MvtStock.
    /// </summary>
    public static class InventaireTransformation
    {
        /// <summary>
        /// Retourne un <see cref="MvtStock"/> à partir d'un <see cref="Inventaire"/>.
        /// </summary>
        /// <param name="inventaire"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"><paramref name="inventaire"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="br"/> is null.</exception>
        public static MvtStock InventaireVersMvtStock(Inventaire inventaire, FournisseurInventaire fournisseurDonnees, Data.BusinessResult br)
        {
            #region Requires.

            Requires.NotNull(inventaire, nameof(inventaire));
            Requires.NotNull(br, nameof(br));

            #endregion

            // The header takes the date, comment and piece number from the inventory, and its
            // nature is always Inventaire, whatever the lines contain.
            MvtStock mvtStock = new MvtStock
            {
                Dt = inventaire.Dt,
                Commentaire = inventaire.Commentaire,
                NrPiece = inventaire.NrPiece,
                MvtStockNatureId = StockCst.MvtStockNatureCode.Inventaire
            };

            // An existing movement id is carried over. A null or empty id leaves MvtStockId at the
            // value MvtStock starts with.
            if (!GuidHelper.IsNullOrEmpty(inventaire.MvtStockId))
            {
                mvtStock.MvtStockId = inventaire.MvtStockId.Value;
            }

            foreach (InventaireDetail ligneInventaire in inventaire.Details)
            {
                // Only lines marked EstPriseEnCompte produce movement details. All other lines
                // have their link to a detail cleared in the else branch below.
                if(ligneInventaire.EstPriseEnCompte)
                {
                    MvtStockDetail mvtStockDetail = InventaireDetailVersMvtStockDetail(ligneInventaire);
                    // fournisseurDonnees is used here with no guard. A product that the provider
                    // cannot resolve stops the whole conversion at the Requires call.
                    Produit produit = fournisseurDonnees.ProduitUtilise(ligneInventaire.ProduitId);
                    Requires.NotNull(produit, nameof(produit));
                    Emballage emballage = fournisseurDonnees.EmballageUtilise(ligneInventaire.EmbalProduitId);
                    Conditionnement conditionnement = fournisseurDonnees.CondiUtilise(ligneInventaire.CondiProduitId);
                    FamArt famPdt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);

                    #region Positionnement de l'Id synchro

                    // The sync state is set only when ParamSynchro exists and asks for inventory
                    // sync. Otherwise EtatSynchroId keeps the value the new detail was built with.
                    if (fournisseurDonnees.ParamSynchro != null && fournisseurDonnees.ParamSynchro.InventaireASynchroniser)
                    {
                        // Only outgoing details (counted below theoretical) with a known
                        // conditioning and a nonzero volume can be ASync or Sync. Any other detail
                        // is NSync.
                        if (conditionnement != null &&
                            string.Equals(mvtStockDetail.MvtStockSensId, StockCst.MvtStockSensCode.Sortie,
                                  StringComparison.OrdinalIgnoreCase) && mvtStockDetail.Volume != decimal.Zero)
                        {
                            bool estVinAlcoolEnVrac =
                                string.Equals(produit.TypeProduitId,
                                    ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC,
                                    StringComparison.OrdinalIgnoreCase);
                            // For a non-Loge conditioning the state is ASync. For a Loge
                            // conditioning, the state depends on whether a lot is required: bulk
                            // wine or alcohol follows the family flag LotObligatoireTireBouche,
                            // and other products follow IndicationLot. For example, a bulk product
                            // whose family is not found fails the NSync test and ends up Sync.
                            if (!conditionnement.Loge)
                            {
                                mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                            }
                            else
                            {
                                if ((!estVinAlcoolEnVrac && !produit.IndicationLot) ||
                                    (estVinAlcoolEnVrac && famPdt != null && !famPdt.LotObligatoireTireBouche))
                                {
                                    mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                                }
                                else
                                {
                                    mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.Sync;
                                }
                            }
                        }
                        else
                        {
                            mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                        }
                    }

                    #endregion

                    if (mvtStockDetail != null)
                    {
                        // Only for non-bulk products: when the line's stock unit differs from the
                        // product's stock unit, a line counted at quantity 0 is flagged
                        // RegularisationInventaireAZero.
                        if (!string.Equals(produit.TypeProduitId,
                            ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                        {
                            if (Common.StringHelperGc.CompareNullable(mvtStockDetail.UniteStockId, produit.UniteStockId) != 0)
                            {
                                if (ligneInventaire.EstPriseEnCompte && ligneInventaire.QtInventaire == 0D)
                                {
                                    mvtStockDetail.RegularisationInventaireAZero = true;
                                }
                            }
                        }
                        // For a product with wine or alcohol data, a nonzero counted quantity with
                        // a counted volume of exactly 0 adds a warning that carries the product
                        // code. The conversion goes on. A null counted volume raises no warning,
                        // because null == 0 is false.
                        VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(mvtStockDetail.ProduitId);
                        if (vinAlc != null)
                        {
                            // Si vin concerné par Comptamatières et en complétude de fiche
                            if (!MathHelper.IsDoubleNullOrEmpty(ligneInventaire.QtInventaire) &&
                                ligneInventaire.VolInventaire == 0)
                            {
                                br.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.VolumeCalculeIncorrect, BusinessViolationLevel.Warning,
                                    BusinessErrorResGestionCom.Inventaire.VolumeCalculeIncorrectFmt, produit.Code);
                            }
                        }
                        // The counted average cost becomes the unit price only on entries. Exits
                        // keep the price that the converter left on the detail.
                        if (ligneInventaire.PmpaInventaire.HasValue && string.Equals(mvtStockDetail.MvtStockSensId,
                            StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                        {
                            mvtStockDetail.PrixUnitaire = ligneInventaire.PmpaInventaire.Value;
                        }
                        // The new Id is stored on the inventory line before any split by degree.
                        // The line therefore points to the main detail of its group.
                        mvtStockDetail.Id = Guid.NewGuid();
                        ligneInventaire.MvtStockDetailId = mvtStockDetail.Id;
                        if (ligneInventaire.ListeContenantId.Count > 0)
                        {
                            foreach (Guid contenantId in ligneInventaire.ListeContenantId)
                            {
                                mvtStockDetail.ListeContenantId.Add(contenantId);
                            }
                        }

                        // The split by degree applies when tire-bouché management is not handled
                        // at family level, or when the conditioning code is Vrac. In every other
                        // case the single delta detail is added as it stands.
                        if (!ParamStockRules.EstGestionTireBoucheSurFamille(fournisseurDonnees?.ParamStock) ||
                            (conditionnement != null &&
                            string.Equals(ProduitCst.CodeCondiCst.Vrac, conditionnement.Code, StringComparison.OrdinalIgnoreCase)))
                        {
                            
                            //on ajoute les multiples talons d'un PVA avec un degré différent de l'inventaire pour regul les différence d'AP.
                            if (vinAlc != null && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                            {
                                
                                // The main detail is always the first one in the group. It is
                                // changed from a delta into an entry for the full counted
                                // quantity, volume and degree, which replaces the direction and
                                // amounts set from the gap.
                                List<MvtStockDetail> listeMvtStockDetail = new List<MvtStockDetail>();
                                listeMvtStockDetail.Add(mvtStockDetail);
                                mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                                mvtStockDetail.Quantite = ligneInventaire.QtInventaire;
                                mvtStockDetail.Volume = ligneInventaire.VolInventaire.Value;
                                mvtStockDetail.Degre = ligneInventaire.DegreInventaire;
                                // The key leaves out the degree. Every degree row of the same
                                // stock position therefore matches, and each one adds its own
                                // regularisation.
                                IEnumerable<CalculStockResultat> listeDeclaStk = fournisseurDonnees.ListeStockParDegre.FindAll(s => IsEqual(ligneInventaire, s, fournisseurDonnees));
                                foreach (var talonDestination in listeDeclaStk)
                                {
                                    // Each matching row passes its final volume, its final
                                    // pure-alcohol volume and its centilisation, together with the
                                    // counted degree. Every returned item carries a Degre and a
                                    // Volume, which are merged into the group below.
                                    var listeRegulAp = VinAlcRules.RegulariserVolumeAP(talonDestination.VolStockFin.Value, talonDestination.VolAlcPurStockFin.Value, (double) talonDestination.Centilisation.Value, ligneInventaire.DegreInventaire.Value);
                                    foreach (var raz in listeRegulAp)
                                    {
                                        // Items are merged by degree. An item at the counted
                                        // degree adds to the main detail, and an item at a new
                                        // degree creates one extra entry. For example, with a
                                        // count at 40, items at 40 and 38 give the main detail
                                        // plus one detail at 38. A second 38 item then adds to
                                        // that 38 detail.
                                        MvtStockDetail m = listeMvtStockDetail.Find(r => r.Degre == raz.Degre);
                                        if (m == null)
                                        {
                                            MvtStockDetail mvtStockDetailCopie = InventaireDetailVersMvtStockDetail(ligneInventaire);
                                            mvtStockDetailCopie.MvtStockSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                                            // The volume is turned into a stock quantity using the
                                            // line's unit and centilisation (0 when null) and the
                                            // packaging's QtColis (0 when there is no packaging).
                                            // Conversion messages are merged into br.
                                            mvtStockDetailCopie.Quantite = StockRules.ConvVolumeVersQtStock(raz.Volume, ligneInventaire.UniteStockId, ligneInventaire.Centilisation.GetValueOrDefault(), null, (emballage != null) ? emballage.QtColis : 0, null, out var brConversion);
                                            br.Merge(brConversion);
                                            mvtStockDetailCopie.Volume = raz.Volume;
                                            mvtStockDetailCopie.Degre = raz.Degre;
                                            mvtStockDetailCopie.Id = Guid.NewGuid();
                                            listeMvtStockDetail.Add(mvtStockDetailCopie);
                                        }
                                        else
                                        {
                                            // A repeated degree adds both the converted quantity
                                            // and the raw volume, so the quantity and volume of
                                            // one detail stay consistent with each other.
                                            m.Quantite += StockRules.ConvVolumeVersQtStock(raz.Volume, ligneInventaire.UniteStockId, ligneInventaire.Centilisation.GetValueOrDefault(), null, (emballage != null) ? emballage.QtColis : 0, null, out var brConversion);
                                            br.Merge(brConversion);
                                            m.Volume += raz.Volume;
                                        }
                                    }
                                }
                                // The group is added in its build order, with the main detail
                                // first and then one entry for each new degree.
                                mvtStock.MvtStockDetail.AddRange(listeMvtStockDetail);
                            }
                            else
                            {
                                mvtStock.MvtStockDetail.Add(mvtStockDetail);
                            }
                        }
                        else
                        {
                            mvtStock.MvtStockDetail.Add(mvtStockDetail);
                        }
                    }
                }
                else
                {
                    ligneInventaire.MvtStockDetailId = null;
                }
            }
            // The check runs on the finished movement and only fills br. The movement is returned
            // whatever violations were recorded.
            MvtStockRules.Controler(mvtStock, fournisseurDonnees, br);

            return mvtStock;
        }


        /// <summary>
        /// Matches an inventory line to a stock-by-degree row on product, lot, depot, conditioning,
        /// cuvée, vintage, company and location. It also compares the stock unit and detention
        /// right, ordinal and case-sensitive. The fiscal state is compared, ignoring case, only
        /// when ParamStock.StockPhyBtParFisca is set. ParamStock is read without a null check.
        /// </summary>
        private static bool IsEqual(InventaireDetail ligneInventaire, CalculStockResultat s, FournisseurInventaire fournisseurDonnees)
        {
            return GuidHelper.IsEqual(ligneInventaire.ProduitId, s.ProduitId)
                   && GuidHelper.IsEqual(ligneInventaire.LotId, s.LotId)
                   && GuidHelper.IsEqual(ligneInventaire.DepotId, s.DepotId)
                   && GuidHelper.IsEqual(ligneInventaire.CondiProduitId, s.CondiId)
                   && GuidHelper.IsEqual(ligneInventaire.CuveeId, s.CuveeId)
                   && GuidHelper.IsEqual(ligneInventaire.MillesimeId, s.MillesimeId)
                   && string.Equals(ligneInventaire.UniteStockId, s.UniteStockId)
                   && string.Equals(ligneInventaire.DetentionDroitId, s.DetentionDroitId)
                   && (fournisseurDonnees.ParamStock.StockPhyBtParFisca
                       ? string.Equals(ligneInventaire.EtatFiscalLogeId, s.EtatFiscalLogeId,
                           StringComparison.OrdinalIgnoreCase)
                       : true)
                   && GuidHelper.IsEqual(ligneInventaire.SocieteId, s.SocieteId)
                   && GuidHelper.IsEqual(ligneInventaire.EmplacementId, s.EmplacementId);
        }




        /// <summary>
        /// Retourne un <see cref="MvtStockDetail"/> à partir d'un <see cref="InventaireDetail"/>
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <returns></returns>
        public static MvtStockDetail InventaireDetailVersMvtStockDetail(InventaireDetail ligneInventaire)
        {
            #region Code requires

            Requires.NotNull(ligneInventaire, nameof(ligneInventaire));

            #endregion Code requires

            // Only the fields that identify the stock position are copied. Direction, quantity,
            // volume, degree and centilisation are worked out below.
            MvtStockDetail mvtStockDetail = new MvtStockDetail
            {
                CondiId = ligneInventaire.CondiProduitId,
                CuveeId = ligneInventaire.CuveeId,
                DepotId = ligneInventaire.DepotId,
                DetentionDroitId = ligneInventaire.DetentionDroitId,
                Dt = ligneInventaire.Dt,
                EmplacementId = ligneInventaire.EmplacementId,
                EtatFiscalLogeId = ligneInventaire.EtatFiscalLogeId,
                LotId = ligneInventaire.LotId,
                MillesimeId = ligneInventaire.MillesimeId,
                ProduitId = ligneInventaire.ProduitId,
                SocieteId = ligneInventaire.SocieteId,
                UniteStockId = ligneInventaire.UniteStockId,
                EmbalId = ligneInventaire.EmbalProduitId
            };
            // The sign of the quantity gap sets the direction and its absolute value sets the
            // quantity. For example, theoretical 120 and counted 100 give -20, so Sortie with
            // Quantite 20. A gap of 0 gives Entree with Quantite 0.
            double qteDelta = ligneInventaire.QtInventaire - ligneInventaire.QtTheorique;
            // The volume gap is null when either volume is null. Volume then keeps its default,
            // while the quantity is still set.
            decimal? volDelta = ligneInventaire.VolInventaire - ligneInventaire.VolTheorique;

            mvtStockDetail.MvtStockSensId = qteDelta < 0 ? StockCst.MvtStockSensCode.Sortie : StockCst.MvtStockSensCode.Entree;
            // The degree is the counted one, not a difference, and the theoretical degree is never
            // used here.
            mvtStockDetail.Degre = ligneInventaire.DegreInventaire;

            if (ligneInventaire.Centilisation != null)
            {
                mvtStockDetail.Centilisation = ligneInventaire.Centilisation.Value;
            }
            mvtStockDetail.Quantite = Math.Abs(qteDelta);
            if (volDelta != null)
            {
                mvtStockDetail.Volume = Math.Abs(volDelta.Value);
            }

            return mvtStockDetail;
        }

        /// <summary>
        /// Transforme une entité CalculStockResultat en InventaireDetail
        /// </summary>
        /// <param name="calculStockResultat"></param>
        /// <returns></returns>
        public static InventaireDetail CalculStockResultatVersInventaireDetail(CalculStockResultat calculStockResultat)
        {
            #region Requires.

            Requires.NotNull(calculStockResultat, nameof(calculStockResultat));

            #endregion

            // The counted quantity, degree, volume and pure-alcohol volume all start equal to the
            // theoretical ones. A line left unchanged therefore gives a zero gap, which is an
            // Entree of 0, in InventaireDetailVersMvtStockDetail.
            InventaireDetail inventaireDetail = new InventaireDetail
            {
                SocieteId = calculStockResultat.SocieteId,
                ProduitId = calculStockResultat.ProduitId,
                FamPdtId = calculStockResultat.FamPdtId,
                VinAlcId = calculStockResultat.VinAlcId,
                DepotId = calculStockResultat.DepotId,
                CondiProduitId = calculStockResultat.CondiId,
                CuveeId = calculStockResultat.CuveeId,
                MillesimeId = calculStockResultat.MillesimeId,
                UniteStockId = calculStockResultat.UniteStockId,
                LotId = calculStockResultat.LotId,
                EmplacementId = calculStockResultat.EmplacementId,
                EmbalProduitId = calculStockResultat.EmbalProduitId,
                DetentionDroitId = calculStockResultat.DetentionDroitId,
                EtatFiscalLogeId = calculStockResultat.EtatFiscalLogeId,
                QtTheorique = calculStockResultat.QtStockFin,
                QtInventaire = calculStockResultat.QtStockFin,
                DegreTheorique = calculStockResultat.Degre,
                DegreInventaire = calculStockResultat.Degre,
                Centilisation = calculStockResultat.Centilisation,
                VolTheorique = calculStockResultat.VolStockFin,
                VolInventaire = calculStockResultat.VolStockFin,
                VolAlcPurTheorique = calculStockResultat.VolAlcPurStockFin,
                VolAlcPurInventaire = calculStockResultat.VolAlcPurStockFin,
                VolStockComptaMat = calculStockResultat.VolStockFinComptaMat,
                CategPdtImposable = calculStockResultat.CategPdtImposable
            };
            // When the stock row has no taxable category, the category is taken from the capsule
            // colour, if there is one. Otherwise it stays null or empty.
            if (String.IsNullOrEmpty(inventaireDetail.CategPdtImposable) && !string.IsNullOrEmpty(calculStockResultat.CouleurCapsuleId))
            {
                inventaireDetail.CategPdtImposable = CapsuleRules.RenvoyerCategPdtImposableCapsule(calculStockResultat.CouleurCapsuleId);
            }

            return inventaireDetail;
        }
    }
}
