/*
 * Turns a bottle-unpacking record (DecondiBt) into three kinds of movement: a stock movement, a
 * material-accounting movement and a miscellaneous movement. Each public method builds its target
 * detail by detail. It looks up products, families, VinAlc entries, conditionings, packagings and
 * lots through the data provider it is given, and merges every rule check into a BusinessResult.
 * The stock side and the accounting side both write a bottled exit, a bulk entry and an optional
 * losses exit, but they size the bulk entry differently. Stock always uses VolTheorique, while
 * accounting follows the losses setting of the fiscal warehouse. The stock movement only stores
 * the accounting movement id passed to it; nothing here generates that id for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Ventes;
using Lanlavik.GC.ComptaMat.EDI.Entities.Attributes.Criteria;
using Lanlavik.Converter;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Stateless static transformations; every method works only on its arguments and the provider,
    /// so calls can be made in any order and repeated without shared state.
    /// </summary>
    public class DecondiBtTransformation : MvtMetierTransformationBase
    {
        #region Méthodes publiques
        #region VersMvtStock
        /// <summary>
        /// Méthode permettant la transformation d'une enité 
        /// </summary>
        /// <param name="entiteATransformer">
        /// Entité qui va être transformée
        /// </param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="businessResult">
        /// Instance de l'objet contenant le résultat métier de l'action 
        /// </param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, DecondiBt entiteATransformer, FournisseurDecondiBtMvtComptaMat fournisseurDonnees,
                                        out BusinessResult businessResult)
        {
            // A null entity is rejected before anything is built; the provider and other arguments
            // are not checked here and are dereferenced further down.
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            // Both out values are assigned before any lookup, so the caller always receives a
            // non-null movement and result, even when later rules report errors.
            businessResult = new BusinessResult();
            mvtStockARenvoyer = new MvtStock();
            // Appel de la méthode parent
            MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, entiteATransformer);

            // The nature marks the whole movement as an unpacking, and every detail line added
            // below inherits that context.
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.DecondiBt;
            // The id is stored as given, so the caller decides which accounting movement this
            // stock movement points to.
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;

            // Detail lines are appended in a fixed order: bottled exit, bulk entry, optional bulk
            // losses, optional empty containers back in stock. Code that reads details by position
            // depends on this order.
            VersMvtStock_DecondiBt(mvtStockARenvoyer, entiteATransformer, fournisseurDonnees, businessResult);
            VersMvtStock_Vrac(mvtStockARenvoyer, entiteATransformer, fournisseurDonnees);
            // Only a strictly positive gap produces a losses line; zero or negative VolEcart
            // writes nothing here, unlike the accounting side, which tests for any non-zero value.
            if (entiteATransformer.VolEcart > 0)
            {
                VersMvtStock_VracPertes(mvtStockARenvoyer, entiteATransformer, fournisseurDonnees);
            }
            // The returned containers get an entry line only when the record asks for it;
            // QteRemiseEnStock is otherwise ignored.
            if (entiteATransformer.RemettreCondiEnStock)
            {
                VersMvtStock_CondiBt(mvtStockARenvoyer, entiteATransformer);
            }
            // Validation runs once, after all lines exist, so rules that compare lines (entries
            // against exits) see the complete movement. Its messages go into the same
            // businessResult that already holds any conversion errors.
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }
        #region VersMvtStock_DecondiBt
        /// <summary>
        /// Builds the exit line for the bottled product, expressed in the product's own stock unit
        /// with its volume derived from the conditioning and packaging.
        /// </summary>
        private static void VersMvtStock_DecondiBt(MvtStock mvtStockARenvoyer, DecondiBt entiteATransformer, FournisseurDecondiBtMvtComptaMat fournisseurDonnees,
                                                    BusinessResult businessResult)
        {
            // The whole chain of lookups hangs on the product: family from the product, VinAlc
            // from the family, packaging from the product, conditioning from the stock line. A
            // null product or family makes the next lookup throw.
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitStockViti.Id);
            FamArt famArtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
            VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtilise(famArtUtilise.VinAlcId);
            Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitStockViti.CondiId);
            Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);

            MvtStockDetail _mvtStockDetail = new MvtStockDetail();
            _mvtStockDetail.DepotId = entiteATransformer.DepotId;
            _mvtStockDetail.SocieteId = entiteATransformer.SocieteId;
            _mvtStockDetail.EmplacementId = entiteATransformer.EmplacementId;
            _mvtStockDetail.ProduitId = entiteATransformer.ProduitStockViti.Id;
            _mvtStockDetail.LotId = entiteATransformer.ProduitStockViti.LotId;
            _mvtStockDetail.CondiId = entiteATransformer.ProduitStockViti.CondiId;
            _mvtStockDetail.CuveeId = entiteATransformer.ProduitStockViti.CuveeId;
            _mvtStockDetail.DetentionDroitId = entiteATransformer.ProduitStockViti.DetentionDroitId;
            // Products whose VinAlc is flagged as having no CRD capsule are always booked with
            // fiscal state Aucun, whatever the stock line says; the accounting exit line applies
            // the same rule.
            if (vinAlcUtilise != null && vinAlcUtilise.EstSansCapsuleCRD)
            {
                _mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            }
            else
            {
                _mvtStockDetail.EtatFiscalLogeId = entiteATransformer.ProduitStockViti.EtatFiscalId;
            }
            _mvtStockDetail.MillesimeId = entiteATransformer.ProduitStockViti.MillesimeId;
            // Centilisation carries the conditioning volume so the line records the size of one
            // unit alongside the count.
            _mvtStockDetail.Centilisation = condiUtilise.Volume;
            _mvtStockDetail.UniteStockId = entiteATransformer.ProduitStockViti.UniteStockId;
            _mvtStockDetail.Dt = entiteATransformer.Dt;
            _mvtStockDetail.DtSysteme = entiteATransformer.DtSysteme;
            // Qte is cast to double because the detail stores quantities as double; fractional
            // quantities pass through unchanged.
            _mvtStockDetail.Quantite = (double)entiteATransformer.Qte;
            // Degree is copied only when the product defines one; otherwise the detail keeps its
            // default value.
            if (produitUtilise.Degre.HasValue)
            {
                _mvtStockDetail.Degre = (double)produitUtilise.Degre.Value;
            }
            BusinessResult mvtComptaBusinessResult;
            // Volume is derived from the quantity through the stock unit, the conditioning volume
            // and code, and the number of units per package; with no packaging the package count
            // is passed as 0 and the code as null.
            _mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(_mvtStockDetail.Quantite, _mvtStockDetail.UniteStockId, condiUtilise.Volume, condiUtilise.Code, emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code, out mvtComptaBusinessResult);
            // A failed conversion is merged but does not stop the line from being added; the final
            // Controler call and the caller see the error in businessResult.
            businessResult.Merge(mvtComptaBusinessResult);
            _mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            // Ajout aux lignes détails
            mvtStockARenvoyer.MvtStockDetail.Add(_mvtStockDetail);
        }
        #endregion
        #region VersMvtStock_Vrac
        /// <summary>
        /// Builds the bulk entry line that receives the wine taken out of the bottles, always in
        /// volume units, under suspended duties, with no fiscal state.
        /// </summary>
        private static void VersMvtStock_Vrac(MvtStock mvtStockARenvoyer, DecondiBt entiteATransformer, FournisseurDecondiBtMvtComptaMat fournisseurDonnees)
        {
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitStockViti.Id);
            FamArt famArtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
            Produit produitVrac;
            // A bulk product chosen on the record wins; otherwise the first bulk wine/alcohol
            // product of the same family as the bottled product is used.
            if (!entiteATransformer.VracObtenuProduitId.IsNullOrEmpty())
            {
                produitVrac = fournisseurDonnees.ProduitUtilise(entiteATransformer.VracObtenuProduitId);
            }
            else
            {
                // FirstOrDefault returns null when no product matches, and the member accesses on
                // produitVrac below then throw NullReferenceException.
                produitVrac = fournisseurDonnees.DicoProduit.Values.Where(prod => String.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) && (prod.FamPdtId.IsEqual(produitUtilise.FamPdtId))).FirstOrDefault();
            }
            // The conditioning here comes from the bottled product's own CondiProduitId, not from
            // the stock line, and it is only used to turn the unit price into a price per volume.
            Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(produitUtilise.CondiProduitId);
            MvtStockDetail _mvtStockDetail = new MvtStockDetail();
            // Récupération des informations pour l'ajout de la ligne MvtStockDetail
            _mvtStockDetail.DepotId = entiteATransformer.DepotId;
            // Depot, company and location are copied from the record, so the bulk lands in the
            // same place the bottles left.
            _mvtStockDetail.SocieteId = entiteATransformer.SocieteId;
            _mvtStockDetail.EmplacementId = entiteATransformer.EmplacementId;
            _mvtStockDetail.ProduitId = produitVrac.Id;
            _mvtStockDetail.CuveeId = entiteATransformer.ProduitStockViti.CuveeId;
            // Bulk is always entered with duties suspended and fiscal state Aucun, regardless of
            // how the bottles were held.
            _mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            _mvtStockDetail.MillesimeId = entiteATransformer.ProduitStockViti.MillesimeId;
            _mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Volume;
            // Utilisation du volume théorique pour les valeurs utilisées pour la gestion des stocks
            _mvtStockDetail.Volume = entiteATransformer.VolTheorique;
            // Because the stock unit is Volume, quantity and volume are the same number, e.g.
            // VolTheorique 112.5 gives Quantite 112.5.
            _mvtStockDetail.Quantite = (double)_mvtStockDetail.Volume;
            _mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            _mvtStockDetail.CondiId = produitVrac.CondiProduitId;
            _mvtStockDetail.Dt = entiteATransformer.Dt;
            _mvtStockDetail.DtSysteme = entiteATransformer.DtSysteme;
            _mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            // A centilisation of 1 means one unit of quantity equals one unit of volume,
            // consistent with Quantite equal to Volume.
            _mvtStockDetail.Centilisation = 1;
            // Turns the price of one bottled unit into a price per volume unit: a PrixUnitaire of
            // 7.5 with a conditioning volume of 0.75 gives 10. A conditioning volume of 0 makes
            // the double division yield infinity rather than throw.
            _mvtStockDetail.PrixUnitaire = entiteATransformer.PrixUnitaire / Convert.ToDouble(condiUtilise.Volume);
            if (produitUtilise != null)
            {
                if (produitUtilise.Degre != null && produitUtilise.Degre.HasValue)
                {
                    _mvtStockDetail.Degre = Convert.ToDouble(produitUtilise.Degre.Value);
                }
            }
            // The sync state is set only when a fiscal warehouse is known; without one the line
            // keeps its default sync state.
            if (fournisseurDonnees.EntrepotFiscal != null)
            {
                bool produitVracEstVinAlc = String.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase);
                // NSync is chosen when no lot is required: a non-bulk product without lot
                // indication, or a bulk product whose family does not require a lot at bottling.
                // Every other case, including a bulk product with no family found, gets ASync.
                if (produitUtilise != null && ((!produitVracEstVinAlc && produitUtilise.IndicationLot == false) ||
                                                (produitVracEstVinAlc && famArtUtilise != null && famArtUtilise.LotObligatoireTireBouche == false)
                                               )
                   )
                {
                    _mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                }
                else
                {
                    _mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                }
            }
            // The lot is set only when the record names a bulk lot; otherwise the line has no lot.
            if (entiteATransformer.LotVracId.HasValue)
            {
                _mvtStockDetail.LotId = entiteATransformer.LotVracId;
            }
            // Ajout aux lignes détails
            mvtStockARenvoyer.MvtStockDetail.Add(_mvtStockDetail);
        }
        #endregion
        #region VersMvtStock_VracPertes
        /// <summary>
        /// Builds the bulk losses exit for the gap between expected and obtained volume, using the
        /// same bulk product resolution as the entry line, so both lines hit the same product.
        /// </summary>
        private static void VersMvtStock_VracPertes(MvtStock mvtStockARenvoyer, DecondiBt entiteATransformer, FournisseurDecondiBtMvtComptaMat fournisseurDonnees)
        {
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitStockViti.Id);
            Produit produitVrac;
            if (!entiteATransformer.VracObtenuProduitId.IsNullOrEmpty())
            {
                produitVrac = fournisseurDonnees.ProduitUtilise(entiteATransformer.VracObtenuProduitId);
            }
            else
            {
                produitVrac = fournisseurDonnees.DicoProduit.Values.Where(prod => String.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) && (prod.FamPdtId.IsEqual(produitUtilise.FamPdtId))).FirstOrDefault();
            }

            MvtStockDetail _mvtStockDetail = new MvtStockDetail();
            // Récupération des informations pour l'ajout de la ligne MvtStockDetail
            _mvtStockDetail.DepotId = entiteATransformer.DepotId;
            _mvtStockDetail.SocieteId = entiteATransformer.SocieteId;
            _mvtStockDetail.EmplacementId = entiteATransformer.EmplacementId;
            _mvtStockDetail.ProduitId = produitVrac.Id;
            _mvtStockDetail.CuveeId = entiteATransformer.ProduitStockViti.CuveeId;
            _mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            _mvtStockDetail.MillesimeId = entiteATransformer.ProduitStockViti.MillesimeId;
            _mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Volume;
            // The exit equals VolEcart in volume units; the caller only reaches this method when
            // VolEcart is positive.
            _mvtStockDetail.Volume = entiteATransformer.VolEcart;
            _mvtStockDetail.Quantite = (double)_mvtStockDetail.Volume;
            // Losses leave the same bulk stock that the previous line fed, so the net bulk change
            // is the entry volume minus this gap.
            _mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            _mvtStockDetail.CondiId = produitVrac.CondiProduitId;
            _mvtStockDetail.Dt = entiteATransformer.Dt;
            _mvtStockDetail.DtSysteme = entiteATransformer.DtSysteme;
            _mvtStockDetail.Centilisation = 1;
            _mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            if (produitUtilise != null)
            {
                if (produitUtilise.Degre != null && produitUtilise.Degre.HasValue)
                {
                    _mvtStockDetail.Degre = Convert.ToDouble(produitUtilise.Degre.Value);
                }
            }
            // Ajout aux lignes détails
            mvtStockARenvoyer.MvtStockDetail.Add(_mvtStockDetail);
        }
        #endregion
        #region VersMvtStock_CondiBt
        /// <summary>
        /// Builds the entry line for the emptied containers put back in stock; it needs no lookups
        /// and counts units, not volume.
        /// </summary>
        private static void VersMvtStock_CondiBt(MvtStock mvtStockARenvoyer, DecondiBt entiteATransformer)
        {
            MvtStockDetail _mvtStockDetail = new MvtStockDetail();
            // Récupération des informations pour l'ajout de la ligne MvtStockDetail
            _mvtStockDetail.DepotId = entiteATransformer.DepotId;
            _mvtStockDetail.SocieteId = entiteATransformer.SocieteId;
            _mvtStockDetail.EmplacementId = entiteATransformer.EmplacementId;
            // The product id is taken from the stock line's CondiId, and the lot from
            // LotCondiEnStockId, so the returned containers are booked under that conditioning and
            // their own lot.
            _mvtStockDetail.ProduitId = entiteATransformer.ProduitStockViti.CondiId;
            _mvtStockDetail.LotId = entiteATransformer.LotCondiEnStockId;
            // Duty and fiscal state are kept from the bottled stock line rather than forced to
            // suspended and Aucun as for bulk.
            _mvtStockDetail.DetentionDroitId = entiteATransformer.ProduitStockViti.DetentionDroitId;
            _mvtStockDetail.EtatFiscalLogeId = entiteATransformer.ProduitStockViti.EtatFiscalId;
            _mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Quantite;
            _mvtStockDetail.Dt = entiteATransformer.Dt;
            _mvtStockDetail.DtSysteme = entiteATransformer.DtSysteme;
            // QteRemiseEnStock is cast to double as a plain count in the Quantite unit; no volume
            // is computed for this line.
            _mvtStockDetail.Quantite = (double)entiteATransformer.QteRemiseEnStock;
            _mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            // Ajout aux lignes détails
            mvtStockARenvoyer.MvtStockDetail.Add(_mvtStockDetail);
        }
        #endregion
        #endregion
        #region VersMvtComptaMat
        /// <summary>
        /// Méthode permettant la transformation d'une enité 
        /// </summary>
        /// <param name="entiteATransformer">
        /// Entité qui va être transformée
        /// </param>
        /// <param name="businessResult">
        /// Instance de l'objet contenant le résultat métier de l'action 
        /// </param>
        /// <returns>Mouvement de comptabilité matières</returns>
        public static MvtComptaMat VersMvtComptaMat(DecondiBt entiteATransformer, FournisseurDecondiBtMvtComptaMat fournisseurDonnees, out BusinessResult businessResult)
        {
            // Builds the accounting movement with a fresh id and its details in this order:
            // bottled exit, optional copy in the cave register, bulk entry, optional copy,
            // optional losses exit. It returns null if an early rule fails; the reason is then in
            // businessResult.
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            businessResult = new BusinessResult();
            MvtComptaMat mvtComptaMatARenvoyer = new MvtComptaMat();
            businessResult = new BusinessResult();

            // A new Guid is generated on every call, so calling twice for the same record yields
            // two unrelated movements.
            mvtComptaMatARenvoyer.Id = Guid.NewGuid();
            mvtComptaMatARenvoyer.DtReference = entiteATransformer.Dt;
            mvtComptaMatARenvoyer.PieceReference = fournisseurDonnees.PieceReference;
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitStockViti.Id);
            MvtComptaMatDetail _mvtMvtComptaMatDetail;
            FamArt famArtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
            VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtilise(famArtUtilise.VinAlcId);
            Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitStockViti.CondiId);
            // The lot may be absent; the lot number and commercial type are then left empty on the
            // lines that use it.
            Lot lotUtlise = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitStockViti.LotId);
            // Whether each line must also be written in the cave register is decided once, up
            // front; a failure here stops the build before any detail exists.
            BusinessResult<Boolean> ecritureEmbouAFaireSurES = EcritureEmbouAFaireSurES(entiteATransformer.ProduitStockViti.Id, fournisseurDonnees);
            businessResult.Merge(ecritureEmbouAFaireSurES);
            if (!businessResult.IsSuccess)
            {
                return null;
            }
            #region Sens des mouvements attendus
            //--Enregistrement E (sortie de produit emboûté avec contenant)
            //    --B (entrée de vrac)
            //    --S (pertes)
            //Pour le produit sortant, mettre la data du type de contenant à "En emboutaillage"
            //Pour le vrac correspondant (et la perte), mettre la data du type de contenant à "En fût"
            #endregion
            {
                // The detail is added to the list before its fields are filled; an early return
                // below therefore leaves a half-filled detail inside a movement that is not
                // returned.
                _mvtMvtComptaMatDetail = new MvtComptaMatDetail();
                mvtComptaMatARenvoyer.Details.Add(_mvtMvtComptaMatDetail);
                _mvtMvtComptaMatDetail.Id = Guid.NewGuid();
                // EntrepotFiscal and CampagneCorrespondante must be set on the provider; their Id
                // is read without a null check.
                _mvtMvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                _mvtMvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreEmbou);
                _mvtMvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                _mvtMvtComptaMatDetail.Dt = entiteATransformer.Dt;
                _mvtMvtComptaMatDetail.DetentionDroitId = entiteATransformer.ProduitStockViti.DetentionDroitId;
                if (vinAlcUtilise != null && vinAlcUtilise.EstSansCapsuleCRD)
                {
                    _mvtMvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
                else
                {
                    _mvtMvtComptaMatDetail.EtatFiscalLogeId = entiteATransformer.ProduitStockViti.EtatFiscalId;
                }
                _mvtMvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Vrac);
                // The bottled exit is typed as a bulk movement with the unpacking nature, and is
                // booked in the bottling register.
                _mvtMvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Debouchage);
                if (vinAlcUtilise != null)
                {
                    _mvtMvtComptaMatDetail.VinAlcId = vinAlcUtilise.Id;
                }
                _mvtMvtComptaMatDetail.ProduitId = produitUtilise.Id;
                _mvtMvtComptaMatDetail.Reference = produitUtilise.Code;
                _mvtMvtComptaMatDetail.Quantite = Convert.ToDouble(entiteATransformer.Qte);
                _mvtMvtComptaMatDetail.Centilisation = condiUtilise.Volume;
                Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);
                BusinessResult mvtComptaBusinessResult;
                // Volume is derived from Qte exactly as on the stock side, so both movements
                // report the same bottled volume for the same record.
                _mvtMvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(entiteATransformer.Qte , entiteATransformer.ProduitStockViti.UniteStockId, condiUtilise.Volume, condiUtilise.Code, emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code, out mvtComptaBusinessResult);
                businessResult.Merge(mvtComptaBusinessResult);
                // A failed conversion aborts here, before the quantity is restated and before any
                // later line is built.
                if (!businessResult.IsSuccess)
                {
                    return null;
                }
                // When the product is not stocked in the Quantite unit, the quantity is recomputed
                // from the volume as a count in Quantite, so the accounting line always expresses
                // a number of units.
                if (!String.Equals(produitUtilise.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                {
                    _mvtMvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(_mvtMvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite, condiUtilise.Volume, condiUtilise.Code, emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code, out mvtComptaBusinessResult);
                    businessResult.Merge(mvtComptaBusinessResult);
                }
                _mvtMvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Sortie);
                if (produitUtilise.Degre.HasValue)
                {
                    _mvtMvtComptaMatDetail.Degre = produitUtilise.Degre.Value;
                }
                _mvtMvtComptaMatDetail.MillesimeId = entiteATransformer.ProduitStockViti.MillesimeId;
                // The bottled exit is described as in bottles, and its conditioning type is
                // derived from the conditioning itself.
                _mvtMvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.EnBouteille);
                _mvtMvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiUtilise);
                if (lotUtlise != null)
                {
                    _mvtMvtComptaMatDetail.NrLot = lotUtlise.NrLot;
                    // The commercial type is computed from the lot's type, its accounting
                    // registration flag, lot number, bottling date and the record's date; a
                    // failure aborts the whole build.
                    BusinessResult<TypeCommercialisationEnum> typeCommercialisationBusinessResult = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lotUtlise.TypeCommercialisation),
                                                                                                                                                            lotUtlise.EstInscritComptaMatCommercialisation,
                                                                                                                                                            lotUtlise.NrLot, lotUtlise.DtTirage, entiteATransformer.Dt);
                    businessResult.Merge(typeCommercialisationBusinessResult);
                    if (businessResult.IsSuccess == false)
                    {
                        return null;
                    }
                    _mvtMvtComptaMatDetail.TypeCommercialisation = typeCommercialisationBusinessResult.Value;
                }

                // When needed, the finished exit line is deep-copied into the cave register with
                // its own new id, so both registers receive identical figures without sharing the
                // same object.
                if (ecritureEmbouAFaireSurES.Value)
                {
                    var mvtComptaMatDetailBTache = _mvtMvtComptaMatDetail.DeepCopy();
                    mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailBTache);
                    mvtComptaMatDetailBTache.Id = Guid.NewGuid();
                    mvtComptaMatDetailBTache.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreCave);
                }
            }

            #region Sens des mouvements attendus
            //--Enregistrement E (sortie de produit emboûté avec contenant)
            //    --B (entrée de vrac)
            //    --S (pertes)
            //Vrac :
            //    -Entrée : Type de contenant = Fûts
            #endregion
            #region MvtComptaMat Entrée VRAC
            Produit produitVrac;
            // An explicit bulk product also replaces the family and VinAlc, so the entry and loss
            // lines use the bulk product's VinAlc. Without one, they keep the bottled product's
            // VinAlc found at the start.
            if (!entiteATransformer.VracObtenuProduitId.IsNullOrEmpty())
            {
                produitVrac = fournisseurDonnees.ProduitUtilise(entiteATransformer.VracObtenuProduitId);
                famArtUtilise = fournisseurDonnees.FamArtUtilise(produitVrac.FamPdtId);
                vinAlcUtilise = fournisseurDonnees.VinAlcUtilise(famArtUtilise.VinAlcId);
            }
            else
            {
                // Same fallback as on the stock side: first bulk wine/alcohol product of the
                // bottled product's family.
                produitVrac = fournisseurDonnees.DicoProduit.Values.Where(prod => String.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) && (prod.FamPdtId.IsEqual(produitUtilise.FamPdtId))).FirstOrDefault();
            }

            _mvtMvtComptaMatDetail = new MvtComptaMatDetail();
            mvtComptaMatARenvoyer.Details.Add(_mvtMvtComptaMatDetail);
            _mvtMvtComptaMatDetail.Id = Guid.NewGuid();
            _mvtMvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            _mvtMvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreEmbou);
            _mvtMvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            _mvtMvtComptaMatDetail.Dt = entiteATransformer.Dt;
            // Bulk entry is always under suspended duties with fiscal state Aucun, in the bottling
            // register.
            _mvtMvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            _mvtMvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            _mvtMvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Vrac);
            _mvtMvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Debouchage);
            _mvtMvtComptaMatDetail.VinAlcId = vinAlcUtilise.Id;
            _mvtMvtComptaMatDetail.ProduitId = produitVrac.Id;
            _mvtMvtComptaMatDetail.Reference = produitVrac.Code;
            // The quantity depends on how losses are recorded: theoretical volume when losses were
            // already recorded before unpacking, real volume otherwise.
            DeduireQuantiteSelonParametragePertes(entiteATransformer, fournisseurDonnees, _mvtMvtComptaMatDetail);
            _mvtMvtComptaMatDetail.Centilisation = 1;
            // With a centilisation of 1, volume equals quantity; the double quantity is converted
            // to decimal for the Volume field.
            _mvtMvtComptaMatDetail.Volume = Convert.ToDecimal(_mvtMvtComptaMatDetail.Quantite);
            // Containers of the bottled stock line are always carried onto the bulk line; when a
            // bulk product is chosen explicitly, the record's own containers are appended after
            // them and summarised in InfoContenants.
            _mvtMvtComptaMatDetail.ListeContenantId.AddRange(entiteATransformer.ProduitStockViti.ListeContenantId);
            if (!entiteATransformer.VracObtenuProduitId.IsNullOrEmpty())
            {
                _mvtMvtComptaMatDetail.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(entiteATransformer.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
                _mvtMvtComptaMatDetail.ListeContenantId.AddRange(entiteATransformer.ListeContenantId);
            }
            _mvtMvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Entree);
            // The degree still comes from the bottled product, even when the bulk product is a
            // different one.
            if (produitUtilise.Degre.HasValue)
            {
                _mvtMvtComptaMatDetail.Degre = produitUtilise.Degre.Value;
            }
            _mvtMvtComptaMatDetail.MillesimeId = entiteATransformer.ProduitStockViti.MillesimeId;
            _mvtMvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.EnFut);
            _mvtMvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Vrac;
            // A bulk lot id that the provider cannot resolve makes the NrLot read throw, since
            // lotVrac is not checked.
            if (entiteATransformer.LotVracId.HasValue)
            {
                Lot lotVrac = fournisseurDonnees.LotUtilise(entiteATransformer.LotVracId);
                _mvtMvtComptaMatDetail.NrLot = lotVrac.NrLot;
            }

            // The cave-register copy always gets InfoContenants built from the record's
            // containers, even when the bottling-register line left it unset.
            if (ecritureEmbouAFaireSurES.Value)
            {
                var mvtComptaMatDetailBTache = _mvtMvtComptaMatDetail.DeepCopy();
                mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailBTache);
                mvtComptaMatDetailBTache.Id = Guid.NewGuid();
                mvtComptaMatDetailBTache.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreCave);
                mvtComptaMatDetailBTache.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(entiteATransformer.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
            }
            #endregion
            #region MvtComptaMat Sortie PErtes
            // A losses line is written only when there is a gap and losses are not recorded as
            // real before unpacking. In that mode the gap is already absorbed by entering the
            // theoretical volume.
            if (entiteATransformer.VolEcart != 0 &&
                EntrFiscRules.InscriptionPertesComptaMat(fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.ParamRegion) != ParametreCst.InscrPertesComptaMatEnum.ReelAvantDebou)
            {
                _mvtMvtComptaMatDetail = new MvtComptaMatDetail();
                mvtComptaMatARenvoyer.Details.Add(_mvtMvtComptaMatDetail);
                _mvtMvtComptaMatDetail.Id = Guid.NewGuid();
                _mvtMvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                _mvtMvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                _mvtMvtComptaMatDetail.Dt = entiteATransformer.Dt;
                // Unlike the other lines, losses are booked directly in the cave register, with no
                // copy in the bottling register.
                _mvtMvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreCave);
                _mvtMvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                _mvtMvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                _mvtMvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Vrac);
                _mvtMvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Perte);
                _mvtMvtComptaMatDetail.VinAlcId = vinAlcUtilise.Id;
                _mvtMvtComptaMatDetail.ProduitId = produitVrac.Id;
                _mvtMvtComptaMatDetail.Reference = produitVrac.Code;
                // Quantity and volume both take VolEcart, so a negative gap gives a negative exit
                // on this line.
                _mvtMvtComptaMatDetail.Quantite = Convert.ToDouble(entiteATransformer.VolEcart);
                _mvtMvtComptaMatDetail.Centilisation = 1;
                _mvtMvtComptaMatDetail.Volume = entiteATransformer.VolEcart;
                _mvtMvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Sortie);
                if (produitUtilise.Degre.HasValue)
                {
                    _mvtMvtComptaMatDetail.Degre = produitUtilise.Degre.Value;
                }
                _mvtMvtComptaMatDetail.MillesimeId = entiteATransformer.ProduitStockViti.MillesimeId;
                _mvtMvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.EnFut);
                _mvtMvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                // The lot number comes from the bottled product's lot, not from the bulk lot used
                // on the entry line.
                if (lotUtlise != null)
                {
                    _mvtMvtComptaMatDetail.NrLot = lotUtlise.NrLot;
                }
            }
            #endregion

            // Validates the whole movement against the campaign, VinAlc data, fiscal labels, DRM
            // closing months, register and declarant settings, and the warehouse parameters;
            // errors go into businessResult.
            MvtComptaMatRules.Controler(mvtComptaMatARenvoyer, fournisseurDonnees.CampagneCorrespondante,
                            fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                            fournisseurDonnees.EstConcerneRegistreDeCave,
                            fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                            businessResult);

            // The movement is returned even when Controler reported errors, so callers must check
            // businessResult before using it.
            return mvtComptaMatARenvoyer;
        }

        /// <summary>
        /// Méthode permettant de déduire la quantité du mouvement de déconditionnement lié à l'enregistrement deconditbt selon le paramétrage des pertes
        /// </summary>
        /// <param name="entiteATransformer">Déconditionnement en bouteilles</param>
        /// <param name="fournisseurDonnees">Fournisseuer de données</param>
        /// <param name="mvtComptaMatDetail">Détail du mouvement à valoriser</param>
        private static void DeduireQuantiteSelonParametragePertes(DecondiBt entiteATransformer, FournisseurDecondiBtMvtComptaMat fournisseurDonnees, MvtComptaMatDetail mvtComptaMatDetail)
        {
            // Example: with VolTheorique 112.5 and VolReel 111, ReelAvantDebou enters 112.5 and
            // writes no loss line; any other setting enters 111 and lets the loss line book the
            // gap.
            if (EntrFiscRules.InscriptionPertesComptaMat(fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.ParamRegion) == ParametreCst.InscrPertesComptaMatEnum.ReelAvantDebou)
            {
                mvtComptaMatDetail.Quantite = Convert.ToDouble(entiteATransformer.VolTheorique);
            }
            else
            {
                mvtComptaMatDetail.Quantite = Convert.ToDouble(entiteATransformer.VolReel);
            }
        }

        #endregion VersMvtComptaMat

        #region DecondiBtVersMvtDivers
        /// <summary>
        /// Méthode de transformation de l'entité decondibt en mvtdivers
        /// </summary>
        /// <param name="mvtDivers">Objet de retour de la transformation</param>
        /// <param name="decondiBt">Entité source de la transformation</param>
        /// <param name="fournisseur">Fournisseur de donnée</param>
        public static BusinessResult DecondiBtVersMvtDivers(Divers mvtDivers, DecondiBt decondiBt, FournisseurAncetreMvtBase fournisseur)
        {
            // Fills a miscellaneous movement with a bottled exit line and a bulk entry line, but
            // only for products whose VinAlc has a non-empty raw-material spirits label. For any
            // other product the movement is left untouched and an empty result is returned.
            Requires.NotNull(decondiBt, "decondiBt");
            BusinessResult businessResult = new BusinessResult();
            Produit produit = fournisseur.ProduitUtilise(decondiBt.ProduitStockViti.Id);
            VinAlc vinAlc = fournisseur.VinAlcUtiliseDuProduit(decondiBt.ProduitStockViti.Id);
            Conditionnement condiUtilise = fournisseur.CondiUtilise(produit.CondiProduitId);
            Emballage emballageUtilise = fournisseur.EmballageUtilise(produit.EmballageId);


            // The spirits label check gates everything, so mvtDivers is only checked for null when
            // this condition holds.
            if (!String.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal)))
            {
                #region Ajout de la ligne de sortie de la ligne de vrac
                //Vérification nullité du mouvement divers
                if (mvtDivers == null)
                {
                    throw new System.ArgumentNullException("mvtDivers");
                }
                //Vérification de l'objet depot
                if (mvtDivers.DepotId.IsNullOrEmpty())
                {
                    // Depot and company are filled on the header only when they are empty, so
                    // values already set by the caller are kept.
                    mvtDivers.DepotId = decondiBt.DepotId;
                }
                //Vérification de l'objet société
                if (mvtDivers.SocieteId.IsNullOrEmpty())
                {
                    mvtDivers.SocieteId = decondiBt.SocieteId;
                }

                DiversDetail vracSortant = new DiversDetail();
                vracSortant.DepotId = decondiBt.DepotId;
                vracSortant.SocieteId = decondiBt.SocieteId;
                vracSortant.EmplacementId = decondiBt.EmplacementId;
                // Fields common to both lines are set before the copy, so the bulk entry inherits
                // the accounting flag, the unpacking nature, the no-duty-payment flag and the unit
                // price.
                vracSortant.EstMvterComptaMat = true;
                vracSortant.EstPaiementDroit = false;
                vracSortant.MvtComptaMatNatureId = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Debouchage);
                vracSortant.PrixUnitaireEntree = decondiBt.PrixUnitaire;
                // The copy is taken before the product detail and quantities are set, so those
                // stay specific to each line.
                var vracEntrant = vracSortant.DeepCopy();

                vracSortant.ProduitDetail = decondiBt.ProduitStockViti;
                vracSortant.ProduitDetail.Degre = produit.Degre;
                vracSortant.QteSortie = (double)decondiBt.Qte;
                BusinessResult mvtComptaBusinessResult;
                // The exit volume uses the product's stock unit, conditioning and packaging, the
                // same conversion used for the stock and accounting exits.
                vracSortant.Volume = StockRules.ConvQtStockVersVolume(decondiBt.Qte, produit.UniteStockId, condiUtilise.Volume, condiUtilise.Code, emballageUtilise == null ? 0 : emballageUtilise.QtColis, emballageUtilise == null ? null : emballageUtilise.Code, out mvtComptaBusinessResult);
                businessResult.Merge(mvtComptaBusinessResult);
                mvtDivers.DiversDetail.Add(vracSortant);

                #endregion

                #region Ajout de la ligne d'entrée de la ligne de vrac
                // Here the bulk product is always the first bulk wine/alcohol product of the same
                // family; VracObtenuProduitId is not consulted in this method.
                Produit produitVrac = fournisseur.DicoProduit.Values.Where(prod => String.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) && (prod.FamPdtId.IsEqual(produit.FamPdtId))).FirstOrDefault();
                var conditionnementVrac = fournisseur.CondiUtilise(produitVrac.CondiProduitId);
                vracEntrant.ProduitDetail = new Lanlavik.GC.GestionCom.Produits.StockProduit();
                // The bulk conditioning id is copied only when the product has one; otherwise the
                // new stock line keeps its default.
                if (!produitVrac.CondiProduitId.IsNullOrEmpty())
                {
                    vracEntrant.ProduitDetail.CondiId = produitVrac.CondiProduitId.Value;
                }
                vracEntrant.ProduitDetail.Degre = produit.Degre;
                vracEntrant.ProduitDetail.CuveeId = produitVrac.CuveeId;
                // Bulk is entered under suspended duties with fiscal state Aucun, matching the
                // bulk lines of the other two movements.
                vracEntrant.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                vracEntrant.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                vracEntrant.ProduitDetail.Id = produitVrac.Id;
                vracEntrant.ProduitDetail.MillesimeId = produitVrac.MillesimeId;
                vracEntrant.ProduitDetail.UniteStockId = produitVrac.UniteStockId;
                vracEntrant.ProduitDetail.UniteVenteCode = produitVrac.UniteVenteCode;
                // The entry volume is the theoretical one, as in the stock movement, whatever the
                // losses setting.
                vracEntrant.Volume = decondiBt.VolTheorique;
                // The entry quantity is derived back from that volume in the bulk product's stock
                // unit, with no packaging (0 units per package, empty code).
                vracEntrant.QteEntree = StockRules.ConvVolumeVersQtStock(vracEntrant.Volume.Value, produitVrac.UniteStockId, conditionnementVrac.Volume, conditionnementVrac.Code, 0, "", out mvtComptaBusinessResult);
                businessResult.Merge(mvtComptaBusinessResult);
                mvtDivers.DiversDetail.Add(vracEntrant);
                #endregion
            }
            // Conversion errors are reported through the result; lines are added even when a
            // conversion failed.
            return businessResult;

        }
        #endregion
        #endregion

        #region Méthodes privées
        #region EcritureEmbouAFaireSurES
        /// <summary>
        /// Decides whether the unpacking must also be written in the cave register. The answer is
        /// true if the VinAlc rule says the appellation falls under that register, or if the
        /// warehouse files a dematerialised DRM and the product has a raw-material spirits label.
        /// </summary>
        private static BusinessResult<bool> EcritureEmbouAFaireSurES(Guid produitUtiliseId, FournisseurDecondiBtMvtComptaMat fournisseurDonnees)
        {
            var retour = new BusinessResult<Boolean>();
            VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(produitUtiliseId);
            //Sur les cahiers 1 et 2, uniquement dans les cas d'alcool sans AOC (1) et de produits avec AOC définie dans la fiche VinAlc parement (2).
            if (VinAlcRules.EstMiseBtDeconditConcerneRegistreCercle(vinAlcUtilise.InaoAppelationId, fournisseurDonnees.EstConcerneRegistreDeCave))
            {
                retour.Value = true;
                return retour;
            }
            //Ecriture à faire quand le produit est de catégorie MP (matière première) et que l'entrepôt fiscal
            //est en DRM dématérialisée.
            if (!retour.Value)
            {
                // Only the first linked warehouse entry is consulted; First throws
                // InvalidOperationException when the list is empty.
                bool compatibleDemat = fournisseurDonnees.ListeInfosLieesEntrFisc.First().ParamEntrFisc.EstDematDRM;
                if (compatibleDemat && !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlcUtilise.DematLibelleFiscal)))
                {
                    retour.Value = true;
                }
            }
            // Result stays false by default, so neither test passing means no copy in the cave
            // register.
            return retour;
        }
        #endregion  
        #endregion
    }
}
