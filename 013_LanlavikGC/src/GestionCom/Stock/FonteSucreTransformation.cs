/*
 * Turns a FonteSucre into two linked movements and rebuilds a FonteSucre from a list header.
 * VersMvtComptaMat and VersMvtStock both read lookups from the same FournisseurAncetreMvtBase:
 * products, conditioning, packaging, fiscal warehouse, campaign and container codes. They also
 * share the same arithmetic. The wine volume is converted to a stock quantity, and if that
 * conversion fails the method returns early. The liqueur volume is VolumeVinUtilise plus
 * VolumeFonteKgSucre times the sum of the detail quantities. VersMvtStock links to an accounting
 * movement only through the mvtComptaMatId it receives. Each method hands back a BusinessResult
 * whose Value is always the movement, so callers must test IsSuccess.
 */
using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules.Transformations;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Transformation de la fonte de sucre.
    /// </summary>
    public class FonteSucreTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// vers le mouvement de comptabilité matière.
        /// </summary>
        /// <param name="fonteSucre">fonte de sucre.</param>
        /// <param name="fournisseurDonnees">Fournisseure de données.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(FonteSucre fonteSucre, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Missing arguments throw rather than being reported as business errors in the result.
            if (fonteSucre == null)
            {
                throw new ArgumentNullException("fonteSucre");
            }

            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }

            // The result carries the movement from the start, so an early return after a failed
            // conversion still hands back the partly filled movement together with its errors.
            var mvtCompta = new MvtComptaMat();
            var businessResult = new BusinessResult<MvtComptaMat>();
            businessResult.Value = mvtCompta;

            mvtCompta.PieceReference = fournisseurDonnees.PieceReference;
            mvtCompta.DtReference = fonteSucre.Dt;
            mvtCompta.DtSysteme = fonteSucre.DtSysteme;
            mvtCompta.Observations = fonteSucre.Commentaire;

            // Both lookups use the wine product's id. The product supplies the stock unit,
            // conditioning and packaging used by the conversion below, and the VinAlc is attached
            // to the wine detail.
            Produit produit = fournisseurDonnees.ProduitUtilise(fonteSucre.Produit.Id);
            VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(fonteSucre.Produit.Id);

            #region Vin contenant
            // The wine detail describes the wine taken from the origin container. It is an
            // outgoing, bulk, cellar-container line with suspended duty.
            var detailVin = new MvtComptaMatDetail();
            detailVin.Id = Guid.NewGuid();
            detailVin.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            detailVin.Dt = fonteSucre.Dt;
            detailVin.ProduitId = fonteSucre.Produit.Id;
            detailVin.MillesimeId = fonteSucre.Produit.MillesimeId;
            detailVin.Volume = fonteSucre.VolumeVinUtilise;
            detailVin.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            detailVin.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            var condi = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
            var emballage = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
            BusinessResult overConversion;
            // Converts the wine volume into a quantity in the product's stock unit. When no
            // packaging is found, a parcel count of zero and a null code are passed, and
            // conversion problems come back through overConversion.
            detailVin.Quantite = StockRules.ConvVolumeVersQtStock(
                                                                  detailVin.Volume,
                                                                  produit.UniteStockId,
                                                                  condi.Volume,
                                                                  condi.Code,
                                                                  emballage?.QtColis ?? 0,
                                                                  emballage?.Code,
                                                                  out overConversion);
            // On a conversion error the method stops here, before the wine detail is added to
            // mvtCompta and before any sugar or liqueur line exists.
            businessResult.Merge(overConversion);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            detailVin.Centilisation = 1;

            detailVin.VinAlc = vinAlc;
            detailVin.VinAlcId = vinAlc.Id;
            detailVin.RegistreId = ParametreCst.Registre.Aucun.GetDataValue();
            detailVin.TypeMvtId = ParametreCst.MvtComptaMatType.Aucun.GetDataValue();

            detailVin.TypeContenantId = ParametreCst.TypeContenant.Cuverie.GetDataValue();
            detailVin.TypeConditionnementId = TypeConditionnementEnum.Vrac;
            detailVin.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
            detailVin.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.NonRenseigne.GetDataValue();
            detailVin.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;

            string infoContenants;
            // Container info is appended only when an origin container is set and its id is a key
            // in the provider's code dictionary. Otherwise InfoContenants is left unchanged.
            if (!fonteSucre.ContenantOrigineId.IsNullOrEmpty() && fournisseurDonnees.ListeCodeContenant.TryGetValue(fonteSucre.ContenantOrigineId, out infoContenants))
            {
                detailVin.InfoContenants += infoContenants;
            }

            mvtCompta.Details.Add(detailVin);
            #endregion

            #region Liqueur de sucre
            // Accumulates the sugar quantities of all details. The total is the multiplier applied
            // to VolumeFonteKgSucre when the liqueur volume is computed.
            decimal volTotal = 0;
            Produit produitLiqueur = fournisseurDonnees.ProduitUtilise(fonteSucre.ProduitLiqueurId);
            // The liqueur detail gets its Id before the loop so that every sugar line can point to
            // it through ParentMvtComptaMatDetailId. Its other fields are filled after the loop.
            var complementLiqueurFils = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid()
            };

            //Détails sucre
            foreach (FonteSucreDetail d in fonteSucre.Details)
            {
                // Each sugar line uses the detail quantity both as Quantite, converted to double
                // with the invariant culture, and as Volume. It is recorded as an Entree type in
                // the ComplementLiqueur register but with an outgoing direction.
                var detailSucre = new MvtComptaMatDetail
                                      {
                                          Id = Guid.NewGuid(),
                                          EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                                          Dt = fonteSucre.Dt,
                                          ProduitId = d.ProduitId,
                                          Quantite = Convert.ToDouble(d.Quantite, CultureInfo.InvariantCulture),
                                          Volume = d.Quantite,
                                          DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                                          EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                                          ParentMvtComptaMatDetailId = complementLiqueurFils.Id,
                                          ProduitDeriveId = ParametreCst.ProduitDerive.Sucre.GetDataValue(),
                                          Centilisation = 1,

                                          RegistreId = ParametreCst.Registre.ComplementLiqueur.GetDataValue(),
                                          TypeMvtId = ParametreCst.MvtComptaMatType.Entree.GetDataValue(),
                                          MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(),
                                          MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.NonRenseigne.GetDataValue(),
                                          CampagneId = fournisseurDonnees.CampagneCorrespondante.Id
                                      };
                mvtCompta.Details.Add(detailSucre);
                // The running total is updated before the copy is made. Only the original sugar
                // lines feed it, so the copies below do not double the liqueur volume.
                volTotal = volTotal + d.Quantite;

                // The deep copy produces a second line that matches the sugar line except for a
                // new Id and the stock-atenu register. The copy keeps the same parent, so each
                // sugar detail appears twice under the liqueur.
                var detailSortie = new MvtComptaMatDetail();
                CloneableManager.DeepCopy(detailSucre, detailSortie);
                detailSortie.Id = Guid.NewGuid();
                detailSortie.RegistreId = ParametreCst.Registre.ComplementLiqueurStockAtenu.GetDataValue();
                mvtCompta.Details.Add(detailSortie);
            }

            complementLiqueurFils.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            complementLiqueurFils.Dt = fonteSucre.Dt;
            complementLiqueurFils.ProduitId = fonteSucre.ProduitLiqueurId;
            complementLiqueurFils.ProduitDeriveId = produitLiqueur.ProduitDeriveId;
            complementLiqueurFils.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            complementLiqueurFils.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            // Example: with 100 of wine, VolumeFonteKgSucre 0.6 and sugar quantities 20 and 30,
            // volTotal is 50 and the result is 100 + 0.6 × 50 = 130. Quantite is rounded to four
            // decimals, while Volume below keeps the unrounded decimal.
            complementLiqueurFils.Quantite = Math.Round(Math.RoundKind.Round, Convert.ToDouble(fonteSucre.VolumeVinUtilise + fonteSucre.VolumeFonteKgSucre * volTotal), 4);
            complementLiqueurFils.Centilisation = 1;
            complementLiqueurFils.Volume = fonteSucre.VolumeVinUtilise + fonteSucre.VolumeFonteKgSucre * volTotal;
            string infoContenant;
            // This uses the same guard as for the origin container, but applied to the destination
            // container.
            if (!fonteSucre.ContenantDestinationId.IsNullOrEmpty() && fournisseurDonnees.ListeCodeContenant.TryGetValue(fonteSucre.ContenantDestinationId, out infoContenant))
            {
                complementLiqueurFils.InfoContenants += infoContenant;
            }

            // Unlike the sugar lines, the liqueur line is incoming in both type and direction.
            complementLiqueurFils.RegistreId = ParametreCst.Registre.ComplementLiqueur.GetDataValue();
            complementLiqueurFils.TypeMvtId = ParametreCst.MvtComptaMatType.Entree.GetDataValue();
            complementLiqueurFils.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
            complementLiqueurFils.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.NonRenseigne.GetDataValue();
            complementLiqueurFils.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            mvtCompta.Details.Add(complementLiqueurFils);

            //détail stock attenu
            var complementLiqueurStockAtenu = new MvtComptaMatDetail();
            // The liqueur line is copied twice: once into the stock-atenu register and once with
            // register Aucun. With n sugar details the movement therefore holds 1 + 2n + 3 lines,
            // so 9 lines for n = 2.
            CloneableManager.DeepCopy(complementLiqueurFils, complementLiqueurStockAtenu);
            complementLiqueurStockAtenu.Id = Guid.NewGuid();
            complementLiqueurStockAtenu.RegistreId = ParametreCst.Registre.ComplementLiqueurStockAtenu.GetDataValue();
            mvtCompta.Details.Add(complementLiqueurStockAtenu);

            //Détail cinquième catégorie
            var complementLiqueur5eCate = new MvtComptaMatDetail();
            CloneableManager.DeepCopy(complementLiqueurFils, complementLiqueur5eCate);
            complementLiqueur5eCate.Id = Guid.NewGuid();
            complementLiqueur5eCate.RegistreId = ParametreCst.Registre.Aucun.GetDataValue();
            mvtCompta.Details.Add(complementLiqueur5eCate);

            // The checks receive the complete movement and the provider's fiscal context, and they
            // write any failures into businessResult. The method returns that result whether or
            // not it succeeded.
            MvtComptaMatRules.Controler(
                                        mvtCompta,
                                        fournisseurDonnees.CampagneCorrespondante,
                                        fournisseurDonnees.DicoVinAlc,
                                        fournisseurDonnees.ListeLibelleFiscal,
                                        fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                        fournisseurDonnees.EstConcerneRegistreDeCave,
                                        fournisseurDonnees.DicoStatutDeclarant,
                                        fournisseurDonnees.EntrepotFiscal,
                                        fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                                        businessResult);
            #endregion

            return businessResult;
        }

        /// <summary>
        /// vers le mouvement de stock.
        /// </summary>
        /// <param name="mvtComptaMatId">Mouvement de comptabilité matière liés.</param>
        /// <param name="fonteSucre">fonte de sucre.</param>
        /// <param name="fournisseurDonnees">Fournisseure de données.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, FonteSucre fonteSucre, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // The same null guards as VersMvtComptaMat apply.
            if (fonteSucre == null)
            {
                throw new ArgumentNullException("fonteSucre");
            }

            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }

            // As above, the result holds the movement even when the method returns early.
            var mvtStock = new MvtStock();
            var businessResult = new BusinessResult<MvtStock>();
            businessResult.Value = mvtStock;

            // The two-argument overload runs first, so every assignment below overrides any value
            // it set for the same field.
            VersMvtStock(mvtStock, fonteSucre);

            mvtStock.MvtComptaMatId = mvtComptaMatId;
            // A new stock movement id is generated only when the FonteSucre has none. Otherwise
            // this method assigns none.
            if (fonteSucre.MvtStockId.IsNullOrEmpty())
            {
                mvtStock.MvtStockId = Guid.NewGuid();
            }

            mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.FonteSucre;
            // The first stock line is the outgoing wine. Its product attributes (conditioning,
            // vintage, cuvée, lot, duty and fiscal state) are copied from fonteSucre.Produit.
            var stockDetail = new MvtStockDetail();
            mvtStock.MvtStockDetail.Add(stockDetail);
            stockDetail.Id = Guid.NewGuid();
            stockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;

            Produit produit = fournisseurDonnees.ProduitUtilise(fonteSucre.Produit.Id);
            stockDetail.UniteStockId = produit.UniteStockId;

            stockDetail.Dt = fonteSucre.Dt;
            stockDetail.DtSysteme = fonteSucre.DtSysteme;
            stockDetail.SocieteId = fonteSucre.SocieteId;
            stockDetail.DepotId = fonteSucre.DepotId;

            stockDetail.ProduitId = fonteSucre.Produit.Id;
            stockDetail.CondiId = fonteSucre.Produit.CondiId;
            stockDetail.MillesimeId = fonteSucre.Produit.MillesimeId;
            stockDetail.Cuvee = fonteSucre.Produit.Cuvee;
            stockDetail.LotId = fonteSucre.Produit.LotId;
            stockDetail.DetentionDroitId = fonteSucre.Produit.DetentionDroitId;
            stockDetail.EtatFiscalLogeId = fonteSucre.Produit.EtatFiscalId;

            var condi = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
            // Here the centilisation is the conditioning volume, whereas the accounting wine line
            // used 1.
            stockDetail.Centilisation = condi.Volume;

            var emballage = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
            BusinessResult overConversion;
            // This is the same conversion and early return as in VersMvtComptaMat. On failure the
            // movement holds only the wine line.
            stockDetail.Quantite = StockRules.ConvVolumeVersQtStock(
                                                                    fonteSucre.VolumeVinUtilise,
                                                                    produit.UniteStockId,
                                                                    condi.Volume,
                                                                    condi.Code,
                                                                    emballage?.QtColis ?? 0,
                                                                    emballage?.Code,
                                                                    out overConversion);
            businessResult.Merge(overConversion);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            stockDetail.Volume = fonteSucre.VolumeVinUtilise;

            decimal volTotal = 0;
            // Each sugar detail becomes one outgoing stock line, and volTotal is built exactly as
            // in the accounting method so that both movements agree on the liqueur volume.
            foreach (FonteSucreDetail d in fonteSucre.Details)
            {
                var stockDetailSortie = new MvtStockDetail();
                mvtStock.MvtStockDetail.Add(stockDetailSortie);
                stockDetailSortie.Id = Guid.NewGuid();

                stockDetailSortie.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                stockDetailSortie.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                stockDetailSortie.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;

                Produit produitSucre = fournisseurDonnees.ProduitUtilise(d.ProduitId);
                // The stock unit is set only when the sugar product is found and has a unit.
                // Otherwise the line keeps its default.
                if (produitSucre != null && !produitSucre.UniteStockId.IsNullOrEmpty())
                {
                    stockDetailSortie.UniteStockId = produitSucre.UniteStockId;
                }

                stockDetailSortie.Dt = fonteSucre.Dt;
                stockDetailSortie.DtSysteme = fonteSucre.DtSysteme;
                stockDetailSortie.SocieteId = fonteSucre.SocieteId;
                // The depot is taken from the detail only when it has a value, so a detail without
                // a depot leaves the line's default in place.
                if (d.DepotId != null)
                {
                    stockDetailSortie.DepotId = d.DepotId.Value;
                }

                stockDetailSortie.ProduitId = d.ProduitId;
                stockDetailSortie.LotId = d.LotId;

                stockDetailSortie.Centilisation = 0;

                stockDetailSortie.Quantite = Convert.ToDouble(d.Quantite, CultureInfo.InvariantCulture);
                volTotal = volTotal + d.Quantite;
            }

            // The closing incoming line puts the liqueur product into the FonteSucre's own depot.
            // It is priced at PrixRevientLiqueurObtenu, converted to double with the invariant
            // culture.
            var mvtStockDetailEntree = new MvtStockDetail();
            mvtStock.MvtStockDetail.Add(mvtStockDetailEntree);
            mvtStockDetailEntree.Id = Guid.NewGuid();
            mvtStockDetailEntree.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtStockDetailEntree.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtStockDetailEntree.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            Produit produitLiqueur = fournisseurDonnees.ProduitUtilise(fonteSucre.ProduitLiqueurId);
            // The stock unit follows the same rule as for the sugar lines: it is assigned only
            // when the liqueur product is found and has a unit.
            if (produitLiqueur != null && !produitLiqueur.UniteStockId.IsNullOrEmpty())
            {
                    mvtStockDetailEntree.UniteStockId = produitLiqueur.UniteStockId;
            }

            mvtStockDetailEntree.Dt = fonteSucre.Dt;
            mvtStockDetailEntree.DtSysteme = fonteSucre.DtSysteme;
            mvtStockDetailEntree.SocieteId = fonteSucre.SocieteId;
            mvtStockDetailEntree.DepotId = fonteSucre.DepotId;
            mvtStockDetailEntree.ProduitId = fonteSucre.ProduitLiqueurId;
            mvtStockDetailEntree.Centilisation = 1;

            mvtStockDetailEntree.PrixUnitaire = Convert.ToDouble(fonteSucre.PrixRevientLiqueurObtenu, CultureInfo.InvariantCulture);

            // This is the formula used for the accounting liqueur lines. With 100, sugar totalling
            // 50 and 0.6 per kilogram, it gives 130, stored rounded to four decimals in Quantite
            // and exact in Volume.
            decimal volume = fonteSucre.VolumeVinUtilise + volTotal * fonteSucre.VolumeFonteKgSucre;
            mvtStockDetailEntree.Quantite = Math.Round(Math.RoundKind.Round, Convert.ToDouble(volume, CultureInfo.InvariantCulture), 4);
            mvtStockDetailEntree.Volume = volume;
            // The stock checks add their errors to the same result, which is returned unchanged
            // afterwards.
            MvtStockRules.Controler(mvtStock, fournisseurDonnees, businessResult);

            return businessResult;
        }

        /// <summary>
        /// Vers une fonte de sucre.
        /// </summary>
        /// <param name="enteteMvtListe">Entete mouvement Liste.</param>
        /// <returns>Fonte de sucre.</returns>
        public static FonteSucre EnteteMvtListeVersFonteSucre(EnteteMvtListe enteteMvtListe)
        {
            // A missing header throws instead of producing an empty FonteSucre.
            if (enteteMvtListe == null)
            {
                throw new ArgumentNullException("enteteMvtListe");
            }

            // Only the header fields are copied, with Libelle becoming Commentaire. Produit,
            // details, volumes and containers are not set here and must be filled elsewhere.
            return new FonteSucre
                       {
                           Id = enteteMvtListe.Id,
                           Commentaire = enteteMvtListe.Libelle,
                           NrPiece = enteteMvtListe.NrPiece,
                           Dt = enteteMvtListe.Dt,
                           AppliOrigineSaisie = enteteMvtListe.AppliOrigineSaisie
                       };
        }
    }
}
