/*
 * Turns a chaptalisation entity into two records: a stock movement (MvtStock) with detail lines,
 * and a material accounting movement (MvtComptaMat) with one detail line per register. It also
 * maps a list header (EnteteMvtListe) back into a bare Chaptalisation. Both conversions get
 * products, lots, the campaign, the fiscal warehouse and the context flags from the
 * FournisseurChaptalisationMvtComptaMat provider, and both end by running the matching rules'
 * Controler, which reports into the business result. In both conversions, the line for the
 * manipulated product's volume gain is built only when the provider reports both
 * EstContexteChampenois and EstConcerneRegistreDeCave. The lines for the added sugar or liqueur do
 * not depend on those flags. VersMvtStock takes an accounting movement id and stores it on the
 * stock movement, which links the two records.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// ChaptalisationTransformation
	/// </summary>
  public class ChaptalisationTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        ///   Définit un objet <see cref="MvtStock"/> à partir d'un objet <see cref="Chaptalisation"/> (et de ses informations associées).
        ///   A retourner à MvtComptaMatRules.CalculerMouvement pour découper le MvtComptaMat
        /// </summary>
        /// <param name="mvtStockARenvoyer">
        ///   <para>[out] Mouvement de stock déduit de MvtComptaMatCreerAuto.</para>
        /// </param>
        /// <param name="mvtComptaMatId"></param>
        /// <param name="entiteATransformer">Entité à transformer en objet <see cref="MvtStock"/>.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données permettant de récupérer l'objet <see cref="Produit"/> associé aux entités.</param>
        /// <param name="businessResult"></param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, Chaptalisation entiteATransformer, FournisseurChaptalisationMvtComptaMat fournisseurDonnees, Lanlavik.Data.BusinessResult businessResult)
        {
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // The out parameter is assigned first, so the caller always receives a movement once
            // the argument checks pass.
            mvtStockARenvoyer = new MvtStock();
            MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, entiteATransformer);
            // The nature is set after the base-class call, so this chaptalisation value is the one
            // kept on the movement.
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.Chaptalisation;

            // This links the stock movement to its accounting movement through the id the caller
            // supplies.
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;

            //Le détail avec produit ne se saisi qu'en Champenois && que si des sardaux sont concernés
            if (fournisseurDonnees.EstContexteChampenois && fournisseurDonnees.EstConcerneRegistreDeCave)
            {
                // When this line runs, the product entry line is added before the additive line,
                // so the detail list reads: product entry (if any), then additive output.
                MvtStockProduit(entiteATransformer, fournisseurDonnees, mvtStockARenvoyer);
            }
            // The additive output line is always added, whatever the context flags are.
            MvtStockSucreOuLiqueurOuMCR(entiteATransformer, fournisseurDonnees, mvtStockARenvoyer);
            // Validation only adds to the businessResult the caller supplied. The method never
            // inspects it, so the movement is returned in the out parameter whether the checks
            // pass or fail.
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }

        /// <summary>
        /// Builds the incoming line for the manipulated product, which records the volume gained
        /// through chaptalisation. Both VolumeAvantChapta and VolumeApresChapta are read with
        /// .Value, so both must be set. For example, 100 before and 102.5 after gives 2.5 as both
        /// Volume and Quantite.
        /// </summary>
        private static void MvtStockProduit(Chaptalisation entiteATransformer, FournisseurChaptalisationMvtComptaMat fournisseurDonnees, MvtStock mvtStockARenvoyer)
        {
            // The product must be found, because its stock unit is copied onto the line without a
            // null check.
            Produit produitManipule = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitManipuleId);

            //Création de l'entrée Vin de table ou Vin mousseux.
            MvtStockDetail mvtStockEntree = new MvtStockDetail()
            {
                Id = Guid.NewGuid(),
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                MvtStockSensId = StockCst.MvtStockSensCode.Entree,
                DepotId = entiteATransformer.DepotId,
                SocieteId = entiteATransformer.SocieteId,
                ProduitId = entiteATransformer.ProduitManipuleId,
                Dt = entiteATransformer.Dt.Date,
                DtSysteme = entiteATransformer.DtSysteme,
                Degre = Convert.ToDouble(entiteATransformer.TavApresChapta),
                Volume = entiteATransformer.VolumeApresChapta.Value - entiteATransformer.VolumeAvantChapta.Value,
                Centilisation = 1,
                CondiId = fournisseurDonnees.CondiVrac().Id,
                UniteStockId = produitManipule.UniteStockId,
                MillesimeId = entiteATransformer.MillesimeId,
                LotId = entiteATransformer.LotId,
                Quantite = Convert.ToDouble(entiteATransformer.VolumeApresChapta.Value - entiteATransformer.VolumeAvantChapta.Value)
            };

            // Dt keeps only the date part, while DtSysteme keeps its time. Degree is the alcohol
            // strength after chaptalisation, and the line is bulk, with centilisation 1 and the
            // provider's bulk packaging.
            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockEntree);
        }

        /// <summary>
        /// Builds the outgoing line for the added sugar, liqueur or similar product, taken in the
        /// entity's total Quantite. Its lot comes from the first chaptalisation detail, so
        /// ListeChaptalisationDetail must contain at least one item, or First() throws.
        /// </summary>
        private static void MvtStockSucreOuLiqueurOuMCR(Chaptalisation entiteATransformer, FournisseurChaptalisationMvtComptaMat fournisseurDonnees, MvtStock mvtStockARenvoyer)
        {
            //Création de l'entrée Sucre ou Liqueur.
            MvtStockDetail mvtStockDetail = new MvtStockDetail()
            {
                Id = Guid.NewGuid(),
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                MvtStockSensId = StockCst.MvtStockSensCode.Sortie,
                DepotId = entiteATransformer.DepotId,
                SocieteId = entiteATransformer.SocieteId,
                ProduitId = entiteATransformer.ProduitId,
                Dt = entiteATransformer.Dt.Date,
                DtSysteme = entiteATransformer.DtSysteme,
                Quantite = Convert.ToDouble(entiteATransformer.Quantite),
                LotId = entiteATransformer.ListeChaptalisationDetail.First().LotId
            };

            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitId);
            // The stock unit comes from the additive product, not from the manipulated product
            // used by the entry line.
            mvtStockDetail.UniteStockId = produitUtilise.UniteStockId;

            // Volume and centilisation are filled only when the unit is the volume unit, compared
            // ordinally and case-sensitively. For example, sugar counted in another unit keeps
            // only Quantite, while a liqueur counted by volume gets Volume equal to Quantite and
            // Centilisation 1.
            if(string.Equals(produitUtilise.UniteStockId, StockCst.UniteStockCode.Volume, StringComparison.Ordinal))
            {
                mvtStockDetail.Volume = entiteATransformer.Quantite;
                mvtStockDetail.Centilisation = 1;
            }
            

            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
        }

        /// <summary>
        ///   Définit un objet <see cref="MvtComptaMat"/> à partir d'un objet <see cref="Chaptalisation"/>
        ///   (et des informations de ses constituants).
        /// </summary>
        /// <param name="entiteATransformer">Entité à transformer en objet <see cref="MvtComptaMat"/>.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données permettant de récupérer l'objet <see cref="MvtComptaMat"/> associé aux entités.</param>
        /// <param name="businessResult">
        ///   <para>[out] <see cref="MvtComptaMatRules.Controler(MvtComptaMat,Campagne,CatalogueVinAlc,ListeLibelleFiscal,Dictionary{int,MoisCloture},bool,System.Collections.Generic.Dictionary{string,StatutDeclarant},EntrepotFiscal,ParametreEntrFisc,Lanlavik.Data.BusinessResult)">MvtComptaMatRules.Controler(MvtComptaMat, Campagne, CatalogueVinAlc, ListeLibelleFiscal, MoisCloture, bool, Dictionary&lt;string, StatutDeclarant&gt;, EntrepotFiscal, ParametreEntrFisc, Lanlavik.Data.BusinessResult)</see>.</para>
        /// </param>
        public static MvtComptaMat VersMvtComptaMat(Chaptalisation entiteATransformer, FournisseurChaptalisationMvtComptaMat fournisseurDonnees, out Lanlavik.Data.BusinessResult businessResult)
        {
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            MvtComptaMat mvtCompta = new MvtComptaMat();
            // Unlike VersMvtStock, this method creates the business result itself and hands it
            // back through the out parameter.
            businessResult = new Lanlavik.Data.BusinessResult();

            mvtCompta.Id = Guid.NewGuid();
            // The reference date drops the time part of the entity's date.
            mvtCompta.DtReference = entiteATransformer.Dt.Date;
            mvtCompta.PieceReference = fournisseurDonnees.PieceReference;

            // Each chaptalisation detail produces a register 06 line, then a register 07 line,
            // then a register 00 line when the additive is the LIQCH product. The 07 and 00 lines
            // are attempted only after the 06 line has been accepted.
            foreach (var chaptalisationDetail in entiteATransformer.ListeChaptalisationDetail)
            {
                // Créer mvt registre diverses caves si Champ ou diverses
                var resCreerMvtRegistre6 = CreerMvtComptaMatParRegistreId(entiteATransformer, chaptalisationDetail, fournisseurDonnees, EnumHelper.GetDataValue(ParametreCst.Registre.Cst06));
                businessResult.Merge(resCreerMvtRegistre6);
                // The test reads the accumulated result, not just this call's result. Once any
                // earlier merge has reported failure, no further lines are added for this detail
                // or the ones after it, even though they are still built and merged.
                if (businessResult.IsSuccess && resCreerMvtRegistre6.Value != null)
                {
                    mvtCompta.Details.Add(resCreerMvtRegistre6.Value);

                    // Créer mvt registre Mouv-sansDescr si Champ
                    var resCreerMvtRegistre7 = CreerMvtComptaMatParRegistreId(entiteATransformer, chaptalisationDetail, fournisseurDonnees, EnumHelper.GetDataValue(ParametreCst.Registre.Cst07));
                    businessResult.Merge(resCreerMvtRegistre7);
                    if (businessResult.IsSuccess && resCreerMvtRegistre7.Value != null)
                    {
                        mvtCompta.Details.Add(resCreerMvtRegistre7.Value);
                    }

                    // Créer mvt registre manip. si Champ avec liqueur.
                    Produit produit = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitId);
                    // The code comparison ignores case, so "liqch" matches as well.
                    if (produit != null && string.Equals(produit.Code, ProduitCst.CodeProduitCst.LIQCH, StringComparison.OrdinalIgnoreCase))
                    {
                        var resCreerMvtRegistre0 = CreerMvtComptaMatParRegistreId(entiteATransformer, chaptalisationDetail, fournisseurDonnees, EnumHelper.GetDataValue(ParametreCst.Registre.Cst00));
                        businessResult.Merge(resCreerMvtRegistre0);
                        if (businessResult.IsSuccess && resCreerMvtRegistre0.Value != null)
                        {
                            mvtCompta.Details.Add(resCreerMvtRegistre0.Value);
                        }
                    }
                }
            }

            //Ajout de l'augmentation de volume du produit manipulé
            //Le détail avec produit ne se saisi qu'en Champenois && que si des sardaux sont concernés
            if (fournisseurDonnees.EstContexteChampenois && fournisseurDonnees.EstConcerneRegistreDeCave)
            {
                // This line is added after all the register lines, so the volume-gain entry is the
                // last detail.
                MouvementerAugmentationVolumeProduitVersMvtComptaMat(entiteATransformer, fournisseurDonnees, mvtCompta);
            }

            // The fiscal warehouse must be set, because its Id is read here and in every detail
            // builder. Errors from this check join those already merged, and the movement is
            // returned whatever the outcome.
            MvtComptaMatRules.Controler(mvtCompta,
                                        fournisseurDonnees.CampagneCorrespondante,
                                        fournisseurDonnees.DicoVinAlc,
                                        fournisseurDonnees.ListeLibelleFiscal,
                                        fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                        fournisseurDonnees.EstConcerneRegistreDeCave,
                                        fournisseurDonnees.DicoStatutDeclarant,
                                        fournisseurDonnees.EntrepotFiscal,
                                        fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                                        businessResult);

            return mvtCompta;
        }

        /// <summary>
        /// Builds the incoming line in register 00 for the manipulated product's volume gain, with
        /// movement type Cst00, nature Cst11, bulk container type and the strength after
        /// chaptalisation. It uses the same after-minus-before volume as the stock entry line. For
        /// example, 100 before and 102.5 after gives an entry of 2.5.
        /// </summary>
        private static void MouvementerAugmentationVolumeProduitVersMvtComptaMat(Chaptalisation entiteATransformer, FournisseurChaptalisationMvtComptaMat fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            MvtComptaMatDetail newTravailDetail = new MvtComptaMatDetail()
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                Dt = entiteATransformer.Dt.Date,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,

                ProduitId = entiteATransformer.ProduitManipuleId,
                VinAlcId = fournisseurDonnees.VinAlcUtiliseDuProduit(entiteATransformer.ProduitManipuleId).Id,
                Volume = entiteATransformer.VolumeApresChapta.Value - entiteATransformer.VolumeAvantChapta.Value,
                Centilisation = 1,
                MillesimeId = entiteATransformer.MillesimeId,
                RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Cst00),
                TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Cst00),
                MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree),
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Cst11),
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Cst01),
                TypeConditionnementId = TypeConditionnementEnum.Vrac,
                Degre = Convert.ToDouble(entiteATransformer.TavApresChapta)
            };
            // Quantity mirrors the volume, so both carry the same figure.
            newTravailDetail.Quantite = Convert.ToDouble(newTravailDetail.Volume, System.Globalization.CultureInfo.InvariantCulture);

            Lot lot = fournisseurDonnees.LotUtilise(entiteATransformer.LotId);
            // When no lot is found for the entity's LotId, NrLot is left unset instead of raising
            // an error.
            if (lot != null) {newTravailDetail.NrLot = lot.NrLot;}

            // Only the container after chaptalisation is recorded on this line.
            newTravailDetail.ListeContenantId.Add(entiteATransformer.ContenantApresChaptaId);
            mvtComptaMat.Details.Add(newTravailDetail);
        }

        /// <summary>
        ///   Créer un <see cref="MvtComptaMatDetail"/> et le retourner dans un BusinessResult.
        /// </summary>
        private static Lanlavik.Data.BusinessResult<MvtComptaMatDetail> CreerMvtComptaMatParRegistreId(
            Chaptalisation entiteATransformer,
            ChaptalisationDetail chaptalisationDetail,
            FournisseurChaptalisationMvtComptaMat fournisseurDonnees,
            string registreId)
        {
            // Value is created up front and is never set back to null, so callers always get a
            // detail, even when errors are merged in.
            Lanlavik.Data.BusinessResult<MvtComptaMatDetail> retour = new Lanlavik.Data.BusinessResult<MvtComptaMatDetail>() { Value = new MvtComptaMatDetail() };

            Produit produit = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitId);
            retour.Value.Id = Guid.NewGuid();
            retour.Value.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            retour.Value.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            retour.Value.Dt = entiteATransformer.Dt.Date;
            retour.Value.RegistreId = registreId;
            retour.Value.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;

            retour.Value.Centilisation = 1;
            // The detail's quantity becomes the line's volume, and is also its quantity further
            // down, so both carry the amount of additive used for this detail.
            retour.Value.Volume = chaptalisationDetail.Quantite;
            retour.Value.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            // These register lines use movement type Cst01, while the volume-gain line uses Cst00.
            // Both use nature Cst11.
            retour.Value.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Cst01);
            retour.Value.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Cst11);

            // Recuperer un produit dérivé
            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, System.StringComparison.OrdinalIgnoreCase))
            {
                retour.Value.ProduitDeriveId = produit.ProduitDeriveId;
            }
            else
            {
                // The provider must return additive information for the product, because
                // TypePdtAdditionnel is read without a null check.
                Lanlavik.GC.Cuverie.Parametres.TypePdtAdditionnelEnum typePdtAdditionnelEnum = fournisseurDonnees.PdtAdditionnelUtilise(produit.Id).TypePdtAdditionnel;
                switch (typePdtAdditionnelEnum)
                {
                    case Cuverie.Parametres.TypePdtAdditionnelEnum.Liqueur:
                        retour.Value.ProduitDeriveId = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Cst05);
                        break;
                    case Cuverie.Parametres.TypePdtAdditionnelEnum.Sucre:
                        retour.Value.ProduitDeriveId = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Cst06);
                        break;
                    default:
                        // For an unsupported additive type, the error is merged and
                        // ProduitDeriveId stays unset. The caller's success check then stops the
                        // line from being added.
                        retour.Merge(MvtStockRules.ErreurPdtAdditionnelNonGere());
                        break;
                }
            }



            retour.Value.Quantite = Convert.ToDouble(chaptalisationDetail.Quantite);

            // The lot number is filled only when the detail names a lot and the provider finds it.
            // Otherwise NrLot stays empty.
            if (chaptalisationDetail.LotId.HasValue && fournisseurDonnees.LotUtilise(chaptalisationDetail.LotId.Value) != null)
            {
                retour.Value.NrLot = fournisseurDonnees.LotUtilise(chaptalisationDetail.LotId.Value).NrLot;
            }

            // Every line built here is an outgoing one: the additive leaves stock in each
            // register.
            retour.Value.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);

            return retour;
        }

        /// <summary>
        ///   Extrait les infos de l'<see cref="EnteteMvtListe"/> pour hydrater l'objet <see cref="Chaptalisation"/>.
        /// </summary>
        /// <param name="enteteMvtListe"></param>
        /// <returns></returns>
        public static Chaptalisation EnteteMvtListeVersChaptalisation(EnteteMvtListe enteteMvtListe)
        {
            // Copies only the identity, comment, piece number, date and origin application.
            // Volumes, products and details stay at their defaults, and Dt keeps its time part.
            Requires.NotNull(enteteMvtListe, "enteteMvtListe");
            Chaptalisation chaptalisation = new Chaptalisation();
            chaptalisation.Id = enteteMvtListe.Id;
            chaptalisation.Commentaire = enteteMvtListe.Libelle;
            chaptalisation.NrPiece = enteteMvtListe.NrPiece;
            chaptalisation.Dt = enteteMvtListe.Dt;
            chaptalisation.AppliOrigineSaisie = enteteMvtListe.AppliOrigineSaisie;
            return chaptalisation;
        }
    }
}
