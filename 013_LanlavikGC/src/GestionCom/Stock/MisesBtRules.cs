using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class MisesBtRules
    {
        /// <summary>
        /// Ajouter le fournisseur dans le cache de fournisseurs
        /// </summary>
        public static void AjouterFournisseurRequeteCache(MisesBt misesBt, TiersRequetesCache tiersRequetesCache)
        {
            // A null or empty bottler id adds nothing to the cache.
            if (misesBt != null && misesBt.EmbouteilleurId.GetValueOrDefault() != Guid.Empty)
            {
                FournisseurRequeteCache fournisseurRequeteCache = null;

                fournisseurRequeteCache = new FournisseurRequeteCache();
                fournisseurRequeteCache.CleTechnique = misesBt.EmbouteilleurId.Value;
                // Entries are appended without checking for duplicates. The caller's cache must
                // already be non-null.
                tiersRequetesCache.FournisseurRequeteCache.Add(fournisseurRequeteCache);
            }
        }

        /// <summary>
        /// Ajouter les emplacements des détails dans le stock request cache
        /// </summary>
        public static void AjouterEmplacementRequeteCache(MisesBt misesBt, StockRequetesCache stockRequetesCache)
        {
            if (misesBt != null && misesBt.Details != null)
            {
                EmplacementRequeteCache emplacementRequeteCache = null;

                // Locations are collected for each detail and for each of its supplies. Details or
                // supplies with no location are skipped.
                foreach (MisesBtDetails misesBtDetail in misesBt.Details)
                {
                    if (misesBtDetail.EmplacementId.HasValue)
                    {
                        emplacementRequeteCache = new EmplacementRequeteCache();
                        emplacementRequeteCache.CleTechnique = misesBtDetail.EmplacementId.Value;
                        stockRequetesCache.EmplacementRequeteCache.Add(emplacementRequeteCache);
                    }
                    if (misesBtDetail.Fournitures != null)
                    {
                        foreach (MisesBtFournitures misesBtFourniture in misesBtDetail.Fournitures)
                        {
                            if (misesBtFourniture.EmplacementId.HasValue)
                            {
                                emplacementRequeteCache = new EmplacementRequeteCache();
                                emplacementRequeteCache.CleTechnique = misesBtFourniture.EmplacementId.Value;
                                stockRequetesCache.EmplacementRequeteCache.Add(emplacementRequeteCache);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter les produits dans le produit request cache
        /// </summary>
        public static void AjouterProduitRequeteCache(MisesBt misesBt, ProduitRequetesCache produitRequetesCache)
        {
            if (misesBt != null)
            {
                ProduitRequeteCache produitRequeteCache = null;
                produitRequeteCache = new ProduitRequeteCache();
                // The used product id is added even when empty. Detail and supply product ids are
                // also added without any emptiness or duplicate filter.
                produitRequeteCache.CleTechnique = misesBt.ProduitUtiliseId;
                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);

                if (misesBt.Details != null)
                {
                    foreach (MisesBtDetails misesBtDetail in misesBt.Details)
                    {
                        produitRequeteCache = new ProduitRequeteCache();
                        produitRequeteCache.CleTechnique = misesBtDetail.ProduitId;
                        produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);

                        if (misesBtDetail.Fournitures != null)
                        {
                            foreach (MisesBtFournitures misesBtFourniture in misesBtDetail.Fournitures)
                            {
                                produitRequeteCache = new ProduitRequeteCache();
                                produitRequeteCache.CleTechnique = misesBtFourniture.ProduitId;
                                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajouter les objets dans le cache de requêtes correspondant
        /// </summary>
        public static void AjouterRequeteCache(MisesBt misesBt, TiersRequetesCache tiersRequetesCache, StockRequetesCache stockRequetesCache, ProduitRequetesCache produitRequetesCache)
        {
            // Each sub-method tolerates a null entry by adding nothing, so a null entry leaves all
            // three caches untouched.
            AjouterFournisseurRequeteCache(misesBt, tiersRequetesCache);
            AjouterEmplacementRequeteCache(misesBt, stockRequetesCache);
            AjouterProduitRequeteCache(misesBt, produitRequetesCache);
        }

        /// <summary>
        /// Générer le code du contenant de la mise en bouteille avec un modèle : 
        /// M + ConditionnementCode + Date (YYMMDD)
        /// ex : M34151115
        /// </summary>
        public static string GenererCodeContenant(Conditionnement condi, DateTime dtMiseBt)
        {
            StringBuilder codeContenant = new StringBuilder();

            codeContenant.Append("M");
            // A null packaging adds nothing, so the code then holds only "M" and the date.
            codeContenant.Append(condi != null ? condi.Code : string.Empty);
            // Keeps the characters after the first two of the year, e.g. 2015 gives "15". A
            // four-digit year gives exactly two digits.
            codeContenant.Append(dtMiseBt.Year.ToString().Substring(2)); //ajouter les 2 derniers chiffres de l'année
            // Month and day are zero-padded to two digits. E.g. packaging code "34" and 15 Nov
            // 2015 give "M" + "34" + "15" + "11" + "15" = M34151115.
            codeContenant.Append(dtMiseBt.Month < 10 ? "0" + dtMiseBt.Month.ToString() : dtMiseBt.Month.ToString());//ajouter le mois sur 2 chiffres
            codeContenant.Append(dtMiseBt.Day < 10 ? "0" + dtMiseBt.Day.ToString() : dtMiseBt.Day.ToString());//ajouter le jour sur 2 chiffres

            return codeContenant.ToString();
        }

        /// <summary>
        /// Déterminer si la saisie est en lecture ou modifiable
        /// </summary>
        public static Rights.RightType EstSaisieModifiable(bool estLogicielCuve, bool estModeERPActif, bool estMouvementSynchroAvecCuve)
        {
            // Editing is allowed inside the tank software. Outside it, editing needs both ERP mode
            // and a movement already synchronised with the tank software. Anything else is
            // read-only.
            if (estLogicielCuve || (estModeERPActif && estMouvementSynchroAvecCuve))
            {
                return Rights.RightType.Modify;
            }
            return Rights.RightType.ReadOnly;
        }

        /// <summary>
        /// Controler les donnees en fonction de la cuverie
        /// </summary>
        public static Data.BusinessResult ControlerDonneesCuverie(MisesBt misesBt, bool estLogicielCuve, decimal volumeLies)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            // Outside the tank software no container check is made, and the result is always
            // empty.
            if (estLogicielCuve)
            {
                if (misesBt.ListeContenuId.IsNullOrEmpty())
                {
                    result.AddError<List<Guid>>(() => misesBt.ListeContenuId, BusinessErrorKindsGestionCom.MiseBt.ContenantObligatoire, BusinessErrorResGestionCom.MiseBt.ContenantObligatoire);
                }

                // A lees container is demanded only when a non-zero lees volume is given. Negative
                // volumes also trigger it.
                if (volumeLies != 0 && misesBt.LiesContenuId.IsNullOrEmpty())
                {
                    result.AddError<Guid?>(() => misesBt.LiesContenuId, BusinessErrorKindsGestionCom.MiseBt.ContenantLiesObligatoire, BusinessErrorResGestionCom.MiseBt.ContenantLiesObligatoire);
                }
            }

            return result;
        }

        /// <summary>
        /// Controler les donnees liees a la date en fonction
        /// de la situation de date
        /// </summary>
        /// <param name="misesBt">L'objet MisesBt a controler</param>
        /// <param name="situationDate">La situation par rapport à la date max de clotûre</param>
        public static Data.BusinessResult ControlerDonneesLieesADate(MisesBt misesBt, ParametreCst.SituationDt situationDate)
        {
            Data.BusinessResult result = new Data.BusinessResult();
            Requires.NotNull(misesBt, "misesBt");

            // DateTime.MinValue stands for a date that was never entered. In that case only the
            // missing-date error is reported and the other date checks are skipped.
            if (DateHelper.IsEqualTo(misesBt.Dt, DateTime.MinValue))
            {
                result.AddError<DateTime>(() => misesBt.Dt,
                    Common.BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire,
                    Common.BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }
            else
            {
                // A date before the maximum closing date falls in a closed campaign. This is
                // reported together with any start/end error below, not instead of it.
                if (situationDate == ParametreCst.SituationDt.Avant)
                {
                    result.AddError<DateTime>(() => misesBt.Dt,
                    BusinessErrorKindsComptaMat.Campagne.CampagneCloturee,
                    BusinessErrorResComptaMat.Campagne.CampagneCloturee, misesBt.Dt.ToShortDateString());
                }

                // Only the date part is compared, so a start later on the same day as the end is
                // accepted.
                if (DateHelper.IsLessThan(misesBt.Dt, misesBt.DtDebut, DateComparisonType.Date))
                {
                    result.AddError<DateTime>(() => misesBt.DtDebut,
                        Common.BusinessErrorKindsCommon.ErreursCommunes.DtDebutSupDtFin,
                        Common.BusinessErrorResCommon.ErreursCommunes.DtDebutSupDtFin);
                }
            }
            return result;
        }

        /// <summary>
        /// Controler les infos détail de la mise en bouteille liés à la cuverie
        /// </summary>
        public static Data.BusinessResult ControlerDetailsLiesACuverie(MisesBtDetails misesBtDetail, bool estLogicielCuve, ParamMiseBt paramMiseBt)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            if (estLogicielCuve && paramMiseBt != null)
            {
                // The container code is required only when automatic numbering is off. With a null
                // parameter object no check is made.
                if (!paramMiseBt.NumerotationAutomatique && string.IsNullOrEmpty(misesBtDetail.CodeContenant))
                {
                    result.AddError<string>(() => misesBtDetail.CodeContenant, BusinessErrorKindsGestionCom.MiseBt.CodeContenantObligatoire, BusinessErrorResGestionCom.MiseBt.CodeContenantObligatoire);
                }
            }

            return result;
        }


        /// <summary>
        /// Détermine l'état de synchronisation d'un détail d'une mise en bouteille
        /// </summary>
        /// <param name="estLogicielCuve">Indique si on est au sein du logiciel cuverie</param>
        /// <param name="condi">Le conditionnement du produit</param>
        /// <param name="produit">Le produit fabriqué</param>
        /// <param name="famille">La famille du produit</param>
        /// <returns>L'état de synchronisation de la mise en bouteille</returns>
        public static string DetermineEtatSynchroMvtStockDetail(bool estLogicielCuve, Conditionnement condi, Produit produit, FamArt famille)
        {
            Requires.NotNull(produit, "produit");

            // The bulk type is matched with an exact, case-sensitive comparison.
            bool estVracAlcool = string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);

            //Les mises en bouteille sont par défaut synchronisées si la saisie vient de la cuverie
            if (estLogicielCuve)
            {
                // Entries made from the tank-management software are always marked synchronised,
                // whatever the packaging or product.
                return StockCst.EtatSynchroMvtStock.Sync;
            }
            else
            {
                //Si cette mise en bouteille n'est pas synchronisée, autant essayer d'optimiser en évitant le traitement dans le logiciel cuverie
                //Les tireBoucheNonSync sont ceux dont la famille nous oblige à saisir un lot
                if (condi != null && condi.Loge)
                {
                    // Reached only for a "Loge" packaging outside the tank software. Non-bulk
                    // products are left unsynchronised when they carry no lot indication. Bulk
                    // wine or alcohol is left unsynchronised only when a family is given and it
                    // does not require a lot at bottling. A bulk product with a null family falls
                    // through to ASync.
                    if ((!estVracAlcool && !produit.IndicationLot) || (estVracAlcool && famille != null && !famille.LotObligatoireTireBouche))
                    {
                        return StockCst.EtatSynchroMvtStock.NSync;
                    }
                }
            }


            // Default for every other case, including a null packaging or a packaging that is not
            // "Loge".
            return StockCst.EtatSynchroMvtStock.ASync;
        }

        /// <summary>
        /// Transforme l'ordre de fabrication en mises bt
        /// </summary>
        public static MisesBt TransformerOrdreFabricationEnMisesBt(OrdreFabrication ordreFabrication, NomencConso conso)
        {
            Requires.NotNull(ordreFabrication, "ordreFabrication");

            #region Contenu de l'entête
            MisesBt misesBt = new MisesBt();

            misesBt.Commentaire = ordreFabrication.Observations;
            misesBt.CuveeUtiliseId = ordreFabrication.CuveeId;
            // The start and end dates both take the order date, so the entry begins as a
            // single-day bottling. This keeps the Dt >= DtDebut check satisfied.
            misesBt.Dt = ordreFabrication.Dt;
            misesBt.DtDebut = ordreFabrication.Dt;
            misesBt.EmplacementUtiliseId = ordreFabrication.EmplacementId;
            misesBt.Id = Guid.NewGuid();
            misesBt.ListeCollaborateursId.AddRange(ordreFabrication.Collaborateurs);
            misesBt.LotUtiliseId = ordreFabrication.LotId;
            // The same vintage is set on both the used and the obtained side, so the vintage
            // checks in Controler see the same value on both.
            misesBt.MillesimeId = ordreFabrication.MillesimeId;
            misesBt.MillesimeObtenuId = ordreFabrication.MillesimeId;
            // The used product and the obtained wine share the order's depot.
            misesBt.ProduitUtiliseDepotId = ordreFabrication.DepotId;
            misesBt.SocieteId = ordreFabrication.SocieteId;
            misesBt.VinObtenuDepotId = ordreFabrication.DepotId;
            misesBt.OrdreFabricationId = ordreFabrication.Id;
            misesBt.NrOrdreFabrication = ordreFabrication.NrOrdre;
            #endregion
            #region Contenu du détail
            MisesBtDetails misesBtDetails = new MisesBtDetails();

            // The detail is attached before its fields are filled. The header always ends up with
            // exactly one detail.
            misesBt.Details.Add(misesBtDetails);

            misesBtDetails.ClientId = ordreFabrication.ClientId;
            misesBtDetails.CondiId = ordreFabrication.ConditionnementId;
            misesBtDetails.EmballageId = ordreFabrication.EmballageId;
            misesBtDetails.EmplacementId = ordreFabrication.EmplacementId;
            // The detail takes the id of the first consumption line when there is one, so the
            // detail and that consumption line share an identifier. Otherwise it gets a new id.
            // Only Ligne[0] is looked at; any further lines are ignored here.
            if (conso != null && !conso.Ligne.IsNullOrEmpty() && !conso.Ligne[0].Id.IsNullOrEmpty())
            {
                misesBtDetails.Id = conso.Ligne[0].Id;
            }
            else
            {
                misesBtDetails.Id = Guid.NewGuid();
            }
            misesBtDetails.LotId = ordreFabrication.LotId;
            misesBtDetails.NomenclatureId = ordreFabrication.NomenclatureId;
            misesBtDetails.ProduitId = ordreFabrication.ProduitId;
            // The quantity to produce is converted to double for the detail, so values beyond
            // double precision are rounded.
            misesBtDetails.Quantite = (double)ordreFabrication.QtAFabriquer;
            misesBtDetails.MvtStockInstruction = ordreFabrication.MvtStockInstruction;

            // Each supply line is copied field by field into a new object. The supply ids are
            // kept, not regenerated. ordreFabrication.Fournitures must not be null.
            foreach (OrdreFabricationFourniture fourniture in ordreFabrication.Fournitures)
            {
                misesBtDetails.Fournitures.Add(new MisesBtFournitures()
                {
                    DepotId = fourniture.DepotId,
                    EmplacementId = fourniture.EmplacementId,
                    FournisseurId = fourniture.FournisseurId,
                    Id = fourniture.Id,
                    LotId = fourniture.LotId,
                    ProduitId = fourniture.ProduitId,
                    Qt = fourniture.Qt,
                    UniteStockId = fourniture.UniteStockId,
                    QtDispo = fourniture.QuantiteDispo
                });
            }
            #endregion
            return misesBt;
        }

        /// <summary>
        /// Génerer le libellé du volume d'addition de la mise en bouteille
        /// </summary>
        public static string GenererLibelleMiseBtAddition(MisesBt misesBt, decimal volAddition)
        {
            if (misesBt == null)
            {
                throw new ArgumentNullException("misesBt");
            }

            // Liqueurs take priority. The MCR label is used only when there are no liqueurs, and
            // the "no addition" label when both lists are empty. In that case the volume is
            // ignored.
            if (!misesBt.Liqueurs.IsNullOrEmpty())
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.VolumeAdditionLiqueur", volAddition);
            }
            else if (!misesBt.ProduitsAdditionnels.IsNullOrEmpty())
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.VolumeAdditionMCR", volAddition);
            }

            return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.AucunVolumeAddition");
        }

        /// <summary>
        /// Génerer le libellé de la date de mise en bouteille
        /// </summary>
        public static string GenererLibelleMiseBtDate(bool estDateAIntervalle)
        {
            if (estDateAIntervalle)
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DateDeMiseAu");
            }
            else
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.DateDeMise");
            }
        }

        /// <summary>
        /// Contrôles de cohérence sur le ligne d'un détail, en fonction du lot sélectionné
        /// </summary>
        public static Data.BusinessResult ControlerMisesBtDetailLotTypeCommercialisation(MisesBtDetails ligne, MisesBt entete, Produit produitObtenu, Lot lot, bool estProduitContexteChampagneRCA)
        {
            Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();

            Requires.NotNull(entete, "entete");
            Requires.NotNull(produitObtenu, "produitObtenu");

            // With no lot selected, no lot check is made and the result is empty.
            if (lot != null)
            {
                // A non-marketable lot is rejected before any context check, so it fails in every
                // context.
                if (lot.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable)
                {
                    result.AddError<Guid?>(() => ligne.LotId, BusinessErrorKindsGestionCom.Lot.LotNonCommercialisableObligatoire, "GestionCom.Produits.Erreur.Lot.LotNonCommercialisableObligatoire");
                }
                else if (estProduitContexteChampagneRCA)
                {
                    // In the Champagne context only a "RecoltantManipulant" lot is accepted. Any
                    // other type reuses the non-marketable error code and message.
                    if (lot.TypeCommercialisation != StockCst.TypeCommercialisation.RecoltantManipulant)
                    {
                        result.AddError<Guid?>(() => ligne.LotId, BusinessErrorKindsGestionCom.Lot.LotNonCommercialisableObligatoire, "GestionCom.Produits.Erreur.Lot.LotNonCommercialisableObligatoire");
                    }
                    else if (!object.Equals(lot.DtTirage, entete.Dt))
                    {
                        result.AddError<Guid?>(() => ligne.LotId, BusinessErrorKindsGestionCom.MiseBt.LotDtTirageDifferent, BusinessErrorResGestionCom.MiseBt.LotDtTirageDifferentFmt, lot.NrLot, produitObtenu.Code);
                    }
                }
                else
                {
                    // Outside the Champagne context the lot must be of the Standard type.
                    result.Merge(ControlerMiseBtLotStandard(ligne, lot));
                }
            }

            return result;
        }

        private static Data.BusinessResult ControlerMiseBtLotStandard(MisesBtDetails ligne, Lot lot)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            if (lot.TypeCommercialisation != StockCst.TypeCommercialisation.Standard)
            {
                result.AddError<Guid?>(() => ligne.LotId, BusinessErrorKindsGestionCom.Lot.LotStandardObligatoire, BusinessErrorResGestionCom.Lot.LotStandardObligatoire);
            }
            return result;
        }

        /// <summary>
        /// Déterminer si le lot est obligatoire dans le cas d'une mise en bouteille manuelle
        /// </summary>
        public static bool EstLotObligatoire(Produit produit, FamArt famArt, Conditionnement conditionnement)
        {
            Requires.NotNull(produit, "produit");
            Requires.NotNull(famArt, "famArt");
            Requires.NotNull(conditionnement, "conditionnement");

            bool estObligatoire = false;

            // Products that are not bulk wine or alcohol need a lot when they manage stock by lot
            // or carry a lot indication. The family and packaging are then not consulted, though
            // they must still be non-null.
            if (!string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                estObligatoire = produit.GestionStockLot || produit.IndicationLot;
            }
            else
            {
                // For bulk wine or alcohol, the family flags that apply depend on whether the
                // packaging is "Loge". Without "Loge" the bulk flags are used; with it, the
                // bottling flags.
                if (!conditionnement.Loge)
                {
                    estObligatoire = famArt.StockDetailLotVrac || famArt.LotObligatoireVrac;
                }
                else
                {
                    estObligatoire = famArt.StockDetailTireBouche || famArt.LotObligatoireTireBouche;
                }
            }

            return estObligatoire;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        public static Data.BusinessResult ControlerVinAlcUtilise(VinAlc vinAlc, bool estContexteRegistreDeCave)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            Data.BusinessResult result = new Data.BusinessResult();

            result.Merge(ControlerDetentionVinAlc(vinAlc));

            // A red base wine for sparkling is refused only in the cellar-register context. The
            // holding check above still applies in every context.
            if (estContexteRegistreDeCave && string.Equals(vinAlc.CouleurId, ParametreCst.CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
            {
                if (vinAlc.TypeVinAlcId != null && vinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.VinBase_PourEffervescent)
                {
                    result.AddError(BusinessErrorKindsGestionCom.MiseBt.MiseEffervescentRougeImpossible, BusinessErrorResGestionCom.MiseBt.MiseEffervescentRougeImpossible);
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        public static Data.BusinessResult ControlerVinAlcObtenu(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            Data.BusinessResult result = new Data.BusinessResult();
            result.Merge(ControlerDetentionVinAlc(vinAlc));
            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie en mode "Détention"
        /// </summary>
        private static Data.BusinessResult ControlerDetentionVinAlc(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            Data.BusinessResult result = new Data.BusinessResult();

            // A wine or alcohol restricted to duty-paid goods is reported under the packaging "not
            // Loge" error kind.
            if (vinAlc.UniquementAcquittes)
            {
                result.AddError(BusinessErrorKindsGestionCom.Conditionnement.ConditionnementNonLoge, BusinessErrorResGestionCom.Conditionnement.ConditionnementNonLogeVAUniquementAcquitte);
            }

            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        public static Data.BusinessResult Controler(MisesBt misesBt, VinAlc vinAlcUtilise, VinAlc vinAlcObtenu)
        {
            // The four checks run independently and all errors are merged, so one missing product
            // does not hide a vintage error. misesBt must not be null, since each check
            // dereferences it.
            Data.BusinessResult result = new Data.BusinessResult();

            result.Merge(ControlerProduitUtilise(misesBt));
            result.Merge(ControlerMillesimeProduitUtilise(misesBt, vinAlcUtilise));

            result.Merge(ControlerProduitObtenu(misesBt));
            result.Merge(ControlerMillesimeProduitObtenu(misesBt, vinAlcObtenu));

            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        private static Data.BusinessResult ControlerMillesimeProduitUtilise(MisesBt misesBt, VinAlc vinAlcUtilise)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            // A vintage is required only when the used wine or alcohol is managed by vintage. A
            // null wine or alcohol skips the check.
            if ((vinAlcUtilise != null) && (vinAlcUtilise.Millesime) && (misesBt.MillesimeId.IsNullOrEmpty()))
            {
                result.AddError<Guid?>(() => misesBt.MillesimeId, BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire, BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
            }

            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        private static Data.BusinessResult ControlerMillesimeProduitObtenu(MisesBt misesBt, VinAlc vinAlcObtenu)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            if ((vinAlcObtenu != null) && (vinAlcObtenu.Millesime) && (misesBt.MillesimeObtenuId.IsNullOrEmpty()))
            {
                result.AddError<Guid?>(() => misesBt.MillesimeObtenuId, BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire, BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
            }

            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        private static Data.BusinessResult ControlerProduitUtilise(MisesBt misesBt)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            if (misesBt.ProduitUtiliseId.IsNullOrEmpty())
            {
                result.AddError<Guid>(() => misesBt.ProduitUtiliseId, BusinessErrorKindsGestionCom.MiseBt.PdtUtiliseObligatoire, BusinessErrorResGestionCom.MiseBt.PdtUtiliseObligatoire);
            }

            return result;
        }

        /// <summary>
        /// Contrôle la cohérence de la saisie
        /// </summary>
        private static Data.BusinessResult ControlerProduitObtenu(MisesBt misesBt)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            if (misesBt.ProduitObtenuId.IsNullOrEmpty())
            {
                // The missing obtained product is reported with the generic required-data kind and
                // the product-family message.
                result.AddError<Guid?>(() => misesBt.ProduitObtenuId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.FamilleProduitIdObligatoire);
            }

            return result;
        }

        /// <summary>
        /// Validation de compatibilité de produit et cercle
        /// </summary>
        public static bool EstProduitObtenuCompatibleAvecCercleChampagne(VinAlc vinAlcObtenu, string couleurCercle)
        {
            Requires.NotNull(vinAlcObtenu, "vinAlcObtenu");
            // Both conditions must hold: the appellation must be Champagne, and the circle colour
            // must equal the wine colour exactly, case-sensitively. A missing appellation is
            // checked as an empty Guid.
            return VinAlcRules.EstChampagne(vinAlcObtenu.InaoAppelationId.GetValueOrDefault()) && string.Equals(couleurCercle, vinAlcObtenu.CouleurId, StringComparison.Ordinal);
        }

        /// <summary>
        /// P27277 : Sous gestion Avance Douane Unique. Le degré est saisi au tire-bouche
        /// uniquement si l'ensemble des conditions suivantes sont respectées :
        ///
        /// * Le paramètre "Saisie du degré au tire-bouche" est coché dans les paramètres du module vitivinicole
        /// * Le paramètre "Pour les familles" est coché dans le module vitivinicole
        /// * Le vin/alcool sélectionné est concerné par l'alcool pur/alcool pur : 
        ///     - qui ne sont pas des produits alcooliques visés par l'article 501
        ///     - dont le type de vin ou d'alcool est :
        ///         * vin: mousseux, pétillant, effervescent et crémant, liquoreux, doux naturel et de liqueur, moelleux, vendanges tardives
        ///         * boisson non refermentée : vin doux naturel, de liqueur et mistelle
        /// </summary>
        /// <returns>vrai si le degré est défini au tire-bouche, faux sinon</returns>
        public static bool EstGestionDegreSurTireBouche(bool saisieTireBouche, bool tireBoucheSurFamilles, VinAlc vinAlc)
        {
            bool estGestionDegreSurTireBouche = false;
            // Both parameters must be on and a wine or alcohol given. Otherwise the degree is
            // never entered at bottling.
            if (saisieTireBouche && tireBoucheSurFamilles && vinAlc != null)
            {
                // A missing wine type is passed as its default value.
                if (VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.GetValueOrDefault(), vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                {
                    estGestionDegreSurTireBouche = true;
                }
            }
            return estGestionDegreSurTireBouche;
        }
    }
}
