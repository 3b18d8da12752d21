/*
 * Turns a coupage into the two records that persist it: a MvtComptaMat with its detail lines and a
 * MvtStock with its stock details. VersMvtComptaMat chains three private builders and merges each
 * BusinessResult, stopping at the first failure, before running MvtComptaMatRules.Controler. The
 * builders produce the obtained-wine entry, then one Coupage-registry line per origin wine, then
 * ES-registry pairs derived from those two. VersMvtStock builds one entry detail for the obtained
 * product plus one exit detail per coupage line, then runs MvtStockRules.Controler. Both read
 * every product, conditionnement, emballage, lot and parameter lookup from the same
 * FournisseurCoupageMvtComptaMat.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Collections.Generic;
    using Data;
    using ComptaMat.Declarations;
    using ComptaMat.Parametre;
    using GC.Common;

    public class CoupageTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// Builds the accounting movement for a coupage. The returned Value is set only when every
        /// stage and the final control succeed; otherwise the result carries the merged errors and
        /// no value. Details end up ordered with the obtained-wine entry first, the origin lines
        /// next and the ES pairs last.
        /// </summary>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat
            (Coupage coupageATransformer, FournisseurCoupageMvtComptaMat fournisseurDonnees)
        {
            Requires.NotNull(coupageATransformer, "coupageATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            var retour = new BusinessResult<MvtComptaMat>();

            var mvtComptaMat = new MvtComptaMat { Id = System.Guid.NewGuid()
                                                , DtReference = coupageATransformer.Dt 
                                                , PieceReference = fournisseurDonnees.PieceReference };

            // le vin obtenu sur le registre de coupage
            BusinessResult<MvtComptaMatDetail> mvtVinObtenuResult = GenererMvtVinObtenuSurRegistreCoupage(coupageATransformer, fournisseurDonnees);
            // Merging then testing retour makes any error from the stage, including a failed
            // volume conversion, end the method early with no Value; the later stages read this
            // stage's Value.
            retour.Merge(mvtVinObtenuResult);
            if (!retour.IsSuccess)
            {
                return retour;
            }
            mvtComptaMat.Details.Add(mvtVinObtenuResult.Value);

            // les vins ayant servi à la constitution du coupage sur le registre de coupage
            BusinessResult<List<MvtComptaMatDetail>> mvtsVinOrigineResult = GenererListeMvtVinOrigineSurRegistreCoupage(coupageATransformer, fournisseurDonnees);            
            retour.Merge(mvtsVinOrigineResult);
            if (!retour.IsSuccess)
            {
                return retour;
            }
            mvtComptaMat.Details.AddRange(mvtsVinOrigineResult.Value);

            // les mouvements du registre E&S
            BusinessResult<List<MvtComptaMatDetail>> mvtsESResult = GenererListeMvtSurRegistreES(coupageATransformer, mvtVinObtenuResult.Value, mvtsVinOrigineResult.Value, fournisseurDonnees);
            retour.Merge(mvtsESResult);
            if (!retour.IsSuccess)
            {
                return retour;
            }
            // ES pairs are appended after the Coupage-registry lines they were copied from.
            mvtComptaMat.Details.AddRange(mvtsESResult.Value);

            // Collects the distinct campaigns across all linked entrepot-fiscal infos, comparing
            // by Id with GuidHelper.IsEqual. Example: infos listing campaigns {A, B} and {B, C}
            // give [A, B, C], and the first occurrence of each is kept.
            List<Campagne> listeCampagne = new List<Campagne>();
            foreach (var uneInfoLieeEF in fournisseurDonnees.ListeInfosLieesEntrFisc)
            {
                foreach (var uneCampagne in uneInfoLieeEF.ListeCampagne)
                {
                    if (listeCampagne.Find(p => GuidHelper.IsEqual(p.Id, uneCampagne.Id)) == null)
                    {
                        listeCampagne.Add(uneCampagne);
                    }
                }
            }

            // The control parameters cover only the coupage's own entrepot fiscal. When the
            // provider has no ParamEntrFisc for it, the parameter dictionary stays empty while the
            // entrepot dictionary still holds one entry.
            Dictionary<System.Guid, ParamEntrFisc> dictionnaireParamEF = new Dictionary<System.Guid, ParamEntrFisc>();
            ParamEntrFisc paramEntrFisc = fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id);
            if (paramEntrFisc != null)
            {
                dictionnaireParamEF.Add(paramEntrFisc.Id, paramEntrFisc);
            }

            ParamPourControleEntrFisc paramControleEF = 
                new ParamPourControleEntrFisc(new Dictionary<System.Guid, EntrFisc> { { fournisseurDonnees.EntrepotFiscal.Id, fournisseurDonnees.EntrepotFiscal } },
                                              dictionnaireParamEF);

            // The whole movement, details included, is validated in one pass, and its errors are
            // merged into the same result as the stage errors.
            retour.Merge(ComptaMat.Declarations.MvtComptaMatRules.Controler(mvtComptaMat, 
                                            listeCampagne,
                                            fournisseurDonnees.DicoVinAlc, 
                                            fournisseurDonnees.ListeLibelleFiscal,
                                            fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                            fournisseurDonnees.EstConcerneRegistreDeCave,
                                            fournisseurDonnees.DicoStatutDeclarant,
                                            paramControleEF)); 

            if (retour.IsSuccess)
            {
                retour.Value = mvtComptaMat;
            }
            
            return retour;
        }

        /// <summary>
        /// Builds the Coupage-registry detail for the obtained wine from the coupage's
        /// ProduitDetail and its totals (QtObtenue, DegreObtenu). Its fields are deep-copied into
        /// the obtained-side line of every ES pair, so a change here also reaches those lines.
        /// </summary>
        private static BusinessResult<MvtComptaMatDetail> GenererMvtVinObtenuSurRegistreCoupage(Coupage coupageATransformer, FournisseurCoupageMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<MvtComptaMatDetail> retour = new BusinessResult<MvtComptaMatDetail>
            {
                Value = new MvtComptaMatDetail
                {
                    Id = System.Guid.NewGuid()
                    ,
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id
                    ,
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id
                    ,
                    Dt = coupageATransformer.Dt
                    ,
                    RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Coupage)
                    ,
                    DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu
                    ,
                    EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun
                    ,
                    TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.EntreeProduction)
                    ,
                    MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CoupageRegistreE)
                }
            };

            // VinAlcId
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlcObtenu = fournisseurDonnees.VinAlcUtiliseDuProduit(coupageATransformer.ProduitDetail.Id);
            retour.Value.VinAlcId = vinAlcObtenu.Id;

            retour.Value.ProduitId = coupageATransformer.ProduitDetail.Id;

            // Reference
            Lanlavik.GC.GestionCom.Produits.Produit produitObtenu = fournisseurDonnees.ProduitUtilise(coupageATransformer.ProduitDetail.Id);
            retour.Value.Reference = produitObtenu.Code;   

            // MillesimeId
            retour.Value.MillesimeId = coupageATransformer.ProduitDetail.MillesimeId;

            // quantite en ml en fonction de l'unité de stock
            Lanlavik.GC.GestionCom.Produits.Conditionnement condiObtenu = fournisseurDonnees.CondiUtilise(coupageATransformer.ProduitDetail.CondiId);
            Lanlavik.GC.GestionCom.Produits.Emballage emballageProduitObtenu = fournisseurDonnees.EmballageUtilise(produitObtenu.EmballageId);

            // Centilisation keeps the conditionnement volume and Quantite stays in the product's
            // stock unit; Volume is derived from both below.
            retour.Value.Centilisation = condiObtenu.Volume;
            retour.Value.Quantite = coupageATransformer.QtObtenue;

            // MvtComptaMatSensId
            retour.Value.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);

            // Containers are copied only when the product detail carries a list. InfoContenants is
            // then built from those ids against the provider's container codes; otherwise both
            // keep the new detail's defaults.
            if (coupageATransformer.ProduitDetail.ListeContenantId != null)
            {
                retour.Value.ListeContenantId.AddRange(coupageATransformer.ProduitDetail.ListeContenantId);
                retour.Value.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(coupageATransformer.ProduitDetail.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
            }

            // Converts the stock quantity to a volume using the unit, the conditionnement's volume
            // and code, and the emballage's QtColis and code. A missing emballage passes 0 and a
            // null code. The conversion result is merged, so a failed conversion makes the stage
            // fail even though Volume is still assigned.
            BusinessResult convUtilisation;
            retour.Value.Volume = StockRules.ConvQtStockVersVolume(coupageATransformer.QtObtenue, coupageATransformer.ProduitDetail.UniteStockId, condiObtenu.Volume,
                condiObtenu.Code, emballageProduitObtenu == null ? 0 : emballageProduitObtenu.QtColis, emballageProduitObtenu?.Code, out convUtilisation);
            retour.Merge(convUtilisation);

            // TypeContenant Volume ou masse
            retour.Value.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Volume);
            // Every detail built here is typed Volume and AuGobelet whatever the product; the
            // origin lines follow the same rule.
            retour.Value.TypeConditionnementId = TypeConditionnementEnum.AuGobelet;

            // degre alcool
            retour.Value.Degre = coupageATransformer.DegreObtenu;

            //nrLot
            Lanlavik.GC.GestionCom.Produits.Lot lot = fournisseurDonnees.LotUtilise(coupageATransformer.ProduitDetail.LotId);
            // NrLot stays unset when the lot lookup returns null.
            if (lot != null)
            {
                retour.Value.NrLot = lot.NrLot;
            }


            return retour;
        }

        /// <summary>
        /// Builds one Coupage-registry detail per coupage line. These lines share the obtained
        /// wine's registry, type and nature CoupageRegistreE, and differ from it only by sens
        /// Sortie. The registry therefore records the origin wines leaving and the blend entering.
        /// An empty Lignes gives an empty list and a successful result.
        /// </summary>
        private static BusinessResult<List<MvtComptaMatDetail>> GenererListeMvtVinOrigineSurRegistreCoupage(Coupage coupageATransformer, FournisseurCoupageMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<List<MvtComptaMatDetail>> retour = new BusinessResult<List<MvtComptaMatDetail>>
            {
                Value = new List<MvtComptaMatDetail>()
            };

            foreach (var coupage in coupageATransformer.Lignes)
            {
                MvtComptaMatDetail mvt = new MvtComptaMatDetail();
                retour.Value.Add(mvt);

                mvt.Id = System.Guid.NewGuid();
                mvt.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvt.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;

                mvt.Dt = coupageATransformer.Dt;
                mvt.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Coupage);
                mvt.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                mvt.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                mvt.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.EntreeProduction);
                mvt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CoupageRegistreE);

                // VinAlcId
                Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlcDuProduit = fournisseurDonnees.VinAlcUtiliseDuProduit(coupage.ProduitDetail.Id);
                mvt.VinAlcId = vinAlcDuProduit.Id;

                mvt.ProduitId = coupage.ProduitDetail.Id;

                // Reference
                Lanlavik.GC.GestionCom.Produits.Produit produitDuProduit = fournisseurDonnees.ProduitUtilise(coupage.ProduitDetail.Id);
                mvt.Reference = produitDuProduit.Code;     
           
                // MillesimeId
                mvt.MillesimeId = coupage.ProduitDetail.MillesimeId;

                // quantite en ml en fonction de l'unité de stock
                Lanlavik.GC.GestionCom.Produits.Conditionnement condiDuProduit = fournisseurDonnees.CondiUtilise(coupage.ProduitDetail.CondiId);
                Lanlavik.GC.GestionCom.Produits.Emballage emballageProduit = fournisseurDonnees.EmballageUtilise(produitDuProduit.EmballageId);

                mvt.Centilisation = condiDuProduit.Volume;
                // Quantite is the line's own quantity in its product's stock unit. Volume below
                // converts it with that product's conditionnement and emballage, so each origin
                // line carries a volume computed in its own product's units.
                mvt.Quantite = coupage.Quantite;

                // MvtComptaMatSensId
                mvt.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);

                BusinessResult convUtilisation;
                mvt.Volume = StockRules.ConvQtStockVersVolume(coupage.Quantite, coupage.ProduitDetail.UniteStockId, condiDuProduit.Volume,
                    condiDuProduit.Code, emballageProduit == null ? 0 : emballageProduit.QtColis, emballageProduit?.Code, out convUtilisation);
                retour.Merge(convUtilisation);

                // TypeContenant Volume ou masse
                mvt.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Volume);
                mvt.TypeConditionnementId = TypeConditionnementEnum.AuGobelet;

                // degre alcool
                mvt.Degre = coupage.ProduitDetail.Degre.GetValueOrDefault();

                //nrLot
                Lanlavik.GC.GestionCom.Produits.Lot lot = fournisseurDonnees.LotUtilise(coupage.ProduitDetail.LotId);

                if (lot != null)
                {
                    mvt.NrLot = lot.NrLot;
                }

                // This follows the same container rule as the obtained wine: ids are copied and
                // described only when the list is non-null.
                if (coupage.ProduitDetail.ListeContenantId != null)
                {
                    mvt.ListeContenantId.AddRange(coupage.ProduitDetail.ListeContenantId);
                    mvt.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(coupage.ProduitDetail.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
                }
            }
            

            return retour;
        }

        /// <summary>
        /// Builds the ES registry lines. For each origin detail that meets the test below, it adds
        /// a pair: a copy of the origin exit and a copy of the obtained-wine entry, both moved to
        /// the ES registry with new Ids. An origin that shares the obtained VinAlc and passes
        /// neither the Cahors millesime test nor the champagne rosé test produces no ES line.
        /// </summary>
        private static BusinessResult<List<MvtComptaMatDetail>> GenererListeMvtSurRegistreES(Coupage coupageATransformer,
                                                                                              MvtComptaMatDetail mvtVinObtenu,
                                                                                              List<MvtComptaMatDetail> listeMvtVinOrigine,
                                                                                              FournisseurCoupageMvtComptaMat fournisseurDonnees)
        {
            BusinessResult<List<MvtComptaMatDetail>> retour = new BusinessResult<List<MvtComptaMatDetail>>
            {
                Value = new List<MvtComptaMatDetail>()
            };

            ParamEntrFisc paramEntrFisc = fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id);

            // All lookups here follow the obtained product. Its famille article gives the VinAlc
            // used for the Cahors and champagne rosé tests, and its conditionnement and emballage
            // convert volumes back to its stock unit.
            Lanlavik.GC.GestionCom.Produits.Produit produitCourrant = fournisseurDonnees.ProduitUtilise(coupageATransformer.ProduitDetail.Id);
            Lanlavik.GC.GestionCom.Produits.FamArt famArtCourrant = fournisseurDonnees.FamArtUtilise(produitCourrant.FamPdtId);
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlcFamArt = fournisseurDonnees.VinAlcUtilise(famArtCourrant.VinAlcId);
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlcServant = fournisseurDonnees.VinAlcUtilise(famArtCourrant.VinAlcId);
            Lanlavik.GC.GestionCom.Produits.Conditionnement condiServant = fournisseurDonnees.CondiUtilise(coupageATransformer.ProduitDetail.CondiId);
            Lanlavik.GC.GestionCom.Produits.Emballage emballageProduitServant = fournisseurDonnees.EmballageUtilise(produitCourrant.EmballageId);
            // modeCahors requires the entrepot's parameters to be DRM demat on the
            // CoupageCremantOuPropriete portal, and the famille's VinAlc to be millesime-tracked
            // and of Cahors appellation. It is computed once for all origins.
            bool modeCahors = paramEntrFisc.EstDematDRM && paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.CoupageCremantOuPropriete &&
                              vinAlcFamArt.Millesime && VinAlcRules.EstAppellationCahors(vinAlcFamArt);

            foreach (MvtComptaMatDetail mvtOrigine in listeMvtVinOrigine)
            {
                // memeMillesime is true only in Cahors mode and only when the origin's millesime
                // differs from the obtained wine's.
                bool memeMillesime = modeCahors && !GuidHelper.IsEqual(mvtVinObtenu.MillesimeId, mvtOrigine.MillesimeId);

                // A pair is produced when the VinAlc differs, when the Cahors millesime test
                // holds, or when the obtained wine is a champagne rosé. Example: origin VinAlc V1
                // with obtained V2 gives a pair; the same VinAlc in Cahors mode with millesimes M1
                // and M2 gives a pair; the same VinAlc outside Cahors mode and not rosé gives
                // none.
                if (!GuidHelper.IsEqual(mvtVinObtenu.VinAlcId, mvtOrigine.VinAlcId) | memeMillesime || CoupageRules.EstCoupageChampagneRose(vinAlcServant.InaoAppelationId, vinAlcServant.CouleurId))
                {
                    // The origin copy keeps its quantity, volume, sens Sortie and product fields;
                    // only its Id, registry, nature and InfoContenants change.
                    MvtComptaMatDetail mvt = CloneableManager.DeepCopy(mvtOrigine);
                    retour.Value.Add(mvt);

                    mvt.Id = System.Guid.NewGuid();
                    mvt.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.ES);

                    // Nature CoupageE marks a change of VinAlc outside champagne rosé; a pair
                    // produced only by the millesime or rosé test keeps CoupageRegistreE. The
                    // obtained-side line below applies the same test, so both lines of a pair
                    // share a nature.
                    if (!GuidHelper.IsEqual(mvtVinObtenu.VinAlcId, mvtOrigine.VinAlcId) && !CoupageRules.EstCoupageChampagneRose(vinAlcServant.InaoAppelationId, vinAlcServant.CouleurId))
                    {
                        mvt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CoupageE);
                    }
                    else
                    {
                        mvt.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CoupageRegistreE);
                    }

                    mvt.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(mvtOrigine.ListeContenantId, fournisseurDonnees.ListeCodeContenant);

                    // The obtained-side line starts as a copy of the full obtained entry, with
                    // sens Entree, and then takes the origin's volume. Each pair thus moves the
                    // same volume out of the origin and into the blend.
                    MvtComptaMatDetail mvtLine = CloneableManager.DeepCopy(mvtVinObtenu);
                    retour.Value.Add(mvtLine);

                    mvtLine.Id = System.Guid.NewGuid();
                    mvtLine.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.ES);

                    if (!GuidHelper.IsEqual(mvtVinObtenu.VinAlcId, mvtOrigine.VinAlcId) && !CoupageRules.EstCoupageChampagneRose(vinAlcServant.InaoAppelationId, vinAlcServant.CouleurId))
                    {
                        mvtLine.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CoupageE);
                    }
                    else
                    {
                        mvtLine.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.CoupageRegistreE);
                    }

                    mvtLine.Volume = mvtOrigine.Volume;
                    // Quantite is recomputed from that volume in the obtained product's stock
                    // unit, conditionnement and emballage, replacing the total QtObtenue copied
                    // from mvtVinObtenu. Conversion errors are merged, and the list is still
                    // returned.
                    BusinessResult convUtilisation;
                    mvtLine.Quantite = StockRules.ConvVolumeVersQtStock(mvtOrigine.Volume, coupageATransformer.ProduitDetail.UniteStockId, condiServant.Volume,
                                                                      condiServant.Code, emballageProduitServant == null ? 0 : emballageProduitServant.QtColis,
                                                                      emballageProduitServant?.Code, out convUtilisation);
                    retour.Merge(convUtilisation);

                    // Container info comes from the obtained wine's containers, matching the
                    // copied ListeContenantId.
                    mvtLine.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(mvtVinObtenu.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
                }
            }
            return retour;
        }

        /// <summary>
        /// Builds the stock movement for a coupage, linked to the given accounting movement id.
        /// Conversion errors are merged as the details are built. MvtStockRules.Controler runs only
        /// when none occurred, and Value is set only if the control also passes.
        /// </summary>
        public static BusinessResult<MvtStock> VersMvtStock(System.Guid mvtComptaMatId, Coupage coupageASauver, FournisseurCoupageMvtComptaMat fournisseurDonnees)
        {
            Requires.NotNull(coupageASauver, "coupageASauver");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            BusinessResult<MvtStock> retour = new BusinessResult<MvtStock>();

            Lanlavik.GC.GestionCom.Produits.Produit produitCourant = null;
            Lanlavik.GC.GestionCom.Produits.Conditionnement condi = null;
            Lanlavik.GC.GestionCom.Produits.Emballage emballageProduit = null;

            Lanlavik.GC.GestionCom.Produits.Produit produitCourrant = null;
            Lanlavik.GC.GestionCom.Produits.Conditionnement condiProduit = null;
            Lanlavik.GC.GestionCom.Produits.Emballage emballageProduitCourrant = null;

            MvtStock mvtStock = new MvtStock();
            // The two-argument VersMvtStock overload is applied to the new header first. The
            // assignments below come after it, so they take precedence for the fields they set.
            VersMvtStock(mvtStock, coupageASauver);

            // A new MvtStockId is generated only when the coupage has none; otherwise the header
            // keeps whatever the overload call left.
            if (coupageASauver.MvtStockId.IsNullOrEmpty())
            {
                mvtStock.MvtStockId = System.Guid.NewGuid();
            }
            mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.Coupage;
            mvtStock.MvtComptaMatId = mvtComptaMatId;

            // The first detail is the obtained product entering stock at the coupage's obtained
            // depot and emplacement, with QtObtenue, PUObtenu and DegreObtenu.
            MvtStockDetail mvtStockDetail = new MvtStockDetail();

            produitCourrant = fournisseurDonnees.ProduitUtilise(coupageASauver.ProduitDetail.Id);
            condiProduit = fournisseurDonnees.CondiUtilise(coupageASauver.ProduitDetail.CondiId);
            emballageProduitCourrant = fournisseurDonnees.EmballageUtilise(produitCourrant.EmballageId);

            mvtStockDetail.Id = System.Guid.NewGuid();
            mvtStockDetail.Dt = coupageASauver.Dt;
            mvtStockDetail.DtSysteme = coupageASauver.DtSysteme;
            mvtStockDetail.DepotId = coupageASauver.DepotObtenuId;
            mvtStockDetail.SocieteId = coupageASauver.SocieteId;
            mvtStockDetail.EmplacementId = coupageASauver.EmplacementObtenuId;
            mvtStockDetail.ProduitId = coupageASauver.ProduitDetail.Id;
            mvtStockDetail.MillesimeId = coupageASauver.ProduitDetail.MillesimeId;
            mvtStockDetail.CondiId = coupageASauver.ProduitDetail.CondiId;
            mvtStockDetail.CuveeId = coupageASauver.ProduitDetail.CuveeId;
            mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtStockDetail.LotId = coupageASauver.ProduitDetail.LotId;
            mvtStockDetail.Quantite = coupageASauver.QtObtenue;
            mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            mvtStockDetail.UniteStockId = coupageASauver.ProduitDetail.UniteStockId;
            // conv is reused for every conversion below, and each result is merged right after its
            // call.
            BusinessResult conv;
            mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(coupageASauver.QtObtenue,
                                                                     coupageASauver.ProduitDetail.UniteStockId,
                                                                     condiProduit.Volume,
                                                                     condiProduit.Code, 
                                                                     emballageProduitCourrant == null ? 0 : emballageProduitCourrant.QtColis, 
                                                                     emballageProduitCourrant?.Code, out conv);
            retour.Merge(conv);
            mvtStockDetail.PrixUnitaire = coupageASauver.PUObtenu;
            mvtStockDetail.Degre = coupageASauver.DegreObtenu;
            // EtatSynchroId is marked ASync only when synchro parameters exist and ask for coupage
            // synchronisation; otherwise it keeps its default. The same rule applies to each exit
            // detail.
            if(fournisseurDonnees.ParamSynchro != null && fournisseurDonnees.ParamSynchro.CoupageASynchroniser)
            {
                mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
            }

            // Centilisation is set only when the detail has a CondiId and its conditionnement was
            // found.
            if (!coupageASauver.ProduitDetail.CondiId.IsNullOrEmpty() && condiProduit != null)
            {
                mvtStockDetail.Centilisation = condiProduit.Volume;
            }

            mvtStock.MvtStockDetail.Add(mvtStockDetail);

            // Adds one exit detail (Sortie) per coupage line, at the line's own depot and
            // emplacement, with the line's quantity and unit price. The header therefore holds 1 +
            // Lignes.Count details, for example 3 details for 2 lines.
            foreach (var coupageLigne in coupageASauver.Lignes)
            {
                mvtStockDetail = new MvtStockDetail();
                
                produitCourant = fournisseurDonnees.ProduitUtilise(coupageLigne.ProduitDetail.Id);
                condi = fournisseurDonnees.CondiUtilise(coupageLigne.ProduitDetail.CondiId);
                emballageProduit = fournisseurDonnees.EmballageUtilise(produitCourant.EmballageId);

                mvtStockDetail.Id = System.Guid.NewGuid();
                mvtStockDetail.Dt = coupageASauver.Dt;
                mvtStockDetail.DtSysteme = coupageASauver.DtSysteme;
                mvtStockDetail.DepotId = coupageLigne.DepotId;
                mvtStockDetail.SocieteId = coupageASauver.SocieteId;
                mvtStockDetail.EmplacementId = coupageLigne.EmplacementId;
                mvtStockDetail.ProduitId = coupageLigne.ProduitDetail.Id;
                mvtStockDetail.MillesimeId = coupageLigne.ProduitDetail.MillesimeId;
                mvtStockDetail.CondiId = coupageLigne.ProduitDetail.CondiId;
                mvtStockDetail.CuveeId = coupageLigne.ProduitDetail.CuveeId;
                mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtStockDetail.LotId = coupageLigne.ProduitDetail.LotId;
                mvtStockDetail.Quantite = coupageLigne.Quantite;
                mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                mvtStockDetail.UniteStockId = coupageLigne.ProduitDetail.UniteStockId;
                mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(coupageLigne.Quantite,
                                                                         coupageLigne.ProduitDetail.UniteStockId,
                                                                         condi.Volume,
                                                                         condi.Code,
                                                                         emballageProduit == null ? 0 : emballageProduit.QtColis, emballageProduit?.Code, out conv);
                retour.Merge(conv);

                mvtStockDetail.PrixUnitaire = coupageLigne.PrixUnitaire;
                mvtStockDetail.Degre = coupageLigne.ProduitDetail.Degre;
                if (fournisseurDonnees.ParamSynchro != null && fournisseurDonnees.ParamSynchro.CoupageASynchroniser)
                {
                    mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                }

                if (!coupageLigne.ProduitDetail.CondiId.IsNullOrEmpty() && condi != null)
                {
                    mvtStockDetail.Centilisation = condi.Volume;
                }

                mvtStock.MvtStockDetail.Add(mvtStockDetail);
            }

            // Controler is given retour, so the second IsSuccess test sees any error it adds and
            // then leaves Value unset.
            if (retour.IsSuccess)
            {
                MvtStockRules.Controler(mvtStock, fournisseurDonnees, retour);
            }

            if (retour.IsSuccess)
            {
                retour.Value = mvtStock;
            }

            return retour;
        }
    }
}
