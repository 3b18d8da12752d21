using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Rules;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;
using BusinessErrorKindsComptaMat = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;
using BusinessErrorResComptaMat = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Service de saisie des familles d'articles
    /// </summary>
    public partial class SaisieFamArtService : ServiceBase, ISaisieFamArtService
    {
        #region Public Methods

        /// <summary>
        /// Méthode permettant de supprimer une famille et les produits associés
        /// </summary>
        /// <param name="famArt">famArt</param>
        /// <param name="businessResult">resultat fonctionnel</param>
        public void SupprimerFamilleVinAlc(FamArt famArt, out BusinessResult businessResult)
        {
            // Deletion runs from dependants to owner: bulk products by family code, till
            // compositions, the family, then its wine. Each step runs only if all earlier ones
            // succeeded, so a failure never leaves the family deleted with its products still in
            // place.
            businessResult = new BusinessResult();
            BusinessResult brService; //variable temporaire destinée à récupérer les BusinessResult des méthodes appellées via les services                
            ProduitService produitService = new ProduitService();
            VinAlcService vinAlcService = new VinAlcService();
            FamArtService famArtService = new FamArtService();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(SaisieFamArtService)))
            {
                //récupération de vinAlc associé à la famille à supprimer
                BusinessResult vinAlcBusinessResult;
                // The wine is loaded before anything is deleted, because its reserve settings are
                // needed after the wine row is gone.
                VinAlc vinAlc = vinAlcService.ChargerParId(famArt.VinAlcId, out vinAlcBusinessResult);
                businessResult.Merge(vinAlcBusinessResult);

                //suppression des produits associés à la famille
                produitService.SupprimerProduitParCode(famArt.Code, out brService);
                businessResult.Merge(brService);

                if (businessResult.IsSuccess)
                {
                    //SupprimerTPVComposition
                    businessResult.Merge(ParamGenCaisseService.SupprimerTPVCompositionCodeParId(famArt.Id));
                    
                    if (businessResult.IsSuccess)
                    {
                        //suppression de la famille
                        famArtService.Supprimer(famArt.Id, out brService);
                        businessResult.Merge(brService);

                        //suppression du vinAlc associé à la famille
                        if (businessResult.IsSuccess)
                        {
                            vinAlcService.SupprimerVinAlcParId(famArt.VinAlcId, out brService);
                            businessResult.Merge(brService);
                        }
                    }
                }

                // The reserve family is removed only after the main family and its wine are gone.
                // Everything shares one session, so a failure here rolls back the whole deletion.
                if (businessResult.IsSuccess && vinAlc.GestionVCI)
                {
                    businessResult.Merge(SupprimerFamilleVinAlcVCI(vinAlc.CodeVCI, famArt.Id));
                }

                // Nothing is committed unless every step succeeded. Leaving the using block
                // without Complete discards every change made in it.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de contrôler qu'une famille considérée comme non utilisée ne l'est pas
        /// </summary>
        /// <param name="famille">famille à modifier</param>
        /// <param name="ancienneFamille">anciènne famille</param>
        /// <returns>résultat métier</returns>
        public BusinessResult ControlerJamaisUtilise(FamArt famille, FamArt ancienneFamille)
        {
            Requires.NotNull(famille, "famille");
            BusinessResult businessResult = new BusinessResult();

            // Without a bulk wine on the new family, or without a stored family and its wine,
            // there is nothing to compare and the result stays empty.
            if (famille.VinAlc != null && ancienneFamille != null && ancienneFamille.VinAlc != null)
            {
                List<DepotSociete> depotSocietes = null;
                foreach (VinAlcEntrFisc vinAlcEntrFisc in famille.VinAlc.ListeVinAlcEntrFisc.Where(vinAlcEntrFisc => vinAlcEntrFisc.DtFinProduction.HasValue))
                {
                    VinAlcEntrFisc ancienVinAlcEntrFisc = ancienneFamille.VinAlc.ListeVinAlcEntrFisc.Find(ef => GuidHelper.IsEqual(vinAlcEntrFisc.EntrFiscId, ef.EntrFiscId));

                    // A warehouse needs checking only when its end-of-production date is new or
                    // differs from the stored one. An unchanged date is skipped, so re-saving a
                    // family that was already closed does not check it again.
                    if (ancienVinAlcEntrFisc == null 
                        || !ancienVinAlcEntrFisc.DtFinProduction.HasValue 
                        || ancienVinAlcEntrFisc.DtFinProduction.Value.CompareTo(vinAlcEntrFisc.DtFinProduction) != 0)
                    {
                        // The company depots are loaded once, and only when at least one warehouse
                        // needs checking. Families that never reach this point never pay for the
                        // load.
                        if (depotSocietes == null)
                        {
                            DepotService depotService = new DepotService();
                            BusinessResult brDepotSocietes;
                            depotSocietes = depotService.ChargerListeDepotsSocietes(out brDepotSocietes);
                            businessResult.Merge(brDepotSocietes);

                            // Stops at the first failure, so no warehouse is checked against a
                            // depot list that did not load.
                            if (!businessResult.IsSuccess)
                            {
                                return businessResult;
                            }
                        }

                        businessResult.Merge(ControlerJamaisUtiliseDansEntreptotFiscal(famille, vinAlcEntrFisc, depotSocietes));

                        // Returns at the first warehouse that fails, so the result holds that
                        // warehouse's violations only.
                        if (!businessResult.IsSuccess)
                        {
                            return businessResult;
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// méthode permettant d'ajouter une nouvelle famille et un produit vrac associé
        /// </summary> 
		/// <param name="famille">famille à ajouter</param>
		/// <param name="familleVCI">famille à ajouter</param>
		/// <param name="idFamille">code de la famille ajoutée (out)</param>
        /// <param name="idVinAlc">code du vinAlc associé à la famille ajoutée (out)</param>
        /// <param name="idProduitVrac">code du produit vrac associé à la famille ajoutée (out)</param>
		/// <param name="idFamilleVCI">code de la famille VCI ajoutée (out)</param>
		/// <param name="idVinAlcVCI">code du vinAlc associé à la famille VCI ajoutée (out)</param>
		/// <param name="idProduitVracVCI">code du produit vrac associé à la famille VCI ajoutée (out)</param>
		/// <param name="businessResult">resultat fonctionnel</param>
        /// <param name="autreVinAlcExiste">true, si une autreVinAlc éxiste, false sinon</param>
        /// <param name="autreVinAlcLibelleExiste">true, si un autre libellé éxiste, false sinon</param>
        public void AjouterFamilleVinAlc(FamArt famille, FamArt familleVCI, out Guid idFamille, out Guid idVinAlc, out Guid idProduitVrac, out Guid idFamilleVCI, out Guid idVinAlcVCI, out Guid idProduitVracVCI, out BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste)
        {
            BusinessResult brService = null; //variable temporaire destinée à récupérer les BusinessResult des méthodes appellées via les services
            VinAlcService vinAlcService = new VinAlcService();
            ProduitService produitService = new ProduitService();
            businessResult = new BusinessResult();

            idFamilleVCI = Guid.Empty;
            idVinAlcVCI = Guid.Empty;
            idProduitVracVCI = Guid.Empty;
            
            //Récupération id produit vrac pour famille VCI (pour le code produit)
            Guid condiId = produitService.ChargerProduitParCode(ProduitCst.CodeCondiCst.Vrac, out businessResult).Id;
            
            //transformation de la famille en produit vrac
            Produit produitVrac = FamArtRules.FamArtVersProduitVracTransformation(famille, condiId);

            // Wine, family, bulk product and reserve family are written in one session, so they
            // are stored together or not at all.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(SaisieFamArtService)))
            {
                //ajout du vinAlc de la famille
                vinAlcService.AjouterVinAlc(famille.VinAlc, out idVinAlc, out brService, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                businessResult.Merge(brService);

                if (businessResult.IsSuccess)
                {
                    //sauvegarde de la famille et du produit
                    businessResult.Merge(SauverProduitVrac(famille, idVinAlc, produitVrac, out idFamille, out idProduitVrac));
                }
                else
                {
                    // When the wine could not be added, the out ids are set to empty so the caller
                    // never receives stale values.
                    idProduitVrac = Guid.Empty;
                    idFamille = Guid.Empty;
                }

                // The reserve family is handled only once the main family has been saved. Its link
                // points at famille.Id.
                if (businessResult.IsSuccess && familleVCI != null)
                {
                    BusinessResult controleCodeINAOVCI = ControlerFamilleVCIPourSpecifitePortail(familleVCI.VinAlc);

                    if (controleCodeINAOVCI.IsSuccess)
                    {
                        businessResult.Merge(AjouterFamilleVinAlcVCI(familleVCI, famille.Id, condiId, out idFamilleVCI, out idVinAlcVCI, out idProduitVracVCI));
                    }
                    else if (controleCodeINAOVCI.HasViolations(BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire))
                    {
                        // The mandatory-code violation from the portal check is moved onto the
                        // main family's CodeINAOVCI property, where the user enters it. It is then
                        // cleared from the portal result so the merge below does not report it
                        // twice.
                        businessResult.AddError(() => famille.VinAlc.CodeINAOVCI, BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire, BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
                        controleCodeINAOVCI.Clear(BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire);
                    }

                    businessResult.Merge(controleCodeINAOVCI);
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de modifier une famille et un produit vrac associé
        /// </summary>
		/// <param name="famille">nouvelles valeurs pour la famille à modifier ainsi que pour le produit associé</param>
		/// <param name="familleVCI">nouvelles valeur pour la famille VCI à modifier ainsi que pour le produit associé</param>
		/// <param name="businessResult">résultat métier</param>
        /// <param name="autreVinAlcExiste">true, si une autreVinAlc éxiste, false sinon</param>
        /// <param name="autreVinAlcLibelleExiste">true, si un autre libellé éxiste, false sinon</param>
		/// <param name="idFamilleVCI">code de la famille VCI modifiée (out)</param>
		/// <param name="idVinAlcVCI">code du vinAlc associé à la famille VCI modifiée (out)</param>
		/// <param name="idProduitVCI">code du produit associé à la famille VCI modifiée (out)</param>
		/// <param name="contexteJournal">Informations nécessaire à la tracabilité du changement de gestion des stocks lots automatique</param>
		public void ModifierFamVinAlc(FamArt famille, FamArt familleVCI, out BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste, out Guid idFamilleVCI, out Guid idVinAlcVCI, out Guid idProduitVCI, ContexteJournal contexteJournal)
        {
            Requires.NotNull(famille, "famille");
            VinAlcService vinAlcService = new VinAlcService();
            ProduitService produitService = new ProduitService();
            FamArtService famArtService = new FamArtService();

            //Récupération id produit vrac pour famille VCI (pour le code produit)
            Guid condiId = produitService.ChargerProduitParCode(ProduitCst.CodeCondiCst.Vrac, out businessResult).Id;

            //transformation FamArt en produit vrac
            Produit produitVrac = FamArtRules.FamArtVersProduitVracTransformation(famille, condiId);
            
            businessResult = new BusinessResult();
            idFamilleVCI = Guid.Empty;
            idVinAlcVCI = Guid.Empty;
            idProduitVCI = Guid.Empty;
            autreVinAlcExiste = false;
            autreVinAlcLibelleExiste = false;

            //chargement de l'ancienne famille et de l'ancien vinAlc
            BusinessResult brService;
            FamArt ancienneFamille = famArtService.ChargerParId(famille.Id, out brService);
            businessResult.Merge(brService);
            if (businessResult.IsSuccess)
            {
                // The stored wine is loaded by the id sent with the new values, so
                // ancienneFamille.VinAlc holds the database state before this change.
                ancienneFamille.VinAlc = vinAlcService.ChargerParId(famille.VinAlcId, out brService);
                businessResult.Merge(brService);
            }
            if (!businessResult.IsSuccess)
            {
                return;
            }

            //controle jamais utilisé
            brService = ControlerJamaisUtilise(famille, ancienneFamille);
            businessResult.Merge(brService);
            if (!businessResult.IsSuccess)
            {
                return;
            }

            //controle métier
            businessResult.Merge(ControlerModification(famille, ancienneFamille));
            //Informations nécessaire à la gestion du changement de gestion des stocks lots (automatique ou personnalisée)
            VinAlc vinAlcAvantModifs = vinAlcService.ChargerParId(famille.VinAlcId, out brService);
            businessResult.Merge(brService);
            if (businessResult.IsSuccess)
            {
                //On détermine si le changement de gestion des stocks lots est passé de manuel à automatique ou l'inverse
                bool estGestionStocksLotsDevenuAutomatique = false;
                bool estGestionStocksLotsDevenuPersonnalise = false;
                // With no stored wine, neither flag is set and nothing is logged.
                if (vinAlcAvantModifs != null)
                {
                    EstGestionAutomatiqueStocksLotsChangee(vinAlcAvantModifs, famille.VinAlc, out estGestionStocksLotsDevenuAutomatique, out estGestionStocksLotsDevenuPersonnalise);
                }

                // Wine, family, bulk product, log entry and reserve family are written in one
                // session and committed only if every step succeeded.
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(SaisieFamArtService)))
                {
                    //modification du vinAlc de la famille
                    vinAlcService.ModifierVinAlc(famille.VinAlc, out brService, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                    businessResult.Merge(brService);

                    if (businessResult.IsSuccess)
                    {
                        //sauvegarde de la famille et du produit
                        Guid idFamille;
                        famArtService.Sauver(famille, out idFamille, out brService);
                        businessResult.Merge(brService);
                        if (businessResult.IsSuccess)
                        {
                            // The bulk product is found by its code, which comes from the family,
                            // so the family must be saved first.
                            produitService.ModifierProduitParCodeProduit(produitVrac, out brService);
                            businessResult.Merge(brService);
                        }
                        if (businessResult.IsSuccess)
                        {
                            BusinessResult brVisibiliteProduitVrac;
                            ProduitService.ModifierVisibiliteProduitVrac(produitVrac.Code, produitVrac.Visibilite, out brVisibiliteProduitVrac);
                            businessResult.Merge(brVisibiliteProduitVrac);
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        //Si la gestion des lots est passée en gestion automatique ou à l'inverse on journalise l'événement
                        if (estGestionStocksLotsDevenuAutomatique || estGestionStocksLotsDevenuPersonnalise)
                        {
                            BusinessResult journalResult = TracerChangementGestionStocksLotsAutomatique(contexteJournal, famille.VinAlc, estGestionStocksLotsDevenuAutomatique, estGestionStocksLotsDevenuPersonnalise);
                            businessResult.Merge(journalResult);
                        }

                        if (businessResult.IsSuccess)
                        {
                            // The reserve family is handled last, because it is checked against
                            // the main family that was just saved.
                            businessResult.Merge(GererFamilleVCI(famille, ancienneFamille, familleVCI, condiId, out idFamilleVCI, out idVinAlcVCI, out idProduitVCI));
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de gérer la famille VCI (Suppresion, modification ou ajout) 
        /// </summary>
        /// <param name="famille">famille principale</param>
        /// <param name="ancienneFamille">ancienne famille principale</param>
        /// <param name="familleVCI">famille VCI (null s'il n'y en a pas)</param>
        /// <param name="condiId">id du condi</param>
        /// <param name="idFamilleVCI">id de la famille VCI</param>
        /// <param name="idVinAlcVCI">id du vinAlc associé à la famille VCI</param>
        /// <param name="idProduitVCI">id du produit associé à la famille VCI</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult GererFamilleVCI(FamArt famille, FamArt ancienneFamille, FamArt familleVCI, Guid condiId, out Guid idFamilleVCI, out Guid idVinAlcVCI, out Guid idProduitVCI)
        {
            BusinessResult businessResult = new BusinessResult();
            idFamilleVCI = Guid.Empty;
            idVinAlcVCI = Guid.Empty;
            idProduitVCI = Guid.Empty;

			//Contrôles
	        if (familleVCI != null)
	        {
		        BusinessResult controleCodeINAOVCI = ControlerFamilleVCIPourSpecifitePortail(familleVCI.VinAlc);
		        if (controleCodeINAOVCI.HasViolations(BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire))
		        {
			        // The mandatory-code violation is moved onto the main family's CodeINAOVCI
			        // field and cleared from the portal result. It is reported once, on the field
			        // the user edits.
			        businessResult.AddError(() => famille.VinAlc.CodeINAOVCI, BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire, BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
			        controleCodeINAOVCI.Clear(BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire);
		        }
				
				businessResult.Merge(controleCodeINAOVCI);
	        }
			
			//Traitement
	        if (businessResult.IsSuccess)
	        {
				// There is work to do when a reserve existed before, a reserve is sent now, or
				// both. If there was none before and none is sent, nothing is touched and the
				// output ids stay empty.
				if (ancienneFamille.VinAlc.GestionVCI || familleVCI != null)
				{
					businessResult.Merge(ModifierFamVinAlcVCI(familleVCI, ancienneFamille, famille, condiId, out idFamilleVCI, out idVinAlcVCI, out idProduitVCI));
				}
			}
			
			return businessResult;
		}

        /// <summary>
        /// Méthode permettant de contrôler qu'une famille puisse être modifée
        /// </summary>
        /// <param name="famille">famille à modifier</param>
        /// <param name="ancienneFamille">anciènne famille</param>
        /// <returns>résultat métier</returns>
        private static BusinessResult ControlerModification(FamArt famille, FamArt ancienneFamille)
        {
            Requires.NotNull(ancienneFamille, "ancienneFamille");
            BusinessResult businessResult = new BusinessResult();
            MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();

            // The end-of-production check runs only when at least one warehouse has an end date
            // set.
            if (famille.VinAlc.ListeVinAlcEntrFisc != null)
            {
                if (famille.VinAlc.ListeVinAlcEntrFisc.Any(ve => ve.DtFinProduction != null))
                {
                    //controle de la date de fin de production
                    string entrFiscsNonCompatibles;
                    BusinessResult brDtFinProduction;
                    if (!MvtComptaMatService.EstDtFinProductionCompatible(famille.VinAlc.Id, famille.VinAlc.ListeVinAlcEntrFisc, out entrFiscsNonCompatibles, out brDtFinProduction))
                    {
                        // entrFiscsNonCompatibles fills the format argument of the message, so the
                        // user sees which warehouses conflict with existing movements.
                        businessResult.Violations.Add(BusinessErrorKindsComptaMat.MvtComptaMatDetail.DtFinProductionIncompatibleFmt, BusinessViolationLevel.Error, BusinessErrorResComptaMat.MvtComptaMatDetail.DtFinProductionIncompatibleFmt, entrFiscsNonCompatibles);
                    }

                    businessResult.Merge(brDtFinProduction);
                }
            }

            bool existeMvtComptaMat = false;
            if (businessResult.IsSuccess)
            {
                // Checking for movements also runs the rules for a wine that already has
                // movements. Its flag feeds the duty-paid-only check below.
                BusinessResult<bool> existeMvtComptaMatResult = ControlerExistenceMouvementComptaMat(famille, ancienneFamille, mvtComptaMatService);
                businessResult.Merge(existeMvtComptaMatResult);
                existeMvtComptaMat = existeMvtComptaMatResult.Value;
            }

            // Controle sur la couleur
            if (!ancienneFamille.VinAlc.InaoProduitId.HasValue && famille.VinAlc.INAOProduit != null)
            {
                VinAlcRules.ControlerModificationCouleurVinAlc(ancienneFamille.VinAlc.CouleurId, famille.VinAlc.INAOProduit.CouleurId, businessResult.EntitiesRef[famille].PropertiesRef["VinAlc"].EntityChildRef[famille.VinAlc]);
            }

            // The vintage check runs only when the vintage really changes and no earlier check has
            // failed.
            if (ancienneFamille.VinAlc != null && famille.VinAlc != null && ancienneFamille.VinAlc.Millesime != famille.VinAlc.Millesime && businessResult.IsSuccess)
            {
                FamArtDAL.ControlerChangementMillesime(famille, businessResult);
            }

            // This check runs even after earlier failures, so every duty-paid-only violation is
            // reported together with them.
            businessResult.Merge(ControlerModificationUniquementAcquitte(famille, ancienneFamille, existeMvtComptaMat));

            // Contrôle modification réserve
            BusinessResult<bool> existeProduitLoge = ProduitDAL.ExisteProduitLogeParVinAlcId(ancienneFamille.VinAlcId);
            businessResult.Merge(existeProduitLoge);
            if (existeProduitLoge.Value && existeProduitLoge.IsSuccess)
            {
                VinAlcRules.ControlerModificationReserve(ancienneFamille.VinAlc, famille.VinAlc, businessResult.EntitiesRef[famille].PropertiesRef["VinAlc"].EntityChildRef[famille.VinAlc]);
            }

            return businessResult;
        }

        private static BusinessResult<bool> ControlerExistenceMouvementComptaMat(FamArt famille, FamArt ancienneFamille, MvtComptaMatService mvtComptaMatService)
        {
            BusinessResult businessResult;
            // Value is true as soon as movements exist, even when the checks below then fail. The
            // caller uses it to decide on the duty-paid-only rules.
            BusinessResult<bool> brlResult = new BusinessResult<bool> { Value = false };
            if (mvtComptaMatService.ExisteMvtComptaMatPourVinAlc(famille.VinAlcId, out businessResult))
            {
                brlResult.Value = true;

                if (businessResult.IsSuccess)
                {
                    VinAlcRules.ControlerModificationVinAlc(ancienneFamille.VinAlc, famille.VinAlc, businessResult.EntitiesRef[famille].PropertiesRef["VinAlc"].EntityChildRef[famille.VinAlc], famille.EstFamilleVCI);

                    bool detailCuveeModifie = false;
                    // A change to the per-cuvee stock detail matters only when bulk stock
                    // movements with a cuvee already exist for the family.
                    if (businessResult.IsSuccess && ancienneFamille.StockDetailCuvee != famille.StockDetailCuvee)
                    {
                        BusinessResult brStockVrac;
                        detailCuveeModifie = MvtStockService.ExisterMvtStockVracAvecCuvee(famille.Id, out brStockVrac);
                        businessResult.Merge(brStockVrac);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // The family rules replace the result here. Violations merged before this
                        // line are not kept in it.
                        FamArtRules.ControlerModificationFamArt(ancienneFamille, famille, detailCuveeModifie, out businessResult);
                    }
                }
            }

            brlResult.Merge(businessResult);
            return brlResult;
        }

        /// <summary>
        /// Turning duty-paid-only off is refused once duty-paid movements exist in the entry/exit
        /// register. Turning it on is refused while any warehouse still holds suspended stock, or
        /// while a bulk product leaves stock automatically.
        /// </summary>
        private static BusinessResult ControlerModificationUniquementAcquitte(FamArt famille, FamArt ancienneFamille, bool existeMvtComptaMat)
        {
            BusinessResult result = new BusinessResult();
            // Both register checks apply only to a wine that already has movements. A wine with
            // none has no register history to contradict.
            if (existeMvtComptaMat)
            {
                if (famille.VinAlc.UniquementAcquittes == false && ancienneFamille.VinAlc.UniquementAcquittes)
                {
                    BusinessResult<bool> existeMvtComptaMatAcquittesRes = MvtComptaMatService.ExisteMvtComptaMatAcquitteRegistreES(famille.VinAlcId);
                    result.Merge(existeMvtComptaMatAcquittesRes);
                    if (existeMvtComptaMatAcquittesRes.IsSuccess && existeMvtComptaMatAcquittesRes.Value)
                    {
                        result.AddError(() => famille.VinAlc.UniquementAcquittes, BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessErrorResComptaMat.VinAlc.DesactivationUniquementAcquitteImpossible);
                    }
                }
                else if (famille.VinAlc.UniquementAcquittes && ancienneFamille.VinAlc.UniquementAcquittes == false)
                {
                    result.Merge(ControlerPourFamillesMouvementees(famille));
                    if (!result.IsSuccess)
                    {
                        // Returns at once, so the automatic-exit check below adds no second error
                        // once the stock check has failed.
                        return result;
                    }
                }
            }

            // This check does not depend on movements. A wine with no movements can still have a
            // bulk product that leaves stock automatically.
            if (ancienneFamille.VinAlc.UniquementAcquittes == false && famille.VinAlc.UniquementAcquittes)
            {
                BusinessResult<bool> existeSortir = ProduitService.ExisteProduitSortirVracAuto(famille.VinAlcId);
                result.Merge(existeSortir);
                if (existeSortir.IsSuccess && existeSortir.Value)
                {
                    result.AddError(() => famille.VinAlc.UniquementAcquittes, BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessErrorResComptaMat.VinAlc.ActivationUniquementAcquitteImpossible);
                }
            }

            return result;
        }

        /// <summary>
        /// For each bonded warehouse, the remaining stock of the wine held duty-suspended is
        /// computed as of now. Any non-zero volume blocks the switch to duty-paid-only.
        /// </summary>
        private static BusinessResult ControlerPourFamillesMouvementees(FamArt famille)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult brEntrFisc;
            IEnumerable<EntrFisc> entrFiscs = new EntrFiscService().ChargerListeEntrFisc(out brEntrFisc);
            result.Merge(brEntrFisc);

            // With no warehouses nothing is computed and the result stays empty, so the switch is
            // allowed.
            if (brEntrFisc.IsSuccess && !entrFiscs.IsNullOrEmpty())
            {
                foreach (EntrFisc entrFisc in entrFiscs)
                {
                    // Vintage, product, packaging and fiscal state are left open. The total covers
                    // every lot of this wine in the warehouse under suspended duty.
                    BusinessResult<decimal> volStockFin = MvtComptaMatDAL.DonnerVolStockFinComptaMat(
                        new StockFinPlageDonnees
                            {
                                DateFin = DateTime.Now,
                                EntrFiscId = entrFisc.Id,
                                CalculPourSaisieInventaireFinCpgEnCours = false, 
                                VinAlcId = famille.VinAlc.Id, 
                                MillesimeId = null,
                                ProduitId = null,
                                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                                EtatFiscalLogeId = null,		// date courrante = null, TOUS les états fiscaux
                                Centilisation = 0,
                                ParamStockPhyBtParFisca = false,
                                GestionInutilisable = true,
                                StockParDegre = false,
                                TypeCommercialisation = null
                            });

                    result.Merge(volStockFin);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // Only exactly zero passes. A leftover of 0.5 litre blocks the switch just as
                    // 1000 litres would.
                    if (volStockFin.Value != 0)
                    {
                        result.AddError(() => famille.VinAlc.UniquementAcquittes, BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessErrorResComptaMat.VinAlc.ActivationUniquementAcquitteImpossibleStockComptaMat);
                        // One warehouse with stock is enough to refuse, so the loop stops and
                        // reports a single error.
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode privée de sauvegarde d'une famille et d'un produit
        /// </summary>
        /// <param name="famille">Famille</param>
        /// <param name="idVinAlc">Id du vinalc</param>
        /// <param name="produitVrac">Produit</param>
        /// <param name="idFamille">Id famille ajouté (OUT)</param>
        /// <param name="idProduitVrac">Id produit ajouté (OUT)</param>
        /// <returns>Résultat</returns>
        private static BusinessResult SauverProduitVrac(FamArt famille, Guid idVinAlc, Produit produitVrac, out Guid idFamille, out Guid idProduitVrac)
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult brService; //variable temporaire destinée à récupérer les BusinessResult des méthodes appellées via les services
            VinAlcService vinAlcService = new VinAlcService();
            FamArtService famArtService = new FamArtService();
            ProduitService produitService = new ProduitService();

            idFamille = Guid.Empty;           
            idProduitVrac = Guid.Empty;
            // The family must point at the wine created just before it is saved, or it would be
            // stored without its wine.
            famille.VinAlcId = idVinAlc;
            
            //ajout de la famille
            famArtService.Sauver(famille, out idFamille, out brService);
            businessResult.Merge(brService);

            if (businessResult.IsSuccess)
            {
                //ajout du produit    
                produitVrac.FamPdtId = idFamille;
                produitService.AjouterProduit(produitVrac, out idProduitVrac, out brService);
                businessResult.Merge(brService);
                produitVrac.Id = idProduitVrac;

                if (businessResult.IsSuccess)
                {
                    ProduitService.ModifierVisibiliteProduitVrac(produitVrac.Code, produitVrac.Visibilite, out brService);
                    businessResult.Merge(brService);
                }

                //Positionner l'ordre de tri si 0 par défaut
                if (businessResult.IsSuccess && famille.VinAlc.OrdreTri == 0)
                {
                    vinAlcService.VinAlcTrierParDefaut(out brService);
                    businessResult.Merge(brService);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Only a switch between Manuel and Automatique sets a flag. At most one of the two flags
        /// is ever true, and any other pair of modes leaves both false.
        /// </summary>
        private static void EstGestionAutomatiqueStocksLotsChangee(VinAlc vinAlcAvantModifs, VinAlc vinAlcApresModifs, out bool estGestionStocksLotsDevenuAutomatique, out bool estGestionStocksLotsDevenuPersonnalise)
        {
            estGestionStocksLotsDevenuAutomatique = false;
            estGestionStocksLotsDevenuPersonnalise = false;

            //le systéme génére les lots de manière automatique en fonction du produit en cas de vente
            if (vinAlcAvantModifs.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Manuel
                && vinAlcApresModifs.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Automatique)
            {
                estGestionStocksLotsDevenuAutomatique = true;
            }
            //ce n'est plus du tout le système qui gère les lot de manière automatique en cas de vente
            else if (vinAlcAvantModifs.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Automatique
                     && vinAlcApresModifs.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Manuel)
            {
                estGestionStocksLotsDevenuPersonnalise = true;
            }
        }

        private static BusinessResult TracerChangementGestionStocksLotsAutomatique(ContexteJournal contexteJournal, VinAlc vinAlc, bool estGestionStocksLotsDevenuAutomatique, bool estGestionStocksLotsDevenuPersonnalise)
        {
            //Création du message durant la journalisation
            string message = string.Empty;

            string gestionStoksLots = string.Empty;
            if (estGestionStocksLotsDevenuAutomatique)
            {
                gestionStoksLots = ApplicationResources.Instance.GetString("Common.Journal.GestionAutomatique");
            }
            if (estGestionStocksLotsDevenuPersonnalise)
            {
                gestionStoksLots = ApplicationResources.Instance.GetString("Common.Journal.GestionPersonnalisee");
            }

            // Arguments to the resource format: the label of the new mode, then the code and the
            // label of the wine.
            message = string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("Common.Journal.GestionStocksLots"), gestionStoksLots, vinAlc.Code, vinAlc.Libelle);

            TreatmentReport report = JournalRules.CreerEvenementJournal(contexteJournal, message, CommonCst.GCTreatmentTypeEnum.ActualisationEquivParProduit, true);

            //Réaliser l'opération de journalisation
            JournalService journalService = new JournalService();
            // The log entry is written through the caller's journal context, inside the open
            // session, so it is kept only if the update commits.
            return journalService.AjouterTreatmentReport(report, contexteJournal, true);
        }

        /// <summary>
        /// Méthode permettant d'ajouter une famille et un produit vrac pour la famille VCI associée et associe la famille VCI à la famille principal
        /// </summary>
        /// <param name="familleVCI">famille VCI à ajouter</param>
        /// <param name="famillePrincipaleId">Id famille principale</param>
        /// <param name="condiId">id du condi</param>
        /// <param name="idFamille">code de la famille ajoutée (out)</param>
        /// <param name="idVinAlc">code du vinAlc associé à la famille ajoutée (out)</param>
        /// <param name="idProduitVrac">code du produit vrac associé à la famille ajoutée (out)</param>
        /// <returns>resultat métier</returns>
        private static BusinessResult AjouterFamilleVinAlcVCI(FamArt familleVCI, Guid famillePrincipaleId, Guid condiId, out Guid idFamille, out Guid idVinAlc, out Guid idProduitVrac)
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult brService;
            FamArtService famArtService = new FamArtService();
            VinAlcService vinAlcService = new VinAlcService();
            ProduitService produitService = new ProduitService();
            
            idFamille = Guid.Empty;
            idProduitVrac = Guid.Empty;
            idVinAlc = Guid.Empty;

            //Controle code INAO pour vin VCI
            businessResult.Merge(ControlerCodeINAOVCI(familleVCI));

            if (businessResult.IsSuccess)
            {
                //transformation de la famille en produit vrac
                Produit produitVrac = FamArtRules.FamArtVersProduitVracTransformation(familleVCI, condiId);

                //variables ignorées depuis l'ajout de l'IHM d'affichage de la 2nde alerte si ajout de vinAlc
                bool autreVinAlcExiste, autreVinAlcLibelleExiste;
                
                //ajout du vinAlc de la famille
                vinAlcService.AjouterVinAlc(familleVCI.VinAlc, out idVinAlc, out brService, out autreVinAlcExiste, out autreVinAlcLibelleExiste);

                businessResult.Merge(brService);
                if (businessResult.IsSuccess)
                {
                    // The reserve family must point at its new wine before it is saved.
                    familleVCI.VinAlcId = idVinAlc;

                    //ajout de la famille VCI
                    famArtService.Sauver(familleVCI, out idFamille, out brService);
                    businessResult.Merge(brService);

                    if (businessResult.IsSuccess)
                    {
                        //ajout du produit vrac associé à la famille VCI  modif (ajouter visibilité)                 
                        produitVrac.FamPdtId = idFamille;
                        produitService.AjouterProduit(produitVrac, out idProduitVrac, out brService);
                        businessResult.Merge(brService);
                        
                        produitVrac.Id = idProduitVrac;

                        if (businessResult.IsSuccess)
                        {
                            ProduitService.ModifierVisibiliteProduitVrac(produitVrac.Code, produitVrac.Visibilite, out brService);
                            businessResult.Merge(brService);
                        }

                        //Positionner l'ordre de tri si 0 par défaut
                        if (businessResult.IsSuccess && familleVCI.VinAlc.OrdreTri == 0)
                        {
                            vinAlcService.VinAlcTrierParDefaut(out brService);
                            businessResult.Merge(brService);
                        }
                    }
                    else
                    {
                        idProduitVrac = Guid.Empty;
                    }
                }
                else
                {
                    idProduitVrac = Guid.Empty;
                    idFamille = Guid.Empty;
                }

                //mettre à jour la famille VCI associée à la famille principale
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(FamArtDAL.MettreAJourFamPdtVCI(famillePrincipaleId, familleVCI.Id));
                }
            }

            return businessResult;
        }
        
        /// <summary>
        /// Three cases: a reserve is sent and none existed, so it is added; a reserve is sent and
        /// one existed, so it is updated; no reserve is sent and one existed, so it is deleted.
        /// </summary>
        private static BusinessResult ModifierFamVinAlcVCI(FamArt familleVCI, FamArt ancienneFamille, FamArt famPdtPrincipale, Guid condiId, out Guid idFamille, out Guid idVinAlc, out Guid idProduitVrac)
        {
            //Définir les initialisations et les services utilisés
            BusinessResult businessResult = new BusinessResult();
            VinAlcService vinAlcService = new VinAlcService();
            ProduitService produitService = new ProduitService();
            FamArtService famArtService = new FamArtService();
            MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
            BusinessResult brService;

            //Principe de la gestion de la famille VCI  (modif ou ajouter ou supprimer)            
            idFamille = Guid.Empty;
            idVinAlc = Guid.Empty;
            idProduitVrac = Guid.Empty;
            
            //Gestion de la famille VCI (suppression, modification ou ajout)
            if (ancienneFamille.VinAlc.GestionVCI || familleVCI != null)
            {
                //2.1.Si la famille VCI est renseigné
                if (familleVCI != null)
                {
                    if (!ancienneFamille.VinAlc.GestionVCI)
                    {
                        //2.1.1.Si l'ancien VCI  n'existe pas alors, ajouter la famille VCI
                        businessResult.Merge(AjouterFamilleVinAlcVCI(familleVCI, famPdtPrincipale.Id, condiId, out idFamille, out idVinAlc, out idProduitVrac));
                    }
                    else
                    {
                        // The stored reserve family is found by code. When none is found nothing
                        // is updated and the out ids stay empty.
                        BusinessResult<FamArt> ancienneFamilleVCI = FamArtService.ChargerParCode(familleVCI.Code);
                        businessResult.Merge(ancienneFamilleVCI);

                        if (businessResult.IsSuccess && ancienneFamilleVCI.Value != null)
                        {
                            // The stored ids are copied onto the sent reserve so the saves below
                            // update the existing rows rather than add new ones.
                            familleVCI.Id = ancienneFamilleVCI.Value.Id;
                            familleVCI.VinAlcId = ancienneFamilleVCI.Value.VinAlcId;
                            familleVCI.VinAlc.Id = ancienneFamilleVCI.Value.VinAlcId;
                            
                            //Contrôles modification
                            ancienneFamilleVCI.Value.VinAlc = vinAlcService.ChargerParId(ancienneFamilleVCI.Value.VinAlcId, out brService);
                            businessResult.Merge(brService);
                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(ControlerModification(familleVCI, ancienneFamilleVCI.Value));
                            }

                            //Controle code INAO pour vin VCI
                            businessResult.Merge(ControlerCodeINAOVCI(familleVCI));
                            
                            BusinessResult brMvt = null;
                            // Rules that tie the reserve to the main family apply only once the
                            // reserve wine has movements.
                            if (businessResult.IsSuccess && mvtComptaMatService.ExisteMvtComptaMatPourVinAlc(familleVCI.VinAlcId, out brMvt))
                            {
                                businessResult.Merge(FamArtRules.ControlerModificationFamilleVCI(familleVCI.VinAlc, ancienneFamille.VinAlc, famPdtPrincipale));
                            }
                            businessResult.Merge(brMvt);

                            if (businessResult.IsSuccess)
                            {
                                //transformer la famille en produit vrac
                                Produit produitVrac = FamArtRules.FamArtVersProduitVracTransformation(familleVCI, condiId);

                                //variables ignorées depuis l'ajout de l'IHM d'affichage de la 2nde alerte si modif de vinAlc
                                bool autreVinAlcExiste;
                                bool autreVinAlcLibelleExiste;

                                //modifier le vinAlc associé à la famille VCI
                                vinAlcService.ModifierVinAlc(familleVCI.VinAlc, out brService, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                                businessResult.Merge(brService);
                                idVinAlc = familleVCI.VinAlc.Id;

                                if (businessResult.IsSuccess)
                                {
                                    famArtService.Sauver(familleVCI, out idFamille, out brService);
                                    // The out id is taken from the reserve family itself, which
                                    // already carries the stored id.
                                    idFamille = familleVCI.Id;
                                    businessResult.Merge(brService);

                                    if (businessResult.IsSuccess)
                                    {
                                        //modifier le produit vrac associé à la famille VCI
                                        produitService.ModifierProduitParCodeProduit(produitVrac, out brService);
                                        businessResult.Merge(brService);
                                    }

                                    if (businessResult.IsSuccess)
                                    {
                                        BusinessResult brVisibiliteProduitVrac;
                                        ProduitService.ModifierVisibiliteProduitVrac(produitVrac.Code, produitVrac.Visibilite, out brVisibiliteProduitVrac);
                                        businessResult.Merge(brVisibiliteProduitVrac);
                                    }
                                }
                            }
                        }
                    }
                }
                //2.2.Si la famille VCI n'est pas renseignée
                else
                {
                    //2.2.1.Si l'ancien VCi existe alors,  effacer la famille VCI
                    businessResult.Merge(SupprimerFamilleVinAlcVCI(ancienneFamille.VinAlc.CodeVCI, famPdtPrincipale.Id));
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de supprimer une famille VCI
        /// </summary>
        /// <param name="codeFamilleVCI">code de la famille VCI</param>
        /// <param name="famPdtPrincipaleId">Id famille principale</param>
        /// <returns>résultat fonctionnel</returns>
        private static BusinessResult SupprimerFamilleVinAlcVCI(string codeFamilleVCI, Guid famPdtPrincipaleId)
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult brService; //variable temporaire destinée à récupérer les BusinessResult des méthodes appellées via les services                
            ProduitService produitService = new ProduitService();
            VinAlcService vinAlcService = new VinAlcService();
            FamArtService famArtService = new FamArtService();

            //mettre à jour la famille VCI associée à la famille principale
            businessResult.Merge(FamArtDAL.MettreAJourFamPdtVCI(famPdtPrincipaleId, null));

            if (businessResult.IsSuccess)
            {
                //charger la famille VCI ayant le code passé en paramètres
                BusinessResult<FamArt> ancienneFamilleVCI = FamArtService.ChargerParCode(codeFamilleVCI);
                businessResult.Merge(ancienneFamilleVCI);
                //Si la famille existe
                if (businessResult.IsSuccess && ancienneFamilleVCI.Value != null)
                {
                    //suppression du produit associé à la famille VCI
                    produitService.SupprimerProduitParCode(codeFamilleVCI, out brService);                       
                    businessResult.Merge(brService);

                    if (businessResult.IsSuccess)
                    {
                        //SupprimerTPVComposition
                        businessResult.Merge(ParamGenCaisseService.SupprimerTPVCompositionCodeParId(ancienneFamilleVCI.Value.Id));
                        
                        if (businessResult.IsSuccess)
                        {
                            //suppression de la famille VCI
                            famArtService.Supprimer(ancienneFamilleVCI.Value.Id, out brService);
                            businessResult.Merge(brService);
                            
                            if (businessResult.IsSuccess)
                            {
                                //suppression du vinAlc associé à la famille VCI
                                vinAlcService.SupprimerVinAlcParId(ancienneFamilleVCI.Value.VinAlcId, out brService);
                                businessResult.Merge(brService);
                            }
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Any wine already using this declaration INAO code is an error. The message lists one
        /// "[code label]" line per wine, for example "[V12 Red 2019]".
        /// </summary>
        private static BusinessResult ControlerCodeINAOVCI(FamArt familleVCI)
        {
            BusinessResult controleDoublon = new BusinessResult();
            BusinessResult<List<VinAlc>> familleVinAlcAvecMemeCodeINAOS = VinAlcService.ChargerListeVinAlcParCodeINAOVCI(familleVCI.VinAlc.DematCodeINAO);
            controleDoublon.Merge(familleVinAlcAvecMemeCodeINAOS);
            // An empty or null list means the code is free.
            if (controleDoublon.IsSuccess && !familleVinAlcAvecMemeCodeINAOS.Value.IsNullOrEmpty())
            {
                string message = ApplicationResources.Instance.GetString("ComptaMat.Parametre.Erreur.VinAlc.CodeINAOVCIDejaUtilise");
                message += Environment.NewLine;
                foreach (VinAlc item in familleVinAlcAvecMemeCodeINAOS.Value)
                {
                    message = message + "[" + item.Code + " " + item.Libelle + "]" + Environment.NewLine;
                }

                controleDoublon.AddError(() => familleVCI.VinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, message);
            }
            return controleDoublon;
        }

        #endregion Public Methods

        /// <summary>
        /// Checks the reserve wine against the customs portal rules that apply to each bonded
        /// warehouse. Those rules depend on the warehouse parameters and on whether the last
        /// declaration balance was sent.
        /// </summary>
        private static BusinessResult ControlerFamilleVCIPourSpecifitePortail(VinAlc famVCI)
        {
            BusinessResult businessResult = new BusinessResult();

            BusinessResult brService;
            IEnumerable<EntrFisc> listeEntrFiscs = new EntrFiscService().ChargerListeEntrFisc(out brService);
            businessResult.Merge(brService);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            BusinessResult<IEnumerable<ParamEntrFisc>> listeParamsEntrFiscs = new ParamEntrFiscService().ChargerListeParamEntrFisc();
            businessResult.Merge(listeParamsEntrFiscs);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            Dictionary<Guid, ParamEntrFisc> paramsEntrFiscs = new Dictionary<Guid, ParamEntrFisc>();
            foreach (ParamEntrFisc paramEntrFisc in listeParamsEntrFiscs.Value)
            {
                // Dictionary.Add throws on a duplicate key, so each warehouse parameter id must
                // appear once.
                paramsEntrFiscs.Add(paramEntrFisc.Id, paramEntrFisc);
            }

            Dictionary<Guid, bool> estPremiereDRM = new Dictionary<Guid, bool>();
            foreach (EntrFisc entrFisc in listeEntrFiscs)
            {
                DRM drm = new DRMService().ChargerDernier(entrFisc.Id, out brService);
                businessResult.Merge(brService);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
                // Only warehouses that already have a declaration get an entry. Those without one
                // are absent from the map.
                if (drm != null)
                {
                    estPremiereDRM.Add(entrFisc.Id, drm.BalanceDematEnvoye);
                }
            }
            List<Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>> dictionnaireTypeDRM = DematerialisationRules.DonnerCouplePortalStatutDeclarant(listeEntrFiscs, paramsEntrFiscs, estPremiereDRM);

            List<VinAlc> listeFAMArtVinAlc= new List<VinAlc>();
            // The portal rule takes a list, so the single reserve wine is wrapped in one.
            listeFAMArtVinAlc.Add(famVCI);
            businessResult.Merge(DematerialisationRules.ControlerListeVinAlcPourPourSpecificitePortail(dictionnaireTypeDRM, listeFAMArtVinAlc));

            return businessResult;
        }
    }
}
