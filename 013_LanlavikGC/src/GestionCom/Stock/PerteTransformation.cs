/*
 * Turns a stock loss (Perte) into a stock movement (MvtStock) and into a material-accounting
 * movement (MvtComptaMat), and builds Perte records from bottling batches and disgorgements. The
 * stock path makes one outgoing detail per loss detail, plus an incoming lees detail for lees-type
 * losses, sets a synchronisation state when the supplier's parameters ask for one, then validates
 * through MvtStockRules. The accounting path decides for each detail whether it goes to the
 * entries/exits register, to the Spanish registers, or both. It builds each register line through
 * CreerMvtComptaMatDetailPerte, which converts between volume and quantity and derives a
 * commercialisation type, then validates the whole movement through MvtComptaMatRules. Product,
 * packaging, lot and warehouse lookups all go through the supplier object passed in, and errors
 * are merged into BusinessResult objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Transforme les entites Perte.
    /// </summary>
    public class PerteTransformation : MvtMetierTransformationBase
    {
        #region Mvt Stock
        /// <summary>
        /// Transformer une perte en MvtStock.
        /// </summary>
        /// <param name="mvtStockARenvoyer">MvtStock</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer,
                                        Guid mvtComptaMatId,
                                        Perte entiteATransformer,
                                        FournisseurPerteMvtComptaMat fournisseurDonnees,
                                        bool estASynchroniser,
                                        BusinessResult businessResult)
        {
            // Builds the stock movement for a loss. The header and every detail share the loss's
            // date, company and depot, and the accounting movement id passed in is stored on the
            // header. Any Guid is accepted for mvtComptaMatId, but the loss and the supplier must
            // not be null.
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            mvtStockARenvoyer = new MvtStock();
            // Copies the fields common to business movements from the loss through the base-class
            // overload. The nature is assigned after this call, so it replaces any value the
            // helper may have put there.
            VersMvtStock(mvtStockARenvoyer, entiteATransformer);
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.Perte;
            // Ties this stock movement to the accounting movement built for the same loss, so the
            // two can be matched and offset against each other.
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId; //BUG19264 - correctif pour opérer compensation avec MvtComptaMat
            // Each loss detail yields one outgoing stock detail. For a lees-type loss it also
            // yields an incoming lees detail, so a lees loss with 3 lines gives 6 stock details.
            foreach (PerteDetail perteDetail in entiteATransformer.Details)
            {
                // Outgoing (Sortie) line whose product identity, location, lot, vintage and fiscal
                // state come from the loss detail. Centilisation, Quantite, the synchronisation
                // state and the containers are filled in below.
                MvtStockDetail mvtStockDetail = new MvtStockDetail
                {
                    DepotId = entiteATransformer.DepotId,
                    SocieteId = entiteATransformer.SocieteId,
                    EmplacementId = perteDetail.EmpltId,
                    Dt = entiteATransformer.Dt,
                    MvtStockSensId = StockCst.MvtStockSensCode.Sortie,
                    ProduitId = perteDetail.ProduitDetail.Id,
                    CondiId = perteDetail.ProduitDetail.CondiId,
                    CuveeId = perteDetail.ProduitDetail.CuveeId,
                    DetentionDroitId = perteDetail.ProduitDetail.DetentionDroitId,
                    Volume = perteDetail.Volume,
                    MillesimeId = perteDetail.ProduitDetail.MillesimeId,
                    UniteStockId = perteDetail.ProduitDetail.UniteStockId,
                    LotId = perteDetail.ProduitDetail.LotId,
                    EtatFiscalLogeId = perteDetail.ProduitDetail.EtatFiscalId,
                    Degre = perteDetail.ProduitDetail.Degre
                };

                // Packaging lookup by the detail's CondiId. When nothing is found, Centilisation
                // keeps the value the new detail started with, and the division branch below is
                // then skipped if that value is 0.
                Conditionnement conditionnement = fournisseurDonnees.CondiUtilise(perteDetail.ProduitDetail.CondiId);
                if (conditionnement != null)
                {
                    mvtStockDetail.Centilisation = conditionnement.Volume;
                }

                //si la synchronisation des pertes est paramétrée
                if (fournisseurDonnees.ParamSynchro != null && fournisseurDonnees.ParamSynchro.PerteASynchroniser)
                {
                    mvtStockDetail.EtatSynchroId = DeterminerEtatSynchroId(perteDetail, entiteATransformer, conditionnement, estASynchroniser, fournisseurDonnees);
                }
                //BUG15304
                if (perteDetail.NbBouteilles != 0)
                {
                    mvtStockDetail.Quantite = Convert.ToDouble(perteDetail.NbBouteilles, CultureInfo.InvariantCulture);
                }
                else
                    if (mvtStockDetail.Centilisation != 0)
                {
                    mvtStockDetail.Quantite = Convert.ToDouble((perteDetail.Volume / mvtStockDetail.Centilisation), CultureInfo.InvariantCulture);
                }
                //FIN BUG15304
                if (perteDetail.ProduitDetail.ListeContenantId.Count > 0)
                {
                    foreach (Guid id in perteDetail.ProduitDetail.ListeContenantId)
                    {
                        mvtStockDetail.ListeContenantId.Add(id);
                    }
                }
                // The outgoing line is added before any lees line, so within MvtStockDetail each
                // loss detail's Sortie comes just ahead of its matching Entree.
                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
                if (entiteATransformer.TypePerte == StockCst.TypePerteEnum.LiesTranches)
                {
                    // BUG 20941 : Dans le cas d'une perte de type "Lies", nous générons 2 mouvements :
                    // Un mouvement de Sortie de stock en produit + un mouvement d'Entrée de stock en lies.
                    // Ce mouvement prendra le produit de type "Lies" (et non pas le produit du Detail de Perte).

                    // Récupration du produit "Lies"
                    Produit produit = fournisseurDonnees.ProduitParCode(ProduitCst.CodeProduitCst.LIES);


                    // Récupération du conditionnement 'en vrac'
                    Conditionnement condiVrac = fournisseurDonnees.CondiVrac();

                    // The lees line copies neither the location, lot nor vintage of the loss
                    // detail. When no lees product is found by code, ProduitId and UniteStockId
                    // stay unset, yet the line is still added to the movement.
                    MvtStockDetail mvtStockDetailLies = new MvtStockDetail();
                    if (produit != null)
                    {
                        mvtStockDetailLies.ProduitId = produit.Id;
                        mvtStockDetailLies.UniteStockId = produit.UniteStockId;
                    }

                    mvtStockDetailLies.Dt = entiteATransformer.Dt;
                    mvtStockDetailLies.SocieteId = entiteATransformer.SocieteId;
                    mvtStockDetailLies.DepotId = entiteATransformer.DepotId;

                    // Fixed duty-suspended and no-fiscal-state codes are used here instead of the
                    // loss detail's values. CondiId falls back to Guid.Empty when the supplier has
                    // no bulk packaging.
                    mvtStockDetailLies.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    mvtStockDetailLies.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    mvtStockDetailLies.CondiId = condiVrac != null ? condiVrac.Id : Guid.Empty;

                    // With a centilisation of 1, quantity equals volume: a lost volume of 40 gives
                    // Volume 40 and Quantite 40.0 on the incoming lees line.
                    mvtStockDetailLies.Centilisation = (decimal)1;
                    mvtStockDetailLies.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                    mvtStockDetailLies.Volume = perteDetail.Volume;
                    mvtStockDetailLies.Quantite = Convert.ToDouble(perteDetail.Volume);

                    mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailLies);

                }
            }

            // Validation runs once, after every detail has been added. Its findings go into
            // businessResult, and the out parameter was already assigned above.
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }
        /// <summary>
        /// Détermine l'état de synchronisation pour un MvtStockDetail, pour une perte, à venir.
        /// Se base sur l'entite de perte et le detail perte pour bien deduire cet état
        /// </summary>
        /// <param name="det">PerteDetail : le detail de perte contenant l'info du produit utilisé</param>
        /// <param name="entiteATransformer">Perte : c'est l'entite pour savoir si c'est du lies ou autre perte. </param>
        /// <param name="condi">Conditionnement : Unitaire check si il est loge à false</param>                                
        /// <param name="estASynchroniser">A true c'est qu'il y a une affectation d'un entrepot fiscal, mais il faut bien le stock est géré </param>
        /// <param name="fournisseurDonnees">Fournisseur de données </param>
        /// <returns>Retourne le code correspondant à l'état dans le lequel se trouvera le MvtStockDetail</returns>
        private static string DeterminerEtatSynchroId(PerteDetail det,
                                                        Perte entiteATransformer,
                                                        Conditionnement condi,
                                                        bool estASynchroniser,
                                                        FournisseurPerteMvtComptaMat fournisseurDonnees)
        {
            // Returns one of three state codes. Without a fiscal warehouse, without packaging, or
            // when estASynchroniser is false, the result is NSync. Otherwise it starts at ASync
            // for lees losses or non-lodged packaging and at Sync for lodged packaging, then may
            // be lowered to NSync by the lot check below. Every branch assigns a value, so the
            // initial string is never returned.
            string resultat = string.Empty;
            if (fournisseurDonnees.EntrepotFiscal != null && condi != null && estASynchroniser)
            {
                if (entiteATransformer.TypePerte == StockCst.TypePerteEnum.LiesTranches)
                {
                    resultat = StockCst.EtatSynchroMvtStock.ASync;
                }
                else if (!condi.Loge)
                {
                    resultat = StockCst.EtatSynchroMvtStock.ASync;
                }
                else
                {
                    resultat = StockCst.EtatSynchroMvtStock.Sync;
                }

                // The lot check runs only when the product is found. An unknown product keeps the
                // ASync or Sync value chosen above.
                Produit produitUtilise = fournisseurDonnees.ProduitUtilise(det.ProduitDetail.Id);
                if (produitUtilise != null)
                {
                    FamArt familleArticleUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
                    //Vu qu'on ne traite pas(en transaction) les produit de type vin bulk, mais au moment du stockage, il faut voir ces produits pour le SSTI
                    bool estProduitContexteChampagne = string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);
                    // NSync applies only to lodged packaging. Example: lodged packaging and a
                    // non-bulk product with IndicationLot false gives Sync and then NSync. A bulk
                    // product whose family is not found keeps Sync. A non-lodged loss keeps ASync.
                    if (condi.Loge && ((!estProduitContexteChampagne && !produitUtilise.IndicationLot) ||
                                            estProduitContexteChampagne && familleArticleUtilise != null && !familleArticleUtilise.LotObligatoireTireBouche)) //#20335 Pas de calcul d'état de synchro pour les produits sans lots.
                    {
                        resultat = StockCst.EtatSynchroMvtStock.NSync;
                    }
                }

            }
            else //#20303
            {
                resultat = StockCst.EtatSynchroMvtStock.NSync;
            }

            return resultat;
        }

        #endregion

        #region MvtComptaMat
        /// <summary>
        /// Détermine si le mouvement de perte est à dupliquer sur le registre de ES.
        /// </summary>
        /// <param name="perte">Perte.</param>
        /// <param name="fournisseur">Le fournisseur</param>
        /// <param name="produitUtilise">Les produits.</param>
        /// <param name="famArtUtilise">Le FamArt utilisé</param>
        /// <returns>true si la denree est dupliquée sur ce registre</returns>
        private static bool EstMvtRegistreES(Perte perte,
                                             FournisseurAncetreMvtBase fournisseur,
                                             Produit produitUtilise,
                                             FamArt famArtUtilise)
        {
            // True as soon as one condition holds: a lees or VCI-missing loss, the warehouse
            // setting that records no losses inside it, a VCI family, bottle breakage under the
            // setting that excludes RSC, or a beer-type loss whose derived product matches BVD
            // (case-insensitive). Because of short-circuiting, the family is only read when the
            // first three conditions are false, and the setting may be fetched twice.
            return perte.TypePerte == StockCst.TypePerteEnum.LiesTranches //US 2024
                || perte.TypePerte == StockCst.TypePerteEnum.VCIManquant //US 2996
                || EntrFiscRules.InscriptionPertesComptaMat(fournisseur.EntrepotFiscal, fournisseur.ParamRegion) == ParametreCst.InscrPertesComptaMatEnum.AucuneDansEntpotFisc
                || famArtUtilise.EstFamilleVCI
                || (perte.TypePerte == StockCst.TypePerteEnum.CasseBouteilles && EntrFiscRules.InscriptionPertesComptaMat(fournisseur.EntrepotFiscal, fournisseur.ParamRegion) == ParametreCst.InscrPertesComptaMatEnum.DansEntrepotFiscalSaufRSC) //Inscription des ré-emplis en RSC
                || (perte.TypePerte == StockCst.TypePerteEnum.BiereVDI //US2932
                    && produitUtilise != null && string.Equals(ProduitCst.IdentifiantProduitDeriveCst.BVD, produitUtilise.ProduitDeriveId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Détermine si le mouvement de perte est à dupliquer sur les registres espagnols.
        /// </summary>
        /// <param name="fournisseur">Le fournisseur</param>
        /// <returns>true si l'entrepôt fiscal est situé en Espagne</returns>
        private static bool EstMvtRegistreEsp(FournisseurAncetreMvtBase fournisseur)
        {
            // Compares the warehouse's postal country with the ISO-2 entry of the Spain table. A
            // null warehouse gives false. The loss plays no part, so the answer is the same for
            // every detail.
            return fournisseur.EntrepotFiscal != null
                    && fournisseur.EntrepotFiscal.AdressePostale.Pays == Common.CommonCst.Pays.Pays_Espagne[Common.CommonCst.Pays.Code_Iso2];
        }

        /// <summary>
        /// Créer le mvtcomptamatdetail de entrée lies pour un lien avec le detailperte.
        /// </summary>
        /// <param name="perteATransformer">Perte.</param>
        /// <param name="perteDetail">PerteDetail.</param>
        /// <param name="mvtComptaMat">MvtComptaMat</param>
        /// <param name="idParent">Guid.</param>
        /// <param name="fournisseurPerteMvtComptaMat">Fournisseur.</param>
        /// <returns>BusinessResult.</returns>
        private static BusinessResult AjouterMvtDetailEntreeLies(Perte perteATransformer,
                                                                PerteDetail perteDetail,
                                                                MvtComptaMat mvtComptaMat,
                                                                Guid idParent,
                                                                FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat)
        {
            // Adds an incoming lees line on the entries/exits register and links it through
            // ParentMvtComptaMatDetailId to the outgoing line idParent. Only conversion errors are
            // reported, in a result of its own that the caller merges.
            BusinessResult erreurs = new BusinessResult();

            // The product, family and wine category found here are used directly, and the
            // packaging only when the volume is zero. Only the lot and the bottle packaging may be
            // absent.
            Produit produitUtilise = fournisseurPerteMvtComptaMat.ProduitUtilise(perteDetail.ProduitDetail.Id);
            FamArt famArtUtilise = fournisseurPerteMvtComptaMat.FamArtUtilise(produitUtilise.FamPdtId);
            ComptaMat.Parametre.VinAlc vinAlcUtilise = fournisseurPerteMvtComptaMat.VinAlcUtilise(famArtUtilise.VinAlcId);
            Conditionnement condiUtilise = fournisseurPerteMvtComptaMat.CondiUtilise(perteDetail.ProduitDetail.CondiId);
            Lot lotUtilise = fournisseurPerteMvtComptaMat.LotUtilise(perteDetail.ProduitDetail.LotId);

            MvtComptaMatDetail mvtComptaMatDetailEntreeLies = new MvtComptaMatDetail();
            // The line joins mvtComptaMat.Details before any field is set, so it stays in the
            // movement even if the conversion below reports an error.
            mvtComptaMat.Details.Add(mvtComptaMatDetailEntreeLies);

            mvtComptaMatDetailEntreeLies.Id = Guid.NewGuid();
            mvtComptaMatDetailEntreeLies.ParentMvtComptaMatDetailId = idParent;
            mvtComptaMatDetailEntreeLies.EntrFiscId = fournisseurPerteMvtComptaMat.EntrepotFiscal.Id;
            mvtComptaMatDetailEntreeLies.CampagneId = fournisseurPerteMvtComptaMat.CampagneCorrespondante.Id;
            mvtComptaMatDetailEntreeLies.Dt = perteATransformer.Dt;
            mvtComptaMatDetailEntreeLies.RegistreId = ParametreCst.Registre.EntreesSorties.GetDataValue();
            mvtComptaMatDetailEntreeLies.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatDetailEntreeLies.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtComptaMatDetailEntreeLies.TypeMvtId = ParametreCst.MvtComptaMatType.Regulier.GetDataValue();
            mvtComptaMatDetailEntreeLies.ProduitDeriveId = ParametreCst.ProduitDerive.BDL.GetDataValue();
            // Nature, derived product and wine category are fixed whatever the loss type.
            // Reference takes the source product's code, and no ProduitId is set on this line.
            mvtComptaMatDetailEntreeLies.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.StockFinMois.GetDataValue();
            mvtComptaMatDetailEntreeLies.VinAlcId = vinAlcUtilise.Id;
            mvtComptaMatDetailEntreeLies.Reference = produitUtilise.Code;

            Emballage emblBouteille = fournisseurPerteMvtComptaMat.EmballageUtilise(produitUtilise.EmballageId);

            // A centilisation of 1 makes quantity mirror volume.
            mvtComptaMatDetailEntreeLies.Centilisation = (decimal)1;
            // A non-zero volume is used directly. Otherwise the bottle count is converted to
            // volume from the packaging volume and code, plus the bottle packaging's per-case
            // count and code (0 and null when that packaging is missing). Quantite then copies the
            // result.
            if (perteDetail.Volume != 0)
            {
                mvtComptaMatDetailEntreeLies.Volume = perteDetail.Volume;
                mvtComptaMatDetailEntreeLies.Quantite = Convert.ToDouble(perteDetail.Volume);
            }
            else
            {
                BusinessResult convResult;
                mvtComptaMatDetailEntreeLies.Volume = StockRules.ConvQtStockVersVolume(Convert.ToDouble(perteDetail.NbBouteilles, CultureInfo.InvariantCulture),
                    perteDetail.ProduitDetail.UniteStockId, condiUtilise.Volume, condiUtilise.Code, emblBouteille != null ? emblBouteille.QtColis : 0, emblBouteille != null ? emblBouteille.Code : null, out convResult);
                // A conversion error is merged, but the line keeps whatever volume the conversion
                // returned and processing goes on.
                erreurs.Merge(convResult);
                mvtComptaMatDetailEntreeLies.Quantite = Convert.ToDouble(mvtComptaMatDetailEntreeLies.Volume);
            }

            mvtComptaMatDetailEntreeLies.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

            // Degree is set only when the loss detail has one. The lot number is set only when the
            // lot lookup found something.
            if (perteDetail.ProduitDetail.Degre.HasValue)
            {
                mvtComptaMatDetailEntreeLies.Degre = perteDetail.ProduitDetail.Degre.Value;
            }

            mvtComptaMatDetailEntreeLies.MillesimeId = perteDetail.ProduitDetail.MillesimeId;
            mvtComptaMatDetailEntreeLies.TypeContenantId = ParametreCst.TypeContenant.Vrac.GetDataValue();
            if (lotUtilise != null)
            {
                mvtComptaMatDetailEntreeLies.NrLot = lotUtilise.NrLot;
            }

            return erreurs;
        }

        /// <summary>
        /// Transformer une perte de stock en MvtComptaMat.
        /// </summary>
        /// <param name="perteATransformer">Perte.</param>
        /// <param name="fournisseurPerteMvtComptaMat">Fournisseur.</param>
        /// <returns>MvtComptaMat</returns>
        public static MvtComptaMat VersMvtComptaMat(Perte perteATransformer,
                                                    FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat,
                                                    out BusinessResult gestionErreurs)
        {
            // Builds the accounting movement for a loss. The header takes date, comment and DRM
            // observations from the loss and the piece reference from the supplier. Each loss
            // detail can add no lines, one or more entries/exits lines (plus a lees entry), and
            // two Spanish-register lines. Errors collect in gestionErreurs, and the movement is
            // returned whatever they contain.
            Requires.NotNull(perteATransformer, "perteATransformer");
            Requires.NotNull(fournisseurPerteMvtComptaMat, "fournisseurPerteMvtComptaMat");
            gestionErreurs = new BusinessResult();

            MvtComptaMat mvtComptaMat = new MvtComptaMat();
            mvtComptaMat.Id = Guid.NewGuid();
            mvtComptaMat.DtReference = perteATransformer.Dt;
            mvtComptaMat.Observations = perteATransformer.Commentaire;
            // US 8452
            mvtComptaMat.PieceReference = fournisseurPerteMvtComptaMat.PieceReference;
            mvtComptaMat.ObservationsDRMDemat = perteATransformer.ObservationsDRMDemat;

            foreach (PerteDetail perteDetail in perteATransformer.Details)
            {
                // The product and its family are used directly below, so the supplier is expected
                // to know every product in the loss.
                Produit produitUtilise = fournisseurPerteMvtComptaMat.ProduitUtilise(perteDetail.ProduitDetail.Id);
                FamArt famArtUtilise = fournisseurPerteMvtComptaMat.FamArtUtilise(produitUtilise.FamPdtId);
                bool estMvtRegistreES = EstMvtRegistreES(perteATransformer, fournisseurPerteMvtComptaMat, produitUtilise, famArtUtilise);
                // This check does not depend on the detail and gives the same answer on every
                // pass.
                bool estMvtRegistreESP = EstMvtRegistreEsp(fournisseurPerteMvtComptaMat);

                ComptaMat.Parametre.VinAlc vinAlcUtilise = fournisseurPerteMvtComptaMat.VinAlcUtilise(famArtUtilise.VinAlcId);
                Conditionnement condiUtilise = fournisseurPerteMvtComptaMat.CondiUtilise(perteDetail.ProduitDetail.CondiId);
                Lot lotUtilise = fournisseurPerteMvtComptaMat.LotUtilise(perteDetail.ProduitDetail.LotId);

                // On the entries/exits register, derived products (type matched
                // case-insensitively) go through the base-class generator. That generator gets an
                // outgoing sense, the derived-product loss nature and both the entries/exits and
                // tasting registers. Any other product gets a single outgoing line through
                // CreerMvtComptaMatDetailPerte.
                if (estMvtRegistreES)
                {
                    // Création du mouvement de stock sur le produit dérivé BDL
                    if (string.Equals(ProduitCst.TypeProduit.PRODUIT_DERIVE, produitUtilise.TypeProduitId, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtComptaMat.Details.AddRange(GenererListeMvtComptaMatDetailProduitDerive(perteATransformer,
                            produitUtilise,
                            lotUtilise,
                            ParametreCst.MvtComptaMatSens.Sortie,
                            ParametreCst.MvtComptaMatNature.PerteBDL,
                            new List<ParametreCst.Registre>()
                            {
                                    ParametreCst.Registre.EntreesSorties,
                                    ParametreCst.Registre.Degustation
                            },
                            perteDetail.Volume,
                            perteDetail.ProduitDetail.ListeContenantId,
                            fournisseurPerteMvtComptaMat));

                    }
                    else
                    {
                        // Ajout du mouvement de stock sur le registre d'entrée/sortie
                        BusinessResult<Guid?> resMvt = CreerMvtComptaMatDetailPerte(mvtComptaMat, perteATransformer, perteDetail,
                            produitUtilise, vinAlcUtilise, condiUtilise, lotUtilise, ParametreCst.Registre.EntreesSorties, fournisseurPerteMvtComptaMat, false);
                        // The merge keeps errors even when the line is already in the movement,
                        // because CreerMvtComptaMatDetailPerte adds its line before filling it.
                        gestionErreurs.Merge(resMvt);

                        // The lees entry is added only when this line succeeded and returned its
                        // id. A failed line for a lees loss therefore gets no matching entry.
                        if (resMvt.IsSuccess)
                        {
                            if (resMvt.Value.HasValue && perteATransformer.TypePerte == StockCst.TypePerteEnum.LiesTranches)
                            {
                                gestionErreurs.Merge(AjouterMvtDetailEntreeLies(perteATransformer, perteDetail, mvtComptaMat,
                                    resMvt.Value.Value, fournisseurPerteMvtComptaMat));
                            }

                        }
                    }
                }

                // Spanish registers get a transfers line, then a bottling line for lodged
                // packaging or a preparation line for non-lodged packaging, all built with
                // estRegistreEsp true. The ids returned are not used, and the packaging must be
                // found because Loge is read directly.
                if (estMvtRegistreESP)
                {
                    // Ajout du mouvement de stock sur le registre de transferts
                    gestionErreurs.Merge(CreerMvtComptaMatDetailPerte(mvtComptaMat, perteATransformer, perteDetail,
                    produitUtilise, vinAlcUtilise, condiUtilise, lotUtilise, ParametreCst.Registre.Transferts, fournisseurPerteMvtComptaMat, true));

                    // Ajout du mouvement de stock sur le registre de mise en boutiele (logé) ou preparation des mises(non logé)
                    if (condiUtilise.Loge)
                    {
                        gestionErreurs.Merge(CreerMvtComptaMatDetailPerte(mvtComptaMat, perteATransformer, perteDetail,
                        produitUtilise, vinAlcUtilise, condiUtilise, lotUtilise, ParametreCst.Registre.MiseEnBouteille, fournisseurPerteMvtComptaMat, true));
                    }
                    else
                    {
                        gestionErreurs.Merge(CreerMvtComptaMatDetailPerte(mvtComptaMat, perteATransformer, perteDetail,
                        produitUtilise, vinAlcUtilise, condiUtilise, lotUtilise, ParametreCst.Registre.PreparationDesMises, fournisseurPerteMvtComptaMat, true));
                    }
                }
            }

            // Validation runs once over the finished movement with the supplier's campaign,
            // dictionaries, fiscal warehouse and that warehouse's parameters. It adds its findings
            // to gestionErreurs, and EntrepotFiscal.Id is read here for the parameter lookup.
            MvtComptaMatRules.Controler(mvtComptaMat, fournisseurPerteMvtComptaMat.CampagneCorrespondante,
                                                    fournisseurPerteMvtComptaMat.DicoVinAlc,
                                                    fournisseurPerteMvtComptaMat.ListeLibelleFiscal,
                                                    fournisseurPerteMvtComptaMat.DictionnaireMoisClotureDematDRM,
                                                    fournisseurPerteMvtComptaMat.EstConcerneRegistreDeCave,
                                                    fournisseurPerteMvtComptaMat.DicoStatutDeclarant,
                                                    fournisseurPerteMvtComptaMat.EntrepotFiscal,
                                                    fournisseurPerteMvtComptaMat.GetParamEntrFisc(fournisseurPerteMvtComptaMat.EntrepotFiscal.Id),
                                                    gestionErreurs);
            return mvtComptaMat;
        }

        /// <summary>
        /// Renvoyer l'id de la guid uniquement s'il n'est pas vide (plus optimisé que d'appeler "Lanlavik.GuidHelper.IsNullOrEmpty(id) ? (Guid?)null : id")
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static Guid? RenvoyerGuidSiNonNull(Guid? id)
        {
            // Turns an id the helper reports as null or empty into null and passes any other id
            // through unchanged.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(id))
            {
                return id.Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Donne le type de mouvement de commercialisation pour la compta matière en fonction de la date de perte, des données du produit, de vinal, du conditionnement et du lot.
        /// </summary>
        /// <param name="dtPerte">La date de la perte</param>
        /// <param name="produitUtilise">Le produit utilisé</param>
        /// <param name="vinAlcUtilise">Le vinal utilisé</param>
        /// <param name="condiUtilise">Le conditionnement utilisé</param>
        /// <param name="lotUtilise">Le lot utilisé</param>
        /// <param name="fournisseurPerteMvtComptaMat">Le fournisseur de données</param>
        /// <returns>Le résultat avec la valeur</returns>
        private static BusinessResult<TypeCommercialisationEnum> DonnerTypeCommercialisationComptaMat(DateTime dtPerte,
                                                                                        Produit produitUtilise,
                                                                                        ComptaMat.Parametre.VinAlc vinAlcUtilise,
                                                                                        Conditionnement condiUtilise,
                                                                                        Lot lotUtilise,
                                                                                        FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat)
        {
            // First asks ProduitRules whether the product is in the RCA context and returns
            // straight away if that check fails. Only inside that context is a type computed, from
            // the lot's commercialisation type, inscription flag, number, draw date and the loss
            // date. Outside it, Value stays at the enum's default.
            BusinessResult<TypeCommercialisationEnum> result = new BusinessResult<TypeCommercialisationEnum>();

            BusinessResult<bool> estContexteRCA = ProduitRules.EstProduitContexteChampagneRCA(produitUtilise, vinAlcUtilise,
                fournisseurPerteMvtComptaMat.AppellationRCA(vinAlcUtilise.InaoAppelationId), fournisseurPerteMvtComptaMat.EstConcerneRegistreDeCave,
                condiUtilise);
            result.Merge(estContexteRCA);
            if (!result.IsSuccess)
            {
                return result;
            }

            // This branch reads the lot directly, so a product in this context needs a lot that
            // was found.
            if (estContexteRCA.Value)
            {
                // SI on est sur du produit en contexte RCA 
                // on calcul le type de commercialisation en fonction du registre correspondant à celui de transfert

                BusinessResult<TypeCommercialisationEnum> typeCommercialisation = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(
                    LotRules.ConvertirTypeCommercialisationComptaMat(lotUtilise.TypeCommercialisation),
                    lotUtilise.EstInscritComptaMatCommercialisation, lotUtilise.NrLot,
                    lotUtilise.DtTirage, dtPerte);

                result.Merge(typeCommercialisation);
                if (!result.IsSuccess)
                {
                    return result;
                }
                else
                {
                    // The computed type is copied only after the merged result is still a success.
                    result.Value = typeCommercialisation.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Crée un mouvement compta matière en fonction du registre
        /// </summary>
        /// <param name="mvtComptaMat">Mouvement compta matière contenant le mouvement</param>
        /// <param name="perteATransformer">Perte initiale</param>
        /// <param name="produitUtilise">Produit utilisé</param>
        /// <param name="vinAlcUtilise">Vinal utilisé</param>
        /// <param name="perteDetail">Détail de perte</param>
        /// <param name="condiUtilise">Conditionnemen utilisé</param>
        /// <param name="lotUtilise">Lot utilisé</param>
        /// <param name="registre">Registre de mouvement</param>
        /// <param name="fournisseurPerteMvtComptaMat">Fournisseur de données</param>
        /// <param name="estRegistreEsp">Indication si le mouvement est à dupliquer sur le registre d'Espagne</param>
        /// <returns>BusinessResult informant des erreurs ayant eu lieu. S'il n'y a pas d'erreur, l'identifiant du mouvement généré est renseigné dans la valeur renvoyée</returns>
        private static BusinessResult<Guid?> CreerMvtComptaMatDetailPerte(MvtComptaMat mvtComptaMat, Perte perteATransformer, PerteDetail perteDetail,
                                        Produit produitUtilise, ComptaMat.Parametre.VinAlc vinAlcUtilise, Conditionnement condiUtilise, 
                                        Lot lotUtilise, ParametreCst.Registre registre,
                                        FournisseurPerteMvtComptaMat fournisseurPerteMvtComptaMat, bool estRegistreEsp)
        {
            // Builds one outgoing register line. The line joins the movement first, so an early
            // return on error leaves a partly filled line in mvtComptaMat.Details. Value is
            // assigned only at the very end, so the caller sees an id only when every conversion
            // and the commercialisation step succeeded.
            BusinessResult<Guid?> erreurs = new BusinessResult<Guid?>();

            MvtComptaMatDetail mvtComptaMatDetailRegAgriES = new MvtComptaMatDetail();
            mvtComptaMat.Details.Add(mvtComptaMatDetailRegAgriES);

            mvtComptaMatDetailRegAgriES.Id = Guid.NewGuid();
            mvtComptaMatDetailRegAgriES.EntrFiscId = fournisseurPerteMvtComptaMat.EntrepotFiscal.Id;
            mvtComptaMatDetailRegAgriES.CampagneId = fournisseurPerteMvtComptaMat.CampagneCorrespondante.Id;
            mvtComptaMatDetailRegAgriES.Dt = perteATransformer.Dt;
            mvtComptaMatDetailRegAgriES.RegistreId = registre.GetDataValue();
            // Spanish-register lines get fixed duty-suspended and no-fiscal-state codes plus the
            // container codes. Entries/exits lines keep the detention and fiscal state of the loss
            // detail.
            if (estRegistreEsp)
            {
                mvtComptaMatDetailRegAgriES.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                mvtComptaMatDetailRegAgriES.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                RenseignerListeContenant(perteDetail.ProduitDetail.ListeContenantId, mvtComptaMatDetailRegAgriES, fournisseurPerteMvtComptaMat);
            }
            else
            {
                mvtComptaMatDetailRegAgriES.DetentionDroitId = perteDetail.ProduitDetail.DetentionDroitId;
                mvtComptaMatDetailRegAgriES.EtatFiscalLogeId = perteDetail.ProduitDetail.EtatFiscalId;
            }

            mvtComptaMatDetailRegAgriES.TypeMvtId = ParametreCst.MvtComptaMatType.Regulier.GetDataValue();
            //US Renseigner la valeur du champ TypeMvtRegistreId comme CDR pour que les mouvements de disparition par perte
            //soit bien pris dans le champ Autres disparutions par pertes (cases 38) des déclarations DAION.
            mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.AutresSorties;
            // Maps the loss type to a movement nature. A type missing from this switch leaves
            // MvtComptaMatNatureId unset. The VCI-missing case also carries the loss's report
            // number as the annex reference.
            switch (perteATransformer.TypePerte)
            {
                case StockCst.TypePerteEnum.LiesTranches:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.StockFinMois.GetDataValue();
                    break;
                case StockCst.TypePerteEnum.BiereVDI:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.PerteBDL.GetDataValue();
                    break;
                case StockCst.TypePerteEnum.VCIManquant:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.ManquantAnalyse.GetDataValue();
                    mvtComptaMatDetailRegAgriES.ReferencePieceAnnexe = perteATransformer.NrProcesVerbal;
                    break;
                case StockCst.TypePerteEnum.Analyse:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.ManquantBris.GetDataValue();
                    break;
                case StockCst.TypePerteEnum.CasseBouteilles:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.BrisSurStock.GetDataValue();
                    break;
                case StockCst.TypePerteEnum.VentesManquantes:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.BrisDetachage.GetDataValue();
                    break;
                case StockCst.TypePerteEnum.Autre:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.SortieNonCommercialisationBouteille.GetDataValue();
                    break;
                case StockCst.TypePerteEnum.Casse:
                    mvtComptaMatDetailRegAgriES.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.BrisManutention.GetDataValue();
                    break;
            }

            mvtComptaMatDetailRegAgriES.VinAlcId = vinAlcUtilise.Id;
            mvtComptaMatDetailRegAgriES.ProduitId = produitUtilise.Id;
            mvtComptaMatDetailRegAgriES.Reference = produitUtilise.Code;
            // A missing degree becomes the default value of its type.
            mvtComptaMatDetailRegAgriES.Degre = perteDetail.ProduitDetail.Degre.GetValueOrDefault();

            // Centilisation comes from the packaging, so the packaging must have been found for
            // every register.
            mvtComptaMatDetailRegAgriES.Centilisation = condiUtilise.Volume;

            Emballage emblBouteille = fournisseurPerteMvtComptaMat.EmballageUtilise(produitUtilise.EmballageId);
            // With a non-zero volume, the volume is kept and the quantity is derived from it. With
            // a zero volume, the volume is derived from the bottle count and the quantity is left
            // to the step below.
            if (perteDetail.Volume != 0)
            {
                mvtComptaMatDetailRegAgriES.Volume = perteDetail.Volume;

                BusinessResult convResult;
                mvtComptaMatDetailRegAgriES.Quantite = StockRules.ConvVolumeVersQtStock(perteDetail.Volume, perteDetail.ProduitDetail.UniteStockId,
                condiUtilise.Volume, condiUtilise.Code,
                emblBouteille != null ? emblBouteille.QtColis : 0, emblBouteille != null ? emblBouteille.Code : null, out convResult);

                erreurs.Merge(convResult);
            }
            else
            {
                BusinessResult convResult;
                mvtComptaMatDetailRegAgriES.Volume = StockRules.ConvQtStockVersVolume(Convert.ToDouble(perteDetail.NbBouteilles, CultureInfo.CurrentCulture),
                perteDetail.ProduitDetail.UniteStockId,
                condiUtilise.Volume, condiUtilise.Code,
                emblBouteille != null ? emblBouteille.QtColis : 0, emblBouteille != null ? emblBouteille.Code : null, out convResult);
                erreurs.Merge(convResult);
            }

            // Stops on the first conversion error. The line stays in the movement without a sense,
            // nature checks or commercialisation type.
            if (!erreurs.IsSuccess)
            {
                return erreurs;
            }

            //US 3900. Le calcul de Quantité à partir du Volume dépend du registre, car les registres MEB et PREP utilisent des unités différentes.
            //Donc, pour raison de rectification, repasser avec le nouvel Volume dans le calcul de la Quantité.
            if (!string.Equals(perteDetail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite))
            {
                BusinessResult convResult;
                mvtComptaMatDetailRegAgriES.Quantite = StockRules.ConvVolumeVersQtStock(Convert.ToDecimal(mvtComptaMatDetailRegAgriES.Volume, CultureInfo.InvariantCulture), StockCst.UniteStockCode.Quantite,
                                                                  condiUtilise.Volume, condiUtilise.Code,
                                                                  emblBouteille != null ? emblBouteille.QtColis : 0,
                                                                  emblBouteille != null ? emblBouteille.Code : null, out convResult);
                erreurs.Merge(convResult);
                if (!erreurs.IsSuccess)
                {
                    return erreurs;
                }
            }

            // Register lines built here are always outgoing; only the lees line built elsewhere is
            // incoming.
            mvtComptaMatDetailRegAgriES.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

            // An empty vintage id is stored as null rather than Guid.Empty.
            mvtComptaMatDetailRegAgriES.MillesimeId = RenvoyerGuidSiNonNull(perteDetail.ProduitDetail.MillesimeId);
            mvtComptaMatDetailRegAgriES.TypeContenantId = ProduitRules.DonnerTypeContenant(condiUtilise).GetDataValue();
            mvtComptaMatDetailRegAgriES.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiUtilise);
            // The lot number is read whenever the loss detail carries a lot id, so the lot lookup
            // must have found that lot.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(perteDetail.ProduitDetail.LotId))
            {
                mvtComptaMatDetailRegAgriES.NrLot = lotUtilise.NrLot;
            }
            // The commercialisation type is computed last. If it fails, the method returns without
            // an id, and the caller then adds no lees entry.
            BusinessResult<TypeCommercialisationEnum> typeCommercialisation = DonnerTypeCommercialisationComptaMat(perteATransformer.Dt,
                           produitUtilise, vinAlcUtilise, condiUtilise, lotUtilise, fournisseurPerteMvtComptaMat);
            erreurs.Merge(typeCommercialisation);

            if (!erreurs.IsSuccess)
            {
                return erreurs;
            }

            mvtComptaMatDetailRegAgriES.TypeCommercialisation = typeCommercialisation.Value;

            // This id is what VersMvtComptaMat passes as the parent of the lees entry.
            erreurs.Value = mvtComptaMatDetailRegAgriES.Id;
            return erreurs;

        }

        /// <summary>
        /// Méthode visant à renseigner pour chaque Id de contenant, le code correspondant.
        /// Permet de renseigner les codes de contenant rentrés pour le registre ES pour la saisie de perte.
        /// </summary>
        /// <param name="listeContenantId">Liste d'identifiants de contenant.</param>
        /// <param name="mvtComptaMatDetailRegAgriES">Le mouvement à renseigner.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        private static void RenseignerListeContenant(List<Guid> listeContenantId, MvtComptaMatDetail mvtComptaMatDetailRegAgriES,
            FournisseurAncetreMvtBase fournisseurDonnees)
        {
            // Appends container codes to InfoContenants, joined by ";". The separator is added
            // before each id once the text is non-empty, even when that id has no code. With ids
            // A, B and C where only A and C have codes a and c, the text becomes "a;;c".
            foreach (Guid id in listeContenantId)
            {
                if (!string.IsNullOrEmpty(mvtComptaMatDetailRegAgriES.InfoContenants))
                {
                    mvtComptaMatDetailRegAgriES.InfoContenants += ";";
                }

                string code;
                if (fournisseurDonnees.ListeCodeContenant.TryGetValue(id, out code))
                {
                    mvtComptaMatDetailRegAgriES.InfoContenants += code;
                }
            }
        }
        #endregion

        #region Perte depuis entités

        /// <summary>
        /// Création de liste de perte en fonction d'une miseBt.
        /// </summary>
        /// <param name="miseBt">MiseBt.</param>
        /// <param name="produitUtilise">Produit.</param>
        /// <returns>List PerteS.</returns>
        public static List<Perte> MisesBtVersPerte(MisesBt miseBt, Produit produitUtilise)
        {
            // Creates one loss per gap recorded on the bottling batch, each with a single detail.
            // An empty gap list gives an empty list. DtSysteme is the local current time.
            Requires.NotNull(miseBt, "miseBt");
            Requires.NotNull(produitUtilise, "produitUtilise");

            List<Perte> listePerte = new List<Perte>();

            foreach (MisesBtEcarts e in miseBt.Ecarts)
            {
                Perte perte = new Perte
                {
                    MiseBtId = miseBt.Id,
                    Id = Guid.NewGuid(),
                    Dt = miseBt.Dt,
                    DtSysteme = DateTime.Now,
                    DepotId = miseBt.ProduitUtiliseDepotId,
                    SocieteId = miseBt.SocieteId
                };
                // Only the two motif codes checked here (compared ordinally) set a type and a
                // comment. A gap with any other motif still produces a loss, with TypePerte and
                // Commentaire left at their initial values.
                if (string.Equals(e.MotifEcartId, ParametreCst.MotifEcartCode.PertesEmb, StringComparison.Ordinal))
                {
                    perte.TypePerte = StockCst.TypePerteEnum.CasseBouteilles;
                    perte.Commentaire = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.PerteGenereeMiseBt", miseBt.NrPiece);
                }
                else if (string.Equals(e.MotifEcartId, ParametreCst.MotifEcartCode.Lies, StringComparison.Ordinal))
                {
                    perte.TypePerte = StockCst.TypePerteEnum.LiesTranches;
                    perte.Commentaire = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.PerteTypeLiesGenereeMiseBt", miseBt.NrPiece);
                }
                PerteDetail perteDetail = new PerteDetail();
                perte.Details.Add(perteDetail);
                perteDetail.Id = Guid.NewGuid();
                perteDetail.ProduitDetail.Degre = miseBt.Degre;
                perteDetail.Volume = e.Volume;
                // Pure alcohol is volume times degree over 100: a volume of 120 at 12.5 gives 15.
                // A null degree converts to 0 and gives 0.
                perteDetail.VolAlcPur = (Convert.ToDecimal(perteDetail.Volume, CultureInfo.InvariantCulture) * Convert.ToDecimal(perteDetail.ProduitDetail.Degre, CultureInfo.InvariantCulture) / 100);
                perteDetail.PerteId = perte.Id;
                perteDetail.EmpltId = miseBt.EmplacementUtiliseId;
                // A zero bottle count makes later conversions work from the volume, both in
                // VersMvtStock and in the accounting path.
                perteDetail.NbBouteilles = 0;
                // The packaging is set only when the product has one; otherwise CondiId stays at
                // its initial value.
                if (produitUtilise.CondiProduitId != null && produitUtilise.CondiProduitId.HasValue)
                {
                    perteDetail.ProduitDetail.CondiId = produitUtilise.CondiProduitId.Value;
                }
                perteDetail.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                perteDetail.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                perteDetail.ProduitDetail.CuveeId = miseBt.CuveeUtiliseId;
                perteDetail.ProduitDetail.Id = miseBt.ProduitUtiliseId;
                perteDetail.ProduitDetail.MillesimeId = miseBt.MillesimeId;
                perteDetail.ProduitDetail.LotId = miseBt.LotUtiliseId;
                perteDetail.ProduitDetail.UniteStockId = produitUtilise.UniteStockId;
                // The batch's container ids are copied into the detail's own list.
                perteDetail.ProduitDetail.ListeContenantId.AddRange(miseBt.ListeContenantId);
                listePerte.Add(perte);
            }
            return listePerte;
        }

        /// <summary>
        /// Transformer une perte à partir d'un dégorgement.
        /// </summary>
        /// <param name="degorgement">Entité degorgement.</param>
        /// <param name="produitUtilise">Produit utilisé.</param>
        /// <returns>Une nouvelle perte.</returns>
        public static Perte DegorgementVersPerte(Degorgement degorgement, Produit produitUtilise)
        {
            // Builds one beer-type loss with a single detail from a disgorgement. If either
            // argument is null, it throws ArgumentNullException naming produitUtilise. The comment
            // holds the piece number and the date formatted in the current culture.
            Perte result = new Perte();
            if (degorgement != null && produitUtilise != null)
            {
                result.DegorgementId = degorgement.Id;
                result.Id = Guid.NewGuid();
                result.Dt = degorgement.Dt;
                result.DtSysteme = DateTime.Now;
                result.DepotId = degorgement.DepotId;
                result.SocieteId = degorgement.SocieteId;
                result.TypePerte = StockCst.TypePerteEnum.BiereVDI;
                result.Commentaire = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisiePerteForm.PerteGenereeDegorgement", degorgement.NrPiece, degorgement.Dt.ToShortDateString());

                PerteDetail perteDetail = new PerteDetail();
                result.Details.Add(perteDetail);
                perteDetail.Id = Guid.NewGuid();

                //si l'on a des info de conditionnement on renseigne, sinon le calcul de la qtstock a faire dans view 
                if (degorgement.Produit.Conditionnement != null && degorgement.Produit.Conditionnement.Loge)
                {
                    // The cast truncates: a lost volume of 2 with a 0.75 packaging gives 2.67,
                    // stored as 2 bottles. With non-lodged or missing packaging, NbBouteilles is
                    // left at its initial value.
                    perteDetail.NbBouteilles = (int)(degorgement.VolumePerte / degorgement.Produit.Conditionnement.Volume);
                }

                // Identity fields come from the disgorgement's product, but the degree comes from
                // produitUtilise, and pure alcohol is volume times that degree over 100.
                perteDetail.Volume = degorgement.VolumePerte;
                perteDetail.ProduitDetail.Degre = produitUtilise.Degre;
                perteDetail.VolAlcPur = (Convert.ToDecimal(perteDetail.Volume, CultureInfo.InvariantCulture) * Convert.ToDecimal(perteDetail.ProduitDetail.Degre, CultureInfo.InvariantCulture) / 100);
                perteDetail.PerteId = result.Id;
                //US 8726 - renseigner le condi et l'unité de stock du produit utilisé
                //Pour le produit de type VIN ALCOOL VRAC, le conditionnement n'a pas de sens, on prend celui du dégo/BDL
                if (produitUtilise.CondiProduitId != null && produitUtilise.CondiProduitId.HasValue
                    && !string.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    // The product's own packaging is used unless it has none or is bulk
                    // wine/alcohol (case-insensitive). In that case the disgorgement product's
                    // packaging is used when not empty, and otherwise CondiId is not set.
                    perteDetail.ProduitDetail.CondiId = produitUtilise.CondiProduitId.Value;
                }
                else if (!degorgement.Produit.CondiId.IsEqual(Guid.Empty))
                {
                    perteDetail.ProduitDetail.CondiId = degorgement.Produit.CondiId;
                }
                perteDetail.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                perteDetail.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                perteDetail.ProduitDetail.CuveeId = degorgement.CuveId;
                perteDetail.ProduitDetail.Id = degorgement.Produit.Id;
                perteDetail.ProduitDetail.MillesimeId = degorgement.Produit.MillesimeId;
                perteDetail.ProduitDetail.LotId = degorgement.Produit.LotId;
                //US 8726
                perteDetail.ProduitDetail.UniteStockId = degorgement.Produit.UniteStockId;
            }
            else
            {
                throw new ArgumentNullException("produitUtilise");
            }

            return result;
        }

        #endregion

    }
}
