using System.Collections.Generic;
using System.Globalization;
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de base des classes de transformation des mouvements métiers
    /// </summary>
    public abstract class MvtMetierTransformationBase
    {
        #region Constructeur protégé

        /// <summary>
        /// Constructeur protégé.
        /// </summary>
        protected MvtMetierTransformationBase()
        {
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// Méthode faisant le transfert des données d'une entité d'entête vers un mvtStock.
        /// </summary>
        /// <param name="mvtStockARenvoyer">La valeur dans laquelle insérer les infos.</param>
        /// <param name="entiteATransformer">L'objet contenant les éléments que l'on copie.</param>
        protected static void VersMvtStock(MvtStock mvtStockARenvoyer, IEnteteMvt entiteATransformer)
        {
            mvtStockARenvoyer.Commentaire = entiteATransformer.Commentaire;
            // Only the date part is kept, so any time of day on the header is dropped here,
            // whereas VersMvtStockEntete copies Dt with its time unchanged.
            mvtStockARenvoyer.Dt = entiteATransformer.Dt.Date;
            mvtStockARenvoyer.NrPiece = entiteATransformer.NrPiece;
            mvtStockARenvoyer.MvtStockId = entiteATransformer.MvtStockId;
        }

        /// <summary>
        /// Méthode faisant la transformation des infos d'entête en entête de mouvement de stock.
        /// </summary>
        /// <param name="infoEntete">Les infos d'entête que l'on veut transformer</param>
        /// <param name="mvtComptaMatId">Le mouvement de compta mat auquel doit être rattaché le mvt stock à générer.</param>
        /// <param name="mvtStockNatureId">
        /// Nature du mouvement de stock généré. Ne pas passer null, sinon un mouvement de nature inconnue sera enregistré.
        /// </param>
        /// <returns>La nouvelle en-tête du mouvement de stock généré.</returns>
        protected static MvtStock VersMvtStockEntete(IEnteteMvt infoEntete, Guid mvtComptaMatId, string mvtStockNatureId)
        {
            Requires.NotNull(infoEntete, "infoEntete");

            return new MvtStock
            {
                // Ajout des informations provenant de la piece.
                Commentaire = infoEntete.Commentaire,
                    Dt = infoEntete.Dt,
                    NrPiece = infoEntete.NrPiece,
                    MvtComptaMatId = mvtComptaMatId,
                    MvtStockId = infoEntete.MvtStockId,
                    MvtStockNatureId = mvtStockNatureId
            };
        }

        /// <summary>
        /// Méthode faisant l'interception de l'erreur 'produit introuvable' et ajout des informations de localisation
        /// et la quantité.
        /// </summary>
        /// <param name="stockProduit">Le produit de l'entité d'entête.</param>
        /// <param name="quantite">La quantité à soustraire.</param>
        /// <param name="degre">Le degré, si null, la fonction n'utilisera pas le degré.</param>
        /// <param name="mvtStockSensId">sens du mouvement.</param>
        /// <param name="infoEntete">Les infos d'entête que l'on veut transformer</param>
        /// <param name="infoLocalisation">Les informations de localisation du mouvement.</param>
        /// <param name="fournisseur">Le fournisseur du service.</param>
        /// <returns>Le mouvement de stock détail complété.</returns>
        protected static BusinessResult<MvtStockDetail> VersMvtStockDetail(StockProduit stockProduit, decimal quantite, double? degre, string mvtStockSensId, IEnteteMvt infoEntete, ILocalisationStock infoLocalisation, FournisseurAncetreMvtBase fournisseur)
        {
            Requires.NotNull(stockProduit, "stockProduit");
            Requires.NotNull(infoEntete, "infoEntete");
            Requires.NotNull(fournisseur, "fournisseur");

            BusinessResult<MvtStockDetail> retour = new BusinessResult<MvtStockDetail>
            {
                Value = new MvtStockDetail
                {
                    Id = Guid.NewGuid(),
                    Dt = infoEntete.Dt
                }
            };

            // The product is looked up through the provider rather than read from stockProduit; a
            // null result is the only way "unknown product" is detected.
            var produitUtilise = fournisseur.ProduitUtilise(stockProduit.Id);

            if (produitUtilise == null)
            {
                // Returns at once with an error and a detail that carries only Id and Dt, so
                // callers must check IsSuccess before using Value.
                retour.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseur.PieceReference);
                return retour;
            }

            // Informations de localisation
            AjouterInfoLocalisation(retour.Value, infoLocalisation);

            // Informations du produit du mouvement de stock que l'on génèrera.
            AjouterInfoProduit(retour.Value, stockProduit, degre);

            // Informations de mouvement
            retour.Merge(AjouterInfoMouvement(retour.Value, produitUtilise.EmballageId, quantite, mvtStockSensId, fournisseur));

            // A failed volume conversion stops here, so the sync state is never set on a detail
            // whose volume could not be computed.
            if (!retour.IsSuccess)
            {
                return retour;
            }

            // Etat synchro.
            retour.Merge(AjouterEtatSynchro(retour.Value, produitUtilise, fournisseur));

            // The result also carries the outcome of the lot-required check, so a success so far
            // can still turn into a failure at this point.
            return retour;
        }

        /// <summary>
        /// Méthode faisant l'interception de l'erreur 'capsule introuvable' et complétant les informations spécifiques
        /// déduites du détail parent.
        /// </summary>
        /// <param name="detailParent">Le détail parent à partir duquel on va tout récupérer.</param>
        /// <param name="capsuleId">L'identifiant de la capsule.</param>
        /// <param name="fournisseur">Le fournisseur du service.</param>
        /// <returns>Le mvtStockDetail complété, null si la capsule n'existe pas.</returns>
        protected static MvtStockDetail VersMvtStockDetailCapsule(MvtStockDetail detailParent, Guid capsuleId, FournisseurAncetreMvtBase fournisseur)
        {
            Requires.NotNull(detailParent, "detailParent");
            Requires.NotNull(fournisseur, "fournisseur");

            MvtStockDetail mvtCapsule = null;

            // Capsule lines are produced only when the stock setting for capsules in physical
            // stock on sales deliveries is on; otherwise null is returned even for a known
            // capsule.
            if (fournisseur.ParamStock.CapsStockPhyLivVte)
            {
                var capsule = fournisseur.CapsuleUtilise(capsuleId);

                // An unknown capsule gives null rather than an error, so callers must handle a
                // missing line.
                if (capsule != null)
                {
                    /////////////////////////////
                    // 1- Informations standard
                    mvtCapsule = new MvtStockDetail
                    {
                        Id = Guid.NewGuid(),
                        Centilisation = capsule.Volume ?? 0,
                        DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                        Dt = detailParent.Dt,
                        EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                        EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync,
                        MvtStockSensId = detailParent.MvtStockSensId,
                        ParentMvtStockDetailId = detailParent.Id,
                        ProduitId = capsule.Id,
                        Quantite = detailParent.Quantite,
                        UniteStockId = StockCst.UniteStockCode.Quantite
                    };

                    // 2B- Informations de localisation
                    AjouterInfoLocalisation(mvtCapsule, detailParent);
                }
            }

            return mvtCapsule;
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Rempli les propriétés de localisation nécessaires au mouvement.
        /// </summary>
        /// <param name="mvtStockDetail">L'objet mouvement de stock dont on va remplir les valeurs de localisation.</param>
        /// <param name="infoLocalisation">L'entete pièce à traiter.</param>
        private static void AjouterInfoLocalisation(MvtStockDetail mvtStockDetail, ILocalisationStock infoLocalisation)
        {
            // infoLocalisation is not checked for null; a null value throws here.
            mvtStockDetail.DepotId = infoLocalisation.DepotId;
            mvtStockDetail.SocieteId = infoLocalisation.SocieteId;
            mvtStockDetail.EmplacementId = infoLocalisation.EmplacementId;
        }

        /// <summary>
        /// Rempli les propriétés de produit nécessaires au mouvement.
        /// </summary>
        /// <param name="mvtStockDetail">L'objet mouvement de stock dont on va remplir les informations produit.</param>
        /// <param name="stockProduit">Les infos du produit que l'on va affecter au mouvement.</param>
        /// <param name="degre">Le degré, si null, la fonction n'utilisera pas le degré.</param>
        private static void AjouterInfoProduit(MvtStockDetail mvtStockDetail, StockProduit stockProduit, double? degre)
        {
            mvtStockDetail.ProduitId = stockProduit.Id;

            // Packaging, vintage and stock unit must be set before AjouterInfoMouvement runs,
            // because the volume conversion reads CondiId and UniteStockId from the detail.
            mvtStockDetail.CondiId = stockProduit.CondiId;
            mvtStockDetail.MillesimeId = stockProduit.MillesimeId;
            mvtStockDetail.UniteStockId = stockProduit.UniteStockId;

            mvtStockDetail.LotId = stockProduit.LotId;

            mvtStockDetail.DetentionDroitId = stockProduit.DetentionDroitId;
            mvtStockDetail.EtatFiscalLogeId = stockProduit.EtatFiscalId;

            // A null degree is stored as null; the degree is not taken from the product.
            mvtStockDetail.Degre = degre;
        }

        /// <summary>
        /// Rempli les propriétés de mouvement nécessaires.
        /// </summary>
        /// <param name="mvtStockDetail">L'objet mouvement de stock auquel ajouter les infos</param>
        /// <param name="emballageId">L'id de l'emballage du produit</param>
        /// <param name="quantite">La quantité du produit en stock</param>
        /// <param name="mvtStockSensId">Le sens du mouvement.</param>
        /// <param name="fournisseur">Le fournisseur du service.</param>
        /// <returns>le résultat de la méthode.</returns>
        private static BusinessResult AjouterInfoMouvement(MvtStockDetail mvtStockDetail, Guid? emballageId, decimal quantite, string mvtStockSensId, FournisseurAncetreMvtBase fournisseur)
        {
            BusinessResult retour = new BusinessResult();

            mvtStockDetail.MvtStockSensId = mvtStockSensId;

            // The decimal quantity is stored as a double, so very precise decimal quantities may
            // lose precision.
            mvtStockDetail.Quantite = Convert.ToDouble(quantite, CultureInfo.InvariantCulture);

            var condi = fournisseur.CondiUtilise(mvtStockDetail.CondiId);
            var emballage = fournisseur.EmballageUtilise(emballageId);

            BusinessResult resConvert;
            // A missing packaging passes a volume of 0 and an empty code, and a missing container
            // passes 0 units per case. Whether that is accepted is decided by the conversion,
            // which reports through resConvert.
            mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(mvtStockDetail.Quantite, mvtStockDetail.UniteStockId,
                condi != null ? condi.Volume : decimal.Zero, condi != null ? condi.Code : string.Empty,
                emballage != null ? emballage.QtColis : 0, emballage != null ? emballage.Code : string.Empty, out resConvert);

            retour.Merge(resConvert);
            if (!retour.IsSuccess)
            {
                return retour;
            }

            // The centilisation is set only after a successful conversion; on failure it keeps its
            // previous value.
            mvtStockDetail.Centilisation = condi != null ? condi.Volume : decimal.Zero;
            return retour;
        }

        /// <summary>
        /// Remplir l'état synchro du détail du mouvement.
        /// </summary>
        /// <param name="mvtStockDetail">Le détail du mouvement en cours.</param>
        /// <param name="produitUtilise">Le produit utilisé dans le mouvement.</param>
        /// <param name="fournisseur">Le fournisseur du service.</param>
        /// <returns>Le résultat de la méthode.</returns>
        private static BusinessResult AjouterEtatSynchro(MvtStockDetail mvtStockDetail, Produit produitUtilise, FournisseurAncetreMvtBase fournisseur)
        {
            var condi = fournisseur.CondiUtilise(mvtStockDetail.CondiId);
            var famArticle = fournisseur.FamArtUtilise(produitUtilise.FamPdtId);

            // The family and packaging are looked up beforehand and wrapped in lambdas, so the lot
            // rule always gets a successful result, even when the value is null.
            BusinessResult<bool> resLotObligatoire = LotRules.EstLotObligatoire(produitUtilise,
                () => new BusinessResult<FamArt> { Value = famArticle }, () => new BusinessResult<Conditionnement> { Value = condi });

            if (resLotObligatoire.IsSuccess)
            {
                // A missing packaging is treated as non-"Loge" once the lot rule succeeds. A
                // lot-tracked product, or a non-"Loge" packaging, is marked ASync, and only a
                // "Loge" packaging without a mandatory lot stays NSync.
                if (condi != null && condi.Loge && resLotObligatoire.Value == false)
                {
                    mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                }
                else
                {
                    mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                }
            }

            // If the lot rule fails, EtatSynchroId is left untouched and the failure is returned
            // to be merged by the caller.
            return resLotObligatoire;
        }
        #endregion

        #region Methodes protégés d'initialisations des MvtComptaMatDetails

        /// <summary>
        /// Builds an excise bookkeeping line for a capsule, always in the RC1 register, as a
        /// detail-type entry and an incoming movement, under suspended duties. Product and capsule
        /// fields are filled afterwards by AjouterInfosLieesCapsulePourMvtComptaMatDetailCapsule.
        /// </summary>
        protected static MvtComptaMatDetail InitialiserMvtComptaMatDetailCapsule(double quantite, Guid parentMvtComptaMatDetailId,
            EntrFisc entrFisc, Campagne campagne)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(campagne, "campagne");

            return new MvtComptaMatDetail()
            {
                Id = Guid.NewGuid(),
                EntrFiscId = entrFisc.Id,
                CampagneId = campagne.Id,
                ParentMvtComptaMatDetailId = parentMvtComptaMatDetailId,

                RegistreId = ParametreCst.Registre.RC1.GetDataValue(),
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                TypeMvtId = ParametreCst.MvtComptaMatType.Detail.GetDataValue(),

                Quantite = quantite,
                MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue()
            };
        }

        protected static void AjouterInfosLieesCapsulePourMvtComptaMatDetailCapsule(MvtComptaMatDetail mvtComptaMatDetailCapsule, Capsule capsule)
        {
            Requires.NotNull(mvtComptaMatDetailCapsule, "mvtComptaMatDetailCapsule");
            Requires.NotNull(capsule, "capsule");

            mvtComptaMatDetailCapsule.ProduitId = capsule.Id;
            mvtComptaMatDetailCapsule.TypeCapsuleId = capsule.TypeDeCapsule.GetDataValue();
            mvtComptaMatDetailCapsule.CouleurCapsuleId = capsule.CouleurCapsuleId;
            // The taxable category depends on the capsule colour, so CouleurCapsuleId must be
            // assigned before this call.
            mvtComptaMatDetailCapsule.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(mvtComptaMatDetailCapsule.CouleurCapsuleId);
            mvtComptaMatDetailCapsule.Reference = capsule.Code;
            // A capsule volume of null converts to 0.
            mvtComptaMatDetailCapsule.Centilisation = Convert.ToDecimal(capsule.Volume, CultureInfo.InvariantCulture);
            mvtComptaMatDetailCapsule.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsule);
        }

        /// <summary>
        /// Builds one bookkeeping line per register in listeRegistre, all copied from one template.
        /// An empty list gives an empty result, and a duplicate register gives duplicate lines.
        /// </summary>
        protected static List<MvtComptaMatDetail> GenererListeMvtComptaMatDetailProduitDerive(IEnteteMvt enteteMvt, Produit produitUtilise,
            Lot lotUtilise, ParametreCst.MvtComptaMatSens sens, ParametreCst.MvtComptaMatNature nature,
            List<ParametreCst.Registre> listeRegistre, decimal volume, List<Guid> listeContenantId, FournisseurAncetreMvtBase fournisseur)
        {
            Requires.NotNull(fournisseur, "fournisseur");
            Requires.NotNull(produitUtilise, "produitUtilise");
            Requires.NotNull(enteteMvt, "enteteMvt");
            Requires.NotNull(listeRegistre, "listeRegistre");

            List<MvtComptaMatDetail> retour = new List<MvtComptaMatDetail>();

            MvtComptaMatDetail detailModele = new MvtComptaMatDetail
            {
                Dt = enteteMvt.Dt,
                MvtComptaMatNatureId = nature.GetDataValue(),
                MvtComptaMatSensId = sens.GetDataValue(),
                TypeMvtId = ParametreCst.MvtComptaMatType.Im.GetDataValue(),
                TypeContenantId = ParametreCst.TypeContenant.Aucun.GetDataValue(),
                TypeConditionnementId = TypeConditionnementEnum.Aucun,

                EntrFiscId = fournisseur.EntrepotFiscal.Id,
                CampagneId = fournisseur.CampagneCorrespondante.Id,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,

                ProduitId = produitUtilise.Id,
                ProduitDeriveId = produitUtilise.ProduitDeriveId,
                InfoContenants = MvtComptaMatRules.DonnerInfoContenants(listeContenantId, fournisseur.ListeCodeContenant),

                Volume = volume,
                Centilisation = 1,
                Quantite = Convert.ToDouble(volume, CultureInfo.InvariantCulture)
            };

            // Without a lot, NrLot is left unset.
            if (lotUtilise != null)
            {
                detailModele.NrLot = lotUtilise.NrLot;
            }

            foreach (ParametreCst.Registre registre in listeRegistre)
            {
                // Each register gets a deep copy with its own Id, so the lines share no state and
                // the template itself is never added to the result.
                var detail = detailModele.DeepCopy();
                detail.Id = Guid.NewGuid();
                detail.RegistreId = registre.GetDataValue();

                retour.Add(detail);
            }

            return retour;
        }
        #endregion
    }
}
