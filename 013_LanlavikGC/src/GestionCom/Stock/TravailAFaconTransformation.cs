/*
 * Converts a work-for-hire record (TravailAFacon) and its detail rows into three kinds of output.
 * The first is a stock movement with one detail per row, optionally followed by an unpackaged
 * capsule detail. The second is a material-accounting movement (MvtComptaMat) made of main lines,
 * VCI and SU-CLI register copies and capsule lines. The third is a set of cuvery synchronisation
 * objects: a bottle lot, an intervention carrying a stock entry, and extra intervention info. On
 * both movements the direction of every line comes from Envoi versus Retour, inverted when the
 * prestation is PrestationTiers. Every lookup goes through the
 * FournisseurTravailAFaconMvtComptaMat provider, which must already hold the products, packagings,
 * capsules, lots, fiscal warehouse and campaign the rows refer to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Entity;
using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.Common.Messages;
using Lanlavik.GC.GestionCom.Bulletin;
using Lanlavik.GC.ComptaMat.Collections;
using Lanlavik.GC.SAUActivity;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using static Lanlavik.Requires;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe regroupant les transfortaions du travail à façon
    /// </summary>
    public class TravailAFaconTransformation : MvtMetierTransformationBase
    {
        #region Transformation vers les mvtStocks

        /// <summary>
        /// Méthode de transformation d'un travail à façon vers un mvt de stock
        /// </summary>
        /// <param name="mvtStockARenvoyer">Mvt de stock renseigné</param>
        /// <param name="mvtComptaMatId">Id du Mvt de ComptaMat</param>
        /// <param name="entiteATransformer">Données de l'entité à transformer</param>
        /// <param name="fournisseurDonnees">Fournisseur des éléments utiles aux règles</param>
        /// <param name="businessResult">retour</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, TravailAFacon entiteATransformer, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees, BusinessResult businessResult)
        {
            // Both arguments are read on every path below, so they are checked before the out
            // parameter is assigned. businessResult is not checked; it is only passed on to
            // MvtStockRules.Controler at the end, which collects the business messages.
            NotNull(fournisseurDonnees, nameof(fournisseurDonnees));
            NotNull(entiteATransformer, nameof(entiteATransformer));

            // The out movement is created fresh. The base-class VersMvtStock call then fills the
            // header fields common to all business movements, and only afterwards is the
            // work-for-hire nature set, so the nature chosen here wins over any value the base
            // call may have set.
            mvtStockARenvoyer = new MvtStock();

            // Renseignement des informations générales du mvtStock
            MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, entiteATransformer);

            #region Informations généralles d'un mouvement de TravailAFacon

            // Définition du type de mouvement selon le type de travail à façon
            if (string.Equals(entiteATransformer.Prestation, StockCst.TypePrestation.ReintegrationCooperative, StringComparison.OrdinalIgnoreCase))
            {
                // The comparison ignores case, so any casing of the cooperative reintegration code
                // gets its dedicated nature. Every other prestation, including a null one, gets
                // the TravailAFacon nature.
                mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.ReintégrationCooperative;
            }
            else
            {
                mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.TravailAFacon;
            }

            // Lien par glue avec le mouvement comptbilité matière
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;

            #endregion
            #region Informations du détail d'un mouvement de stock

            // Each row produces one stock detail, and a second one right after it when the row
            // carries a capsule. MvtStockDetail therefore reads row, its capsule, next row, and so
            // on. An empty Details list gives a movement with no detail lines, which still goes
            // through the rule checks.
            foreach (TravailAFaconDetail enregistreur in entiteATransformer.Details)
            {
                // Renseignement des informations générales
                MvtStockDetail mvtStockDetailArenvoyerS = new MvtStockDetail
                {
                    DepotId = entiteATransformer.DepotId,
                    SocieteId = entiteATransformer.SocieteId,
                    EmplacementId = entiteATransformer.EmplacementId,
                    Dt = entiteATransformer.Dt
                };

                if (!string.Equals(entiteATransformer.Prestation, StockCst.TypePrestation.PrestationTiers))
                {
                    // The supplier is left unset for PrestationTiers rows. For every other
                    // prestation, RenvoyerGuidId turns a PrestataireId rejected by IsNullOrEmpty
                    // into null rather than storing it.
                    mvtStockDetailArenvoyerS.FournisseurTiersId = RenvoyerGuidId(entiteATransformer.PrestataireId);
                }

                #region Sens du mouvement de stock

                // Définition du sens du mouvement de stock
                if (entiteATransformer.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
                {
                    // Sense table shared with the capsule detail and with the accounting lines.
                    // Envoi gives Sortie and Retour gives Entree, except for PrestationTiers,
                    // where both are inverted (Envoi gives Entree, Retour gives Sortie). Any
                    // TypeMvt other than Envoi is handled as a return.
                    if (string.Equals(entiteATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtStockDetailArenvoyerS.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                    }
                    else
                    {
                        mvtStockDetailArenvoyerS.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    }
                }
                else
                {
                    if (string.Equals(entiteATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtStockDetailArenvoyerS.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    }
                    else
                    {
                        mvtStockDetailArenvoyerS.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                    }
                }

                #endregion

                // Product, packaging, cuvée, duty status, millésime, stock unit, lot and fiscal
                // state are copied straight from the row's ProduitDetail. Quantite and
                // Centilisation are decided below by product type and may then be replaced by the
                // packaging step.
                mvtStockDetailArenvoyerS.ProduitId = enregistreur.ProduitDetail.Id;
                mvtStockDetailArenvoyerS.CondiId = enregistreur.ProduitDetail.CondiId;
                mvtStockDetailArenvoyerS.CuveeId = enregistreur.ProduitDetail.CuveeId;
                mvtStockDetailArenvoyerS.DetentionDroitId = enregistreur.ProduitDetail.DetentionDroitId;
                mvtStockDetailArenvoyerS.Volume = enregistreur.Volume;
                mvtStockDetailArenvoyerS.PrixUnitaire = enregistreur.PrixUnitaire;
                mvtStockDetailArenvoyerS.MillesimeId = enregistreur.ProduitDetail.MillesimeId;
                mvtStockDetailArenvoyerS.UniteStockId = enregistreur.ProduitDetail.UniteStockId;
                mvtStockDetailArenvoyerS.LotId = enregistreur.ProduitDetail.LotId;
                mvtStockDetailArenvoyerS.EtatFiscalLogeId = enregistreur.ProduitDetail.EtatFiscalId;
                // The provider must know every product of the rows, since TypeProduitId is read
                // here without a null check. The capsule type comparison ignores case.
                var produitUtilise = fournisseurDonnees.ProduitUtilise(enregistreur.ProduitDetail.Id);
                if (produitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) )
                {
                    // Capsule products count units. The quantity is the bottle count, which must
                    // have a value for capsule rows, and the centilisation comes from the capsule
                    // when the provider finds one. Example: 600 bottles gives Quantite 600
                    // whatever Volume holds.
                    mvtStockDetailArenvoyerS.Quantite = (double)enregistreur.NbBouteilles.Value;
                    if (fournisseurDonnees.CapsuleUtilise(enregistreur.ProduitDetail.Id) != null)
                    {
                        mvtStockDetailArenvoyerS.Centilisation = fournisseurDonnees.CapsuleUtilise(enregistreur.ProduitDetail.Id).Volume.Value;
                    }
                }
                else
                {
                    // Any other product counts its volume: a row with Volume 2.25 gives Quantite
                    // 2.25. This holds until a packaging found for the row replaces it in the next
                    // step.
                    mvtStockDetailArenvoyerS.Quantite = Convert.ToDouble(enregistreur.Volume);

                }
                mvtStockDetailArenvoyerS.Degre = enregistreur.ProduitDetail.Degre;

                #region gestion des conditionnements

                // Si un conditionnement, alors la quantité est définie selon ce conditionnement et le volume est défini
                MouvementerStockAvecConditionnement(entiteATransformer, fournisseurDonnees, enregistreur, mvtStockDetailArenvoyerS);

                #endregion

                #region gestion des contenants

                // Container ids are appended to the detail's own list in the row's order. An id
                // listed twice in the row is added twice.
                RecupererContenants(enregistreur, mvtStockDetailArenvoyerS);

                #endregion

                // The main detail is added before the capsule detail, which keeps each capsule
                // line directly after the row it belongs to.
                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailArenvoyerS);

                #region Création d'un mvt de stock sans conditionnement pour la capsule

                // Adds a separate unpackaged capsule detail when the row has a CapsuleId and the
                // stock parameters allow capsule movements.
                MvtStockAvecCapsule(mvtStockARenvoyer, entiteATransformer, fournisseurDonnees, enregistreur);

                #endregion
            }

            #region Contrôle version métier

            // Si des controles métier sont déclarés, les appeler
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);

            #endregion

            #endregion
        }

        #region Méthodes privées

        /// <summary>
        ///  si le produit a un conditionnement, alors on modifie le volume selon le nb de bouteilles et le volume du conditionnement
        /// </summary>
        private static void MouvementerStockAvecConditionnement(TravailAFacon entiteATransformer, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees, TravailAFaconDetail travailAFaconDetail, MvtStockDetail mvtStockDetailArenvoyerS)
        {
            // Looks up the row's packaging. A null result leaves the quantity and centilisation
            // set by the caller untouched and skips the synchronisation state entirely.
            Conditionnement condi = fournisseurDonnees.CondiUtilise(travailAFaconDetail.ProduitDetail.CondiId);
            if (condi != null)
            {
                mvtStockDetailArenvoyerS.Centilisation = condi.Volume;
                // Loge packagings count bottles. When NbBouteilles has a value, Quantite becomes
                // that count. When it has none, the quantity from the product-type step is kept.
                if (condi.Loge && travailAFaconDetail.NbBouteilles.HasValue)
                {
                    mvtStockDetailArenvoyerS.Quantite = Convert.ToDouble(travailAFaconDetail.NbBouteilles, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (!condi.Loge)
                {
                    // Other packagings derive a bottle count by dividing the volume by the
                    // packaging volume. Example: Volume 7.5 with condi.Volume 0.75 gives Quantite
                    // 10. A packaging volume of zero makes this decimal division throw.
                    mvtStockDetailArenvoyerS.Quantite = Convert.ToDouble(travailAFaconDetail.Volume / condi.Volume);
                }

                // The synchronisation state is only computed when the provider carries synchro
                // parameters that enable work-for-hire synchronisation. Otherwise EtatSynchroId
                // keeps the value the new detail started with.
                if (fournisseurDonnees.ParamSynchro != null && fournisseurDonnees.ParamSynchro.TravailFaconASynchroniser)
                {
                    // Déterminer l'état synchro du mvt stock détail
                    DefinirEtatSynchroMvtStockDetail(entiteATransformer, fournisseurDonnees, travailAFaconDetail, mvtStockDetailArenvoyerS, condi);
                }
            }
        }

        /// <summary>
        /// Déterminer l'état synchro du mvt stock détail
        /// </summary>
        private static void DefinirEtatSynchroMvtStockDetail(TravailAFacon entiteATransformer, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees, TravailAFaconDetail travailAFaconDetail, MvtStockDetail mvtStockDetailArenvoyerS, Conditionnement unConditionnement)
        {
            // Without a fiscal warehouse, every detail is NSync. With one, Retour gives ASync, and
            // Envoi gives ASync for a non-Loge packaging and Sync for a Loge one. A Loge detail
            // whose product needs no lot tracking is then moved to NSync below.
            if (fournisseurDonnees.EntrepotFiscal != null)
            {
                if (entiteATransformer.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Retour)
                {
                    mvtStockDetailArenvoyerS.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                }
                else
                {
                    if (!unConditionnement.Loge)
                        mvtStockDetailArenvoyerS.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                    else
                        mvtStockDetailArenvoyerS.EtatSynchroId = StockCst.EtatSynchroMvtStock.Sync;
                }

                // The product lookup may return null here, in which case the state chosen above
                // stands unchanged.
                Produit unProduit = fournisseurDonnees.ProduitUtilise(travailAFaconDetail.ProduitDetail.Id);
                FamArt famArt = null;
                if (unProduit != null)
                {
                    famArt = fournisseurDonnees.FamArtUtilise(unProduit.FamPdtId);
                    bool estVinTireBouche = string.Equals(unProduit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase);
                    // Precedence makes this Loge && (A || B). A is a product not of type
                    // PRODUIT_VIN_ALCOOL_VRAC whose IndicationLot is false. B is a product of that
                    // type whose family is found and has LotObligatoireTireBouche false. Example:
                    // a Loge Envoi for a non-VRAC product without IndicationLot goes Sync above,
                    // then NSync here. A VRAC product whose family is not found keeps Sync.
                    if (unConditionnement.Loge && (!estVinTireBouche && !unProduit.IndicationLot || estVinTireBouche && famArt != null && !famArt.LotObligatoireTireBouche))
                    {
                        mvtStockDetailArenvoyerS.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                        return;
                    }
                }
            }
            else
            {
                // No fiscal warehouse means no synchronisation, whatever the direction or
                // packaging.
                mvtStockDetailArenvoyerS.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
            }
        }

        /// <summary>
        /// Récupération des contenants
        /// </summary>
        private static void RecupererContenants(TravailAFaconDetail travailAFaconDetail, MvtStockDetail mvtStockDetailArenvoyerS)
        {
            // Récupérer la liste des contenants du produit
            if (travailAFaconDetail.ProduitDetail.ListeContenantId.Count > 0)
            {
                // ListeContenantId must not be null, because its Count is read first. An empty
                // list adds nothing.
                foreach (Guid contenantId in travailAFaconDetail.ProduitDetail.ListeContenantId)
                {
                    mvtStockDetailArenvoyerS.ListeContenantId.Add(contenantId);
                }
            }
        }

        /// <summary>
        /// si le produit a une capsule, on crée un mvt de stock détail sans conditionnement
        /// </summary>
        private static void MvtStockAvecCapsule(MvtStock mvtStockARenvoyer, TravailAFacon entiteATransformer, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees, TravailAFaconDetail travailAFaconDetail)
        {
            // Rows whose CapsuleId fails IsNullOrEmpty get no capsule line. A missing ParamStock
            // counts as allowing capsule movements; otherwise the CapsStockPhyLivVte flag decides.
            if (!travailAFaconDetail.CapsuleId.IsNullOrEmpty())
            {
                ParamStock paramStock = fournisseurDonnees.ParamStock;

                if (paramStock == null || paramStock.CapsStockPhyLivVte)
                {
                    // The capsule detail shares depot, company, location and date with the row but
                    // uses the capsule as its product. It has no packaging, lot, millésime, cuvée
                    // or supplier.
                    MvtStockDetail MvtStockDetailArenvoyerSCapsule = new MvtStockDetail
                    {
                        DepotId = entiteATransformer.DepotId,
                        SocieteId = entiteATransformer.SocieteId,
                        EmplacementId = entiteATransformer.EmplacementId,
                        Dt = entiteATransformer.Dt,
                        ProduitId = travailAFaconDetail.CapsuleId.Value,
                    };

                    // Envoi moves the QuantiteCRD count and Retour moves the bottle count; each
                    // value must be present for its case. The sense follows the same
                    // PrestationTiers inversion as the main row. Example: a PrestationTiers Retour
                    // of 600 bottles writes a Sortie of 600 capsules.
                    if (entiteATransformer.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
                    {
                        MvtStockDetailArenvoyerSCapsule.Quantite = travailAFaconDetail.QuantiteCRD.Value;
                        if (string.Equals(entiteATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                        {
                            MvtStockDetailArenvoyerSCapsule.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                        }
                        else
                        {
                            MvtStockDetailArenvoyerSCapsule.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                        }
                    }
                    else
                    {
                        MvtStockDetailArenvoyerSCapsule.Quantite = travailAFaconDetail.NbBouteilles.Value;
                        if (string.Equals(entiteATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                        {
                            MvtStockDetailArenvoyerSCapsule.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                        }
                        else
                        {
                            MvtStockDetailArenvoyerSCapsule.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                        }
                    }
                    // Capsules are counted in units, held under suspended duty with no loge fiscal
                    // state, and carry no synchronisation state. This applies whatever the row's
                    // own values are.
                    MvtStockDetailArenvoyerSCapsule.UniteStockId = StockCst.UniteStockCode.Quantite;
                    // When the provider finds the capsule, its Volume must have a value, since it
                    // is read through .Value.
                    if (fournisseurDonnees.CapsuleUtilise(travailAFaconDetail.CapsuleId) != null)
                    {
                        MvtStockDetailArenvoyerSCapsule.Centilisation = fournisseurDonnees.CapsuleUtilise(travailAFaconDetail.CapsuleId).Volume.Value;
                    }
                    MvtStockDetailArenvoyerSCapsule.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    MvtStockDetailArenvoyerSCapsule.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    MvtStockDetailArenvoyerSCapsule.EtatSynchroId = null;

                    mvtStockARenvoyer.MvtStockDetail.Add(MvtStockDetailArenvoyerSCapsule);
                }
            }
        }

        /// <summary>
        /// Renvoyer le Guid depuis un ID
        /// </summary>
        private static Guid? RenvoyerGuidId(Guid? id)
        {
            // An id rejected by IsNullOrEmpty becomes null; any other id is returned unchanged.
            // This is used for supplier, tiers and millésime ids.
            if (!id.IsNullOrEmpty())
            {
                return id.Value;
            }
            return null;
        }

        /// <summary>
        /// Renvoyer le TypeContenantId depuis un conditionnement
        /// </summary>
        private static string RenvoyerTypeContenantId(Conditionnement condi)
        {
            // No packaging gives null. A Loge packaging gives the CONTENANT type and any other
            // packaging gives the Conditionnement type. The caller writes this result over the
            // type set by the product branch, even when it is null.
            if (condi != null)
            {
                if (condi.Loge)
                    return EnumHelper.GetDataValue(ParametreCst.TypeContenant.CONTENANT);
                return EnumHelper.GetDataValue(ParametreCst.TypeContenant.Conditionnement);
            }
            return null;
        }

        /// <summary>
        /// Renvoyer le TypeConditionnementId depuis un conditionnement
        /// </summary>
        private static TypeConditionnementEnum? RenvoyerTypeConditionnementId(Conditionnement condi)
        {
            // Without a packaging this returns null, so the caller's ?? keeps the conditioning
            // type already chosen by the product branch.
            if (condi != null)
            {
                return ProduitRules.DonnerTypeConditionnement(condi);
            }
            return null;
        }

        /// <summary>
        /// Renvoyer une chaine depuis une chaine qui a une valeur nulle
        /// </summary>
        private static string RenvoyerString(string texte)
        {
            // A null or empty text becomes null, so the accounting line never stores an empty
            // title type.
            if (!string.IsNullOrEmpty(texte))
            {
                return texte;
            }
            return null;
        }

        /// <summary>
        /// Stock vrac enlevé de l'entrepot : renseigner les informations lot dans ComptaMat
        /// </summary>
        private static BusinessResult RenseignerInfoLotComptaMat(TravailAFaconDetail travailAFAconDetail, DateTime travailAFaconDt, MvtComptaMatDetail mvtComptaMatDetail, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees)
        {
            // Builds its own result so the caller can merge it. When the row's LotId matches no
            // lot, the result stays empty and the line gets neither a lot number nor a
            // commercialisation type.
            BusinessResult businessResult = new BusinessResult();

            // Determiner le type de commercialisation
            Lot lot = fournisseurDonnees.LotUtilise(travailAFAconDetail.ProduitDetail.LotId);
            if (lot != null)
            {
                // The lot number is written even when the commercialisation type cannot be
                // determined. The type itself is only written when the rule succeeds, and the
                // rule's messages reach the caller either way.
                mvtComptaMatDetail.NrLot = lot.NrLot;
                // The rule receives the lot's type converted to its material-accounting form, its
                // registration flag, its number and its bottling date, together with the
                // work-for-hire date.
                var resultTypeCommercialisation = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.EstInscritComptaMatCommercialisation, lot.NrLot, lot.DtTirage, travailAFaconDt);
                
                businessResult.Merge(resultTypeCommercialisation);

                if (resultTypeCommercialisation.IsSuccess)
                {
                    mvtComptaMatDetail.TypeCommercialisation = resultTypeCommercialisation.Value;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Spécifier les informations pour ComptaMat dans le mvtCompta détail
        /// </summary>
        private static BusinessResult RenseignerInfoEnvoiRetourComptaMat(TravailAFacon travailAFaconATransformer, MvtComptaMatDetail mvtComptaMatDetail, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees)
        {
            // This result never receives a message. It exists so the caller can merge it like the
            // other helpers.
            BusinessResult businessResult = new BusinessResult();

            // Same sense table as the stock side: Envoi gives Sortie and Retour gives Entree, both
            // inverted for PrestationTiers. The nature comes from the prestation, through the
            // mapping for the direction concerned. Only a PrestationTiers Retour records the
            // client's country, taken from the provider.
            if (travailAFaconATransformer.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
            {
                if (string.Equals(travailAFaconATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                {
                    mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                }
                else
                {
                    mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                }
                mvtComptaMatDetail.MvtComptaMatNatureId = RenvoyerNatureMvtComptaMatSelonPrestationEnvoi(travailAFaconATransformer.Prestation);
            }
            else
            {
                if (string.Equals(travailAFaconATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                {
                    mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                    mvtComptaMatDetail.PaysId = fournisseurDonnees.PaysClientId;
                }
                else
                {
                    mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                }

                mvtComptaMatDetail.MvtComptaMatNatureId = RenvoyerNatureMvtComptaMatSelonPrestationRetour(travailAFaconATransformer.Prestation);
            }

            return businessResult;
        }

        /// <summary>
        /// Si le produit vendu de type VCI, et l'entrepôt de l'agent est de type "entreposeur", alors renseigner un MvtDetail de type 'registre VCI'
        /// </summary>
        private static void EcritureRegistreVCI(MvtComptaMatDetail mvtComptaMatDetail, Produit produit, MvtComptaMat mvtComptaMat, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees)
        {
            // Only Normal lines get a VCI copy, so capsule and derived-product lines never produce
            // one. The type comparison ignores case.
            if (string.Equals(mvtComptaMatDetail.TypeMvtId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Normal), StringComparison.OrdinalIgnoreCase))
            {
                /* Chargement du VinAlc pour récupérer la IDF pour le test qui suit   */
                VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(produit.Id);
                // The extra line starts from the source line through CloneableManager.DeepCopy,
                // then gets its own Id and the VCI register. It is added to the movement right
                // after the source line, which the caller has already added.
                if (vinAlc != null && vinAlc.EstFamilleVCI)
                {
                    MvtComptaMatDetail mvtComptaMatDetailRegistreVCI = new MvtComptaMatDetail();
                    CloneableManager.DeepCopy(mvtComptaMatDetail, mvtComptaMatDetailRegistreVCI);
                    mvtComptaMatDetailRegistreVCI.Id = Guid.NewGuid();
                    mvtComptaMatDetailRegistreVCI.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.VCI);
                    mvtComptaMat.Details.Add(mvtComptaMatDetailRegistreVCI);
                }
            }
        }

        /// <summary>
        /// Si le produit vendu de type Liqueur et d'identifiant 'LIQCH', 'LIQEX' ou'LIQTI', et l'entrepôt de l'agent est de type "entreposeur", alors renseigner un MvtDetail de type 'registre SU-CLI'
        /// </summary>
        private static void EcritureRegistreSUCLI(MvtComptaMatDetail mvtComptaMatDetail, Produit produitUtilise, MvtComptaMat mvtComptaMat)
        {

            // Matches the three derived-product ids, ignoring case, with no check of the line's
            // movement type. produitUtilise must not be null. A match adds one SU-CLI register
            // line, built from the source line the same way as the VCI line.
            if ((string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQCH, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQEX, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produitUtilise.ProduitDeriveId, ProduitCst.IdentifiantProduitDeriveCst.LIQTI, StringComparison.OrdinalIgnoreCase)))
            {
                MvtComptaMatDetail mvtComptaMatDetailRegistreSUCLI = new MvtComptaMatDetail();
                CloneableManager.DeepCopy(mvtComptaMatDetail, mvtComptaMatDetailRegistreSUCLI);
                mvtComptaMatDetailRegistreSUCLI.Id = Guid.NewGuid();
                mvtComptaMatDetailRegistreSUCLI.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.SUCLI);
                mvtComptaMat.Details.Add(mvtComptaMatDetailRegistreSUCLI);
            }
        }

        #endregion

        #endregion

        #region Transformation vers les mvtComptaMats

        /// <summary>
        /// Donner le mvt de comptaMat depuis un travail à façon
        /// </summary>
        /// <param name="travailAFaconATransformer">Travail à façon à transformer</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="businessResult">Gestion des erreurs metier</param>
        /// <returns>Mvt de comptaMat</returns>
        public static MvtComptaMat TravailAFaconVersMvtComptaMatTransformation(TravailAFacon travailAFaconATransformer, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees, out BusinessResult businessResult)
        {
            // Both inputs are required. The out result is created here and gathers messages from
            // quantity conversion, lot rules and the final checks.
            NotNull(travailAFaconATransformer, nameof(travailAFaconATransformer));
            NotNull(fournisseurDonnees, nameof(fournisseurDonnees));
            MvtComptaMat mvtComptaRenvoye = new MvtComptaMat();
            businessResult = new BusinessResult();

            // The header gets a new Id, the work-for-hire date and the supplier as tiers. Its
            // piece reference is built by MvtComptaMatRules.ConcatenerTitreMvt from the provider's
            // reference, its title label and the movement's title number.
            mvtComptaRenvoye.Id = Guid.NewGuid();
            mvtComptaRenvoye.DtReference = travailAFaconATransformer.Dt;
            mvtComptaRenvoye.TiersId = RenvoyerGuidId(travailAFaconATransformer.PrestataireId);
            mvtComptaRenvoye.PieceReference = fournisseurDonnees.PieceReference;
            mvtComptaRenvoye.PieceReference = MvtComptaMatRules.ConcatenerTitreMvt(fournisseurDonnees.PieceReference, fournisseurDonnees.LibelleTitreMvt, travailAFaconATransformer.NrTitreMvt);
            MvtComptaMatDetail mvtComptaDetailRenvoye;
            // The fiscal warehouse must be set, since its Id is read without a null check. Its
            // parameters may be missing: that only skips the DRM observation, and Controler still
            // receives the null.
            EntrFisc entrFisc = fournisseurDonnees.EntrepotFiscal;
            ParamEntrFisc paramEntrFisc = fournisseurDonnees.GetParamEntrFisc(entrFisc.Id);
            Conditionnement condi;
            Emballage emballage;
            Produit produitUtilise;

            Capsule capsuleUtilise;
            VinAlc vinAlcUtilise;
            double quantite;
            // estVinDeReserve is gathered over all rows. Once a normal row under suspended duty is
            // found to be a reserve wine, it stays true and decides the DRM observation after the
            // loop.
            bool estVinDeReserve = false;
            decimal volumeBouteille ;

            // Each row yields a main line, possibly followed by a VCI line, an SU-CLI line and a
            // capsule line, in that order. A row whose product is a Perse capsule yields nothing
            // at all.
            foreach (TravailAFaconDetail detail in travailAFaconATransformer.Details)
            {
                mvtComptaDetailRenvoye = new MvtComptaMatDetail();

                #region Informations de base

                // The product must be known, since TypeProduitId, Code and EmballageId are read
                // unchecked. Without a packaging the bottle volume is 0, and that 0 is passed to
                // the conversion and used as centilisation.
                produitUtilise = fournisseurDonnees.ProduitUtilise(detail.ProduitDetail.Id);
                condi = fournisseurDonnees.CondiUtilise(detail.ProduitDetail.CondiId);
                volumeBouteille = condi?.Volume ?? 0m;
                emballage = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);
                mvtComptaDetailRenvoye.Id = Guid.NewGuid();
                mvtComptaDetailRenvoye.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                mvtComptaDetailRenvoye.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
                mvtComptaDetailRenvoye.Dt = travailAFaconATransformer.Dt;
                mvtComptaDetailRenvoye.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Normal);
                mvtComptaDetailRenvoye.ProduitId = detail.ProduitDetail.Id;
                mvtComptaDetailRenvoye.Reference = produitUtilise.Code;
                mvtComptaDetailRenvoye.Volume = detail.Volume;
                BusinessResult businessResultQuantite;
                // The quantity is computed for every row but is only used, with its messages, by
                // the derived-product and normal branches; capsule rows count NbBouteilles
                // instead. The unit passed is always Quantite, along with the packaging code and
                // the emballage's parcel count, which is 0 without an emballage.
                quantite = StockRules.ConvVolumeVersQtStock(mvtComptaDetailRenvoye.Volume, StockCst.UniteStockCode.Quantite, volumeBouteille, condi?.Code, emballage?.QtColis ?? 0, emballage?.Code, out businessResultQuantite);

                #endregion

                #region Produit obligatoire

                #region Capsule

                if (produitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                {
                    capsuleUtilise = fournisseurDonnees.CapsuleUtilise(detail.ProduitDetail.Id);
                    // A Perse capsule product is left out of this movement entirely. No sense,
                    // nature, lot, register copy or capsule line is written for that row.
                    if (capsuleUtilise.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Perse)
                    {
                        //C'est à part pour la réduction de bouchons
                        continue;
                    }
                    // The capsule line is not tied to a product id. It is described by the
                    // capsule's volume, colour, type and taxable category, and counts
                    // NbBouteilles, which must have a value.
                    mvtComptaDetailRenvoye.ProduitId = null;
                    mvtComptaDetailRenvoye.Centilisation = capsuleUtilise.Volume.Value;
                    mvtComptaDetailRenvoye.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                    mvtComptaDetailRenvoye.TypeCapsuleId = EnumHelper.GetDataValue(capsuleUtilise.TypeDeCapsule);
                    mvtComptaDetailRenvoye.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(mvtComptaDetailRenvoye.CouleurCapsuleId);
                    mvtComptaDetailRenvoye.Quantite = (int)detail.NbBouteilles.Value;
                    mvtComptaDetailRenvoye.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsule);
                    mvtComptaDetailRenvoye.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsuleUtilise);
                }
                #endregion
                #region Produit Dérivé
                else if (produitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                {
                    // Derived products use the converted quantity, with the packaging volume as
                    // centilisation. TypeContenantId is replaced below by RenvoyerTypeContenantId,
                    // so it ends up null without a packaging. LogeAConserver only survives when
                    // there is no packaging.
                    mvtComptaDetailRenvoye.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.DerivesVins);
                    mvtComptaDetailRenvoye.Centilisation = volumeBouteille;
                    mvtComptaDetailRenvoye.Quantite = quantite;
                    businessResult.Merge(businessResultQuantite);
                    mvtComptaDetailRenvoye.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Conditionnement);
                    mvtComptaDetailRenvoye.TypeConditionnementId = TypeConditionnementEnum.LogeAConserver;
                    mvtComptaDetailRenvoye.ProduitDeriveId = produitUtilise.ProduitDeriveId;
                }
                #endregion
                #region Autre
                else
                //produit normal
                {
                    // Normal products go through the same quantity and type defaults as derived
                    // products. They also carry their VinAlc, which the VCI register check and the
                    // reserve-wine test rely on.
                    mvtComptaDetailRenvoye.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Normal);
                    mvtComptaDetailRenvoye.Centilisation = volumeBouteille;
                    vinAlcUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(detail.ProduitDetail.Id);
                    // The provider must return a VinAlc for every normal product, because its Id
                    // is read without a null check.
                    mvtComptaDetailRenvoye.VinAlcId = vinAlcUtilise.Id;
                    // The reserve-wine test runs only until it first succeeds, and only for rows
                    // whose duty status is Suspendu, compared ignoring case.
                    if (!estVinDeReserve && string.Equals(detail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                    {
                        estVinDeReserve = DematerialisationBourgogneRules.EstVinDeReserve(vinAlcUtilise);
                    }
                        
                    mvtComptaDetailRenvoye.Quantite = quantite;
                    businessResult.Merge(businessResultQuantite);
                    mvtComptaDetailRenvoye.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Conditionnement);
                    mvtComptaDetailRenvoye.TypeConditionnementId = TypeConditionnementEnum.LogeAConserver;
                }
                #endregion

                // Sense and nature are set after the type branch for every kept line, capsule
                // products included. Merging the helper's result adds no message.
                businessResult.Merge(RenseignerInfoEnvoiRetourComptaMat(travailAFaconATransformer, mvtComptaDetailRenvoye, fournisseurDonnees));
                #endregion
                #region Produit optionnel
                // Optional fields are written over the branch values on every line.
                // DetentionDroitId and EtatFiscalLogeId come from the row, and a missing Degre
                // becomes its type's default value.
                mvtComptaDetailRenvoye.DetentionDroitId = detail.ProduitDetail.DetentionDroitId;
                mvtComptaDetailRenvoye.EtatFiscalLogeId = detail.ProduitDetail.EtatFiscalId;
                mvtComptaDetailRenvoye.MillesimeId = RenvoyerGuidId(detail.ProduitDetail.MillesimeId);
                mvtComptaDetailRenvoye.TypeContenantId = RenvoyerTypeContenantId(condi);
                // ?? keeps the conditioning type chosen by the branch when the row has no
                // packaging. When a packaging exists, ProduitRules decides the type for every kind
                // of line.
                mvtComptaDetailRenvoye.TypeConditionnementId = RenvoyerTypeConditionnementId(condi) ?? mvtComptaDetailRenvoye.TypeConditionnementId;
                // Lot number and commercialisation type are filled last among the optional fields,
                // and their rule messages are merged into the result.
                businessResult.Merge(RenseignerInfoLotComptaMat(detail, travailAFaconATransformer.Dt, mvtComptaDetailRenvoye, fournisseurDonnees));
                mvtComptaDetailRenvoye.Degre = detail.ProduitDetail.Degre.GetValueOrDefault();
                mvtComptaDetailRenvoye.TypeTitreMvtId = RenvoyerString(travailAFaconATransformer.TypeTitreMvtId);
                mvtComptaDetailRenvoye.EstCRDTiers = (detail.EstCRDTiers);
                #endregion
                // The main line is added before its register copies and capsule line. This fixes
                // their order in Details and lets the register helpers place their copies right
                // after it.
                mvtComptaRenvoye.Details.Add(mvtComptaDetailRenvoye);

                #region Écriture registre VCI
                EcritureRegistreVCI(mvtComptaDetailRenvoye, produitUtilise, mvtComptaRenvoye, fournisseurDonnees);

                #endregion

                #region Écriture registre SU-CLI
                EcritureRegistreSUCLI(mvtComptaDetailRenvoye, produitUtilise, mvtComptaRenvoye);
                #endregion

                #region Capsule
                // A row with a capsule first gets capsule colour, type and taxable category on its
                // own line, when its product is under CRD with suspended duty. A separate capsule
                // line may then be appended to the movement.
                if (!detail.CapsuleId.IsNullOrEmpty())
                {
                    PreciserInfosCapsuleMvtComptaMat(mvtComptaDetailRenvoye, detail, fournisseurDonnees);
                    // For an Envoi the capsule line takes its quantity from this row's
                    // QuantiteCRD.
                    CapsuleVersMvtComptaMatTransformation(travailAFaconATransformer, detail, travailAFaconATransformer.TypeMvt, fournisseurDonnees, mvtComptaRenvoye);
                }
                #endregion
                // Container info is set last, after the register copies have been added. It is
                // built from the row's container ids and the provider's container codes.
                mvtComptaDetailRenvoye.InfoContenants = MvtComptaMatRules.DonnerInfoContenants(detail.ProduitDetail.ListeContenantId, fournisseurDonnees.ListeCodeContenant);
            }

            // Observations are copied only when the warehouse has parameters and
            // TravailAFaconRules requires a DRM observation for this prestation and the
            // reserve-wine flag gathered over all rows.
            if (paramEntrFisc != null && TravailAFaconRules.EstObservationDRMDematObligatoire(travailAFaconATransformer.Prestation, estVinDeReserve))
            {
                mvtComptaRenvoye.ObservationsDRMDemat = travailAFaconATransformer.ObservationsDRMDemat;
            }

            /* Contrôles métier */
            MvtComptaMatRules.Controler(mvtComptaRenvoye, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, paramEntrFisc, businessResult);

            // The movement is returned whether or not the checks passed. Callers must inspect the
            // out businessResult to know whether it is valid.
            return mvtComptaRenvoye;
        }

        #region Méthodes privées

        /// <summary>
        /// Renseigner les champs spécifiques pour comptibilité matière sur le mvtComptaMatDetail depuis la capsule
        /// </summary>
        /// <param name="mvtComptaMatDetail">Mouvement comptabilité matiere détail à renseigner</param>
        /// <param name="travailAFAconDetail">Travail à façon détail depuis lequel il faut lire les informations</param>
        /// <param name="fournisseurDonnees">Fournisseur de données pour avoir la capsule et vérifier une condition</param>
        private static void PreciserInfosCapsuleMvtComptaMat(MvtComptaMatDetail mvtComptaMatDetail, TravailAFaconDetail travailAFAconDetail, FournisseurTravailAFaconMvtComptaMat fournisseurDonnees)
        {
            // Only rows whose fiscal state is SousCRD (ordinal, case-sensitive comparison) and
            // whose accounting line is in suspended duty get the capsule fields. The line's
            // DetentionDroitId must already be set, which the caller ensures by calling this after
            // its optional section.
            if (string.Equals(travailAFAconDetail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD) && string.Equals(mvtComptaMatDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                Capsule capsuleUsagee = fournisseurDonnees.CapsuleUtilise(travailAFAconDetail.CapsuleId.Value);
                mvtComptaMatDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleUsagee.CouleurCapsuleId);
                mvtComptaMatDetail.CouleurCapsuleId = capsuleUsagee.CouleurCapsuleId;
                mvtComptaMatDetail.TypeCapsuleId = EnumHelper.GetDataValue(capsuleUsagee.TypeDeCapsule);
            }
        }

        /// <summary>
        /// Transformer la capsule au sein d'un mvtComptaMat
        /// </summary>
        private static void CapsuleVersMvtComptaMatTransformation(TravailAFacon travailAFaconATransformer, TravailAFaconDetail travailAFaconDetail,
            StockCst.TravailAFaconTypeMvtEnum typeMvtEnum, FournisseurAncetreMvtBase fournisseurDonnees, MvtComptaMat mvtComptaMat)
        {
            // The capsule line is built before deciding whether to keep it. The early returns
            // below drop it without adding anything to the movement.
            MvtComptaMatDetail capsuleDetailRenvoye = new MvtComptaMatDetail();
            // The capsule must be found, since TypeDeCapsule, Code and Volume are read without a
            // null check.
            Capsule capsuleUtilisee = fournisseurDonnees.CapsuleUtilise(travailAFaconDetail.CapsuleId);
            capsuleDetailRenvoye.Id = Guid.NewGuid();
            capsuleDetailRenvoye.Dt = travailAFaconATransformer.Dt;
            capsuleDetailRenvoye.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            capsuleDetailRenvoye.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            capsuleDetailRenvoye.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.Normal);
            capsuleDetailRenvoye.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            capsuleDetailRenvoye.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsule);
            capsuleDetailRenvoye.DetentionDroitId = travailAFaconDetail.ProduitDetail.DetentionDroitId;
            // Si le g-Stock vers G-stock et que la prestation est tierce, il y a un double mouvement vers la comptamat il y a un traitement lors du float fixation 
            // décisionnel de mettre que le traitement d'enregistrement de mouvement de capsule d'un envoi se fasse aussi que la prestation soit tiers.
            if (typeMvtEnum == StockCst.TravailAFaconTypeMvtEnum.Retour && string.Equals(travailAFaconATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase)
                && EntrFiscRules.SortieCapsule(capsuleUtilisee.TypeDeCapsule, fournisseurDonnees.EntrepotFiscal) == ParametreCst.ModePaieCapsEnum.PayeAS)
            {
                // A PrestationTiers Retour writes no capsule line when EntrFiscRules.SortieCapsule
                // returns PayeAS for this capsule type and warehouse.
                return;
            }
            // As on the main line, Perse capsules produce no line in this movement.
            if (capsuleUtilisee.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Perse)
            {
                //C'est à part pour la réduction de bouchons
                return;
            }


            // Quantity and sense follow the stock-side capsule rule. Envoi takes QuantiteCRD and
            // Retour the bottle count, with PrestationTiers inverting the sense. The nature uses
            // the same prestation mapping as the main line. Example: a non-tiers Envoi with
            // QuantiteCRD 300 gives a Sortie of 300.
            if (typeMvtEnum == StockCst.TravailAFaconTypeMvtEnum.Envoi)
            {
                capsuleDetailRenvoye.Quantite = travailAFaconDetail.QuantiteCRD.Value;
                if (string.Equals(travailAFaconATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                {
                    capsuleDetailRenvoye.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                }
                else
                {
                    capsuleDetailRenvoye.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                }
                capsuleDetailRenvoye.MvtComptaMatNatureId = RenvoyerNatureMvtComptaMatSelonPrestationEnvoi(travailAFaconATransformer.Prestation);
            }
            else
            {
                capsuleDetailRenvoye.Quantite = (int)travailAFaconDetail.NbBouteilles.Value;
                if (string.Equals(travailAFaconATransformer.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
                {
                    capsuleDetailRenvoye.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                }
                else
                {
                    capsuleDetailRenvoye.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                }
                capsuleDetailRenvoye.MvtComptaMatNatureId = RenvoyerNatureMvtComptaMatSelonPrestationRetour(travailAFaconATransformer.Prestation);
            }
            // The capsule line carries the capsule code as its reference but no ProduitId. Its
            // fiscal state is always Aucun, whatever the row's own state.
            capsuleDetailRenvoye.Reference = capsuleUtilisee.Code;
            capsuleDetailRenvoye.Centilisation = capsuleUtilisee.Volume.Value;
            capsuleDetailRenvoye.CouleurCapsuleId = capsuleUtilisee.CouleurCapsuleId;
            capsuleDetailRenvoye.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleDetailRenvoye.CouleurCapsuleId);
            capsuleDetailRenvoye.TypeCapsuleId = EnumHelper.GetDataValue(capsuleUtilisee.TypeDeCapsule);
            capsuleDetailRenvoye.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsuleUtilisee);

            mvtComptaMat.Details.Add(capsuleDetailRenvoye);
        }

        /// <summary>
        /// Renvoyer la nature selon la prestation envoi
        /// </summary>
        private static string RenvoyerNatureMvtComptaMatSelonPrestationEnvoi(string prestation)
        {
            // Send mapping: Elaboration, Distillation, Embouteillage and PrestationTiers each have
            // their own nature, compared ignoring case. Any other prestation,
            // ReintegrationCooperative included, falls to ExecPrestationTiersEnvoi. A null
            // prestation throws, since Equals is called on it.
            if (prestation.Equals(StockCst.TypePrestation.Elaboration, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TransformationEnvoi);
            }
            if (prestation.Equals(StockCst.TypePrestation.Distillation, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DistillationEnvoi);
            }
            if (prestation.Equals(StockCst.TypePrestation.Embouteillage, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.EmbouteillageEnvoi);
            }
            if (prestation.Equals(StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.PrestationTiersEnvoi);
            }
            return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ExecPrestationTiersEnvoi);
        }

        /// <summary>
        /// Renvoyer la nature selon la prestation retour
        /// </summary>
        private static string RenvoyerNatureMvtComptaMatSelonPrestationRetour(string prestation)
        {
            // The return mapping adds ReintegrationCooperative and falls back to RetourTiers.
            // Example: Distillation gives DistillationRetour. As for sends, a null prestation
            // throws.
            if (prestation.Equals(StockCst.TypePrestation.Elaboration, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TransformationRetour);
            }
            if (prestation.Equals(StockCst.TypePrestation.Distillation, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DistillationRetour);
            }
            if (prestation.Equals(StockCst.TypePrestation.Embouteillage, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.EmbouteillageRetour);
            }
            if (prestation.Equals(StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.PrestationTiersRetour);
            }
            if (prestation.Equals(StockCst.TypePrestation.ReintegrationCooperative, StringComparison.OrdinalIgnoreCase))
            {
                return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReintegrationCooperative);
            }
            return EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.RetourTiers);
        }

        #endregion

        #endregion

        #region Transformations vers les SynchroCuves

        /// <summary>
        /// Donner le lot bouteille depuis le travail à façon
        /// </summary>
        /// <param name="synchroCuveElement">Synchro cuve à laquelle il faut ajouter les lots</param>
        /// <param name="travailAFacon">Travail à façon à transformer</param>
        /// <returns>Lot bouteille renseigné</returns>
        public static LotBouteilles TravailAFaconVersLotBouteille(SynchroCuveElement synchroCuveElement, TravailAFacon travailAFacon)
        {
            NotNull(travailAFacon, nameof(travailAFacon));
            NotNull(synchroCuveElement, nameof(synchroCuveElement));
            // The lot's capacity is the synchronised volume. Company, first-use date and location
            // come from the work-for-hire record.
            var lotBouteillesRenvoye = new LotBouteilles
            {
                Id = Guid.NewGuid(),
                EntrepriseId = travailAFacon.SocieteId,
                DtPremUti = travailAFacon.Dt,
                LieuId = travailAFacon.DepotId,
                Capacite = synchroCuveElement.TravailAFaconSynchro.Volume,
            };

            #region information éventuelles

            if (synchroCuveElement.LotBouteilles.IsNotNullOrEmpty())
            {
                // The lot type, id, code and packaging come from the first bottle lot only.
                lotBouteillesRenvoye.TypeLotBouteilles = synchroCuveElement.LotBouteilles.First().TypeLotBouteilles;
                lotBouteillesRenvoye.LotId = synchroCuveElement.LotBouteilles.First().LotId;
                lotBouteillesRenvoye.Code = synchroCuveElement.LotBouteilles.First().Code;
                lotBouteillesRenvoye.CondiBtId = synchroCuveElement.LotBouteilles.First().CondiBtId;
            }

            // The supplier is only set when PrestataireId passes IsNullOrEmpty; otherwise
            // FournisseurId keeps its initial value.
            if (!travailAFacon.PrestataireId.IsNullOrEmpty())
            {
                lotBouteillesRenvoye.FournisseurId = travailAFacon.PrestataireId;
            }

            #endregion

            return lotBouteillesRenvoye;
        }

        /// <summary>
        /// Donner l'intervention depuis la synchroCuve du travail à façon
        /// </summary>
        /// <param name="contenuId">Id du contenu pour lequel l'intervention est envoyée</param>
        /// <param name="synchroCuveElement">Synchro cuve dont l'intervention provient du travail à façon</param>
        /// <param name="volume">Volume de l'entrée en stock, depuis le travail à façonl</param>
        /// <returns>L'intervention correspondant au travail à façon</returns>
        public static Intervention TravailAFaconVersIntervention(Guid contenuId, SynchroCuveElement synchroCuveElement, decimal? volume)
        {
            // Only synchroCuveElement is checked, but its TravailAFaconSynchro must be set as
            // well. The intervention has the EntreeStock movement type, and its entry is built by
            // TravailAFaconVersEntreeStock.
            NotNull(synchroCuveElement, nameof(synchroCuveElement));
            return new Intervention
            {
                Id = Guid.NewGuid(),
                Dt = synchroCuveElement.TravailAFaconSynchro.DateTravailAFacon,
                EntrepriseId = synchroCuveElement.TravailAFaconSynchro.SocieteId,
                LieuId = synchroCuveElement.TravailAFaconSynchro.DepotId,
                TypeMvtId = CuverieCst.TypeMvt.EntreeStock,
                Observations = synchroCuveElement.TravailAFaconSynchro.Commentaire,
                EntreeStock = TravailAFaconVersEntreeStock(contenuId, synchroCuveElement, volume)
            };
        }

        /// <summary>
        /// Transformer le travail à façon en entrée de stock pour synchroCuve
        /// </summary>
        /// <param name="contenuId">Id du contenu pour lequel l'intervention est envoyée</param>
        /// <param name="synchroCuveElement">SynchroCuve à alimenter</param>
        /// <param name="volume">Volume provenant du travail à façon</param>
        private static EntreeStock TravailAFaconVersEntreeStock(Guid contenuId, SynchroCuveElement synchroCuveElement, decimal? volume)
        {
            // The entry is linked back to the stock detail through MvtStockDetailId and holds a
            // single destination, targeting the content contenuId.
            EntreeStock unEntreeStock = new EntreeStock
            {
                Id = Guid.NewGuid(),
                MvtStockDetailId = synchroCuveElement.TravailAFaconSynchro.MvtStockDetailId,
            };
            // The destination is a new lot entry with a zero quantity gap.
            MvtDetail destination = new MvtDetail
            {
                Id = Guid.NewGuid(),
                ContenuAvantMvtId = contenuId,
                TypeMvtDetail = TypeMvtDetailEnum.EntreeLotNouveau,
                Ecart = new Ecart { Quantite = 0m },
            };

            // An explicit volume wins over the synchronised one. Example: volume 150 gives
            // Quantite 150 even when TravailAFaconSynchro.Volume is 200; a null volume gives 200.
            if (!volume.HasValue)
                destination.Quantite = synchroCuveElement.TravailAFaconSynchro.Volume;
            else
                destination.Quantite = volume.Value;

            // LotBouteilles must not be null, since Any is called on it. The bottle count comes
            // from the first lot's quantity, converted with Convert.ToInt32.
            if (synchroCuveElement.LotBouteilles.Any())
                destination.NbBouteilles = Convert.ToInt32(synchroCuveElement.LotBouteilles.First().Quantite);

            unEntreeStock.Destinations.Add(destination);
            return unEntreeStock;
        }

        /// <summary>
        /// Valoriser les informations complémentaires de la destination du mvt de Cuve
        /// </summary>
        public static InfosIntervDetail ValoriserInfosIntervDetailDestination(MvtDetail destination, SynchroCuveElement synchroCuveElement, Guid? produitId)
        {
            // The info is always tagged as MillesimeId and tied to the destination's Id. Millésime
            // and product are only filled when they pass IsNullOrEmpty; otherwise they keep their
            // defaults.
            NotNull(destination, nameof(destination));
            NotNull(synchroCuveElement, nameof(synchroCuveElement));
            InfosIntervDetail infosIntervDetailARenvoyer = new InfosIntervDetail
            {
                InfoIntervDetail = IntervDetailIdEnum.MillesimeId,
                IntervDetailId = destination.Id,
            };
            if (!synchroCuveElement.TravailAFaconSynchro.MillesimeId.IsNullOrEmpty())
            {
                infosIntervDetailARenvoyer.MillesimeId = synchroCuveElement.TravailAFaconSynchro.MillesimeId;
            }

            if (!produitId.IsNullOrEmpty())
            {
                infosIntervDetailARenvoyer.ProduitId = produitId;
            }
            return infosIntervDetailARenvoyer;
        }
        #endregion
    }
}
