/*
 * Converts a stock inventory into material-accounting data: per-depot fiscal entity lookups, one
 * accounting movement detail per counted line, and an end-of-campaign inventory snapshot.
 * RenseignerDictionnaireDonneesComptaMat fills three dictionaries: depot to fiscal entity, depot
 * to RCA flag, and fiscal entity to declarant status. The line conversion reads the first of these
 * by key, so that method must run before it. Each converted line finds or creates the campaign of
 * its fiscal entity and caches it in a shared dictionary, which InventaireVersInventaireFinCpg
 * reads again by key. All steps merge into one BusinessResult, and once it holds an error, later
 * lines convert to null.
 */
using Lanlavik.CFGIP.Common.CheckValue;
using Lanlavik.CFGIP.Common.Tools;
using Lanlavik.CFGIP.Common.Types;
using Lanlavik.Data;
using Lanlavik.Finance;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.BaseTiersLogistiques;
using Lanlavik.GC.GestionCom.ExternalEntities.Dto;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Pop;
using Lanlavik.GC.GestionCom.Stock.Lrm;
using Lanlavik.GC.GestionCom.Stock.Pop;
using Lanlavik.GC.GestionCom.ZonesCave;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Tools.Iw.Gc.GestionCom;
namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Implémentation des services liés aux inventaires.
    /// </summary>
    public partial class InventaireServices : ServiceBase, IInventaireServices
    {
        #region Private Methods

        /// <summary>
        /// Asks the product rules whether the line is in the Champagne RCA context. The rules get
        /// the line's product, its VinAlc, the RCA appellation of that VinAlc, the cellar-register
        /// flag and the conditioning. A line with no known VinAlc gives a successful false. The ref
        /// flag only ever moves from false to true, so calling this over many lines leaves it true
        /// as soon as one line qualifies.
        /// </summary>
        private static BusinessResult<bool> EstContexteChampagneRCA(FournisseurInventaire fournisseurDonnees, ref bool estContexteRCA, InventaireDetail ligne)
        {
            var vinAlc = fournisseurDonnees.VinAlcUtilise(ligne.VinAlcId);
            var champagneRCA = new BusinessResult<bool> { Value = false };
            if (vinAlc != null)
            {
                champagneRCA = ProduitRules.EstProduitContexteChampagneRCA(
                    fournisseurDonnees.ProduitUtilise(ligne.ProduitId),
                    vinAlc,
                    fournisseurDonnees.AppellationRCA(vinAlc.InaoAppelationId),
                    fournisseurDonnees.EstConcerneRegistreDeCave,
                    fournisseurDonnees.CondiUtilise(ligne.CondiProduitId));
            }

            if (!estContexteRCA && champagneRCA.Value)
            {
                estContexteRCA = true;
            }

            return champagneRCA;
        }

        /// <summary>
        /// Walks the depots of the inventory's company that the inventory covers, resolves each
        /// depot's fiscal entity and fills the three caches. It also runs the per-entity checks:
        /// the monthly-loss control for product inventories, and otherwise, except for ECart
        /// inventories, the capsule parameter coherence check at Warning level.
        /// </summary>
        private static void RenseignerDictionnaireDonneesComptaMat(Inventaire inventaire, FournisseurInventaire fournisseurDonnees, ParamStock paramStock, List<DepotSociete> listeDepotSociete, Dictionary<Guid, Guid> dicDepotEntrFisc, Dictionary<Guid, bool> dicDepot, Dictionary<Guid, ParametreCst.StatutDeclarantEnum> dicoStatutDeclarant, BusinessResult br)
        {
            DepotService servDep = new DepotService();
            ParamRegionService servRegion = new ParamRegionService();
            foreach (DepotSociete depotSociete in listeDepotSociete.FindAll(depotSociete => depotSociete.SocieteId.Equals(inventaire.SocieteId)))
            {
                // The br.IsSuccess test sits inside the loop, so an error from one depot leaves
                // every later depot out of all three dictionaries.
                if (br.IsSuccess && inventaire.DepotsId.Contains(depotSociete.DepotId))
                {
                    bool estConcerneRCA = false;
                    BusinessResult brService;
                    Nullable<Guid> entrFiscId = servDep.RenvoyerEntrFiscId(inventaire.SocieteId, depotSociete.DepotId, out brService);
                    br.Merge(brService);
                    BusinessResult<EntrFisc> getEntrFisc = ChargerEntrFiscParId(entrFiscId);
                    br.Merge(getEntrFisc);
                    if (getEntrFisc.Value != null)
                    {
                        // RCA applies to any non-product inventory and to product inventories of
                        // any type other than Traditionnel. For example, a product inventory of
                        // type Traditionnel gives false, while a capsule inventory gives true.
                        estConcerneRCA = inventaire.TypeArtInventaireId != StockCst.StockTypeArticleEnum.Produit || (int)inventaire.TypeInventaireId != (int)StockCst.TypeInventaireEnum.Traditionnel;
                        // Dictionary.Add throws on a repeated key, so each covered depot must
                        // appear at most once for the company in listeDepotSociete.
                        dicDepotEntrFisc.Add(depotSociete.DepotId, entrFiscId.Value);
                        // Several depots can share one fiscal entity, so the declarant status is
                        // stored only the first time the entity id is met.
                        if (!dicoStatutDeclarant.TryGetValue(getEntrFisc.Value.Id, out ParametreCst.StatutDeclarantEnum statutDeclarant))
                        {
                            dicoStatutDeclarant.Add(getEntrFisc.Value.Id, getEntrFisc.Value.StatutDeclarant);
                        }

                        ParamRegion param = servRegion.ChargerParamRegionParEntrFisc(entrFiscId.Value, out brService);
                        br.Merge(brService);
                        if (inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Produit)
                        {
                            br.Merge(InventaireRules.ControlerInventaireEntrFiscPertesMensuelles(inventaire, param, getEntrFisc.Value));
                        }
                        else if (inventaire.TypeInventaireId != StockCst.TypeInventaireEnum.ECart)
                        {
                            VerifierCoherenceParametrageStockEtComptaMatCapsule(inventaire, fournisseurDonnees, getEntrFisc.Value, paramStock, BusinessViolationLevel.Warning, br);
                        }
                    }

                    // Every visited depot gets an entry here, including depots without a fiscal
                    // entity, whose flag stays false.
                    if (!dicDepot.ContainsKey(depotSociete.DepotId))
                    {
                        dicDepot.Add(depotSociete.DepotId, estConcerneRCA);
                    }
                }
            }
        }

        /// <summary>
        /// With no id, the method returns a successful result whose value is null and makes no
        /// service call. Callers can merge it and then test Value for null.
        /// </summary>
        private static BusinessResult<EntrFisc> ChargerEntrFiscParId(Nullable<Guid> entrFiscId)
        {
            BusinessResult<EntrFisc> result;
            if (entrFiscId.HasValue)
            {
                result = new EntrFiscService().ChargerEntrFiscParId(entrFiscId.Value);
            }
            else
            {
                result = new BusinessResult<EntrFisc>();
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// True for any additional product, and for derived products coded SUCRE or MCR. Type and
        /// code comparisons ignore case, and null gives false. The result picks the register of the
        /// movement detail.
        /// </summary>
        private static bool EstSucreMcrSurRegistreDetention(Produit prod)
        {
            return prod != null && (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.OrdinalIgnoreCase) || (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase) && (string.Equals(prod.Code, ProduitCst.CodeProduitCst.SUCRE, StringComparison.OrdinalIgnoreCase) || string.Equals(prod.Code, ProduitCst.CodeProduitCst.MCR, StringComparison.OrdinalIgnoreCase))));
        }

        /// <summary>
        /// True only for derived products coded LIQCH, LIQEX or LIQTIR, ignoring case; the same
        /// codes under another product type do not match.
        /// </summary>
        private static bool EstLiqueur(Produit prod)
        {
            return prod != null && (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase) && (string.Equals(prod.Code, ProduitCst.CodeProduitCst.LIQCH, StringComparison.OrdinalIgnoreCase) || string.Equals(prod.Code, ProduitCst.CodeProduitCst.LIQEX, StringComparison.OrdinalIgnoreCase) || string.Equals(prod.Code, ProduitCst.CodeProduitCst.LIQTIR, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// True when the product type is the oenological one. These lines share the Acide register
        /// with sugar and MCR.
        /// </summary>
        private static bool EstProduitOeno(Produit prod)
        {
            return prod != null && string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same answer as EstLiqueur.
        /// </summary>
        private static bool EstEcritureComplementaireSurRegistreDetention(Produit prod)
        {
            return EstLiqueur(prod);
        }

        /// <summary>
        /// True for any additional product, for SUCRE and MCR derived products, and for the three
        /// liqueur codes.
        /// </summary>
        private static bool EstEcritureComplementaireSurRegistreSucreEtLiqueur(Produit prod)
        {
            return EstSucreMcrSurRegistreDetention(prod) || EstLiqueur(prod);
        }

        /// <summary>
        /// Converts one line. Lines not taken into account, and lines whose product is unknown to
        /// the data provider, give null without touching br, so callers must skip null details.
        /// </summary>
        private static MvtComptaMatDetail InventaireDetailVersMvtComptaMatDetail(StockCst.StockTypeArticleEnum typeInventaireArticle, StockCst.TypeInventaireEnum typeInventaire, InventaireDetail ligne, Dictionary<Guid, Guid> dicDepotEntrFisc, Dictionary<Guid, Campagne> dicEntrFiscCampagne, FournisseurInventaire fournisseurDonnees, bool estConcerneRCA, BusinessResult br)
        {
            if (ligne.EstPriseEnCompte)
            {
                var prod = fournisseurDonnees.ProduitUtilise(ligne.ProduitId);
                if (prod != null)
                {
                    return InventaireDetailVersMvtComptaMatDetailInternal(typeInventaireArticle, typeInventaire, ligne, dicDepotEntrFisc, dicEntrFiscCampagne, fournisseurDonnees, estConcerneRCA, br, prod);
                }
            }

            return null;
        }

        /// <summary>
        /// Chooses the movement type, centilisation, detention right and the optional product,
        /// capsule and container fields, first from the article type and then from the product
        /// type. The detail is built only when a branch sets the inventory flag. Unhandled product
        /// types, capsules without capsule data and oenological products without a treatment type
        /// give null with no error.
        /// </summary>
        private static MvtComptaMatDetail InventaireDetailVersMvtComptaMatDetailInternal(StockCst.StockTypeArticleEnum typeInventaireArticle, StockCst.TypeInventaireEnum typeInventaire, InventaireDetail ligne, Dictionary<Guid, Guid> dicDepotEntrFisc, Dictionary<Guid, Campagne> dicEntrFiscCampagne, FournisseurInventaire fournisseurDonnees, bool estConcerneRCA, BusinessResult br, Produit prod)
        {
            MvtComptaMatDetail result = null;
            // Defaults are centilisation 1 and the line's own detention right; they stay unless a
            // branch below replaces them.
            var centilisation = decimal.One;
            string typeMvtId = null;
            string typeContenantId = null;
            TypeConditionnementEnum? typeConditionnementId = default(TypeConditionnementEnum?);
            string couleurCapsuleId = null;
            string typeCapsuleId = null;
            string produitDerive = null;
            string categPdtImposableId = null;
            string detentionDroitId = ligne.DetentionDroitId;
            Guid? produitId = null;
            bool? mvtComptaMatForInventaire = false;

            Conditionnement condi = fournisseurDonnees.CondiUtilise(ligne.CondiProduitId);
            // A product inventory overrides the product type: every line becomes an Entree
            // movement with the line's centilisation, which must have a value. It also gets a loge
            // or vrac container type when the conditioning is known.
            if (typeInventaireArticle == StockCst.StockTypeArticleEnum.Produit)
            {
                mvtComptaMatForInventaire = true;
                centilisation = ligne.Centilisation.Value;
                typeMvtId = ParametreCst.MvtComptaMatType.Entree.GetDataValue();
                produitId = ligne.ProduitId;
                if (condi != null)
                {
                    typeContenantId = condi.Loge ? ParametreCst.TypeContenant.CodeLoge.GetDataValue() : ParametreCst.TypeContenant.CodeVrac.GetDataValue();
                    typeConditionnementId = ProduitRules.DonnerTypeConditionnement(condi);
                }
            }
            else if (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
            {
                // Capsule lines become Retour movements measured by the capsule's volume, with the
                // taxable category derived from the capsule colour.
                var caps = fournisseurDonnees.CapsuleUtilise(ligne.ProduitId);
                if (caps != null)
                {
                    mvtComptaMatForInventaire = true;
                    centilisation = caps.Volume.Value;
                    couleurCapsuleId = caps.CouleurCapsuleId;
                    typeCapsuleId = caps.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                    typeMvtId = ParametreCst.MvtComptaMatType.Retour.GetDataValue();
                    produitId = ligne.ProduitId;
                    categPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(couleurCapsuleId);
                    typeConditionnementId = CapsuleRules.DonnerTypeConditionnement(caps);
                }
            }
            else if (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
            {
                // Derived products are counted at centilisation 1 in suspended duty. The product
                // id stays null, so only the derived-product code identifies them.
                mvtComptaMatForInventaire = true;
                produitDerive = prod.ProduitDeriveId;
                centilisation = decimal.One;
                typeMvtId = ParametreCst.MvtComptaMatType.Production.GetDataValue();
                detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }
            else if (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.OrdinalIgnoreCase))
            {
                // Only sugar (mapped to Sirop) and MCR (mapped to Concentre) are handled. Any
                // other additional product merges the rule's error result into br.
                var pdtAdd = fournisseurDonnees.PdtAdditionnelUtilise(prod.Id);
                switch (pdtAdd.TypePdtAdditionnel)
                {
                    case TypePdtAdditionnelEnum.Sucre:
                        mvtComptaMatForInventaire = true;
                        produitDerive = ParametreCst.ProduitDerive.Sirop.GetDataValue();
                        break;
                    case TypePdtAdditionnelEnum.MCR:
                        mvtComptaMatForInventaire = true;
                        produitDerive = ParametreCst.ProduitDerive.Concentre.GetDataValue();
                        break;
                    default:
                        br.Merge(MvtStockRules.ErreurPdtAdditionnelNonGere());
                        break;
                }

                centilisation = decimal.One;
                typeMvtId = ParametreCst.MvtComptaMatType.Production.GetDataValue();
                detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }
            else if (string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
            {
                // Oenological products count only when they carry a treatment type. They then
                // become SortiePourTraitement movements in suspended duty.
                var pdtOeno = fournisseurDonnees.ProduitOenologique(ligne.ProduitId);
                if (pdtOeno != null && !string.IsNullOrEmpty(pdtOeno.TypeTraitementPdtOenoId))
                {
                    mvtComptaMatForInventaire = true;
                    centilisation = decimal.One;
                    typeMvtId = ParametreCst.MvtComptaMatType.SortiePourTraitement.GetDataValue();
                    detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    produitId = ligne.ProduitId;
                }
            }

            // br is the caller's shared result, so an error from this line or from any earlier one
            // makes this and every later line return null.
            if (!br.IsSuccess)
            {
                return result;
            }

            // The nullable flag is set on every path, so reading Value does not throw.
            if (mvtComptaMatForInventaire.Value)
            {
                DateTime dtLigne = ligne.Dt;
                // Register Acide goes to sugar, MCR, additional and oenological products, and
                // register Vent to all others. EntrFiscId is read with the indexer, so the line's
                // depot must already be in dicDepotEntrFisc. FinCampagne is true for FinCampagne
                // and ECart inventories, and a missing inventory volume becomes 0.
                result = new MvtComptaMatDetail()
                {
                    Id = Guid.NewGuid(),
                    Dt = dtLigne,
                    MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Inventaire.GetDataValue(),
                    RegistreId = EstSucreMcrSurRegistreDetention(prod) || EstProduitOeno(prod) ? ParametreCst.Registre.Acide.GetDataValue() : ParametreCst.Registre.Vent.GetDataValue(),
                    Centilisation = centilisation,
                    DetentionDroitId = detentionDroitId,
                    EntrFiscId = dicDepotEntrFisc[ligne.DepotId],
                    EtatFiscalLogeId = ligne.EtatFiscalLogeId,
                    MillesimeId = ligne.MillesimeId,
                    ProduitDeriveId = produitDerive,
                    Volume = ligne.VolInventaire.GetValueOrDefault(),
                    VinAlcId = ligne.VinAlcId,
                    ProduitId = produitId,
                    TypeMvtId = typeMvtId,
                    TypeContenantId = typeContenantId,
                    TypeConditionnementId = typeConditionnementId,
                    CouleurCapsuleId = couleurCapsuleId,
                    TypeCapsuleId = typeCapsuleId,
                    CategPdtImposableId = categPdtImposableId,
                    Reference = prod.Code,
                    FinCampagne = typeInventaire == StockCst.TypeInventaireEnum.FinCampagne || typeInventaire == StockCst.TypeInventaireEnum.ECart
                };
                // If completion fails, the half-built detail is dropped and null is returned
                // instead.
                br.Merge(InventaireDetailVersMvtComptaMatDetailInternal_CompleterResult(result, typeInventaire, ligne, dicEntrFiscCampagne, fournisseurDonnees, estConcerneRCA, prod));
                if (!br.IsSuccess)
                {
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// Finishes a detail in ordered steps: campaign lookup, VinAlc checks with degree and RCA
        /// commercialization type, then volume-to-quantity conversion, and last the campaign id.
        /// Each step returns early on failure. The campaign id is read last because the first step
        /// is what caches a campaign for this fiscal entity.
        /// </summary>
        private static BusinessResult InventaireDetailVersMvtComptaMatDetailInternal_CompleterResult(MvtComptaMatDetail result, StockCst.TypeInventaireEnum typeInventaire, InventaireDetail ligne, Dictionary<Guid, Campagne> dicEntrFiscCampagne, FournisseurInventaire fournisseurDonnees, bool estConcerneRCA, Produit prod)
        {
            BusinessResult br = new BusinessResult();

            // Recup campagne
            br.Merge(InventaireDetailVersMvtComptaMatDetailInternal_ChargerCampagne(typeInventaire, dicEntrFiscCampagne, fournisseurDonnees, result.EntrFiscId, result.Dt, ligne.Dt));
            if (!br.IsSuccess)
            {
                return br;
            }

            // The VinAlc comes from the product, not from the line's VinAlcId. Degree, the
            // acquitted-only check and RCA data apply only when one exists.
            var vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(ligne.ProduitId);
            if (vinAlc != null)
            {
                if (ligne.DegreInventaire.HasValue)
                {
                    result.Degre = ligne.DegreInventaire.Value;
                }
                // A VinAlc limited to acquitted stock cannot hold a counted quantity in suspended
                // duty. A suspended line with quantity 12 gets DetentionAZero naming the product
                // code, while quantity 0 passes.
                if (vinAlc.UniquementAcquittes
                   && string.Compare(result.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) == 0
                   && ligne.QtInventaire != 0)
                {
                    br.AddError(BusinessErrorKindsGestionCom.Inventaire.DetentionAZero, BusinessErrorResGestionCom.Inventaire.DetentionAZero, new object[] { prod.Code });
                }
                br.Merge(DeterminerTypeCommercialisationSiContexteRCA(ligne, fournisseurDonnees, estConcerneRCA, result));
            }
            if (!br.IsSuccess)
            {
                return br;
            }

            var emballage = fournisseurDonnees.EmballageUtilise(prod.EmballageId);
            // Volume is converted in the Quantite unit, using the detail's centilisation and the
            // packaging's per-colis count, or 0 when the product has no packaging.
            result.Quantite = StockRules.ConvVolumeVersQtStock(result.Volume, StockCst.UniteStockCode.Quantite, result.Centilisation, null, emballage == null ? 0 : emballage.QtColis, null, out BusinessResult brConversion);
            br.Merge(brConversion);
            if (!br.IsSuccess)
            {
                return br;
            }

            result.CampagneId = dicEntrFiscCampagne[result.EntrFiscId].Id;
            return br;
        }

        /// <summary>
        /// Finds or creates the campaign of the fiscal entity at the line date, using the service's
        /// forcing variant in a purge context. A closed campaign raises only a warning, and none at
        /// all for FinCampagne or ECart inventories or during a purge.
        /// </summary>
        private static BusinessResult InventaireDetailVersMvtComptaMatDetailInternal_ChargerCampagne(StockCst.TypeInventaireEnum typeInventaire, Dictionary<Guid, Campagne> dicEntrFiscCampagne, FournisseurInventaire fournisseurDonnees, Guid entrFiscId, DateTime dtLigne, DateTime dtLigneErreur)
        {
            BusinessResult br;
            CampagneService servCampagne = new CampagneService();
            Campagne camp;
            if (fournisseurDonnees.ContextePurge)
            {
                camp = servCampagne.TrouverOuForcageCreerCampagne(entrFiscId, dtLigne, fournisseurDonnees.ExoComptaSocieNegociant, out br);
            }
            else
            {
                camp = servCampagne.TrouverOuCreerCampagne(entrFiscId, dtLigne, fournisseurDonnees.ExoComptaSocieNegociant, out br);
            }
            if (br.IsSuccess && typeInventaire != StockCst.TypeInventaireEnum.FinCampagne && typeInventaire != StockCst.TypeInventaireEnum.ECart && !fournisseurDonnees.ContextePurge && camp != null && camp.Cloture)
            {
                // The warning shows the line date as a short date string in the current culture.
                br.Violations.Add(Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.Campagne.CampagneCloturee, BusinessViolationLevel.Warning, Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.Campagne.CampagneCloturee, new object[] { dtLigneErreur.ToShortDateString() });
            }
            if (!br.IsSuccess)
            {
                return br;
            }

            // Only the first campaign found for a fiscal entity is cached. Later lines of the same
            // entity therefore take that campaign's id in the caller, even when their own date
            // found another one.
            if (camp != null && !dicEntrFiscCampagne.ContainsKey(entrFiscId))
            {
                dicEntrFiscCampagne.Add(entrFiscId, camp);
            }
            return br;
        }

        /// <summary>
        /// Acts only for RCA depots and lines whose lot is known. The lot's commercialization type
        /// is converted, then resolved from the lot's tirage date and the line date, and the lot
        /// number is copied. In every other case the detail is left unchanged and an empty result
        /// is returned.
        /// </summary>
        private static BusinessResult DeterminerTypeCommercialisationSiContexteRCA(InventaireDetail ligne, FournisseurInventaire fournisseurDonnees, bool estConcerneRCA, MvtComptaMatDetail result)
        {
            BusinessResult br = new BusinessResult();
            if (estConcerneRCA)
            {
                var lot = fournisseurDonnees.LotUtilise(ligne.LotId);
                if (lot != null)
                {
                    var getPdtTypeCommercialisationFromUtilisation = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCAPourInventaire(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.DtTirage, ligne.Dt);
                    br.Merge(getPdtTypeCommercialisationFromUtilisation);
                    result.TypeCommercialisation = getPdtTypeCommercialisationFromUtilisation.Value;
                    result.NrLot = lot.NrLot;
                }
            }
            return br;
        }

        /// <summary>
        /// Builds the end-of-campaign inventory from the lines taken into account, one detail per
        /// line, dated with the inventory date. Campaign ids are read from the cache by each line's
        /// fiscal entity, so line conversion must already have cached them. Each kept line needs an
        /// inventory volume, a centilisation, a VinAlc, a known conditioning and a matching
        /// depot-company pair.
        /// </summary>
        private static InventaireFinCpg InventaireVersInventaireFinCpg(Inventaire inventaire, FournisseurInventaire fournisseurDonnees, List<DepotSociete> listeDepotSociete, Dictionary<Guid, Campagne> dicEntrFiscCampagne, BusinessResult br)
        {
            InventaireFinCpg inventaireFinCpg = new InventaireFinCpg();
            inventaireFinCpg.Id = Guid.NewGuid();
            // The piece reference is a resource format string filled with the inventory piece
            // number under the invariant culture.
            inventaireFinCpg.PieceReference = string.Format(CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceInventaire"), (object)inventaire.NrPiece);
            inventaireFinCpg.DtReference = inventaire.Dt;
            foreach (InventaireDetail ligneInventaire in inventaire.Details)
            {
                if (ligneInventaire.EstPriseEnCompte)
                {
                    InventaireFinCpgDetail invFinCpgDetail = new InventaireFinCpgDetail();
                    invFinCpgDetail.Id = Guid.NewGuid();
                    invFinCpgDetail.InventaireFinCpgId = inventaireFinCpg.Id;
                    invFinCpgDetail.Volume = ligneInventaire.VolInventaire.Value;
                    invFinCpgDetail.Centilisation = ligneInventaire.Centilisation.Value;
                    BusinessResult brConversion;
#pragma warning disable 618
                    if (string.Equals(ligneInventaire.UniteStockId, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase))
                    {
                        Emballage emballageProduit = fournisseurDonnees.EmballageUtilise(ligneInventaire.EmbalProduitId);
                        invFinCpgDetail.Quantite = StockRules.ConvVolumeVersQtStock(ligneInventaire.VolInventaire.Value, ligneInventaire.UniteStockId, ligneInventaire.Centilisation.Value, "", emballageProduit?.QtColis ?? 0, null, out brConversion);
                    }
                    else
                    {
                        invFinCpgDetail.Quantite = Lanlavik.GC.GestionCom.Stock.StockRules.ConvVolumeVersQtStock(ligneInventaire.VolInventaire.Value, ligneInventaire.UniteStockId, ligneInventaire.Centilisation.Value, "", 0, null, out brConversion);
                    }
#pragma warning restore 618
                    br.Merge(brConversion);
                    // A missing degree becomes 0.
                    invFinCpgDetail.Degre = ligneInventaire.DegreInventaire.GetValueOrDefault();
                    invFinCpgDetail.DetentionDroitId = ligneInventaire.DetentionDroitId;
                    invFinCpgDetail.EtatFiscalLogeId = ligneInventaire.EtatFiscalLogeId;
                    invFinCpgDetail.Dt = inventaire.Dt;
                    // The fiscal entity comes from the line's depot-company pair, not from
                    // dicDepotEntrFisc.
                    DepotSociete depotSociete = listeDepotSociete.Find(ds => ds.DepotId.IsEqual(ligneInventaire.DepotId) && ds.SocieteId.IsEqual(ligneInventaire.SocieteId));
                    invFinCpgDetail.EntrFiscId = depotSociete.EntrFiscId.Value;
                    invFinCpgDetail.CampagneId = dicEntrFiscCampagne[depotSociete.EntrFiscId.Value].Id;
                    if (ligneInventaire.MillesimeId.HasValue)
                    {
                        invFinCpgDetail.MillesimeId = ligneInventaire.MillesimeId.Value;
                    }

                    invFinCpgDetail.ProduitId = ligneInventaire.ProduitId;
                    var condi = fournisseurDonnees.CondiUtilise(ligneInventaire.CondiProduitId);
                    invFinCpgDetail.TypeContenantId = (condi.Loge ? ParametreCst.TypeContenant.CodeLoge : ParametreCst.TypeContenant.CodeVrac).GetDataValue();
                    invFinCpgDetail.VinAlcId = ligneInventaire.VinAlcId.Value;
                    // Unlike the movement detail, any line with a known lot gets a
                    // commercialization type here, RCA or not. It is resolved against the
                    // inventory date rather than the line date.
                    var lot = fournisseurDonnees.LotUtilise(ligneInventaire.LotId);
                    if (lot != null)
                    {
                        var getPdtType = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCAPourInventaire(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.DtTirage, inventaire.Dt);
                        br.Merge(getPdtType);
                        invFinCpgDetail.TypeCommercialisationId = getPdtType.Value;
                    }

                    inventaireFinCpg.Details.Add(invFinCpgDetail);
                }
            }

            // Inventaire notant rien
            if (inventaireFinCpg.Details.Count == 0)
            {
                // With no kept line, null is returned instead of an empty inventory.
                inventaireFinCpg = null;
            }

            return inventaireFinCpg;
        }

        #endregion Private Methods
    }
}
