/*
 * Turns a DegustFam document into two movements: a stock movement and a materials-accounting
 * (ComptaMat) movement. On the stock path, each document line gives one exit detail. That detail
 * may swap the bottle for a bulk product of the same family, and its quantity and volume are
 * converted through StockRules. A capsule exit detail is added when the line has a capsule and the
 * stock parameter allows it. VersMvtStockDetail fills the fields both detail kinds share, and the
 * caller then overrides some of them. The accounting path reads product, packaging, lot and
 * capsule data from the provider and adds a product detail, plus a capsule detail for two capsule
 * payment modes. Both paths collect errors in the passed BusinessResult, run the matching
 * Controler rules and return the built movement.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe pour la transformation d'untype d'entite Metier en MvtStock ou MvtComptaMat
    /// </summary>
    public class DegustFamTransformation : MvtMetierTransformationBase
    {

        /// <summary>
        /// Builds the stock movement in the order of entiteATransformer.Details.
        /// listeConditionnement is not checked here: VersMvtStockDetail skips it when null, and
        /// throws only for a line without a bottle count.
        /// </summary>
        public static MvtStock VersMvtStock(DegustFam entiteATransformer, List<Conditionnement> listeConditionnement, ParamStock parametreStock,
                                            List<Produit> listeProduit, List<FamArt> listeFamArt, List<Produit> listeVracVinAlc,
                                            FournisseurDegustFamMvtComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            Requires.NotNull(listeProduit, "listeProduit");
            Requires.NotNull(listeFamArt, "listeFamArt");
            Requires.NotNull(listeVracVinAlc, "listeVracVinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(gestionErreur, "gestionErreur");
            Requires.NotNull(parametreStock, "parametreStock");

            MvtStock mvtStock = new MvtStock();
            // The header comes from the shared base conversion first; the nature code is set after
            // it, so this value is the one kept.
            MvtMetierTransformationBase.VersMvtStock(mvtStock, entiteATransformer);
            mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.DegustFam;

            foreach (DegustFamDetail degustFamDetail in entiteATransformer.Details)
            {
                // detail bouteille sélectionnée/sortie de vrac
                MvtStockDetail mvtStockDetailBouteille = new MvtStockDetail();
                {
                    Produit produitUtilise = null;
                    FamArt famArtUtilse = null;

                    // Looks the product up in the passed list. If it is missing, produitUtilise
                    // stays null, the family lookup is skipped and the line keeps the bottle
                    // product.
                    produitUtilise = listeProduit.Find(produit => GuidHelper.IsEqual(produit.Id, degustFamDetail.ProduitDetail.Id));
                    if (produitUtilise != null)
                    {
                        if (produitUtilise.FamPdtId.HasValue)
                        {
                            famArtUtilse = listeFamArt.Find(famart => GuidHelper.IsEqual(famart.Id, produitUtilise.FamPdtId.Value));
                        }
                    }

                    // On doit sortir un vrac a la place de la bouteille 
                    if (produitUtilise != null && produitUtilise.SortirVracAuto && famArtUtilse != null && listeVracVinAlc.Exists(produitVrac => GuidHelper.IsEqual(produitVrac.FamPdtId, famArtUtilse.Id)))
                    {
                        // When SortirVracAuto is set, the exit takes bulk from the product's
                        // family instead of the bottle. This branch runs only when the product has
                        // a family and a bulk product matches that family.
                        Produit produitVracUtilise = listeVracVinAlc.Find(produitVrac => GuidHelper.IsEqual(produitVrac.FamPdtId, famArtUtilse.Id));
                        mvtStockDetailBouteille.ProduitId = produitVracUtilise.Id;
                        mvtStockDetailBouteille.UniteStockId = StockCst.UniteStockCode.Volume;
                    }
                    else
                    {
                        // Default case: the exit stays on the bottle product, in the bottle's own
                        // stock unit.
                        mvtStockDetailBouteille.UniteStockId = degustFamDetail.ProduitDetail.UniteStockId;
                        mvtStockDetailBouteille.ProduitId = degustFamDetail.ProduitDetail.Id;
                    }

                    // Must run after ProduitId and UniteStockId are set. Without a bottle count,
                    // the helper converts the line volume using the detail's current UniteStockId,
                    // and a unit not yet set would feed an empty unit into that conversion.
                    VersMvtStockDetail(entiteATransformer, degustFamDetail, mvtStockDetailBouteille, listeConditionnement, fournisseurDonnees, gestionErreur);

                    // Vintage, cuvee, packaging and lot always come from the bottle line, even
                    // when ProduitId now points to the bulk product.
                    mvtStockDetailBouteille.MillesimeId = degustFamDetail.ProduitDetail.MillesimeId;
                    mvtStockDetailBouteille.CuveeId = degustFamDetail.ProduitDetail.CuveeId;
                    mvtStockDetailBouteille.CondiId = degustFamDetail.ProduitDetail.CondiId;
                    mvtStockDetailBouteille.LotId = degustFamDetail.ProduitDetail.LotId;

                    // The packaging comes from the product's EmballageId through the provider. The
                    // conversions below pass zero and a null code in place of its QtColis and Code
                    // when it is not found.
                    Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);
                    if (emballageUtilise != null)
                    {
                        mvtStockDetailBouteille.EmbalId = emballageUtilise.Id;
                    }

                    // This packaging lookup goes through the provider, unlike the list search
                    // inside VersMvtStockDetail. It feeds the unit conversions and
                    // DeterminerEtatSynchroId.
                    Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(degustFamDetail.ProduitDetail.CondiId);
                    // True only when the bulk swap changed the unit and the line gives a bottle
                    // count. Example: 6 bottles gives Quantite 6 in the bottle unit, which is
                    // turned into a volume and then re-expressed in the Volume unit of the bulk
                    // product.
                    if (degustFamDetail.NbBouteilles.HasValue && !string.Equals(mvtStockDetailBouteille.UniteStockId, degustFamDetail.ProduitDetail.UniteStockId, StringComparison.OrdinalIgnoreCase))
                    {
                        // A bottle count taken out as bulk is brought into the bulk unit.
                        var volumeBouteilles = StockRules.ConvQtStockVersVolume(mvtStockDetailBouteille.Quantite, degustFamDetail.ProduitDetail.UniteStockId,
                                                                                condiUtilise != null ? condiUtilise.Volume : 0,
                                                                                condiUtilise != null ? condiUtilise.Code : null,
                                                                                emballageUtilise != null ? emballageUtilise.QtColis : 0,
                                                                                emballageUtilise != null ? emballageUtilise.Code : null,
                                                                                out BusinessResult erreurVolume);
                        // Errors are merged and the line goes on; a failed conversion does not
                        // stop the loop.
                        gestionErreur.Merge(erreurVolume);
                        mvtStockDetailBouteille.Quantite = StockRules.ConvVolumeVersQtStock(volumeBouteilles, mvtStockDetailBouteille.UniteStockId,
                                                                                            condiUtilise != null ? condiUtilise.Volume : 0,
                                                                                            condiUtilise != null ? condiUtilise.Code : null,
                                                                                            emballageUtilise != null ? emballageUtilise.QtColis : 0,
                                                                                            emballageUtilise != null ? emballageUtilise.Code : null,
                                                                                            out BusinessResult erreurQuantite);
                        gestionErreur.Merge(erreurQuantite);
                    }
                    // Volume is always recomputed from the final quantity and unit. This
                    // overwrites the volume that VersMvtStockDetail copied from the line when
                    // there is no bottle count.
                    mvtStockDetailBouteille.Volume = StockRules.ConvQtStockVersVolume(mvtStockDetailBouteille.Quantite, mvtStockDetailBouteille.UniteStockId,
                                                                                      condiUtilise != null ? condiUtilise.Volume : 0,
                                                                                      condiUtilise != null ? condiUtilise.Code : null,
                                                                                      emballageUtilise != null ? emballageUtilise.QtColis : 0,
                                                                                      emballageUtilise != null ? emballageUtilise.Code : null,
                                                                                      out BusinessResult erreurInterne);
                    gestionErreur.Merge(erreurInterne);

                    // Computed after the packaging lookup because the sync state depends on that
                    // packaging being found and on its Loge flag.
                    mvtStockDetailBouteille.EtatSynchroId = DeterminerEtatSynchroId(produitUtilise, famArtUtilse, condiUtilise, fournisseurDonnees);

                    // The container ids are appended one by one to the detail's own
                    // ListeContenantId, so the detail never shares the line's list.
                    if (degustFamDetail.ProduitDetail.ListeContenantId.Count > 0)
                    {
                        foreach (Guid entrepotId in degustFamDetail.ProduitDetail.ListeContenantId)
                        {
                            mvtStockDetailBouteille.ListeContenantId.Add(entrepotId);
                        }
                    }

                    // Added inside the line loop, so each product detail comes right before that
                    // line's capsule detail, if any.
                    mvtStock.MvtStockDetail.Add(mvtStockDetailBouteille);
                }

                // detail capsule en sortie du stock.
                if (!GuidHelper.IsNullOrEmpty(degustFamDetail.CapsuleId) && parametreStock.CapsStockPhyLivVte)
                {
                    // The shared helper runs first, so the fixed values set below (suspended
                    // duties, unit, lot, product, fiscal state) replace what it copied from the
                    // bottle line.
                    MvtStockDetail mvtStockDetailCapsule = new MvtStockDetail();
                    VersMvtStockDetail(entiteATransformer, degustFamDetail, mvtStockDetailCapsule, listeConditionnement, fournisseurDonnees, gestionErreur);

                    mvtStockDetailCapsule.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    mvtStockDetailCapsule.UniteStockId = StockCst.UniteStockCode.Quantite;
                    mvtStockDetailCapsule.LotId = degustFamDetail.LotCapsuleId;
                    mvtStockDetailCapsule.ProduitId = degustFamDetail.CapsuleId.Value;
                    mvtStockDetailCapsule.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    mvtStock.MvtStockDetail.Add(mvtStockDetailCapsule);
                }
            }

            // Checks the whole movement and adds any violations to gestionErreur; the movement is
            // then returned to the caller.
            MvtStockRules.Controler(mvtStock, fournisseurDonnees, gestionErreur);
            return mvtStock;
        }

        /// <summary>
        /// Fills the fields both stock detail kinds share: location, date, exit direction, duty and
        /// fiscal state, centilisation, degree and quantity. The quantity is the bottle count when
        /// one is given. Otherwise it is the line volume converted with the detail's current
        /// UniteStockId, so callers set that unit first.
        /// </summary>
        private static void VersMvtStockDetail(DegustFam entiteATransformer, DegustFamDetail degustFamDetail, MvtStockDetail mvtstockDetailArenvoyer,
                                               List<Conditionnement> listeConditionnement, FournisseurDegustFamMvtComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            mvtstockDetailArenvoyer.DepotId = entiteATransformer.DepotId;
            mvtstockDetailArenvoyer.SocieteId = entiteATransformer.SocieteId;
            mvtstockDetailArenvoyer.EmplacementId = degustFamDetail.EmpltId;
            mvtstockDetailArenvoyer.Dt = entiteATransformer.Dt;

            mvtstockDetailArenvoyer.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            mvtstockDetailArenvoyer.DetentionDroitId = degustFamDetail.ProduitDetail.DetentionDroitId;
            mvtstockDetailArenvoyer.EtatFiscalLogeId = degustFamDetail.ProduitDetail.EtatFiscalId;
            // Centilisation is set only when the line has a packaging id and a list was passed. It
            // is 0 when that id is not in the list, and otherwise keeps its default.
            if (!GuidHelper.IsNullOrEmpty(degustFamDetail.ProduitDetail.CondiId) && listeConditionnement != null)
            {
                Conditionnement condiUtilise = listeConditionnement.Find(condi => GuidHelper.IsEqual(condi.Id, degustFamDetail.ProduitDetail.CondiId));
                mvtstockDetailArenvoyer.Centilisation = condiUtilise != null ? condiUtilise.Volume : 0;
            }

            if (degustFamDetail.ProduitDetail.Degre.HasValue)
            {
                mvtstockDetailArenvoyer.Degre = degustFamDetail.ProduitDetail.Degre.Value;
            }

            if (degustFamDetail.NbBouteilles.HasValue)
            {
                // The bottle count becomes the quantity as is, whatever unit the detail holds; any
                // unit change is left to the caller.
                mvtstockDetailArenvoyer.Quantite = Convert.ToDouble(degustFamDetail.NbBouteilles, CultureInfo.InvariantCulture);
            }
            else
            {
                Produit produitUtilise = fournisseurDonnees.ProduitUtilise(degustFamDetail.ProduitDetail.Id);
                Emballage emballageUtilise = produitUtilise != null ? fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId) : null;
                if (listeConditionnement == null)
                {
                    // Only the volume path needs the packaging list, so a null list throws here
                    // but is tolerated when a bottle count is given.
                    throw new ArgumentNullException("listeConditionnement");
                }

                Conditionnement condiUtilise = listeConditionnement.Find(condi => GuidHelper.IsEqual(condi.Id, degustFamDetail.ProduitDetail.CondiId));
                mvtstockDetailArenvoyer.Volume = degustFamDetail.Volume;
                // A packaging missing from the list gives zero and a null code; a conversion
                // that needs its volume then reports an error.
                mvtstockDetailArenvoyer.Quantite = StockRules.ConvVolumeVersQtStock(mvtstockDetailArenvoyer.Volume, mvtstockDetailArenvoyer.UniteStockId,
                                                                                    condiUtilise != null ? condiUtilise.Volume : 0, condiUtilise != null ? condiUtilise.Code : null, emballageUtilise != null ? emballageUtilise.QtColis : 0,
                                                                                    emballageUtilise != null ? emballageUtilise.Code : null, out BusinessResult erreurInterne);
                gestionErreur.Merge(erreurInterne);
            }
        }

        /// <summary>
        /// Builds the accounting movement with a fresh id on every call. A line whose product the
        /// provider does not return produces no detail at all, neither product nor capsule.
        /// </summary>
        public static MvtComptaMat VersMvtComptaMat(DegustFam entiteATransformer, FournisseurDegustFamMvtComptaMat fournisseurDonnees, BusinessResult businessResult)
        {
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(businessResult, "businessResult");

            MvtComptaMat mvtComptaMat = new MvtComptaMat();

            mvtComptaMat.Id = Guid.NewGuid();
            mvtComptaMat.DtReference = entiteATransformer.Dt;
            // The piece reference comes from the provider, not from the document.
            mvtComptaMat.PieceReference = fournisseurDonnees.PieceReference;

            foreach (DegustFamDetail degustFamDetail in entiteATransformer.Details)
            {
                Produit produitUtilise = fournisseurDonnees.ProduitUtilise(degustFamDetail.ProduitDetail.Id);
                Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(degustFamDetail.ProduitDetail.CondiId);
                if (produitUtilise != null)
                {
                    Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);

                    MvtComptaMatDetail mvtComptaMatDetailPdt = new MvtComptaMatDetail();
                    // The detail is added to the list before it is filled; the list holds the same
                    // object, so the assignments below still reach it.
                    mvtComptaMat.Details.Add(mvtComptaMatDetailPdt);

                    mvtComptaMatDetailPdt.Id = Guid.NewGuid();
                    mvtComptaMatDetailPdt.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                    mvtComptaMatDetailPdt.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                    mvtComptaMatDetailPdt.Dt = entiteATransformer.Dt;
                    mvtComptaMatDetailPdt.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.InVino);
                    // The capsule is fetched here and used only further down, to decide the
                    // capsule fields and the extra capsule detail.
                    Capsule capsuleUtilise = fournisseurDonnees.CapsuleUtilise(degustFamDetail.CapsuleId);
                    mvtComptaMatDetailPdt.DetentionDroitId = degustFamDetail.ProduitDetail.DetentionDroitId;
                    mvtComptaMatDetailPdt.EtatFiscalLogeId = degustFamDetail.ProduitDetail.EtatFiscalId;
                    // Sets TypeMvtId, and either ProduitDeriveId or VinAlcId, depending on whether
                    // the product has a derived product.
                    CompleterTypeMvtEtProduitDerive(fournisseurDonnees, mvtComptaMatDetailPdt, degustFamDetail, produitUtilise);
                    // Degust lines get the extract nature; every other exit type gets the sample
                    // nature. The capsule detail below repeats the same choice.
                    if (degustFamDetail.TypeSortie == StockCst.DegustFamTypeSortie.Degust)
                    {
                        mvtComptaMatDetailPdt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VinAlcExtract);
                    }
                    else
                    {
                        mvtComptaMatDetailPdt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VinAlcSample);
                    }

                    mvtComptaMatDetailPdt.ProduitId = degustFamDetail.ProduitDetail.Id;
                    mvtComptaMatDetailPdt.Reference = fournisseurDonnees.ProduitUtilise(degustFamDetail.ProduitDetail.Id).Code;
                    if (condiUtilise != null)
                    {
                        mvtComptaMatDetailPdt.Centilisation = condiUtilise.Volume;
                    }

                    if (degustFamDetail.NbBouteilles.HasValue)
                    {
                        mvtComptaMatDetailPdt.Quantite = Convert.ToDouble(degustFamDetail.NbBouteilles, CultureInfo.InvariantCulture);
                        mvtComptaMatDetailPdt.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                        mvtComptaMatDetailPdt.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiUtilise);
                        // The bottle count is first turned into a volume in the product line's own
                        // stock unit.
                        mvtComptaMatDetailPdt.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetailPdt.Quantite, degustFamDetail.ProduitDetail.UniteStockId, condiUtilise.Volume, condiUtilise.Code, emballageUtilise != null ? emballageUtilise.QtColis : 0, emballageUtilise != null ? emballageUtilise.Code : null, out BusinessResult erreurInterne);
                        businessResult.Merge(erreurInterne);
                        // IsSuccess covers errors from all earlier lines as well, so one failure
                        // stops this re-expression for every later line. Example: 2 cases in the
                        // Colis unit become a volume and then a count in the Quantite unit; a line
                        // already in the Quantite unit keeps its count.
                        if (businessResult.IsSuccess && !string.Equals(degustFamDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                        {
                            mvtComptaMatDetailPdt.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetailPdt.Volume, StockCst.UniteStockCode.Quantite, condiUtilise.Volume, condiUtilise.Code, emballageUtilise != null ? emballageUtilise.QtColis : 0, emballageUtilise != null ? emballageUtilise.Code : null, out BusinessResult dummy);
                            businessResult.Merge(dummy);
                        }
                    }
                    else
                    {
                        // Without a bottle count, the given volume is kept and a Quantite-unit
                        // count is derived from it. The container is marked as bulk.
                        mvtComptaMatDetailPdt.Volume = degustFamDetail.Volume;
                        mvtComptaMatDetailPdt.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetailPdt.Volume, StockCst.UniteStockCode.Quantite, condiUtilise.Volume, condiUtilise.Code, emballageUtilise != null ? emballageUtilise.QtColis : 0, emballageUtilise != null ? emballageUtilise.Code : null, out BusinessResult erreurInterne);
                        businessResult.Merge(erreurInterne);
                        mvtComptaMatDetailPdt.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac);
                        mvtComptaMatDetailPdt.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                    }

                    mvtComptaMatDetailPdt.MillesimeId = degustFamDetail.ProduitDetail.MillesimeId;
                    // The lot number and commercialisation type are set only when the provider
                    // finds the lot.
                    Lot lotUtilise = fournisseurDonnees.LotUtilise(degustFamDetail.ProduitDetail.LotId);
                    if (lotUtilise != null)
                    {
                        mvtComptaMatDetailPdt.NrLot = lotUtilise.NrLot;
                        // The rule's errors are merged, and its value is applied only when it
                        // succeeded.
                        BusinessResult<TypeCommercialisationEnum> typeCommercialisationComptaMatRCA = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lotUtilise.TypeCommercialisation), lotUtilise.EstInscritComptaMatCommercialisation, lotUtilise.NrLot, lotUtilise.DtTirage, entiteATransformer.Dt);
                        businessResult.Merge(typeCommercialisationComptaMatRCA);
                        if (typeCommercialisationComptaMatRCA.IsSuccess)
                        {
                            mvtComptaMatDetailPdt.TypeCommercialisation = typeCommercialisationComptaMatRCA.Value;
                        }
                    }
                    mvtComptaMatDetailPdt.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                    if (degustFamDetail.ProduitDetail.Degre.HasValue)
                    {
                        mvtComptaMatDetailPdt.Degre = degustFamDetail.ProduitDetail.Degre.Value;
                    }
                    // ForcerTaxable is only ever set to true here; a line without duty payment
                    // leaves it at its default.
                    if (degustFamDetail.PaiementDroit)
                    {
                        mvtComptaMatDetailPdt.ForcerTaxable = true;
                    }
                    mvtComptaMatDetailPdt.EstCRDTiers = degustFamDetail.EstCRDTiers;

                    if (capsuleUtilise != null)
                    {
                        // Capsule category, colour, type and centilisation go on the product
                        // detail only for suspended duties under the SousCRD fiscal state.
                        if (string.Equals(mvtComptaMatDetailPdt.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(mvtComptaMatDetailPdt.EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                        {
                            mvtComptaMatDetailPdt.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleUtilise.CouleurCapsuleId);
                            mvtComptaMatDetailPdt.Centilisation = condiUtilise != null ? condiUtilise.Volume : 0;
                            mvtComptaMatDetailPdt.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                            mvtComptaMatDetailPdt.TypeCapsuleId = EnumHelper.GetDataValue<ParametreCst.TypeCapsuleEnum>(capsuleUtilise.TypeDeCapsule);
                        }

                        // The payment mode comes from the capsule type and the fiscal warehouse.
                        // Only the two modes tested next add a separate capsule detail.
                        ParametreCst.ModePaieCapsEnum? modepaiecapssortie = EntrFiscRules.SortieCapsule(capsuleUtilise.TypeDeCapsule, fournisseurDonnees.EntrepotFiscal);

                        if (modepaiecapssortie.HasValue && (modepaiecapssortie == ParametreCst.ModePaieCapsEnum.CapsDegPrime || modepaiecapssortie == ParametreCst.ModePaieCapsEnum.CapsDegPrAv))
                        {
                            // detail capsule
                            mvtComptaMatDetailPdt = new MvtComptaMatDetail();
                            // The variable now points at the new capsule detail, so the
                            // assignments below fill that detail. The product detail is already in
                            // the list and is left as it was.
                            mvtComptaMat.Details.Add(mvtComptaMatDetailPdt);

                            mvtComptaMatDetailPdt.Dt = entiteATransformer.Dt;
                            mvtComptaMatDetailPdt.Id = Guid.NewGuid();
                            mvtComptaMatDetailPdt.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                            mvtComptaMatDetailPdt.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.InVino);
                            mvtComptaMatDetailPdt.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                            mvtComptaMatDetailPdt.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                            mvtComptaMatDetailPdt.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Materiel);
                            if (degustFamDetail.TypeSortie == StockCst.DegustFamTypeSortie.Degust)
                            {
                                mvtComptaMatDetailPdt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VinAlcExtract);
                            }
                            else
                            {
                                mvtComptaMatDetailPdt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.VinAlcSample);
                            }

                            mvtComptaMatDetailPdt.TypeCapsuleId = EnumHelper.GetDataValue<ParametreCst.TypeCapsuleEnum>(capsuleUtilise.TypeDeCapsule);
                            mvtComptaMatDetailPdt.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                            mvtComptaMatDetailPdt.Reference = capsuleUtilise.Code;
                            // The packaging is fetched again through the provider; without it,
                            // centilisation keeps its default.
                            if (fournisseurDonnees.CondiUtilise(degustFamDetail.ProduitDetail.CondiId) != null)
                            {
                                mvtComptaMatDetailPdt.Centilisation = fournisseurDonnees.CondiUtilise(degustFamDetail.ProduitDetail.CondiId).Volume;
                            }
                            mvtComptaMatDetailPdt.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(mvtComptaMatDetailPdt.CouleurCapsuleId);
                            mvtComptaMatDetailPdt.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                            if (string.Equals(degustFamDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase))
                            {
                                if (emballageUtilise != null)
                                {
                                    mvtComptaMatDetailPdt.Quantite = Convert.ToDouble(degustFamDetail.NbBouteilles, CultureInfo.InvariantCulture) * emballageUtilise.QtColis;
                                }
                            }
                            else
                            {
                                mvtComptaMatDetailPdt.Quantite = Convert.ToDouble(degustFamDetail.NbBouteilles, CultureInfo.InvariantCulture);
                            }
                            // The capsule lot comes from the line's LotCapsuleId, not from the
                            // product lot.
                            Lot lotCapsuleUtilise = fournisseurDonnees.LotUtilise(degustFamDetail.LotCapsuleId);
                            if (lotCapsuleUtilise != null)
                            {
                                mvtComptaMatDetailPdt.NrLot = lotCapsuleUtilise.NrLot;
                            }
                            mvtComptaMatDetailPdt.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                            mvtComptaMatDetailPdt.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsuleUtilise);
                        }
                    }
                }
            }

            // Validates the whole movement against the provider's campaign, dictionaries, fiscal
            // warehouse and its parameters, adding violations to businessResult before the
            // movement is returned.
            MvtComptaMatRules.Controler(mvtComptaMat, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc
                                                    , fournisseurDonnees.ListeLibelleFiscal
                                                    , fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave
                                                    , fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal
                                                    , fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id)
                                                    , businessResult);

            return mvtComptaMat;
        }

        /// <summary>
        /// A product with a derived-product id is booked as VinAlcThird with that id. Any other
        /// product is booked as VinAlc, with the VinAlc id the provider links to the line's
        /// product.
        /// </summary>
        private static void CompleterTypeMvtEtProduitDerive(FournisseurDegustFamMvtComptaMat fournisseurDonnees, MvtComptaMatDetail mvtComptaMatDetail, DegustFamDetail detailDegustFam, Produit produit)
        {
            if (!string.IsNullOrEmpty(produit.ProduitDeriveId))
            {
                mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlcThird);
                mvtComptaMatDetail.ProduitDeriveId = produit.ProduitDeriveId;
            }
            else
            {
                mvtComptaMatDetail.VinAlcId = fournisseurDonnees.VinAlcUtiliseDuProduit(detailDegustFam.ProduitDetail.Id).Id;
                mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.VinAlc);
            }
        }

        /// <summary>
        /// Returns NSync unless synchronisation is configured with DegustationASynchroniser on, a
        /// fiscal warehouse is present and the packaging was found. Among those, non-Loge packaging
        /// gives ASync. Loge packaging gives NSync for a non-bulk product without IndicationLot, or
        /// for a bulk product whose family does not require LotObligatoireTireBouche, and Sync
        /// otherwise. For example, a bulk product with no family found gives Sync.
        /// </summary>
        private static string DeterminerEtatSynchroId(Produit produitUtilise, FamArt famArtUtilse, Conditionnement condiUtilise, FournisseurDegustFamMvtComptaMat fournisseurDonnees)
        {
            if (fournisseurDonnees.ParamSynchro != null &&
                fournisseurDonnees.ParamSynchro.DegustationASynchroniser &&
                fournisseurDonnees.EntrepotFiscal != null &&
                condiUtilise != null)
            {

                // True when the product type equals PRODUIT_VIN_ALCOOL_VRAC, compared ignoring
                // case.
                bool productFromFilling = string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase);

                if (condiUtilise.Loge)
                {
                    if ((!productFromFilling && !produitUtilise.IndicationLot) || (productFromFilling && famArtUtilse != null && !famArtUtilse.LotObligatoireTireBouche))
                    {
                        return StockCst.EtatSynchroMvtStock.NSync;
                    }
                    else
                    {
                        return StockCst.EtatSynchroMvtStock.Sync;
                    }
                }
                else
                {
                    return StockCst.EtatSynchroMvtStock.ASync;
                }
            }
            else
            {
                return StockCst.EtatSynchroMvtStock.NSync;
            }
        }
    }
}
