/*
 * Turns a reintegration into two linked records: a material-accounting movement (VersMvtComptaMat)
 * and a stock movement (VersMvtStock). Both walk the reintegration details in order and resolve
 * the product, packaging, container, lot and capsule through the data provider. Each detail
 * becomes an entry line, plus an acquitted exit copy when the reintegration was taken in
 * acquitted, plus an optional capsule line. VersMvtStock takes the accounting movement's id as a
 * parameter to link the two. Both compute volume with the same ConvQtStockVersVolume arguments, so
 * the volumes match. Each method ends by running the matching rules' Controler over the built
 * movement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
namespace Lanlavik.GC.GestionCom.Stock
{
    public class ReintegrationTransformation : MvtMetierTransformationBase
    {
        /// <summary>
        /// Returns the movement in Value even when the result fails, so callers must check
        /// IsSuccess. Any failure merged from a lot or volume step stops the loop early, and the
        /// final control is then skipped.
        /// </summary>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(Reintegration reintegration, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Requires.NotNull(reintegration, "reintegration");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            // Créer l'objet résultat :
            var mouvementCompta = new MvtComptaMat();
            // Value is attached before any detail is built, so an early return still hands back
            // the partly filled movement.
            var resultat = new BusinessResult<MvtComptaMat>();
            resultat.Value = mouvementCompta;
            
            mouvementCompta.Id = Guid.NewGuid();
            // The piece reference comes from the provider, while every date and flag below comes
            // from the reintegration itself.
            mouvementCompta.PieceReference = fournisseurDonnees.PieceReference;
            mouvementCompta.DtReference = reintegration.Dt;
            mouvementCompta.AvecCompensation = reintegration.AvecCompensation;
            mouvementCompta.MoisPaiementTaxe = reintegration.MoisPaiementTaxe;
            mouvementCompta.ObservationsDRMDemat = reintegration.Observations;
            
            foreach (ReintegrationDetail reintegrationDetail in reintegration.Details)
            {
                var mouvementComptaDetail = new MvtComptaMatDetail();
                // The line is added to Details before it is filled, so on an early return it stays
                // in the list half populated.
                mouvementCompta.Details.Add(mouvementComptaDetail);
                //fournisseur de données
                var produit = fournisseurDonnees.ProduitUtilise(reintegrationDetail.Produit.Id);
                var vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(reintegrationDetail.Produit.Id);
                var conditionnement = fournisseurDonnees.CondiUtilise(reintegrationDetail.Produit.CondiId);
                Emballage emballage = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

                mouvementComptaDetail.Id = Guid.NewGuid();
                mouvementComptaDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mouvementComptaDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mouvementComptaDetail.Centilisation = conditionnement.Volume;
                // When the product has no degree, Degre keeps the default of a new detail.
                if (reintegrationDetail.Produit.Degre.HasValue)
                {
                    mouvementComptaDetail.Degre = reintegrationDetail.Produit.Degre.Value;
                }
                mouvementComptaDetail.DetentionDroitId = reintegration.DetentionDroitId;
                mouvementComptaDetail.Dt = reintegration.Dt;
                // Worked case: PreleveEnAcquitte is true and the product is SousCRD, so this entry
                // line gets Aucun. The acquitted copy built below restores the product's own
                // state, SousCRD. In every other case the product's state is used unchanged.
                mouvementComptaDetail.EtatFiscalLogeId = reintegration.PreleveEnAcquitte && string.Equals(reintegrationDetail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) ? ParametreCst.EtatFiscalLogeCode.Aucun : reintegrationDetail.Produit.EtatFiscalId;
                mouvementComptaDetail.EstCRDTiers = reintegrationDetail.EstCRDTiers;
                mouvementComptaDetail.MillesimeId = reintegrationDetail.Produit.MillesimeId;
                mouvementComptaDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Reintegration);
                mouvementComptaDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                // Informations sur le lot
                var result = RenseignerInfosLieesLot(mouvementComptaDetail, reintegrationDetail, reintegration, fournisseurDonnees);
                // Lot errors are merged here but only checked at the IsSuccess test further down,
                // after volume conversion.
                resultat.Merge(result);
                // When a lot exists, RenseignerInfosLieesLot has already written the same NrLot.
                // When no lot exists, this sets NrLot to null.
                mouvementComptaDetail.NrLot = fournisseurDonnees.LotUtilise(reintegrationDetail.Produit.LotId) == null ? null : fournisseurDonnees.LotUtilise(reintegrationDetail.Produit.LotId).NrLot;
                // PrixUnitaireEntree is converted with the current culture's format rules.
                mouvementComptaDetail.PrixVente = Convert.ToDecimal(reintegrationDetail.PrixUnitaireEntree, CultureInfo.CurrentCulture);


                mouvementComptaDetail.ProduitId = reintegrationDetail.Produit.Id;
                mouvementComptaDetail.Quantite = reintegrationDetail.Quantite;
                mouvementComptaDetail.Reference = produit.Code;
                mouvementComptaDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Aucun);
                // May append a separate capsule line to mouvementCompta.Details right after this
                // product line, and also fills capsule fields on this line.
                RenseignerInfosLieesCapsule(mouvementCompta, mouvementComptaDetail, reintegration, reintegrationDetail, fournisseurDonnees);

                mouvementComptaDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Normal);
                
                // Information sur le VinAlc
                mouvementComptaDetail.VinAlc = vinAlc;
                mouvementComptaDetail.VinAlcId = vinAlc.Id;
                // The packaging quantity and code are passed here, as in the stock movement below,
                // so both volumes match.
                mouvementComptaDetail.Volume = StockRules.ConvQtStockVersVolume(reintegrationDetail.Quantite,
                                                                                reintegrationDetail.Produit.UniteStockId,
                                                                                conditionnement.Volume,
                                                                                conditionnement.Code,
                                                                                emballage == null ? 0 : emballage.QtColis,
                                                                                emballage == null ? null : emballage.Code,
                                                                                out result);

                // A container flagged Loge is recorded as a bottle; every other one is recorded as
                // a packaging.
                if (conditionnement.Loge)
                {
                    mouvementComptaDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                }
                else
                {
                    mouvementComptaDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Conditionnement);
                }
                mouvementComptaDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(conditionnement);
                resultat.Merge(result);
                // Stops at the first detail whose lot or volume step failed. Details after it are
                // not processed.
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                
                if (reintegration.PreleveEnAcquitte)
                {
                    // Deep copy, so the acquitted line carries the same quantity, volume, lot and
                    // capsule fields as the entry. Only the four fields below differ. It is added
                    // after any capsule line, so the list order is entry, capsule line, acquitted
                    // exit.
                    MvtComptaMatDetail mvtComptaMatDetailAcq = CloneableManager.DeepCopy(mouvementComptaDetail);
                    mouvementCompta.Details.Add(mvtComptaMatDetailAcq);
                    mvtComptaMatDetailAcq.Id = Guid.NewGuid();
                    // The entry keeps the reintegration's detention code while this copy moves the
                    // same goods out under Acquitte. Together they record a transfer between the
                    // two detention modes.
                    mvtComptaMatDetailAcq.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                    mvtComptaMatDetailAcq.EtatFiscalLogeId = reintegrationDetail.Produit.EtatFiscalId;
                    mvtComptaMatDetailAcq.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                    
                }
                
            }

            // The control rules take dictionaries keyed by id, even though only the provider's
            // current fiscal warehouse is placed in them.
            var dicParamEntrFisc = new Dictionary<Guid, ParamEntrFisc>();
            ParamEntrFisc paramEntrFisc = fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id);
            if (paramEntrFisc != null)
            {
                dicParamEntrFisc.Add(paramEntrFisc.Id, paramEntrFisc);
            }

            var dicEntrFisc = new Dictionary<System.Guid, Lanlavik.GC.ComptaMat.Parametre.EntrFisc>();
            if (fournisseurDonnees.EntrepotFiscal != null)
            {
                dicEntrFisc.Add(fournisseurDonnees.EntrepotFiscal.Id, fournisseurDonnees.EntrepotFiscal);
            }

            var paramEntrFiscDansControle = new ParamPourControleEntrFisc(dicEntrFisc, dicParamEntrFisc);
            // The control runs over every line built above, capsule and acquitted lines included.
            // Its errors are merged, and the movement is still returned as Value.
            resultat.Merge(MvtComptaMatRules.Controler(mouvementCompta,
                                                       ConstruireListeCampagnes(fournisseurDonnees),
                                                       fournisseurDonnees.DicoVinAlc,
                                                       fournisseurDonnees.ListeLibelleFiscal,
                                                       fournisseurDonnees.DictionnaireMoisClotureDematDRM, 
                                                       fournisseurDonnees.EstConcerneRegistreDeCave,
                                                            fournisseurDonnees.DicoStatutDeclarant,
                                                            paramEntrFiscDansControle));
            return resultat;
        }

        /// <summary>
        /// Returns a result with nothing merged when the detail has no lot. TypeCommercialisation
        /// is only set when the rule succeeds; otherwise its errors are merged for the caller to
        /// test.
        /// </summary>
        private static BusinessResult RenseignerInfosLieesLot(MvtComptaMatDetail mvtDetail, ReintegrationDetail detail, Reintegration reintegration, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            var resultat = new BusinessResult();
            Lot lot = fournisseurDonnees.LotUtilise(detail.Produit.LotId);
            if (lot != null)
            {
                mvtDetail.NrLot = lot.NrLot;
                // détermination du type de commercialisation
                BusinessResult<TypeCommercialisationEnum> res = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.EstInscritComptaMatCommercialisation, lot.NrLot, lot.DtTirage, reintegration.Dt);
                resultat.Merge(res);
                if (res.IsSuccess)
                {
                    mvtDetail.TypeCommercialisation = res.Value;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Acts only for CRD capsules; any other capsule, or none at all, leaves both the line and
        /// the movement unchanged. It copies capsule type, colour and taxable category onto the
        /// product line.
        /// </summary>
        private static void RenseignerInfosLieesCapsule(MvtComptaMat mvt, MvtComptaMatDetail mvtDetail, Reintegration reintegration, ReintegrationDetail detail, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Capsule capsule = fournisseurDonnees.CapsuleUtilise(detail.CapsuleId);
            if (capsule != null && CapsuleRules.EstCapsuleCRD(capsule.TypeDeCapsule))
            {
                mvtDetail.TypeCapsuleId = EnumHelper.GetDataValue(capsule.TypeDeCapsule);
                mvtDetail.CouleurCapsuleId = capsule.CouleurCapsuleId;
                mvtDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsule.CouleurCapsuleId);
                // A separate capsule line is only possible when the reintegration is suspended and
                // the product is SousCRD.
                if (string.Equals(reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(detail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    // modePaie gérant les capsules
                    var modePaie = EntrFiscRules.SortieCapsule(capsule.TypeDeCapsule, fournisseurDonnees.EntrepotFiscal);
                    // No line is added when the warehouse gives no payment mode for this capsule
                    // type, or gives AucunPaiement.
                    if (modePaie.HasValue && modePaie.Value != Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum.AucunPaiement)
                    {
                        // The capsule line is an entry of the same quantity as the product, with
                        // the capsule as product, Capsules movement type, Suspendu detention and
                        // fiscal state Aucun.
                        MvtComptaMatDetail mvtComptaDetail = new MvtComptaMatDetail();
                        mvtComptaDetail.Id = Guid.NewGuid();
                        mvtComptaDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                        mvtComptaDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                        mvtComptaDetail.Dt = reintegration.Dt;
                        mvtComptaDetail.Centilisation = capsule.Volume.Value;
                        mvtComptaDetail.ProduitId = capsule.Id;
                        mvtComptaDetail.Quantite = detail.Quantite;
                        mvtComptaDetail.CouleurCapsuleId = capsule.CouleurCapsuleId;
                        mvtComptaDetail.TypeCapsuleId = EnumHelper.GetDataValue(capsule.TypeDeCapsule);
                        mvtComptaDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsule.CouleurCapsuleId);
                        mvtComptaDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Aucun);
                        mvtComptaDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Reintegration);
                        mvtComptaDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsules);
                        mvtComptaDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                        mvtComptaDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtComptaDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        mvtComptaDetail.Reference = capsule.Code;
                        mvtComptaDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                        mvtComptaDetail.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsule);
                        mvt.Details.Add(mvtComptaDetail);
                    }
                }

            }
        }

        /// <summary>
        /// Merges the campaigns of every fiscal warehouse known to the provider, dropping
        /// duplicates by id. The first campaign seen for an id is the one kept.
        /// </summary>
        private static List<Lanlavik.GC.ComptaMat.Parametre.Campagne> ConstruireListeCampagnes(FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.Campagne> dicCampagnes = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.Campagne>();

            foreach (var entrepotFiscal in fournisseurDonnees.ListeInfosLieesEntrFisc)
            {
                foreach (Lanlavik.GC.ComptaMat.Parametre.Campagne campagne in entrepotFiscal.ListeCampagne)
                {
                    if (!dicCampagnes.ContainsKey(campagne.Id))
                    {
                        dicCampagnes.Add(campagne.Id, campagne);
                    }
                }
            }

            return dicCampagnes.Values.ToList();
        }


        /// <summary>
        /// Unlike VersMvtComptaMat, a failed volume conversion does not stop the loop; errors are
        /// merged and the stock control still runs.
        /// </summary>
        public static BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, 
            Reintegration reintegration, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Requires.NotNull(reintegration, "reintegration");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            // Créer l'objet résultat :
            var mvtStock = new MvtStock();
            var resultat = new BusinessResult<MvtStock>();
            resultat.Value = mvtStock;

            // The base class fills mvtStock from the reintegration first; the assignments below
            // run after it.
            MvtMetierTransformationBase.VersMvtStock(mvtStock, reintegration);

			
			mvtStock.MvtComptaMatId = mvtComptaMatId;
			// A new stock movement id is generated only when the reintegration has none; otherwise
			// this method does not set it.
			if (GuidHelper.IsNullOrEmpty(reintegration.MvtStockId))
			{
				mvtStock.MvtStockId = Guid.NewGuid();
			}
			
			
			mvtStock.MvtStockNatureId = StockCst.MvtStockNatureCode.Reintegration;
            
            foreach (ReintegrationDetail detail in reintegration.Details)
            {
                var mvtStockDetail = new MvtStockDetail();
                mvtStock.MvtStockDetail.Add(mvtStockDetail);
                
                
                Conditionnement conditionnement = fournisseurDonnees.CondiUtilise(detail.Produit.CondiId);
                // The packaging is null when either the product or its packaging cannot be found.
                // Volume conversion then receives 0 and null for the packaging quantity and code.
                Emballage emballage = fournisseurDonnees.ProduitUtilise(detail.Produit.Id) == null ? null : fournisseurDonnees.EmballageUtilise(fournisseurDonnees.ProduitUtilise(detail.Produit.Id).EmballageId);

                mvtStockDetail.Id = Guid.NewGuid();
                mvtStockDetail.DetentionDroitId = reintegration.DetentionDroitId;
                mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                mvtStockDetail.Dt = reintegration.Dt;
                mvtStockDetail.DtSysteme = reintegration.DtSysteme;
                mvtStockDetail.SocieteId = reintegration.SocieteId;
                mvtStockDetail.CondiId = detail.Produit.CondiId;
                mvtStockDetail.CuveeId = detail.Produit.CuveeId;
                mvtStockDetail.Degre = detail.Produit.Degre;
                mvtStockDetail.DepotId = detail.DepotId;
                mvtStockDetail.EmplacementId = detail.EmplacementId;
                // Same rule as the accounting entry line: SousCRD taken in acquitted is entered as
                // Aucun, and the acquitted copy gets SousCRD back.
                mvtStockDetail.EtatFiscalLogeId = reintegration.PreleveEnAcquitte && string.Equals(detail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) ? ParametreCst.EtatFiscalLogeCode.Aucun : detail.Produit.EtatFiscalId;
                mvtStockDetail.LotId = detail.Produit.LotId;
                mvtStockDetail.MillesimeId = detail.Produit.MillesimeId;
                mvtStockDetail.PrixUnitaire = detail.PrixUnitaireEntree;
                mvtStockDetail.ProduitId = detail.Produit.Id;
                mvtStockDetail.Quantite = detail.Quantite;
                mvtStockDetail.UniteStockId = detail.Produit.UniteStockId;
                BusinessResult res;
                mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(detail.Quantite,
                                                                     detail.Produit.UniteStockId,
                                                                     conditionnement.Volume,
                                                                     conditionnement.Code,
                                                                     emballage == null? 0 : emballage.QtColis,
                                                                     emballage == null ? null : emballage.Code, out res);
                // Merged without an early return, so later details are still built after a failed
                // conversion.
                resultat.Merge(res);
                mvtStockDetail.Centilisation = conditionnement.Volume;
                if(reintegration.PreleveEnAcquitte)
                {
                    // The copy keeps depot, location, lot, volume and centilisation. Only the id,
                    // the detention (Acquitte), the product's fiscal state and the direction
                    // (exit) change.
                    MvtStockDetail mvtStockDetailAcquitte = CloneableManager.DeepCopy(mvtStockDetail);
                    mvtStock.MvtStockDetail.Add(mvtStockDetailAcquitte);
                    mvtStockDetailAcquitte.Id = Guid.NewGuid();
                    mvtStockDetailAcquitte.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                    mvtStockDetailAcquitte.EtatFiscalLogeId = detail.Produit.EtatFiscalId;
                    mvtStockDetailAcquitte.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                }
                // A capsule stock line needs a suspended reintegration, the CapsStockPhyLivVte
                // stock setting and a capsule id on the detail. Unlike the accounting side, the
                // capsule type and payment mode are not checked here.
                if (string.Equals(reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                    && fournisseurDonnees.ParamStock.CapsStockPhyLivVte
                    && !GuidHelper.IsNullOrEmpty(detail.CapsuleId))
                {
                    // Accepts Neutre as well as SousCRD products, where the accounting side only
                    // accepts SousCRD.
                    if(string.Equals(detail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(detail.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                    {
                        Capsule capsule = fournisseurDonnees.CapsuleUtilise(detail.CapsuleId);
                        MvtStockDetail mvtStockDetailCapsule = new MvtStockDetail();
                        mvtStockDetailCapsule.Id = Guid.NewGuid();
                        mvtStockDetailCapsule.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                        mvtStockDetailCapsule.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                        mvtStockDetailCapsule.Dt = reintegration.Dt;
                        mvtStockDetailCapsule.DtSysteme = reintegration.DtSysteme;
                        mvtStockDetailCapsule.SocieteId = reintegration.SocieteId;
                        mvtStockDetailCapsule.DepotId = detail.DepotId;
                        mvtStockDetailCapsule.EmplacementId = detail.EmplacementId;
                        mvtStockDetailCapsule.ProduitId = capsule.Id;
                        mvtStockDetailCapsule.Quantite = detail.Quantite;
                        // Capsules are counted in units of quantity, with no container or volume
                        // set, and the count equals the product quantity.
                        mvtStockDetailCapsule.UniteStockId = StockCst.UniteStockCode.Quantite;
                        mvtStockDetailCapsule.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        mvtStockDetailCapsule.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtStock.MvtStockDetail.Add(mvtStockDetailCapsule);
                    }

                }
             }
            // The stock control writes its findings into resultat directly rather than returning
            // them.
            MvtStockRules.Controler(mvtStock, fournisseurDonnees, resultat);
            return resultat;
        }

        

    }

    /// <summary>
    /// Declares no members of its own, so an instance exposes only what FournisseurAncetreMvtBase
    /// provides.
    /// </summary>
    public class FournisseurReintegrationMvtComptaMat : FournisseurAncetreMvtBase
    {
    }
}
