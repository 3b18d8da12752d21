/*
 * Converts cellar interventions into other business objects and back. It builds stock "divers"
 * movements with their detail lines, bottle lots, lot parameters, loss interventions and
 * material-accounting movements, and it rebuilds interventions from commercial-management stock
 * records. The Divers helpers send each new detail through CompleterMouvementDivers, which stamps
 * defaults and appends it, so any flag meant to stay on a detail must be set after that call.
 * VersMvtComptaMat is the accounting entry point: it picks a builder by TypeMvtId, resolves
 * content, product, packaging and fiscal-entity data from the FournisseurCuverieMvtComptaMat
 * snapshot, appends deep-copied lines per register, then adds oenological lines and controls the
 * header. The class is static with no fields, so every method works only on its arguments.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe contenant les fonctions métiers liées aux transformations d'objets dans le cadre d'interventions.
    /// </summary>
    public static class InterventionTransformation
    {
        /// <summary>
        /// Transforme les valeurs de l'intervention passée en paramètre, hors détail, en mouvement divers.
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvements divers qui sera renvoyé en sortie.</param>
        /// <param name="interventionATransformer">Intervention à transformer.</param>
        /// <param name="commentaireMvtDivers">Commentaire du mouvement divers.</param>
        /// <param name="numero">Numéro de l'intervention pour le commentaire, en cas d'erreur non détéctée en amont à l'intégration.</param>
        public static void InterventionVersEnteteMvtDivers(out Divers mvtDiversARenvoyer, Intervention interventionATransformer, string commentaireMvtDivers, int numero)
        {
            // Only the header is filled here; detail lines come later from the other
            // *VersDetailsMvtDivers methods, which need this object to exist because they copy its
            // SocieteId. The caller's comment gets the number appended after " n° ". For example,
            // comment "Intervention" and numero 42 give "Intervention n° 42".
            Requires.NotNull(interventionATransformer, nameof(interventionATransformer));

            mvtDiversARenvoyer = new Divers();
            mvtDiversARenvoyer.Dt = interventionATransformer.Dt;
            // DtSysteme takes the local machine clock at the moment of the call, while Dt keeps
            // the intervention's own date, so the two differ whenever an older intervention is
            // converted.
            mvtDiversARenvoyer.DtSysteme = DateTime.Now;
            mvtDiversARenvoyer.Commentaire = commentaireMvtDivers + " n° " + numero.ToString();
            mvtDiversARenvoyer.SocieteId = interventionATransformer.EntrepriseId;
            // The header is created without the material-accounting flag and with Conversion set.
            // The accounting flag that matters is set per detail by the detail builders, after
            // CompleterMouvementDivers has reset it.
            mvtDiversARenvoyer.EstMvterComptaMat = false;
            mvtDiversARenvoyer.Conversion = true;
            mvtDiversARenvoyer.InterventionId = interventionATransformer.Id;
        }

        /// <summary>
        /// Transforme les valeurs de l'opération OENO passée en paramètre en détail de mouvement divers.
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvements divers qui sera renvoyé en sortie.</param>
        /// <param name="operationATransformer">Opération OENO à transformer en détail de mouvement.</param>
        /// <param name="commentaireDetail">Commentaire à mettre sur le détail par défaut.</param>
        /// <param name="uniteStockId">Unité du stock à mettre sur les produits en cas d'incrément de stock.</param>
        /// <param name="typeTraitementPdtOeno">Type de traitement produit OENO configuré pour la société.</param>
        public static void OpeOenoVersDetailsMvtDivers(Divers mvtDiversARenvoyer, Operation operationATransformer, string commentaireDetail, string uniteStockId, TypeTraitementPdtOeno typeTraitementPdtOeno)
        {
            // Builds one outgoing detail from the oenological operation and appends it to the
            // given movement. The header's SocieteId is copied onto the detail by
            // CompleterMouvementDivers, so the header should be filled before this call.
            Requires.NotNull(operationATransformer, nameof(operationATransformer));
            Requires.NotNull(mvtDiversARenvoyer, nameof(mvtDiversARenvoyer));

            DiversDetail diversDetails = new DiversDetail();

            // QteSortie is nullable and starts at zero so the loop below can accumulate into it.
            // The lifted + operator turns the total into null as soon as one added quantity is
            // null, which is why the total is tested for null further down.
            diversDetails.QteSortie = 0;

            // The depot and the oenological product are copied only when the operation carries
            // them. Otherwise the detail keeps whatever defaults DiversDetail gives it.
            if (operationATransformer.LieuDestockageId.HasValue)
            {
                diversDetails.DepotId = operationATransformer.LieuDestockageId.Value;
            }

            if (operationATransformer.PdtOenoId.HasValue)
            {
                diversDetails.ProduitDetail.Id = operationATransformer.PdtOenoId.Value;
            }

            // Quantity, comment, price, lot and nature are filled only when the operation has
            // detail lines. With no lines the detail is still appended by
            // CompleterMouvementDivers, with QteSortie 0 and none of those fields set.
            if (operationATransformer.Details.Count > 0)
            {
                // Every line's quantity is added to the exit quantity. For example, lines of 2.5
                // and 1.5 with a loss of 0.5 give QteSortie 4.5 and then Volume 4.5.
                foreach (OpeDetail opeDetail in operationATransformer.Details)
                {
                    diversDetails.QteSortie += opeDetail.Quantite;
                }

                // A recorded loss is part of what leaves stock, so it is added on top of the line
                // quantities. A null loss is simply not added.
                if (operationATransformer.QuantitePerte != null)
                {
                    diversDetails.QteSortie += operationATransformer.QuantitePerte.Value;
                }

                // A null total, caused by one line with a null quantity, falls back to a zero
                // volume instead of reading Value on null. A non-null total is converted from
                // double to decimal for the volume.
                if (diversDetails.QteSortie != null)
                {
                    diversDetails.Volume = Convert.ToDecimal(diversDetails.QteSortie.Value);
                }
                else
                {
                    diversDetails.Volume = 0;
                }

                // Without an operation type, the first line's observations become the comment;
                // with a type, the caller's default comment is used. Details[0] exists here
                // because the block only runs when Count > 0.
                diversDetails.Commentaire = !operationATransformer.TypeOperationId.HasValue ? operationATransformer.Details[0].Observations : commentaireDetail;

                // The unit entry price comes from the first line's cost price only. The other
                // lines' prices are not read, and a null price leaves PrixUnitaireEntree
                // untouched.
                if (operationATransformer.Details[0].PrixRevient != null)
                {
                    diversDetails.PrixUnitaireEntree = operationATransformer.Details[0].PrixRevient.Value;
                }

                // The lot is copied as is, null included. The nature is the oenological-operation
                // value, the same one the accounting builder uses for operation lines.
                diversDetails.ProduitDetail.LotId = operationATransformer.LotId;
                diversDetails.MvtComptaMatNatureId = EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.OperationOeno);
            }
            // CompleterMouvementDivers forces EstMvterComptaMat to false and appends the detail.
            // That is why the accounting flag in the loop below can only be set after this call.
            CompleterMouvementDivers(mvtDiversARenvoyer, uniteStockId, diversDetails);

            // The loop flags every detail already in the movement, not only the one just appended.
            // It does so only when a treatment type is configured and its MouvementeComptaMat is
            // true; a null type leaves every detail as it is.
            foreach (DiversDetail item in mvtDiversARenvoyer.DiversDetail)
            {
                if (typeTraitementPdtOeno != null && typeTraitementPdtOeno.MouvementeComptaMat == true)
                {
                    item.EstMvterComptaMat = true;
                }
            }
        }

        /// <summary>
        /// Transforme les valeurs du lot produit additionnel passée en paramètre en détail de mouvement divers.
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvements divers qui sera renvoyé en sortie.</param>
        /// <param name="lotPdtAdditionnel">Lot produit additionnel à transformer en détail de mouvement.</param>
        /// <param name="uniteStockId">Unité du stock à mettre sur les produits en cas d'incrément de stock.</param>
        /// <param name="genererVolume">Indique si le volume doit être généré.</param>
        public static void LotPdtAdditionnelVersDetailsMvtDivers(Divers mvtDiversARenvoyer, LotPdtAdditionnel lotPdtAdditionnel, string uniteStockId, bool genererVolume, bool estMvtComptaMat)
        {
            // Builds one outgoing detail from an additional-product lot. The lot's product, lot id
            // and quantity go onto the detail, and the quantity is converted to double for
            // QteSortie.
            Requires.NotNull(lotPdtAdditionnel, nameof(lotPdtAdditionnel));

            DiversDetail diversDetails = new DiversDetail();

            // The depot is copied only when the lot has one; otherwise the detail keeps its
            // default depot, and CompleterMouvementDivers later copies that default onto the
            // header as well.
            if (!GuidHelper.IsNullOrEmpty(lotPdtAdditionnel.DepotId))
            {
                diversDetails.DepotId = lotPdtAdditionnel.DepotId.Value;
            }

            diversDetails.ProduitDetail.Id = lotPdtAdditionnel.ProduitAdditionnelId;
            diversDetails.QteSortie = Convert.ToDouble(lotPdtAdditionnel.Quantite);
            diversDetails.ProduitDetail.LotId = lotPdtAdditionnel.LotId;

            // The volume mirrors the quantity only when the caller asks for it. For example,
            // Quantite 12 gives QteSortie 12.0 in both cases, with Volume 12 when genererVolume is
            // true and Volume 0 when it is false.
            if (genererVolume)
            {
                diversDetails.Volume = lotPdtAdditionnel.Quantite;
            }
            else
            {
                diversDetails.Volume = 0;
            }

            // The movement is not checked in this method itself; the check happens inside
            // CompleterMouvementDivers, once the detail has already been built.
            CompleterMouvementDivers(mvtDiversARenvoyer, uniteStockId, diversDetails);

            // The flag and nature are written after CompleterMouvementDivers, because that call
            // resets EstMvterComptaMat to false. diversDetails is the same object now held in the
            // movement's list, so these writes reach the appended detail.
            if (estMvtComptaMat)
            {
                diversDetails.EstMvterComptaMat = true;
                diversDetails.MvtComptaMatNatureId = EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaSortieLotPdtAddOeno);
            }
        }

        /// <summary>
        /// Transforme les valeurs (hors quantité) du produit, du dépot passé/du contenu liste passé dans le détail passé en paramètre et ajoute ce détail au mouvement passé.
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvements divers qui sera renvoyé en sortie.</param>
        /// <param name="produit">Produit servant à renseigner le détail d'un mouvement.</param>
        /// <param name="depotId">Dépot servant à renseigner le détail d'un mouvement.</param>
        /// <param name="qteEntree">Quantité en stock à l'entrée à ajouter sur le détail.</param>
        /// <param name="qteSortie">Quantité en stock à la sortie à ajouter sur le détail.</param>
        /// <param name="lotId">Lot à mettre sur le détail (s'il n'est pas renseigné par le contenuListe).</param>
        /// <param name="volume">Volume à ajouter sur le détail.</param>
        /// <param name="contenuListeLotOrigine">Lot LIQ contenu liste du lot origine.</param>
        public static void ProduitEtDepotVersDetailsMvtDivers(Divers mvtDiversARenvoyer, Lanlavik.GC.GestionCom.Produits.Produit produit, Guid? depotId, double? qteEntree, double? qteSortie, Guid? lotId, decimal? volume, ContenuListe contenuListeLotOrigine)
        {
            // Builds one detail from a product, an optional depot, optional quantities and an
            // optional origin content, then appends it with the product's own stock unit. A
            // quantity left null is not assigned, so a caller can pass only the entry side or only
            // the exit side.
            Requires.NotNull(produit, nameof(produit));

            DiversDetail diversDetails = new DiversDetail();

            diversDetails.ProduitDetail.Id = produit.Id;

            if (!GuidHelper.IsNullOrEmpty(depotId))
            {
                diversDetails.DepotId = depotId.Value;
            }

            // When an origin content is given, it overrides the product for MillesimeId, CuveeId
            // and packaging, and the packaging is read from its container's CondiBtId. Without it,
            // the product's own MillesimeId, CuveeId and CondiProduitId are used. In both cases
            // CondiId is set only when the chosen source has a packaging id.
            if (contenuListeLotOrigine != null)
            {
                diversDetails.ProduitDetail.MillesimeId = contenuListeLotOrigine.MillesimeId;
                diversDetails.ProduitDetail.CuveeId = contenuListeLotOrigine.CuveeId;

                if (!GuidHelper.IsNullOrEmpty(contenuListeLotOrigine.ContenantListe.CondiBtId))
                {
                    diversDetails.ProduitDetail.CondiId = contenuListeLotOrigine.ContenantListe.CondiBtId.Value;
                }
            }
            else
            {
                diversDetails.ProduitDetail.MillesimeId = produit.MillesimeId;
                diversDetails.ProduitDetail.CuveeId = produit.CuveeId;

                if (!GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
                {
                    diversDetails.ProduitDetail.CondiId = produit.CondiProduitId.Value;
                }
            }

            // Quantities are copied only when present, so a null argument leaves the detail's own
            // default rather than writing null over it.
            if (qteEntree.HasValue)
            {
                diversDetails.QteEntree = qteEntree;
            }
            if (qteSortie.HasValue)
            {
                diversDetails.QteSortie = qteSortie;
            }

            // The lot id is taken only from this argument; neither the content nor the product
            // supplies one here, and an absent id leaves LotId at its default.
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                diversDetails.ProduitDetail.LotId = lotId.Value;
            }

            // Unlike the quantities, the volume is copied unconditionally, so a null argument
            // writes null onto the detail.
            diversDetails.Volume = volume;

            // The stock unit handed to CompleterMouvementDivers is the product's UniteStockId, not
            // a caller argument as in the other builders.
            CompleterMouvementDivers(mvtDiversARenvoyer, produit.UniteStockId, diversDetails);
        }

        /// <summary>
        /// Transforme les valeurs (hors quantité) du produit, du dépot passé/du contenu liste passé dans le détail passé en paramètre et ajoute ce détail au mouvement passé.
        /// Cette méthode doit être utilisée dans le cas de génération de mouvement comptabilité matière dans le cadre de mise à jour des stock.
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvements divers qui sera renvoyé en sortie.</param>
        /// <param name="produit">Produit servant à renseigner le détail d'un mouvement.</param>
        /// <param name="depotId">Dépot servant à renseigner le détail d'un mouvement.</param>
        /// <param name="qteEntree">Quantité en stock à l'entrée à ajouter sur le détail.</param>
        /// <param name="qteSortie">Quantité en stock à la sortie à ajouter sur le détail.</param>
        /// <param name="lotId">Lot à mettre sur le détail (s'il n'est pas renseigné par le contenuListe).</param>
        /// <param name="volume">Volume à ajouter sur le détail.</param>
        /// <param name="contenuListeLotOrigine">Lot LIQ contenu liste du lot origine.</param>
        public static void ProduitEtDepotVersDetailsMvtDiversMouvementantComptaMat(Divers mvtDiversARenvoyer, Lanlavik.GC.GestionCom.Produits.Produit produit, Guid? depotId, double? qteEntree, double? qteSortie, Guid? lotId, decimal? volume, ContenuListe contenuListeLotOrigine)
        {
            // Delegates the detail creation, then marks the line just appended. Last() is that
            // line because CompleterMouvementDivers adds at the end of DiversDetail. The flag must
            // be set after the call, since CompleterMouvementDivers resets it to false. The nature
            // used is ComptaSortieLotPdtAddOeno, the same one
            // LotPdtAdditionnelVersDetailsMvtDivers sets.
            Requires.NotNull(mvtDiversARenvoyer, nameof(mvtDiversARenvoyer));
            ProduitEtDepotVersDetailsMvtDivers(mvtDiversARenvoyer, produit, depotId, qteEntree, qteSortie, lotId, volume, contenuListeLotOrigine);

            mvtDiversARenvoyer.DiversDetail.Last().EstMvterComptaMat = true;
            mvtDiversARenvoyer.DiversDetail.Last().MvtComptaMatNatureId = EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaSortieLotPdtAddOeno);
        }

        /// <summary>
        /// Complète le mouvement divers avec le détail de mouvement passé.
        /// </summary>
        /// <param name="mvtDiversARenvoyer">Mouvements divers qui sera renvoyé en sortie.</param>
        /// <param name="uniteStockId">Unité du stock à mettre sur les produits en cas d'incrément de stock.</param>
        /// <param name="diversDetails">Détail de mouvement dans lequel il manque des informations qui seront calculées par cette méthode pour enfin être ajouté au mouvement.</param>
        public static void CompleterMouvementDivers(Divers mvtDiversARenvoyer, string uniteStockId, DiversDetail diversDetails)
        {
            // Stamps shared defaults on the detail and appends it. Every *VersDetailsMvtDivers
            // method ends with this call, so the values set here override whatever the caller put
            // before: EstMvterComptaMat becomes false, Degre becomes 0, EstPaiementDroit becomes
            // false, and the detention and fiscal-state codes take fixed values.
            Requires.NotNull(diversDetails, nameof(diversDetails));
            Requires.NotNull(mvtDiversARenvoyer, nameof(mvtDiversARenvoyer));

            diversDetails.EstMvterComptaMat = false;
            // SocieteId comes from the header, so the header's company must already be set when
            // details are added. With InterventionVersEnteteMvtDivers, that is the intervention's
            // EntrepriseId.
            diversDetails.SocieteId = mvtDiversARenvoyer.SocieteId;
            diversDetails.ProduitDetail.Degre = 0.0;
            diversDetails.EstPaiementDroit = false;
            diversDetails.ProduitDetail.DetentionDroitId = "S";
            diversDetails.ProduitDetail.EtatFiscalId = "U";
            // The stock unit is written on the product detail whatever its value, null included.
            // The callers pass either their own uniteStockId argument or the product's unit.
            diversDetails.ProduitDetail.UniteStockId = uniteStockId;
            // The header's depot is overwritten by each appended detail's depot. After several
            // calls it therefore holds whatever the last detail carried, including a default depot
            // when that detail had none.
            mvtDiversARenvoyer.DepotId = diversDetails.DepotId;
            mvtDiversARenvoyer.DiversDetail.Add(diversDetails);
        }

        /// <summary>
        /// Transforme une intervention en liste de lot bouteille.
        /// </summary>
        /// <param name="intervention">Intervention à transformer.</param>
        /// <returns>Retourne la liste de lot bouteille correspondante.</returns>
        public static List<LotBouteilles> InterventionVersListeLotBouteille(Intervention intervention)
        {
            // Returns an empty list when the degorgement produced no lot id, and otherwise exactly
            // one destination bottle lot describing the obtained lot. Reading NbBouteilles.Value
            // requires the bottle count to be set whenever the obtained lot id is.
            Requires.NotNull(intervention, nameof(intervention));

            List<LotBouteilles> listeLotBouteille = new List<LotBouteilles>();
            if (!GuidHelper.IsNullOrEmpty(intervention.Degorgement.LotObtenu.LotId))
            {
                // The lot takes the bottle count as Quantite and the obtained lot's Quantite as
                // Capacite. It uses the original lot's packaging, the degorgement's depot and the
                // intervention date as first-use date.
                LotBouteilles lotBouteille = new LotBouteilles()
                {
                    EntrepriseId = intervention.EntrepriseId,
                    LotId = intervention.Degorgement.LotObtenu.LotId.Value,
                    Code = intervention.Degorgement.CodeLotObtenu,
                    DtPremUti = intervention.Dt,
                    LieuId = intervention.Degorgement.DepotId,
                    Quantite = Convert.ToInt32(intervention.Degorgement.LotObtenu.NbBouteilles.Value),
                    Capacite = intervention.Degorgement.LotObtenu.Quantite,
                    CondiBtId = intervention.Degorgement.LotOrigineConditionnementId,
                    TypeLotBouteilles = TypeLotBouteillesEnum.Destination,
                };
                // A new Id is generated on every call, so converting the same intervention twice
                // yields two lots with different ids.
                lotBouteille.Id = Guid.NewGuid();
                listeLotBouteille.Add(lotBouteille);
            }
            return listeLotBouteille;
        }

        /// <summary>
        /// Transforme une intervention en ListeLotParam.
        /// </summary>
        /// <param name="interventionsRulesDataProvider">interface permettant d'accéder aux infos de la BDD dans les règles métiers.</param>
        /// <param name="intervention">Intervention à transformer.</param>
        /// <returns>Retourne la ListeLotParam correspondante.</returns>
        public static BusinessResult<ListeLotParam> InterventionVersListeLotParam(IInterventionsRulesDataProvider interventionsRulesDataProvider, Intervention intervention)
        {
            // The depot is looked up first. A failed lookup is merged and returned at once with no
            // Value set, so callers must check IsSuccess before reading Value.
            Requires.NotNull(interventionsRulesDataProvider, nameof(interventionsRulesDataProvider));
            Requires.NotNull(intervention, nameof(intervention));

            BusinessResult<ListeLotParam> businessResult = new BusinessResult<ListeLotParam>();
            BusinessResult<Depot> depot = interventionsRulesDataProvider.DonnerDepot(intervention.Degorgement.DepotId);
            businessResult.Merge(depot);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // The depot's code from the lookup goes into Depot next to its id, and
            // SurchargerParametrage is always true for parameters built here. The lot code,
            // creation date and lot id come from the degorgement and the intervention.
            ListeLotParam listeLotParam = new ListeLotParam()
            {
                DepotId = intervention.Degorgement.DepotId,
                CodeLot = intervention.Degorgement.CodeLotObtenu,
                DateCreation = intervention.Dt,
                LotId = intervention.Degorgement.LotObtenuLotId,
                Depot = depot.Value.Code,
                SurchargerParametrage = true,
            };

            // The article code is looked up only when a sellable destination product is set.
            // Otherwise Artic stays unset and the result still succeeds. A failed product lookup
            // returns early, again without a Value.
            if (!GuidHelper.IsNullOrEmpty(intervention.Degorgement.ProduitCommercialisableDestId))
            {
                BusinessResult<ProduitListe> produit = interventionsRulesDataProvider.DonnerProduit(intervention.Degorgement.ProduitCommercialisableDestId.Value);
                businessResult.Merge(produit);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
                listeLotParam.Artic = produit.Value.Code;
            }

            businessResult.Value = listeLotParam;
            return businessResult;
        }

        /// <summary>
        /// Transforme une intervention de dégorgement en intervention de perte.
        /// </summary>
        /// <param name="interventionDegorgement">Intervention de dégorgement à transformer.</param>
        /// <param name="dicIntervention">Dictionnaire d'informations d'intervention renseigné à partir du contenuanalyse.</param>
        /// <param name="contenuListe">Contenu liste du produit rentrant dans le dégorgement.</param>
        /// <returns>Retourne l'intervention de perte correspondante.</returns>
        public static Intervention DegorgementVersPerte(Intervention interventionDegorgement, out Dictionary<Guid, InfosIntervDetail> dicIntervention, ContenuListe contenuListe)
        {
            // Builds a new loss intervention linked to the degorgement through DegorgementId and
            // typed Degorgement, with fresh ids on each call. The out dictionary is always
            // created, and it stays empty when there is no loss quantity, so callers can iterate
            // it without a null check.
            Requires.NotNull(interventionDegorgement, nameof(interventionDegorgement));

            dicIntervention = new Dictionary<Guid, InfosIntervDetail>();
            // The general fields are copied onto a brand-new Intervention before the loss part is
            // attached. Its Id is then replaced, so it never carries the degorgement's Id.
            Intervention interventionPerte = InterventionDegorgementVersInterventionPerte(interventionDegorgement, new Intervention());
            interventionPerte.Id = Guid.NewGuid();
            interventionPerte.Perte = new Perte
            {
                Id = Guid.NewGuid(),
                DegorgementId = interventionDegorgement.Degorgement.Id,
                TypePerte = TypePerteEnum.Degorgement,
            };
            // QuantitePerte is nullable, and a null or zero value makes the comparison false. In
            // that case no origin line is created and contenuListe may be null; only a positive
            // loss requires it.
            if (interventionDegorgement.Degorgement.QuantitePerte > 0)
            {
                Requires.NotNull(contenuListe, nameof(contenuListe));
                // The single origin line points at the content before the movement, carries the
                // whole loss quantity and has a zero gap. For example, QuantitePerte 3.5 gives
                // Quantite 3.5 with Ecart.Quantite 0.
                MvtDetail mvtDetailOrigine = new MvtDetail
                {
                    Id = Guid.NewGuid(),
                    ContenuAvantMvtId = contenuListe.Id,
                    TypeMvtDetail = TypeMvtDetailEnum.Origine,
                    Ecart = new Ecart { Quantite = 0 },
                    Quantite = interventionDegorgement.Degorgement.QuantitePerte.Value,
                };
                interventionPerte.Perte.Origines.Add(mvtDetailOrigine);

                // The content's product, MillesimeId, stage and free-zone ids are keyed by the new
                // origin line's Id, so a consumer of dicIntervention can match them back to that
                // line.
                InfosIntervDetail infosIntervDetail = new InfosIntervDetail()
                {
                    InfoIntervDetail = IntervDetailIdEnum.PerteOrigines,
                    IntervDetailId = mvtDetailOrigine.Id,
                    MillesimeId = contenuListe.MillesimeId,
                    ProduitId = contenuListe.ProduitId,
                    StadeId = contenuListe.StadeId,
                    ZoneLibre1Id = contenuListe.ZoneLibre1Id,
                    ZoneLibre2Id = contenuListe.ZoneLibre2Id,
                    ZoneLibre3Id = contenuListe.ZoneLibre3Id,
                    ZoneLibre4Id = contenuListe.ZoneLibre4Id,
                    ZoneLibre5Id = contenuListe.ZoneLibre5Id,
                };
                dicIntervention.Add(mvtDetailOrigine.Id, infosIntervDetail);
            }
            return interventionPerte;
        }

        /// <summary>
        /// Transforme une intervention de dégorgement en intervention de perte en renseignant les champs généraux.
        /// </summary>
        /// <param name="interventionDegorgement">Intervention de dégorgement à transformer.</param>
        /// <param name="interventionPerte">Intervention de perte à renseigner à partir de celle de degorgement passée en paramètre.</param>
        /// <returns>Retourne l'intervention de perte correspondante.</returns>
        public static Intervention InterventionDegorgementVersInterventionPerte(Intervention interventionDegorgement, Intervention interventionPerte)
        {
            // Copies the general fields onto the given target and forces TypeMvtId to the loss
            // type. The target itself is returned, so the result and the argument are the same
            // instance.
            Requires.NotNull(interventionPerte, nameof(interventionPerte));
            Requires.NotNull(interventionDegorgement, nameof(interventionDegorgement));

            interventionPerte.Dt = interventionDegorgement.Dt;
            interventionPerte.EntrepriseId = interventionDegorgement.EntrepriseId;
            interventionPerte.LieuId = interventionDegorgement.LieuId;
            interventionPerte.TypeMvtId = CuverieCst.TypeMvt.Perte;
            interventionPerte.Heure = interventionDegorgement.Heure;
            interventionPerte.Observations = interventionDegorgement.Observations;
            // The lists are cleared before AddRange so the target ends with exactly the
            // degorgement's providers and collaborators, even when it already had entries.
            interventionPerte.Prestataires.Clear();
            interventionPerte.Collaborateurs.Clear();
            interventionPerte.Prestataires.AddRange(interventionDegorgement.Prestataires);
            interventionPerte.Collaborateurs.AddRange(interventionDegorgement.Collaborateurs);
            return interventionPerte;
        }

        /// <summary>
        /// Transforme l'intervention passée en paramètre en objet comptabilité matière.
        /// </summary>
        /// <param name="mvtComptaMat">Mouvement comptabilité matière à mettre à jour avec les valeurs de l'intervention passée en paramètre.</param>
        /// <param name="intervention">Intervention à transformer.</param>
        /// <returns>Retourne un résultat métier en erreur si la contrôle du mouvement comptabilité matière, généré à partir de l'intervention, n'est pas valide.</returns>
        private static BusinessResult RenseignerEtControlerEnteteComptaMatDepuisIntervention(Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, Intervention intervention, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            // Fills the header from the intervention, then gathers fiscal reference data from the
            // provider and runs the accounting movement control. Only the control's result is
            // returned. VersMvtComptaMat calls this only when the movement already has detail
            // lines.
            BusinessResult businessResult = new BusinessResult();

            // The reference date is the intervention date and the observations are copied as is.
            // EstModifMvtAnterieur is always false for movements built from an intervention.
            mvtComptaMat.DtReference = intervention.Dt;
            mvtComptaMat.Observations = intervention.Observations;
            mvtComptaMat.EstModifMvtAnterieur = false;

            List<Lanlavik.GC.ComptaMat.Parametre.Campagne> listeCampagne = new List<Lanlavik.GC.ComptaMat.Parametre.Campagne>();
            Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum> dicoStatutDeclarantParEntrFisc = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum>();
            Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.EntrFisc> dicoEntrepriseFiscale = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.EntrFisc>();
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.ParamEntrFisc> dicoParamEntrepriseFiscale = new Dictionary<Guid, Lanlavik.GC.ComptaMat.Parametre.ParamEntrFisc>();

            // Several link rows may repeat a campaign or a fiscal entity. Campaigns are
            // deduplicated by Id, and each dictionary keeps the first entry per id, so later
            // duplicates are ignored. Rows without EntrFisc or ParamEntrFic only contribute their
            // current campaign.
            foreach (InfosLieesEntrFiscInterv info in fournisseurDonnees.ListeInfosLieesEntrFisc)
            {
                if (!listeCampagne.Exists(camp => GuidHelper.IsEqual(camp.Id, info.CampagneCourante.Id)))
                {
                    listeCampagne.Add(info.CampagneCourante);
                }
                if (info.EntrFisc != null && !dicoStatutDeclarantParEntrFisc.ContainsKey(info.EntrFisc.Id))
                {
                    dicoStatutDeclarantParEntrFisc.Add(info.EntrFisc.Id, info.EntrFisc.StatutDeclarant);
                }
                if (info.EntrFisc != null && !dicoEntrepriseFiscale.ContainsKey(info.EntrFisc.Id))
                {
                    dicoEntrepriseFiscale.Add(info.EntrFisc.Id, info.EntrFisc);
                }
                if (info.ParamEntrFic != null && !dicoParamEntrepriseFiscale.ContainsKey(info.ParamEntrFic.Id))
                {
                    dicoParamEntrepriseFiscale.Add(info.ParamEntrFic.Id, info.ParamEntrFic);
                }
            }
            Lanlavik.GC.ComptaMat.Declarations.ParamPourControleEntrFisc paramPourControleEntrFisc = new Lanlavik.GC.ComptaMat.Declarations.ParamPourControleEntrFisc(dicoEntrepriseFiscale, dicoParamEntrepriseFiscale);

            // The header fields set above stay on the movement whether or not the control passes.
            // Only the control's messages travel back through the merged BusinessResult.
            businessResult.Merge(Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatRules.Controler(mvtComptaMat, listeCampagne, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, dicoStatutDeclarantParEntrFisc, paramPourControleEntrFisc));
            return businessResult;
        }

        /// <summary>
        /// Transforme une intervention en objet comptabilité matière.
        /// </summary>
        /// <param name="intervention">Intervention à transformer.</param>
        /// <param name="traçabiliteRulesDataProvider">Interface d'accès à la base de données de la traçabilité nécessaire pour la transformation.</param>
        /// <param name="estEcartRegistreElab">Paramètre indiquant si l'écart de stock est renseigné dans le registre d'élaboration.</param>
        /// <returns>Retourne le mouvement comptabilité matière.</returns>
        public static BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> VersMvtComptaMat(Intervention intervention, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, bool estEcartRegistreElab, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            // Each call starts a new accounting movement with a fresh Id. The per-type builders
            // append detail lines to it, and the movement becomes the Value only when at least one
            // line exists.
            Requires.NotNull(intervention, nameof(intervention));
            BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat> businessResult = new BusinessResult<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat>();
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMatARenvoyer = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat();
            mvtComptaMatARenvoyer.Id = Guid.NewGuid();

            string typeMvt = intervention.TypeMvtId;

            // Type codes are compared ignoring case, and only one branch runs. The fill and
            // contribution builders return nothing, so they cannot add errors. The exit, transfer
            // or blend, and loss builders merge the result of their traceability duplication.
            if (string.Equals(typeMvt, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                RemplissageVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, fournisseurDonnees);
            }
            else if (string.Equals(typeMvt, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                ApportVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, fournisseurDonnees);
            }
            else if (string.Equals(typeMvt, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.Merge(SortieVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, traçabiliteRulesDataProvider, fournisseurDonnees));
            }
            else if (string.Equals(typeMvt, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(typeMvt, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.Merge(TransfertAssemblageVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, traçabiliteRulesDataProvider, fournisseurDonnees));
            }
            else if (string.Equals(typeMvt, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                // A loss that carries a MiseBtId produces no lines from the loss itself.
                // Oenological operations below can still add lines to the movement.
                if (GuidHelper.IsNullOrEmpty(intervention.Perte.MiseBtId))
                {
                    businessResult.Merge(PerteVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, traçabiliteRulesDataProvider, fournisseurDonnees));
                }
            }
            else if (intervention.Ecart != null)
            {
                // The gap branch is reached only when the type matched none of the named types and
                // the intervention carries a gap.
                EcartVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, estEcartRegistreElab, fournisseurDonnees);
            }

            // Oenological operations add lines on top of any type's lines whenever either
            // operation list has entries. OperationOenoVersMvtComptaMat also overwrites
            // PieceReference with the operation reference.
            if (!(intervention.OperationsAvantMouvement.IsNullOrEmpty() && intervention.OperationsApresMouvement.IsNullOrEmpty()))
            {
                OperationOenoVersMvtComptaMat(intervention, mvtComptaMatARenvoyer, fournisseurDonnees);
            }

            // With no lines, the header control is skipped and Value stays unset. With lines,
            // Value is set even when an earlier step or the control reported errors, so IsSuccess
            // has to be checked separately from Value.
            if (!mvtComptaMatARenvoyer.Details.IsNullOrEmpty())
            {
                businessResult.Merge(RenseignerEtControlerEnteteComptaMatDepuisIntervention(mvtComptaMatARenvoyer, intervention, fournisseurDonnees));
                businessResult.Value = mvtComptaMatARenvoyer;
            }
            return businessResult;
        }

        /// <summary>
        /// Emits entry lines for each filled destination. A destination counts only when its infos
        /// have a fiscal entity id and a product, and when EstProduitMouvementeRegistre accepts
        /// that product type for the intervention's movement type.
        /// </summary>
        private static void RemplissageVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;

            // Only the destination list is passed to AlimenterMvtDetailInfosComptaMat and the
            // origin list is null, so the fill's destinations must all be destination entries.
            List<MvtDetailInfosComptaMat> listeInfosDestination = new List<MvtDetailInfosComptaMat>();

            //Remplissage des destinations : toujours côté destination
            AlimenterMvtDetailInfosComptaMat(intervention.Remplissage.Destinations, null, listeInfosDestination, fournisseurDonnees, intervention.EntrepriseId);

            foreach (MvtDetail mvtDetail in intervention.Remplissage.Destinations)
            {
                // Infos are matched back to the movement line by Id. A line whose infos lack a
                // fiscal entity or a product is skipped without any message.
                MvtDetailInfosComptaMat infosMvtDetailDest = listeInfosDestination.Find(mvt => GuidHelper.IsEqual(mvt.Id, mvtDetail.Id));
                if (infosMvtDetailDest != null && !GuidHelper.IsNullOrEmpty(infosMvtDetailDest.EntrFiscId) && infosMvtDetailDest.ProduitUtilise != null &&
                    InterventionRules.EstProduitMouvementeRegistre(infosMvtDetailDest.ProduitUtilise.TypeProduitId, intervention.TypeMvtId))
                {
                    detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatDetail(detail, intervention, infosMvtDetailDest.ContenuUtilise, infosMvtDetailDest.ProduitUtilise, mvtDetail.LotId, fournisseurDonnees);
                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Remplissage);
                    // The recorded quantity includes the destination's gap. For example, Quantite
                    // 100 with Ecart.Quantite -2 gives 98 for both Quantite and Volume, with
                    // Centilisation 1.
                    decimal quantite = mvtDetail.Quantite;
                    if (mvtDetail.Ecart != null && mvtDetail.Ecart.Quantite != 0)
                    {
                        quantite += mvtDetail.Ecart.Quantite;
                    }

                    detail.Quantite = System.Convert.ToDouble(quantite);
                    detail.Volume = quantite;
                    detail.Centilisation = 1;

                    // The line is added before its sense and register fields are set. The list
                    // holds the same object, so the later writes still land on the stored line.
                    mvtComptaMat.Details.Add(detail);
                    detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                    detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosMvtDetailDest.ProduitUtilise.TypeProduitId);
                    detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosMvtDetailDest.ProduitUtilise.TypeProduitId);

                    detail.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                    detail.TypeMvtRegistreId = InterventionRules.DonnerTypeMvtRegistreESApport(infosMvtDetailDest.ProduitUtilise.TypeProduitId);

                    // For wine, a second line is cloned for the StockCuverie register. The clone
                    // has to come after every assignment above, because DeepCopy takes the
                    // template's current state, including sense, type and register type.
                    if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId))
                    {
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuverie = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuverie);
                        mvtComptaMat.Details.Add(detailCuverie);
                        // Each clone gets its own new Id, and its cuverie child's
                        // MvtComptaMatDetailId is set to that Id, keeping each line and its child
                        // linked one to one. The same two steps follow every DeepCopy in this
                        // class.
                        detailCuverie.Id = Guid.NewGuid();
                        detailCuverie.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuverie.Id;
                        detailCuverie.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                        detailCuverie.TypeMvtRegistreId = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementBac;
                    }
                }
            }
            // The piece reference is formatted from a localized pattern with the intervention
            // number, and only when lines exist. The invariant culture keeps the number formatting
            // independent of the user's locale.
            if (!mvtComptaMat.Details.IsNullOrEmpty())
            {
                mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceRemplissage"), intervention.Nr);
            }
        }

        /// <summary>
        /// Like the fill builder, except that the template line is never added itself. Each
        /// qualifying destination yields a Contenant entry clone plus extra clones by product type:
        /// MOUT and RAIS feed a shared Ordinaire line and may add a Cuverie pair, while VIN adds a
        /// StockCuverie line.
        /// </summary>
        private static void ApportVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;

            List<MvtDetailInfosComptaMat> listeInfosDestination = new List<MvtDetailInfosComptaMat>();

            //Apport des destinations : toujours côté destination
            AlimenterMvtDetailInfosComptaMat(intervention.Apport.Destinations, null, listeInfosDestination, fournisseurDonnees, intervention.EntrepriseId);

            // Destinations are resolved the same way as for a fill, through
            // AlimenterMvtDetailInfosComptaMat with a null origin list, so every entry here must
            // be a destination.
            foreach (MvtDetail mvtDetail in intervention.Apport.Destinations)
            {
                MvtDetailInfosComptaMat infosMvtDetailDest = listeInfosDestination.Find(mvt => GuidHelper.IsEqual(mvt.Id, mvtDetail.Id));
                if (infosMvtDetailDest != null && !GuidHelper.IsNullOrEmpty(infosMvtDetailDest.EntrFiscId) && infosMvtDetailDest.ProduitUtilise != null && InterventionRules.EstProduitMouvementeRegistre(infosMvtDetailDest.ProduitUtilise.TypeProduitId, intervention.TypeMvtId))
                {
                    detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatDetail(detail, intervention, infosMvtDetailDest.ContenuUtilise, infosMvtDetailDest.ProduitUtilise, mvtDetail.LotId, fournisseurDonnees);
                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Apport);

                    // The quantity again includes the gap; for example, 50 with a gap of 1 records
                    // 51 as Quantite and Volume.
                    decimal quantite = mvtDetail.Quantite;
                    if (mvtDetail.Ecart != null && mvtDetail.Ecart.Quantite != 0)
                    {
                        quantite += mvtDetail.Ecart.Quantite;
                    }

                    detail.Quantite = System.Convert.ToDouble(quantite);
                    detail.Volume = quantite;
                    detail.Centilisation = 1;
                    detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosMvtDetailDest.ProduitUtilise.TypeProduitId);
                    detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosMvtDetailDest.ProduitUtilise.TypeProduitId);

                    // detailEnt is the Contenant entry clone. The template stays outside the
                    // movement so that every later clone starts from the same unmodified fields.
                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailEnt = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                    Lanlavik.Data.CloneableManager.DeepCopy(detail, detailEnt);
                    mvtComptaMat.Details.Add(detailEnt);
                    detailEnt.Id = Guid.NewGuid();
                    detailEnt.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailEnt.Id;
                    detailEnt.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                    detailEnt.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                    detailEnt.TypeMvtRegistreId = InterventionRules.DonnerTypeMvtRegistreESApport(infosMvtDetailDest.ProduitUtilise.TypeProduitId);

                    // For MOUT and RAIS, all destinations of one product share a single Ordinaire
                    // line. If that line already exists it is increased; otherwise it is created.
                    // For example, two destinations of 50 and 30 give one Ordinaire line of 80,
                    // while two Contenant lines remain.
                    if (CuverieCst.TypeProduit.MOUT.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId) ||
                        CuverieCst.TypeProduit.RAIS.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId))
                    {
                        //on ajoute la quantité
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailOrd = mvtComptaMat.Details.Find(mvt => GuidHelper.IsEqual(mvt.MvtComptaMatDetailCuverie.ProduitId, infosMvtDetailDest.ProduitUtilise.Id) && string.Equals(mvt.RegistreId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Ordinaire), StringComparison.OrdinalIgnoreCase));
                        // The match uses the cuverie child's ProduitId, which
                        // RenseignerCommunMvtComptaMatDetail fills from the product, and it
                        // compares the Ordinaire register code ignoring case.
                        if (detailOrd != null)
                        {
                            detailOrd.Quantite += Convert.ToDouble(quantite);
                            detailOrd.Volume += quantite;
                        }
                        else
                        {
                            //on ajoute le détail
                            detailOrd = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            // A new Ordinaire line is an entry whose register type depends on the
                            // product: MOUT uses EntreeMoutsLogeVendanges and RAIS uses
                            // AutresEntreesExpToutesProvenancesTV.
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailOrd);
                            mvtComptaMat.Details.Add(detailOrd);
                            detailOrd.Id = Guid.NewGuid();
                            detailOrd.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailOrd.Id;
                            detailOrd.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Ordinaire);
                            detailOrd.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                            if (CuverieCst.TypeProduit.MOUT.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId))
                            {
                                detailOrd.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.EntreeMoutsLogeVendanges;
                            }
                            else
                            {
                                detailOrd.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.AutresEntreesExpToutesProvenancesTV;
                            }
                        }

                        // A destination routed to the Cuverie adds a pair of lines with the full
                        // quantity: an outgoing Ordinaire line typed CuverieLies on the
                        // destination's container, and an incoming Cuverie-register line typed
                        // ChargementCuverie.
                        if (mvtDetail.DestinationApport == DestinationApportEnum.Cuverie)
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailOrdCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailOrdCuv);
                            mvtComptaMat.Details.Add(detailOrdCuv);
                            detailOrdCuv.Id = Guid.NewGuid();
                            detailOrdCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailOrdCuv.Id;
                            detailOrdCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Ordinaire);
                            detailOrdCuv.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                            detailOrdCuv.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.CuverieLies;
                            detailOrdCuv.MvtComptaMatDetailCuverie.ContenantId = infosMvtDetailDest.ContenuUtilise.ContenantId;

                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                            mvtComptaMat.Details.Add(detailCuv);
                            detailCuv.Id = Guid.NewGuid();
                            detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                            detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Cuverie);
                            detailCuv.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                            detailCuv.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementCuverie;
                        }
                    }
                    else if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId))
                    {
                        // A wine destination adds a StockCuverie entry typed ChargementBac. It is
                        // cloned from the template, so its fields match the Contenant line except
                        // for the register and its register type.
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                        mvtComptaMat.Details.Add(detailCuv);
                        detailCuv.Id = Guid.NewGuid();
                        detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                        detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                        detailCuv.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                        detailCuv.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementBac;
                    }
                }
            }
            // Header data is filled only when lines exist: the piece reference, the contributor as
            // tiers and the contribution number as reference number.
            if (!mvtComptaMat.Details.IsNullOrEmpty())
            {
                mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceApport"), intervention.Nr);
                mvtComptaMat.TiersId = intervention.Apport.ApporteurId;
                mvtComptaMat.NrReference = intervention.Apport.Numero;

                // A cuverie header extension is created when a CepageId or a non-blank
                // QualiteAlcId is present. It carries both values, so one of them may be empty.
                if (!GuidHelper.IsNullOrEmpty(intervention.Apport.CepageId) || !Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(intervention.Apport.QualiteAlcId))
                {
                    mvtComptaMat.MvtComptaMatCuverie = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatCuverie()
                    {
                        MvtComptaMatId = mvtComptaMat.Id,
                        CepageId = intervention.Apport.CepageId,
                        QualiteAlcId = intervention.Apport.QualiteAlcId,
                    };
                }
            }
        }

        /// <summary>
        /// Builds outgoing lines for the exit's origins after they go through
        /// DupliquerListeDetailsMouvementEtEclaterGroupesContenants. That call's result is returned
        /// unchanged, and nothing is built when it failed or returned no lines.
        /// </summary>
        private static BusinessResult SortieVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;

            List<MvtDetailInfosComptaMat> listeInfosOrigine = new List<MvtDetailInfosComptaMat>();

            //Sortie des origines : toujours côté origine => éclatement des groupes de contenants
            BusinessResult businessResult;

            Dictionary<Guid, MvtDetail> dicoOrigDup = new Dictionary<Guid, MvtDetail>();
            Dictionary<Guid, InfosIntervDetail> dicoInfosIntervDetail = new Dictionary<Guid, InfosIntervDetail>();
            // From here on only the duplicated list is used, never intervention.Sortie.Origines
            // directly. Line ids, quantities and content ids are read from the returned entries.
            List<MvtDetail> listeOriginesDupliques = TraçabiliteRules.DupliquerListeDetailsMouvementEtEclaterGroupesContenants(intervention.Dt, intervention.Sortie.Origines, traçabiliteRulesDataProvider, dicoOrigDup, dicoInfosIntervDetail, out businessResult);

            if (businessResult.IsSuccess && !listeOriginesDupliques.IsNullOrEmpty())
            {
                // The destination list passed is null, so every duplicated entry here is expected
                // to be an origin.
                AlimenterMvtDetailInfosComptaMat(listeOriginesDupliques, listeInfosOrigine, null, fournisseurDonnees, intervention.EntrepriseId);
                foreach (MvtDetail mvtDetailOrig in listeOriginesDupliques)
                {
                    MvtDetailInfosComptaMat infosMvtDetailOrig = listeInfosOrigine.Find(mvt => GuidHelper.IsEqual(mvt.Id, mvtDetailOrig.Id));
                    if (infosMvtDetailOrig != null && !GuidHelper.IsNullOrEmpty(infosMvtDetailOrig.EntrFiscId) &&
                        infosMvtDetailOrig.ProduitUtilise != null && InterventionRules.EstProduitMouvementeRegistre(infosMvtDetailOrig.ProduitUtilise.TypeProduitId, intervention.TypeMvtId))
                    {
                        detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        RenseignerCommunMvtComptaMatDetail(detail, intervention, infosMvtDetailOrig.ContenuUtilise, infosMvtDetailOrig.ProduitUtilise, mvtDetailOrig.LotId, fournisseurDonnees);
                        // Every line built for an exit has the Sortie nature and the Sortie sense,
                        // set on the template before any clone is taken.
                        detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Sortie);
                        detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);

                        // The quantity includes the origin's gap, in the same way as for fills and
                        // contributions.
                        decimal quantite = mvtDetailOrig.Quantite;
                        if (mvtDetailOrig.Ecart != null && mvtDetailOrig.Ecart.Quantite != 0)
                        {
                            quantite += mvtDetailOrig.Ecart.Quantite;
                        }

                        // Without packaging, the quantity is the volume with Centilisation 1. With
                        // packaging, it becomes a whole number of units, floor(volume / unit
                        // volume). For example, 7.6 with a 0.75 unit gives floor(10.13) = 10 units
                        // and Centilisation 0.75, while Volume keeps 7.6.
                        if (infosMvtDetailOrig.CondiUtilise == null)
                        {
                            detail.Quantite = System.Convert.ToDouble(quantite);
                            detail.Centilisation = 1;
                        }
                        else
                        {
                            detail.Quantite = (int)decimal.Floor(quantite / infosMvtDetailOrig.CondiUtilise.Volume);
                            detail.Centilisation = infosMvtDetailOrig.CondiUtilise.Volume;
                        }

                        detail.Volume = quantite;
                        detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);
                        detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);

                        // The template itself is never added. A Cuve origin yields a Contenant
                        // clone whose register type comes from DonnerTypeMvtRegistreESSortie for
                        // the product type.
                        if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire car on ne sent cpas s'y trouver côté contenant
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCont);
                            mvtComptaMat.Details.Add(detailCont);
                            detailCont.Id = Guid.NewGuid();
                            detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                            detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                            detailCont.TypeMvtRegistreId = InterventionRules.DonnerTypeMvtRegistreESSortie(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);
                        }

                        // MOUT and RAIS add an Ordinaire clone typed
                        // AutresSortiesExpToutesDestinations. VIN adds a StockCuverie clone, plus
                        // an Elaboration clone when the container type is Citerne. A product of
                        // another type in a Citerne therefore produces no line here.
                        if (CuverieCst.TypeProduit.MOUT.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId) ||
                            CuverieCst.TypeProduit.RAIS.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId))
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailOrd = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailOrd);
                            mvtComptaMat.Details.Add(detailOrd);
                            detailOrd.Id = Guid.NewGuid();
                            detailOrd.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailOrd.Id;
                            detailOrd.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Ordinaire);
                            detailOrd.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.AutresSortiesExpToutesDestinations;
                        }
                        else if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId))
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                            mvtComptaMat.Details.Add(detailCuv);
                            detailCuv.Id = Guid.NewGuid();
                            detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                            detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                            detailCuv.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.AutresSortiesExpToutesDestinations;
                            if (string.Equals(detailCuv.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                            {
                                // detailElab is cloned from detailCuv, so it keeps
                                // AutresSortiesExpToutesDestinations and only its register changes
                                // to Elaboration.
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailElab = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detailCuv, detailElab);
                                mvtComptaMat.Details.Add(detailElab);
                                detailElab.Id = Guid.NewGuid();
                                detailElab.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailElab.Id;
                                detailElab.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Elaboration);
                            }
                        }
                    }
                }
                // The header is filled only when lines exist: the client as tiers, the invoice as
                // reference number, and a cuverie extension carrying DaaDsa when that field is not
                // blank.
                if (!mvtComptaMat.Details.IsNullOrEmpty())
                {
                    mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceSortie"), intervention.Nr);
                    mvtComptaMat.TiersId = intervention.Sortie.ClientId;
                    mvtComptaMat.NrReference = intervention.Sortie.Facture;
                    if (!Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(intervention.Sortie.DAADSA))
                    {
                        mvtComptaMat.MvtComptaMatCuverie = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatCuverie()
                        {
                            MvtComptaMatId = mvtComptaMat.Id,
                            DaaDsa = intervention.Sortie.DAADSA,
                        };
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Handles both transfers and blends. Origins and destinations are merged into one list,
        /// duplicated through the traceability rules and resolved into infos per side. A shared
        /// register type and a declassification flag are then derived, and origin lines are built
        /// before destination lines.
        /// </summary>
        private static BusinessResult TransfertAssemblageVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            List<MvtDetailInfosComptaMat> listeInfosOrigine = new List<MvtDetailInfosComptaMat>();
            List<MvtDetailInfosComptaMat> listeInfosDestination = new List<MvtDetailInfosComptaMat>();

            string refPiece = string.Empty;
            List<MvtDetail> listeDetailAPrendreEnCompte = new List<MvtDetail>();

            // These Equals calls use ordinal, case-sensitive string comparison. refPiece stays
            // empty and the list stays empty when the type matches neither Transfert nor
            // Assemblage.
            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.Transfert))
            {
                listeDetailAPrendreEnCompte.AddRange(intervention.Transfert.Origines);
                listeDetailAPrendreEnCompte.AddRange(intervention.Transfert.Destinations);
                refPiece = Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceTransfert");
            }
            else if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.Assemblage))
            {
                listeDetailAPrendreEnCompte.AddRange(intervention.Assemblage.Origines);
                listeDetailAPrendreEnCompte.AddRange(intervention.Assemblage.Destinations);
                refPiece = Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceAssemblage");
            }

            //Sortie des origines : toujours côté origine => éclatement des groupes de contenants
            BusinessResult businessResult;

            Dictionary<Guid, MvtDetail> dicoMvtDuppliquer = new Dictionary<Guid, MvtDetail>();
            Dictionary<Guid, InfosIntervDetail> dicoInfosIntervDetail = new Dictionary<Guid, InfosIntervDetail>();
            // One duplication call covers both sides; each returned entry keeps its TypeMvtDetail,
            // which is used below to split origins from destinations again.
            List<MvtDetail> listeDetailsDuppliques = TraçabiliteRules.DupliquerListeDetailsMouvementEtEclaterGroupesContenants(intervention.Dt, listeDetailAPrendreEnCompte, traçabiliteRulesDataProvider, dicoMvtDuppliquer, dicoInfosIntervDetail, out businessResult);

            if (businessResult.IsSuccess && !listeDetailsDuppliques.IsNullOrEmpty())
            {
                // Both lists are passed here, so origin and destination infos are filled in a
                // single pass over the duplicated entries.
                AlimenterMvtDetailInfosComptaMat(listeDetailsDuppliques, listeInfosOrigine, listeInfosDestination, fournisseurDonnees, intervention.EntrepriseId);

                ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum? typeMvtRegistreCourant = null;
                bool existeDepotNonFiscal = false;

                //alimentation liste des mvtDetailIds
                List<MvtDetailInfosComptaMat> listeInfosComptaMatTot = new List<MvtDetailInfosComptaMat>();
                listeInfosComptaMatTot.AddRange(listeInfosOrigine);
                listeInfosComptaMatTot.AddRange(listeInfosDestination);

                List<Guid> listeEntrFiscids = new List<Guid>();
                bool existeVinTranquille = false;
                bool existeVinEffervescent = false;
                bool existeAutreProduit = false;
                // Flags summarize the resolved lines on both sides. A line without a fiscal entity
                // sets existeDepotNonFiscal. A wine with a typed VinAlc sets the still or
                // sparkling flag, or neither if VinAlcRules recognizes neither. Any other fiscal
                // line, including a wine without a typed VinAlc, sets existeAutreProduit.
                foreach (MvtDetailInfosComptaMat item in listeInfosComptaMatTot)
                {
                    if (!GuidHelper.IsNullOrEmpty(item.EntrFiscId))
                    {
                        // Distinct fiscal entity ids are gathered with GuidHelper.IsEqual, and
                        // their count decides between the single-entity and multi-entity register
                        // types.
                        if (!listeEntrFiscids.Exists(ef => GuidHelper.IsEqual(ef, item.EntrFiscId)))
                        {
                            listeEntrFiscids.Add(item.EntrFiscId.Value);
                        }
                        if (item.ProduitUtilise != null && CuverieCst.TypeProduit.VIN.Equals(item.ProduitUtilise.TypeProduitId)
                            && item.VinAlcUtilise != null && item.VinAlcUtilise.TypeVinAlcId.HasValue)
                        {
                            if (Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstVinTranquille(item.VinAlcUtilise.TypeVinAlcId.Value))
                            {
                                existeVinTranquille = true;
                            }
                            else if (Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstVinEffervescent(item.VinAlcUtilise.TypeVinAlcId.Value))
                            {
                                existeVinEffervescent = true;
                            }
                        }
                        else
                        {
                            existeAutreProduit = true;
                        }
                    }
                    else
                    {
                        existeDepotNonFiscal = true;
                    }
                }

                // When neither side has a fiscal entity, nothing is emitted and PieceReference
                // stays unset, although the duplication result is still returned.
                if (listeEntrFiscids.Count > 0)
                {
                    typeMvtRegistreCourant = DeterminerTypeMvtRegistreTransfert(listeEntrFiscids, existeDepotNonFiscal, existeAutreProduit, existeVinTranquille, existeVinEffervescent);

                    // Declassification is computed once for the whole intervention and applies to
                    // every origin and destination line below.
                    bool declassement = EstDeclassement(listeInfosOrigine, listeInfosDestination, fournisseurDonnees);

                    List<MvtDetail> lstDetailsDuppliquesOrigine = listeDetailsDuppliques.FindAll(mvt => mvt.TypeMvtDetail == TypeMvtDetailEnum.Origine);
                    // Origins are processed before destinations. Each call receives its own copy
                    // of typeMvtRegistreCourant, so a change made during the destination pass does
                    // not reach the origin pass.
                    TransfertOrigineVersMvtComptaMat(lstDetailsDuppliquesOrigine, intervention, mvtComptaMat, listeInfosOrigine, listeInfosDestination, typeMvtRegistreCourant, declassement, fournisseurDonnees);

                    List<MvtDetail> lstDetailsDuppliquesDestination = listeDetailsDuppliques.FindAll(mvt => mvt.TypeMvtDetail == TypeMvtDetailEnum.Destination);
                    TransfertDestinationVersMvtComptaMat(lstDetailsDuppliquesDestination, intervention, mvtComptaMat, listeInfosOrigine, listeInfosDestination, typeMvtRegistreCourant, declassement, fournisseurDonnees);

                    if (!mvtComptaMat.Details.IsNullOrEmpty())
                    {
                        mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, refPiece, intervention.Nr);
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Several fiscal entities give ChargementReceveurB. With one entity, a non-fiscal depot
        /// also gives ChargementReceveurB; another product mixed with still or sparkling wine, or
        /// still mixed with sparkling, gives AutresUtilisations; any other case returns null. For
        /// example, one entity with only still wine returns null.
        /// </summary>
        private static ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum? DeterminerTypeMvtRegistreTransfert(List<Guid> listeEntrFiscEspagne, bool existeDepotNonFiscal, bool existeAutreProduit, bool existeVinTranquille, bool existeVinEffervescent)
        {
            ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum? typeMvtRegistreCourant = null;
            if (listeEntrFiscEspagne.Count == 1)
            {
                if (existeDepotNonFiscal)
                {
                    typeMvtRegistreCourant = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB;
                }
                else if ((existeAutreProduit && (existeVinTranquille || existeVinEffervescent)) || (existeVinTranquille && existeVinEffervescent))
                {
                    typeMvtRegistreCourant = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.AutresUtilisations;
                }
            }
            else
            {
                typeMvtRegistreCourant = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB;
            }

            return typeMvtRegistreCourant;
        }

        /// <summary>
        /// Returns true as soon as a wine origin and a wine destination both map to a VinAlc
        /// through the product's FamPdtId and their QualiteAlcId differ, compared ignoring case. A
        /// missing VinAlc on either side does not count as a difference, so "A" against "a" is not
        /// a declassification.
        /// </summary>
        private static bool EstDeclassement(List<MvtDetailInfosComptaMat> listeInfosOrigine, List<MvtDetailInfosComptaMat> listeInfosDestination, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            foreach (MvtDetailInfosComptaMat origine in listeInfosOrigine)
            {
                if (origine.ProduitUtilise != null && CuverieCst.TypeProduit.VIN.Equals(origine.ProduitUtilise.TypeProduitId))
                {
                    Lanlavik.GC.ComptaMat.Parametre.VinAlc origVinAlc = fournisseurDonnees.ListeVinAlc.Find(v => GuidHelper.IsEqual(v.Id, origine.ProduitUtilise.FamPdtId));

                    foreach (MvtDetailInfosComptaMat dest in listeInfosDestination)
                    {
                        if (dest.ProduitUtilise != null && CuverieCst.TypeProduit.VIN.Equals(dest.ProduitUtilise.TypeProduitId))
                        {
                            Lanlavik.GC.ComptaMat.Parametre.VinAlc destVinAlc = fournisseurDonnees.ListeVinAlc.Find(v => GuidHelper.IsEqual(v.Id, dest.ProduitUtilise.FamPdtId));
                            if (origVinAlc != null && destVinAlc != null && !string.Equals(origVinAlc.QualiteAlcId, destVinAlc.QualiteAlcId, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds outgoing lines for each fiscal origin of a transfer or blend. The template is
        /// never added itself. Clones are emitted for a non-zero gap, for a Cuve under
        /// ChargementReceveurB, and by product type according to the shared register type and the
        /// declassification flag.
        /// </summary>
        private static void TransfertOrigineVersMvtComptaMat(List<MvtDetail> listeMvtDetailOrigine, Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, List<MvtDetailInfosComptaMat> listeInfosOrigine, List<MvtDetailInfosComptaMat> listeInfosDestination, ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum? typeMvtRegistreCourant, bool declassement, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;
            // The nature is chosen once for all lines: Transfert for transfers, and Assemblage for
            // anything else that reaches this method.
            string mvtComptaMatNatureId = string.Empty;

            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.Transfert))
            {
                mvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Transfert);
            }
            else
            {
                mvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Assemblage);
            }

            foreach (MvtDetail mvtDetailOrig in listeMvtDetailOrigine)
            {
                MvtDetailInfosComptaMat infosMvtDetailOrig = listeInfosOrigine.Find(mvt => GuidHelper.IsEqual(mvt.Id, mvtDetailOrig.Id));
                if (infosMvtDetailOrig != null && !GuidHelper.IsNullOrEmpty(infosMvtDetailOrig.EntrFiscId) && infosMvtDetailOrig.ProduitUtilise != null &&
                    InterventionRules.EstProduitMouvementeRegistre(infosMvtDetailOrig.ProduitUtilise.TypeProduitId, intervention.TypeMvtId))
                {
                    detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatDetail(detail, intervention, infosMvtDetailOrig.ContenuUtilise, infosMvtDetailOrig.ProduitUtilise, mvtDetailOrig.LotId, fournisseurDonnees);
                    detail.MvtComptaMatNatureId = mvtComptaMatNatureId;
                    detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                    detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);
                    detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);
                    // The quantity here is the line quantity without its gap, unlike for exits,
                    // because the gap gets separate lines below. The packaging rounding is the
                    // same floor of volume divided by unit volume.
                    if (infosMvtDetailOrig.CondiUtilise == null)
                    {
                        detail.Quantite = System.Convert.ToDouble(mvtDetailOrig.Quantite);
                        detail.Centilisation = 1;
                    }
                    else
                    {
                        detail.Quantite = (int)decimal.Floor(mvtDetailOrig.Quantite / infosMvtDetailOrig.CondiUtilise.Volume);
                        detail.Centilisation = infosMvtDetailOrig.CondiUtilise.Volume;
                    }
                    detail.Volume = mvtDetailOrig.Quantite;

                    // A non-zero gap emits negated gap lines typed Ecart. The sign and the
                    // rounding are applied to the magnitude. For example, a gap of 1.6 with a 0.75
                    // unit gives Sign(-1.6) × floor(1.6 / 0.75) = -2 units and Volume -1.6.
                    if (mvtDetailOrig.Ecart.Quantite != 0)
                    {
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailEcart = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailEcart);
                        if (infosMvtDetailOrig.CondiUtilise == null)
                        {
                            detailEcart.Quantite = -System.Convert.ToDouble(mvtDetailOrig.Ecart.Quantite);
                            detailEcart.Centilisation = 1;
                        }
                        else
                        {
                            detailEcart.Quantite = System.Math.Sign(-mvtDetailOrig.Ecart.Quantite) * (int)decimal.Floor(System.Math.Abs(mvtDetailOrig.Ecart.Quantite) / infosMvtDetailOrig.CondiUtilise.Volume);
                            detailEcart.Centilisation = infosMvtDetailOrig.CondiUtilise.Volume;
                        }
                        detailEcart.Volume = -mvtDetailOrig.Ecart.Quantite;
                        detailEcart.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Ecart;

                        // The gap template itself is not added. It yields a Contenant clone for a
                        // Cuve, and for wine a StockCuverie clone plus an Elaboration clone when
                        // the container is a Citerne.
                        if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detailEcart, detailCont);
                            mvtComptaMat.Details.Add(detailCont);
                            detailCont.Id = Guid.NewGuid();
                            detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                            detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                        }

                        if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId)) //on doit recréer une ligne de registre cuverie du coup
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detailEcart, detailCuv);
                            mvtComptaMat.Details.Add(detailCuv);
                            detailCuv.Id = Guid.NewGuid();
                            detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                            detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                            if (string.Equals(detailCuv.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailElab = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detailCuv, detailElab);
                                mvtComptaMat.Details.Add(detailElab);
                                detailElab.Id = Guid.NewGuid();
                                detailElab.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailElab.Id;
                                detailElab.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Elaboration);
                            }
                        }
                    }

                    //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire car on ne sent cpas s'y trouver côté contenant
                    if (typeMvtRegistreCourant == Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB && string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase))
                    {
                        // Under ChargementReceveurB, a Cuve origin gets a Contenant clone carrying
                        // that register type with the full line quantity.
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCont);
                        mvtComptaMat.Details.Add(detailCont);
                        detailCont.Id = Guid.NewGuid();
                        detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                        detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                        detailCont.TypeMvtRegistreId = typeMvtRegistreCourant;
                    }

                    //type registre pour vin => prendre en compte vin offerver declassé
                    if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId))
                    {
                        // Wine gets a StockCuverie clone typed with the shared register type only
                        // when one was determined. With null, as for one entity with only still
                        // wine, no such line is added.
                        if (typeMvtRegistreCourant != null)
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                            mvtComptaMat.Details.Add(detailCuv);
                            detailCuv.Id = Guid.NewGuid();
                            detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                            detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                            detailCuv.TypeMvtRegistreId = typeMvtRegistreCourant;
                        }
                        // An Elaboration clone typed Vendange is added for a wine origin in a
                        // Citerne when at least one destination's container has no packaging id.
                        if (listeInfosDestination.Exists(x => GuidHelper.IsNullOrEmpty(x.ContenuUtilise.ContenantListe.CondiBtId)) && string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailElab = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailElab);
                            mvtComptaMat.Details.Add(detailElab);
                            detailElab.Id = Guid.NewGuid();
                            detailElab.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailElab.Id;
                            detailElab.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Elaboration);
                            detailElab.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Vendange;
                        }
                        // On declassification, a Cuve origin outside ChargementReceveurB gets a
                        // Contenant clone typed EntreeEtatProducteur.
                        if (declassement)
                        {
                            if (typeMvtRegistreCourant != ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB && string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase))
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailEtatProd = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailEtatProd);
                                mvtComptaMat.Details.Add(detailEtatProd);
                                detailEtatProd.Id = Guid.NewGuid();
                                detailEtatProd.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailEtatProd.Id;
                                detailEtatProd.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                                detailEtatProd.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.EntreeEtatProducteur;
                            }
                        }
                    }
                    else if (CuverieCst.TypeProduit.MOUT.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId) || CuverieCst.TypeProduit.RAIS.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId))
                    {
                        // MOUT and RAIS origins outside ChargementReceveurB get a Contenant clone
                        // typed CuverieLies when the destinations include LIES or VIN. A RAIS
                        // origin gets one as well when a destination is MOUT.
                        if (typeMvtRegistreCourant != ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB)
                        {
                            if (listeInfosDestination.Exists(mvt => mvt.ProduitUtilise != null && (CuverieCst.TypeProduit.LIES.Equals(mvt.ProduitUtilise.TypeProduitId) || CuverieCst.TypeProduit.VIN.Equals(mvt.ProduitUtilise.TypeProduitId))) ||
                                (CuverieCst.TypeProduit.RAIS.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId) && listeInfosDestination.Exists(mvt => mvt.ProduitUtilise != null && CuverieCst.TypeProduit.MOUT.Equals(mvt.ProduitUtilise.TypeProduitId))))
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailOrd = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailOrd);
                                mvtComptaMat.Details.Add(detailOrd);
                                detailOrd.Id = Guid.NewGuid();
                                detailOrd.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailOrd.Id;
                                detailOrd.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                                detailOrd.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.CuverieLies;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the origin pass for destinations with entry lines, while gap lines go out with a
        /// negated quantity. typeMvtRegistreCourant is a local copy that can switch to Elaboration
        /// inside the loop, and that switch also applies to every later destination.
        /// </summary>
        private static void TransfertDestinationVersMvtComptaMat(List<MvtDetail> listeMvtDetailDestination, Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, List<MvtDetailInfosComptaMat> listeInfosOrigine, List<MvtDetailInfosComptaMat> listeInfosDestination, ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum? typeMvtRegistreCourant, bool declassement, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;
            string mvtComptaMatNatureId = string.Empty;

            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.Transfert))
            {
                mvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Transfert);
            }
            else
            {
                mvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Assemblage);
            }

            foreach (MvtDetail mvtDetailDest in listeMvtDetailDestination)
            {
                // Destination infos are looked up in the destination list only, so an entry found
                // only among origins is skipped.
                MvtDetailInfosComptaMat infosMvtDetailDest = listeInfosDestination.Find(mvt => GuidHelper.IsEqual(mvt.Id, mvtDetailDest.Id));
                if (infosMvtDetailDest != null && !GuidHelper.IsNullOrEmpty(infosMvtDetailDest.EntrFiscId) && infosMvtDetailDest.ProduitUtilise != null &&
                    InterventionRules.EstProduitMouvementeRegistre(infosMvtDetailDest.ProduitUtilise.TypeProduitId, intervention.TypeMvtId))
                {
                    detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                    RenseignerCommunMvtComptaMatDetail(detail, intervention, infosMvtDetailDest.ContenuUtilise, infosMvtDetailDest.ProduitUtilise, mvtDetailDest.LotId, fournisseurDonnees);
                    detail.MvtComptaMatNatureId = mvtComptaMatNatureId;
                    detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                    detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosMvtDetailDest.ProduitUtilise.TypeProduitId);
                    detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosMvtDetailDest.ProduitUtilise.TypeProduitId);
                    // The line quantity is taken without its gap, with the same packaging rounding
                    // as on the origin side.
                    if (infosMvtDetailDest.CondiUtilise == null)
                    {
                        detail.Quantite = System.Convert.ToDouble(mvtDetailDest.Quantite);
                        detail.Centilisation = 1;
                    }
                    else
                    {
                        detail.Quantite = (int)decimal.Floor(mvtDetailDest.Quantite / infosMvtDetailDest.CondiUtilise.Volume);
                        detail.Centilisation = infosMvtDetailDest.CondiUtilise.Volume;
                    }
                    detail.Volume = mvtDetailDest.Quantite;

                    if (mvtDetailDest.Ecart.Quantite != 0)
                    {
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailEcart = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailEcart);
                        // Destination gap lines are exits with the gap negated. For example, a gap
                        // of 2 without packaging gives Quantite -2 and Volume -2.
                        detailEcart.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                        if (infosMvtDetailDest.CondiUtilise == null)
                        {
                            detailEcart.Quantite = -System.Convert.ToDouble(mvtDetailDest.Ecart.Quantite);
                            detailEcart.Centilisation = 1;
                        }
                        else
                        {
                            detailEcart.Quantite = System.Math.Sign(-mvtDetailDest.Ecart.Quantite) * (int)decimal.Floor(System.Math.Abs(mvtDetailDest.Ecart.Quantite) / infosMvtDetailDest.CondiUtilise.Volume);
                            detailEcart.Centilisation = infosMvtDetailDest.CondiUtilise.Volume;
                        }
                        detailEcart.Volume = -mvtDetailDest.Ecart.Quantite;
                        detailEcart.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Ecart;

                        if (string.Equals(detailEcart.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detailEcart, detailCont);
                            mvtComptaMat.Details.Add(detailCont);
                            detailCont.Id = Guid.NewGuid();
                            detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                            detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                        }

                        if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId)) //on doit recréer une ligne de registre cuverie du coup
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detailEcart, detailCuv);
                            mvtComptaMat.Details.Add(detailCuv);
                            detailCuv.Id = Guid.NewGuid();
                            detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                            detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                            if (string.Equals(detailCuv.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailElab = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detailCuv, detailElab);
                                mvtComptaMat.Details.Add(detailElab);
                                detailElab.Id = Guid.NewGuid();
                                detailElab.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailElab.Id;
                                detailElab.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Elaboration);
                            }
                        }
                    }

                    //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire car on ne sent cpas s'y trouver côté contenant
                    if (typeMvtRegistreCourant == Lanlavik.GC.ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB && string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase))
                    {
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCont);
                        mvtComptaMat.Details.Add(detailCont);
                        detailCont.Id = Guid.NewGuid();
                        detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                        detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                        detailCont.TypeMvtRegistreId = typeMvtRegistreCourant;
                    }

                    // VIN and LIES destinations fed from a MOUT or RAIS origin, outside
                    // ChargementReceveurB, add an outgoing Cuverie-register clone typed
                    // TransfertEntreCuves with the full quantity. A non-zero gap adds a positive
                    // gap clone, and a Cuve adds a Contenant clone typed EntreeVendange.
                    if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId) || CuverieCst.TypeProduit.LIES.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId))
                    {
                        if (typeMvtRegistreCourant != ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB)
                        {
                            if (listeInfosOrigine.Exists(mvt => mvt.ProduitUtilise != null && (CuverieCst.TypeProduit.MOUT.Equals(mvt.ProduitUtilise.TypeProduitId) || CuverieCst.TypeProduit.RAIS.Equals(mvt.ProduitUtilise.TypeProduitId))))
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                                mvtComptaMat.Details.Add(detailCuv);
                                detailCuv.Id = Guid.NewGuid();
                                detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                                detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Cuverie);
                                detailCuv.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                                detailCuv.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.TransfertEntreCuves;
                                if (mvtDetailDest.Ecart.Quantite != 0)
                                {
                                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuvEcart = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                    Lanlavik.Data.CloneableManager.DeepCopy(detailCuv, detailCuvEcart);
                                    mvtComptaMat.Details.Add(detailCuvEcart);
                                    detailCuvEcart.Id = Guid.NewGuid();
                                    detailCuvEcart.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuvEcart.Id;
                                    // Unlike the Ecart lines above, this gap line keeps the gap's
                                    // own sign. For example, a gap of 1.6 with a 0.75 unit gives
                                    // +2 units and Volume 1.6.
                                    if (infosMvtDetailDest.CondiUtilise == null)
                                    {
                                        detailCuvEcart.Quantite = System.Convert.ToDouble(mvtDetailDest.Ecart.Quantite);
                                        detailCuvEcart.Centilisation = 1;
                                    }
                                    else
                                    {
                                        detailCuvEcart.Quantite = System.Math.Sign(mvtDetailDest.Ecart.Quantite) * (int)decimal.Floor(System.Math.Abs(mvtDetailDest.Ecart.Quantite) / infosMvtDetailDest.CondiUtilise.Volume);
                                        detailCuvEcart.Centilisation = infosMvtDetailDest.CondiUtilise.Volume;
                                    }
                                    detailCuvEcart.Volume = mvtDetailDest.Ecart.Quantite;
                                    detailCuvEcart.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Ecart;
                                }

                                if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                                {
                                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                    Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCont);
                                    mvtComptaMat.Details.Add(detailCont);
                                    detailCont.Id = Guid.NewGuid();
                                    detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                                    detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                                    detailCont.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.EntreeVendange;
                                }
                                // From here on the register type is Elaboration for this
                                // destination and every later one in the loop, so the StockCuverie
                                // clone below is typed Elaboration.
                                typeMvtRegistreCourant = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Elaboration;
                            }
                        }
                        // Wine then gets a StockCuverie clone when a register type is known. On
                        // declassification it also gets a Contenant clone typed Declassement, for
                        // a Cuve outside ChargementReceveurB.
                        if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId))
                        {
                            if (typeMvtRegistreCourant != null)
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                                mvtComptaMat.Details.Add(detailCuv);
                                detailCuv.Id = Guid.NewGuid();
                                detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                                detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                                detailCuv.TypeMvtRegistreId = typeMvtRegistreCourant;
                            }
                            if (declassement)
                            {
                                if (typeMvtRegistreCourant != ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB && string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase))
                                {
                                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailDeclass = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                    Lanlavik.Data.CloneableManager.DeepCopy(detail, detailDeclass);
                                    mvtComptaMat.Details.Add(detailDeclass);
                                    detailDeclass.Id = Guid.NewGuid();
                                    detailDeclass.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailDeclass.Id;
                                    detailDeclass.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                                    detailDeclass.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Declassement;
                                }
                            }
                        }
                    }
                    else if ((CuverieCst.TypeProduit.MOUT.Equals(infosMvtDetailDest.ProduitUtilise.TypeProduitId)) && (typeMvtRegistreCourant != ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ChargementReceveurB))
                    {
                        // A MOUT destination fed by a RAIS origin, outside ChargementReceveurB,
                        // gets a Contenant clone typed EntreeMoutsLogeVendanges.
                        if (listeInfosOrigine.Exists(mvt => mvt.ProduitUtilise != null && (CuverieCst.TypeProduit.RAIS.Equals(mvt.ProduitUtilise.TypeProduitId))))
                        {
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailOrd = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailOrd);
                            mvtComptaMat.Details.Add(detailOrd);
                            detailOrd.Id = Guid.NewGuid();
                            detailOrd.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailOrd.Id;
                            detailOrd.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                            detailOrd.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.EntreeMoutsLogeVendanges;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds outgoing lines for the loss's origins after duplication through the traceability
        /// rules, and returns the duplication result unchanged. Every line has the Sortie sense and
        /// is typed Ecart; its nature depends on the loss type.
        /// </summary>
        private static BusinessResult PerteVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, ITraçabiliteRulesDataProvider traçabiliteRulesDataProvider, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;

            List<MvtDetailInfosComptaMat> listeInfosOrigine = new List<MvtDetailInfosComptaMat>();

            //Sortie des origines : toujours côté origine => éclatement des groupes de contenants
            BusinessResult businessResult;

            Dictionary<Guid, MvtDetail> dicoOrigDup = new Dictionary<Guid, MvtDetail>();
            Dictionary<Guid, InfosIntervDetail> dicoInfosIntervDetail = new Dictionary<Guid, InfosIntervDetail>();
            List<MvtDetail> listeOriginesDupliques = TraçabiliteRules.DupliquerListeDetailsMouvementEtEclaterGroupesContenants(intervention.Dt, intervention.Perte.Origines, traçabiliteRulesDataProvider, dicoOrigDup, dicoInfosIntervDetail, out businessResult);

            if (businessResult.IsSuccess && !listeOriginesDupliques.IsNullOrEmpty())
            {
                // The destination list is null, so the duplicated loss entries must all be
                // origins.
                AlimenterMvtDetailInfosComptaMat(listeOriginesDupliques, listeInfosOrigine, null, fournisseurDonnees, intervention.EntrepriseId);
                foreach (MvtDetail mvtDetailOrig in listeOriginesDupliques)
                {
                    MvtDetailInfosComptaMat infosMvtDetailOrig = listeInfosOrigine.Find(mvt => GuidHelper.IsEqual(mvt.Id, mvtDetailOrig.Id));
                    if (infosMvtDetailOrig != null && !GuidHelper.IsNullOrEmpty(infosMvtDetailOrig.EntrFiscId) &&
                        infosMvtDetailOrig.ProduitUtilise != null && InterventionRules.EstProduitMouvementeRegistre(infosMvtDetailOrig.ProduitUtilise.TypeProduitId, intervention.TypeMvtId))
                    {
                        detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        RenseignerCommunMvtComptaMatDetail(detail, intervention, infosMvtDetailOrig.ContenuUtilise, infosMvtDetailOrig.ProduitUtilise, mvtDetailOrig.LotId, fournisseurDonnees);

                        //Particularités du type de perte
                        switch (intervention.Perte.TypePerte)
                        {
                            // Each listed loss type sets one nature. Degorgement and AVinaigrer
                            // both map to ComptaPerteDegorgement, and Lessivage maps to
                            // ComptaPerteVinOffert. A loss type not listed leaves the nature
                            // unset, and the line is still built.
                            case TypePerteEnum.Fermentation:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaPerteFermenter);
                                    break;
                                }
                            case TypePerteEnum.Libre:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Perte);
                                    break;
                                }
                            case TypePerteEnum.Linees:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.PerteLies);
                                    break;
                                }
                            case TypePerteEnum.Degorgement:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaPerteDegorgement);
                                    break;
                                }
                            case TypePerteEnum.Lessivage:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaPerteVinOffert);
                                    break;
                                }
                            case TypePerteEnum.AVinaigrer:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaPerteDegorgement);
                                    break;
                                }
                            case TypePerteEnum.Autre:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaPerteAutre);
                                    break;
                                }
                            case TypePerteEnum.Evaporation:
                                {
                                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.ComptaPerteEvaporation);
                                    break;
                                }
                        }

                        // The quantity is the origin quantity without a separate gap, and
                        // packaging turns it into whole units with the same floor rule as the
                        // other builders.
                        if (infosMvtDetailOrig.CondiUtilise == null)
                        {
                            detail.Quantite = System.Convert.ToDouble(mvtDetailOrig.Quantite);
                            detail.Centilisation = 1;
                        }
                        else
                        {
                            detail.Quantite = (int)decimal.Floor(mvtDetailOrig.Quantite / infosMvtDetailOrig.CondiUtilise.Volume);
                            detail.Centilisation = infosMvtDetailOrig.CondiUtilise.Volume;
                        }

                        detail.Volume = mvtDetailOrig.Quantite;
                        detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                        detail.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Ecart;
                        detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);
                        detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosMvtDetailOrig.ProduitUtilise.TypeProduitId);

                        // Unlike the other builders, the template itself is added, but only for a
                        // Cuve, as the Contenant line. It is added before RegistreId is set, and
                        // the write still reaches it by reference. In a Citerne the template is
                        // not added, yet it still serves as the source of the clones below.
                        if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                        {
                            mvtComptaMat.Details.Add(detail);
                            detail.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                        }

                        if (CuverieCst.TypeProduit.VIN.Equals(infosMvtDetailOrig.ProduitUtilise.TypeProduitId))
                        {
                            // Wine adds a StockCuverie clone and, in a Citerne, an Elaboration
                            // clone. Both copy the template after the Cuve branch may have set
                            // Contenant, which is why each clone's RegistreId is overwritten right
                            // after the copy.
                            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                            mvtComptaMat.Details.Add(detailCuv);
                            detailCuv.Id = Guid.NewGuid();
                            detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                            detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);

                            if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailElab = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailElab);
                                mvtComptaMat.Details.Add(detailElab);
                                detailElab.Id = Guid.NewGuid();
                                detailElab.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailElab.Id;
                                detailElab.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Elaboration);
                            }
                        }
                    }
                }
                // The piece reference is set only when at least one line was produced, using the
                // loss reference pattern and the intervention number.
                if (!mvtComptaMat.Details.IsNullOrEmpty())
                {
                    mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPiecePerte"), intervention.Nr);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Builds lines for a single content gap, without any duplication. Lines appear only when
        /// the content is in the snapshot, its depot links to a fiscal entity whose postal country
        /// equals the Pays_Espagne value for Code_Iso2, and the product is MOUT, RAIS, VIN or LIES.
        /// The template is never added itself.
        /// </summary>
        private static void EcartVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, bool estEcartRegistreElab, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail;

            //Écart d'origine (côté origine)
            MvtDetailInfosComptaMat infosOrigine = new MvtDetailInfosComptaMat();
            // The content is found by the gap's ContenuId in the snapshot. If it is missing,
            // nothing is emitted and no piece reference is set.
            infosOrigine.ContenuUtilise = fournisseurDonnees.ListeContenu.Find(c => GuidHelper.IsEqual(c.Id, intervention.Ecart.ContenuId));

            if (infosOrigine.ContenuUtilise != null)
            {
                // The link is chosen by the intervention's company and the content container's
                // place, the same matching used by AlimenterMvtDetailInfosComptaMat.
                InfosLieesEntrFiscInterv infosLiees = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(ef =>
                    GuidHelper.IsEqual(ef.SocieteId, intervention.EntrepriseId) && GuidHelper.IsEqual(ef.DepotId, infosOrigine.ContenuUtilise.ContenantListe.LieuId));

                if (infosLiees != null && infosLiees.EntrFisc != null && infosLiees.EntrFisc.AdressePostale.Pays == Lanlavik.GC.Common.CommonCst.Pays.Pays_Espagne[Lanlavik.GC.Common.CommonCst.Pays.Code_Iso2])
                {
                    infosOrigine.ProduitUtilise = fournisseurDonnees.ListeProduit.Find(p => GuidHelper.IsEqual(p.Id, infosOrigine.ContenuUtilise.ProduitId));
                    // The packaging is looked up without checking for an empty CondiBtId first, so
                    // a content without packaging normally finds none and the quantity stays a
                    // plain volume.
                    infosOrigine.CondiUtilise = fournisseurDonnees.ListeConditionnement.Find(c => GuidHelper.IsEqual(c.Id, infosOrigine.ContenuUtilise.ContenantListe.CondiBtId));
                    if (infosOrigine.ProduitUtilise != null)
                    {
                        if (infosOrigine.ProduitUtilise.FamPdtId != null)
                        {
                            infosOrigine.VinAlcUtilise = fournisseurDonnees.VinAlcUtilise(infosOrigine.ProduitUtilise.FamPdtId);
                        }

                        if (CuverieCst.TypeProduit.MOUT.Equals(infosOrigine.ProduitUtilise.TypeProduitId) ||
                            CuverieCst.TypeProduit.RAIS.Equals(infosOrigine.ProduitUtilise.TypeProduitId) ||
                            CuverieCst.TypeProduit.VIN.Equals(infosOrigine.ProduitUtilise.TypeProduitId) ||
                            CuverieCst.TypeProduit.LIES.Equals(infosOrigine.ProduitUtilise.TypeProduitId))
                        {
                            detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                            // No lot is passed, so the gap lines never carry a lot number.
                            RenseignerCommunMvtComptaMatDetail(detail, intervention, infosOrigine.ContenuUtilise, infosOrigine.ProduitUtilise, null, fournisseurDonnees);
                            detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Ecart);
                            detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                            detail.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.Ecart;
                            detail.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(infosOrigine.ProduitUtilise.TypeProduitId);
                            detail.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(infosOrigine.ProduitUtilise.TypeProduitId);

                            // A gap is recorded as an exit with the opposite sign. Ecart.Quantite
                            // 5 gives Quantite -5 and Volume -5 without packaging; with a 0.75
                            // unit it gives -6 units, since floor(6.67) = 6.
                            if (infosOrigine.CondiUtilise == null)
                            {
                                detail.Quantite = -System.Convert.ToDouble(intervention.Ecart.Quantite);
                                detail.Centilisation = 1;
                            }
                            else
                            {
                                detail.Quantite = System.Math.Sign(-intervention.Ecart.Quantite) * (int)decimal.Floor(System.Math.Abs(intervention.Ecart.Quantite) / infosOrigine.CondiUtilise.Volume);
                                detail.Centilisation = infosOrigine.CondiUtilise.Volume;
                            }

                            detail.Volume = -intervention.Ecart.Quantite;

                            // A Cuve content yields a Contenant clone carrying the negated gap,
                            // typed Ecart.
                            if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCont);
                                mvtComptaMat.Details.Add(detailCont);
                                detailCont.Id = Guid.NewGuid();
                                detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                                detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                            }

                            // When gaps belong to the elaboration register, VIN and LIES add a
                            // Cuverie-register clone whose quantity and volume are negated back to
                            // the gap's own sign, for example +5 against the template's -5.
                            if (estEcartRegistreElab)
                            {
                                if (CuverieCst.TypeProduit.VIN.Equals(infosOrigine.ProduitUtilise.TypeProduitId) || CuverieCst.TypeProduit.LIES.Equals(infosOrigine.ProduitUtilise.TypeProduitId))
                                {
                                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailOrd = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                    Lanlavik.Data.CloneableManager.DeepCopy(detail, detailOrd);
                                    mvtComptaMat.Details.Add(detailOrd);
                                    detailOrd.Id = Guid.NewGuid();
                                    detailOrd.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailOrd.Id;
                                    detailOrd.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Cuverie);
                                    detailOrd.Quantite = -detail.Quantite;
                                    detailOrd.Volume = -detail.Volume;
                                    detailOrd.Centilisation = detail.Centilisation;
                                }
                            }

                            // The Elaboration clone for a Citerne is copied from the template, not
                            // from detailCuv, and only its register is changed.
                            if (CuverieCst.TypeProduit.VIN.Equals(infosOrigine.ProduitUtilise.TypeProduitId)) //on ajoute le registre cuverie bien entendu, y'a rien d'autre à faire vu qu'on est en sortie
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCuv = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCuv);
                                mvtComptaMat.Details.Add(detailCuv);
                                detailCuv.Id = Guid.NewGuid();
                                detailCuv.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCuv.Id;
                                detailCuv.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.StockCuverie);
                                if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                                {
                                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailElab = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                    Lanlavik.Data.CloneableManager.DeepCopy(detail, detailElab);
                                    mvtComptaMat.Details.Add(detailElab);
                                    detailElab.Id = Guid.NewGuid();
                                    detailElab.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailElab.Id;
                                    detailElab.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Elaboration);
                                }
                            }
                        }
                    }
                }
            }
            // The gap reference is written whenever the movement has lines, which at this point
            // can only come from this method.
            if (!mvtComptaMat.Details.IsNullOrEmpty())
            {
                mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceEcart"), intervention.Nr);
            }
        }

        /// <summary>
        /// Appends every oenological line to the movement and then overwrites PieceReference with
        /// the operation reference, even when a type builder had set another one.
        /// </summary>
        private static void OperationOenoVersMvtComptaMat(Intervention intervention, Lanlavik.GC.ComptaMat.Declarations.MvtComptaMat mvtComptaMat, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            mvtComptaMat.Details.AddRange(CreationListeMvtComptaMatDetailOpOeno(intervention, fournisseurDonnees));
            mvtComptaMat.PieceReference = string.Format(System.Globalization.CultureInfo.InvariantCulture, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceOpOeno"), intervention.Nr);
            // The tiers, reference number and cuverie extension come from the contribution when
            // there is one. Otherwise they come from the exit, and then only its non-blank DAADSA
            // is used.
            if (intervention.Apport != null)
            {
                mvtComptaMat.TiersId = intervention.Apport.ApporteurId;
                mvtComptaMat.NrReference = intervention.Apport.Numero;

                if (!GuidHelper.IsNullOrEmpty(intervention.Apport.CepageId) || !Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(intervention.Apport.QualiteAlcId))
                {
                    mvtComptaMat.MvtComptaMatCuverie = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatCuverie()
                    {
                        MvtComptaMatId = mvtComptaMat.Id,
                        CepageId = intervention.Apport.CepageId,
                        QualiteAlcId = intervention.Apport.QualiteAlcId,
                    };
                }
            }
            else if (intervention.Sortie != null && !Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(intervention.Sortie.DAADSA))
            {
                mvtComptaMat.MvtComptaMatCuverie = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatCuverie()
                {
                    MvtComptaMatId = mvtComptaMat.Id,
                    DaaDsa = intervention.Sortie.DAADSA,
                };
            }
        }

        /// <summary>
        /// Collects lines for every operation that has an oenological product, with operations
        /// before the movement first. infosOrigine is a single object shared by all calls: each
        /// detail call overwrites its ContenuUtilise, so the loss line below uses the content left
        /// by the most recent call.
        /// </summary>
        private static List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> CreationListeMvtComptaMatDetailOpOeno(Intervention intervention, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> listeMvt = new List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail>();
            List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> listeMvtDetailsOpOeno = new List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail>();
            List<Operation> listeOperations = new List<Operation>();

            listeOperations.AddRange(intervention.OperationsAvantMouvement);
            listeOperations.AddRange(intervention.OperationsApresMouvement);
            MvtDetailInfosComptaMat infosOrigine = new MvtDetailInfosComptaMat(); //commun à tous les détails

            foreach (Operation operation in listeOperations)
            {
                if (operation.PdtOenoId.HasValue)
                {
                    //détails
                    foreach (OpeDetail opeDetail in operation.Details)
                    {
                        // Each call returns a new list that replaces listeMvtDetailsOpOeno. The
                        // accumulated lines live in listeMvt, and the variable only keeps the most
                        // recent call's result.
                        listeMvtDetailsOpOeno = CreationMvtComptaMatDetailOpOeno(intervention, fournisseurDonnees, infosOrigine, operation.PdtOenoId, operation.LotId, opeDetail);
                        listeMvt.AddRange(listeMvtDetailsOpOeno);
                    }

                    //perte si la liste n'est pas vide
                    if (!listeMvtDetailsOpOeno.IsNullOrEmpty())
                    {
                        // The loss line is added only when the list from the most recent
                        // CreationMvtComptaMatDetailOpOeno call is not empty and QuantitePerte is
                        // non-zero. It has no product, and it carries the loss in QteOpOeno with
                        // zero Quantite and Volume.
                        if (operation.QuantitePerte.HasValue)
                        {
                            if (operation.QuantitePerte.Value != 0)
                            {
                                Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailPerte = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                                RenseignerCommunMvtComptaMatDetail(detailPerte, intervention, infosOrigine.ContenuUtilise, null, operation.LotId, fournisseurDonnees);

                                detailPerte.MvtComptaMatDetailCuverie.QteOpOeno = operation.QuantitePerte.GetValueOrDefault();
                                detailPerte.MvtComptaMatDetailCuverie.PdtOenoId = operation.PdtOenoId;

                                // The loss line goes to the Autres register as an Enologie exit
                                // typed ConsommationProduitOenologiqueEtProduitApres, with
                                // Centilisation 1.
                                detailPerte.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Autres);
                                detailPerte.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.OperationOeno);
                                detailPerte.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                                detailPerte.TypeMvtId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Enologie);
                                detailPerte.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ConsommationProduitOenologiqueEtProduitApres;
                                detailPerte.Centilisation = 1;
                                detailPerte.Volume = 0;
                                detailPerte.Quantite = 0;

                                listeMvt.Add(detailPerte);
                            }
                        }
                    }
                }
            }
            return listeMvt;
        }

        /// <summary>
        /// A detail on a single content is emitted with its own quantity, or 0 when that quantity
        /// is null. A detail on a container group has its quantity split across the group's
        /// contents in proportion to their current quantities. A detail with neither produces an
        /// empty list.
        /// </summary>
        private static List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> CreationMvtComptaMatDetailOpOeno(Intervention intervention, FournisseurCuverieMvtComptaMat fournisseurDonnees, MvtDetailInfosComptaMat infosOrigine, Guid? pdtOenoId, Guid? lotId, OpeDetail opeDetail)
        {
            List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> listeMvt = new List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail>();
            if (GuidHelper.IsNullOrEmpty(opeDetail.GroupeContenantsId) && !GuidHelper.IsNullOrEmpty(opeDetail.ContenuId))
            {
                infosOrigine.ContenuUtilise = fournisseurDonnees.ListeContenu.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, opeDetail.ContenuId));
                listeMvt.AddRange(CreationMvtComptaMatDetailOpOeno(intervention, fournisseurDonnees, infosOrigine, pdtOenoId, lotId, opeDetail, opeDetail.Quantite.GetValueOrDefault()));
            }
            else if (!GuidHelper.IsNullOrEmpty(opeDetail.GroupeContenantsId))
            {
                //ELABO => calcul la proportionnalité du volume
                decimal volumeTotal = CalculerContenuTotal(opeDetail.ContenusDuGroupe, fournisseurDonnees);

                foreach (Guid contenuId in opeDetail.ContenusDuGroupe)
                {
                    infosOrigine.ContenuUtilise = fournisseurDonnees.ListeContenu.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, contenuId));
                    decimal volumeContenuProp = Lanlavik.GC.Cuverie.Traçabilite.IContenuRules.CalculerQuantiteCourante(infosOrigine.ContenuUtilise);
                    // The coefficient is each content's share of the group's current total. For
                    // example, contents at 600 and 400 with a quantity of 10 give 0.6 and 0.4,
                    // hence 6 and 4. The total must be non-zero, since decimal division by zero
                    // throws DivideByZeroException.
                    decimal coef = volumeContenuProp / volumeTotal;
                    // The decimal coefficient is cast to double because the operation quantity is
                    // a double, so the split values carry double rounding.
                    double valeur = opeDetail.Quantite.GetValueOrDefault() * (double)coef;
                    listeMvt.AddRange(CreationMvtComptaMatDetailOpOeno(intervention, fournisseurDonnees, infosOrigine, pdtOenoId, lotId, opeDetail, valeur));
                }
            }
            return listeMvt;
        }

        /// <summary>
        /// Sums the current quantities of the listed contents, each found by Id in the snapshot. An
        /// empty list gives 0.
        /// </summary>
        private static decimal CalculerContenuTotal(List<Guid> listContenuId, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            decimal volumeTotal = 0;

            foreach (Guid contenuId in listContenuId)
            {
                ContenuListe contenuListe = fournisseurDonnees.ListeContenu.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, contenuId));
                volumeTotal += Lanlavik.GC.Cuverie.Traçabilite.IContenuRules.CalculerQuantiteCourante(contenuListe);
            }
            return volumeTotal;
        }

        /// <summary>
        /// Returns lines instead of adding them to a movement. Nothing is returned when the content
        /// is unresolved, its product is unknown, or its type is not VIN, LIES, MOUT or RAIS
        /// (compared ignoring case). The first line, in the Autres register, carries the
        /// operation's dose, quantity and product with zero Quantite and Volume.
        /// </summary>
        private static List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> CreationMvtComptaMatDetailOpOeno(Intervention intervention, FournisseurCuverieMvtComptaMat fournisseurDonnees, MvtDetailInfosComptaMat infosOrigine, Guid? pdtOenoId, Guid? lotId, OpeDetail opeDetail, double? qteOpOeno)
        {
            List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail> listeMvt = new List<Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail>();
            Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detail = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();

            if (infosOrigine.ContenuUtilise != null)
            {
                Lanlavik.GC.Cuverie.Produit produitUtilise = fournisseurDonnees.ListeProduit.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, infosOrigine.ContenuUtilise.ProduitId));
                if (produitUtilise == null)
                {
                    return listeMvt;
                }
                if (CuverieCst.TypeProduit.VIN.Equals(produitUtilise.TypeProduitId, StringComparison.OrdinalIgnoreCase)
                                || CuverieCst.TypeProduit.LIES.Equals(produitUtilise.TypeProduitId, StringComparison.OrdinalIgnoreCase)
                                || CuverieCst.TypeProduit.MOUT.Equals(produitUtilise.TypeProduitId, StringComparison.OrdinalIgnoreCase)
                                || CuverieCst.TypeProduit.RAIS.Equals(produitUtilise.TypeProduitId, StringComparison.OrdinalIgnoreCase))
                {
                    // RenseignerCommunMvtComptaMatDetail also assigns a new Id, so the Id set on
                    // this line is replaced by that call.
                    detail.Id = Guid.NewGuid();
                    RenseignerCommunMvtComptaMatDetail(detail, intervention, infosOrigine.ContenuUtilise, produitUtilise, lotId, fournisseurDonnees);

                    detail.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Autres);
                    detail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.OperationOeno);
                    detail.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                    detail.TypeMvtId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Enologie);
                    detail.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ProduitOenologiqueEtProduitAvant;
                    detail.Centilisation = 1;
                    detail.Volume = 0;
                    detail.Quantite = 0;
                    detail.MvtComptaMatDetailCuverie.DoseOpOeno = opeDetail.Dose.GetValueOrDefault();
                    detail.MvtComptaMatDetailCuverie.QteOpOeno = qteOpOeno;
                    detail.MvtComptaMatDetailCuverie.PdtOenoId = pdtOenoId;
                    listeMvt.Add(detail);

                    // For a Cuve content, two Contenant clones follow: an exit typed before the
                    // product and an entry typed after it. Both carry the content's whole current
                    // quantity, so they cancel out; for example, a tank at 1200 gives Sortie 1200
                    // and Entree 1200.
                    if (string.Equals(detail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) //si c'est un contenant, on doit recréer 1 ligne de détail supplémentaire
                    {
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailCont = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detail, detailCont);
                        listeMvt.Add(detailCont);
                        detailCont.Id = Guid.NewGuid();
                        // The clone gets the product's own movement type and derived product in
                        // place of the Enologie type, so the Contenant lines are declared under
                        // the wine product.
                        detailCont.TypeMvtId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerTypeMvtComptaMat(produitUtilise.TypeProduitId);
                        detailCont.ProduitDeriveId = Lanlavik.GC.Cuverie.Parametres.ProduitRulesCV.DonnerProduitDerive(produitUtilise.TypeProduitId);
                        detailCont.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailCont.Id;
                        detailCont.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.Registre.Contenant);
                        detailCont.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie);
                        detailCont.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ConsommationProduitOenologiqueEtProduitAvant;
                        detailCont.Centilisation = 1;
                        detailCont.Volume = Lanlavik.GC.Cuverie.Traçabilite.IContenuRules.CalculerQuantiteCourante(infosOrigine.ContenuUtilise);
                        // Quantite mirrors the decimal volume as a double. The entry clone copies
                        // both values from detailCont and only changes its sense and register
                        // type.
                        detailCont.Quantite = (double)detailCont.Volume;
                        //Ligne supp ENTREE
                        Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailContLigneSuppEntree = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail();
                        Lanlavik.Data.CloneableManager.DeepCopy(detailCont, detailContLigneSuppEntree);
                        listeMvt.Add(detailContLigneSuppEntree);
                        detailContLigneSuppEntree.Id = Guid.NewGuid();
                        detailContLigneSuppEntree.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = detailContLigneSuppEntree.Id;
                        detailContLigneSuppEntree.MvtComptaMatSensId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree);
                        detailContLigneSuppEntree.TypeMvtRegistreId = ComptaMat.Declarations.DeclarationCst.TypeMvtRegistreEnum.ProduitOenologiqueEtProduitApres;
                    }
                }
            }
            return listeMvt;
        }

        /// <summary>
        /// Creates one info entry per movement line and puts it in the origin or destination list
        /// according to TypeMvtDetail; lines of any other kind are left out. A caller passing null
        /// for a side must not pass lines of that side.
        /// </summary>
        private static void AlimenterMvtDetailInfosComptaMat(List<MvtDetail> listeMvtDetail, List<MvtDetailInfosComptaMat> listeInfosOrigine, List<MvtDetailInfosComptaMat> listeInfosDestination, FournisseurCuverieMvtComptaMat fournisseurDonnees, Guid societeId)
        {
            foreach (MvtDetail mvtDetail in listeMvtDetail)
            {
                Guid? contenuIdACharger = null;
                bool estAChargerChampContenuAvantMvt = false;
                MvtDetailInfosComptaMat infosComptaMatDetail = new MvtDetailInfosComptaMat();
                infosComptaMatDetail.Id = mvtDetail.Id;
                if (mvtDetail.TypeMvtDetail == TypeMvtDetailEnum.Origine)
                {
                    listeInfosOrigine.Add(infosComptaMatDetail);
                    contenuIdACharger = mvtDetail.ContenuAvantMvtId;
                }
                else if (mvtDetail.TypeMvtDetail == TypeMvtDetailEnum.Destination)
                {
                    listeInfosDestination.Add(infosComptaMatDetail);
                    // A destination outside a container group is resolved through its content
                    // after the movement. Inside a group, its content before the movement is found
                    // first, and then its after-movement sibling through
                    // RecupererContenuApresMvtGroupeContenant.
                    if (GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                    {
                        contenuIdACharger = mvtDetail.ContenuApresMvtId;
                    }
                    else
                    {
                        contenuIdACharger = mvtDetail.ContenuAvantMvtId;
                        estAChargerChampContenuAvantMvt = true;
                    }
                }

                if (contenuIdACharger != null)
                {
                    // The lookup happens in the snapshot passed by the caller. A missing content
                    // leaves the entry with only its Id, and the builders then skip it.
                    ContenuListe contenuListeAvantMvt = fournisseurDonnees.ListeContenu.Find(c => GuidHelper.IsEqual(c.Id, contenuIdACharger));
                    if (contenuListeAvantMvt != null)
                    {
                        if (estAChargerChampContenuAvantMvt)
                        {
                            infosComptaMatDetail.ContenuUtilise = RecupererContenuApresMvtGroupeContenant(fournisseurDonnees, mvtDetail.GroupeContenantsId.Value, contenuListeAvantMvt);
                        }
                        else
                        {
                            infosComptaMatDetail.ContenuUtilise = contenuListeAvantMvt;
                        }

                        if (infosComptaMatDetail.ContenuUtilise != null)
                        {
                            InfosLieesEntrFiscInterv infosLiees = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(ef => GuidHelper.IsEqual(ef.SocieteId, societeId) && GuidHelper.IsEqual(ef.DepotId, infosComptaMatDetail.ContenuUtilise.ContenantListe.LieuId));
                            // EntrFiscId is set only when the linked fiscal entity's postal
                            // country equals the Pays_Espagne value for Code_Iso2. Otherwise it
                            // stays null and the builders skip the line, but product data is
                            // resolved in both cases.
                            if (infosLiees != null && infosLiees.EntrFisc != null && infosLiees.EntrFisc.AdressePostale.Pays == Lanlavik.GC.Common.CommonCst.Pays.Pays_Espagne[Lanlavik.GC.Common.CommonCst.Pays.Code_Iso2])
                            {
                                infosComptaMatDetail.EntrFiscId = infosLiees.EntrFisc.Id;
                            }
                            AlimenterMvtDetailInfosProduit(infosComptaMatDetail, fournisseurDonnees);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the product, the VinAlc through the product's FamPdtId, and the packaging from
        /// the content's container. ContenuUtilise must already be set, which the only caller
        /// checks.
        /// </summary>
        private static void AlimenterMvtDetailInfosProduit(MvtDetailInfosComptaMat mvtDetailInfosComptaMatAAlimenter, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            mvtDetailInfosComptaMatAAlimenter.ProduitUtilise = fournisseurDonnees.ListeProduit.Find(p => GuidHelper.IsEqual(p.Id, mvtDetailInfosComptaMatAAlimenter.ContenuUtilise.ProduitId));
            if (mvtDetailInfosComptaMatAAlimenter.ProduitUtilise != null)
            {
                if (mvtDetailInfosComptaMatAAlimenter.ProduitUtilise.FamPdtId != null)
                {
                    mvtDetailInfosComptaMatAAlimenter.VinAlcUtilise = fournisseurDonnees.ListeVinAlc.Find(p => GuidHelper.IsEqual(p.Id, mvtDetailInfosComptaMatAAlimenter.ProduitUtilise.FamPdtId));
                }
            }

            // The packaging stays unset when the container has no CondiBtId, and the builders then
            // treat quantities as plain volume with Centilisation 1.
            if (!GuidHelper.IsNullOrEmpty(mvtDetailInfosComptaMatAAlimenter.ContenuUtilise.ContenantListe.CondiBtId))
            {
                mvtDetailInfosComptaMatAAlimenter.CondiUtilise = fournisseurDonnees.ListeConditionnement.Find(c => GuidHelper.IsEqual(c.Id, mvtDetailInfosComptaMatAAlimenter.ContenuUtilise.ContenantListe.CondiBtId));
            }
        }

        /// <summary>
        /// Finds the content that is in the same group and the same container but has a different
        /// Id, that is, the other side of the movement for that container. It returns null when
        /// there is none and the first match when there are several.
        /// </summary>
        private static ContenuListe RecupererContenuApresMvtGroupeContenant(FournisseurCuverieMvtComptaMat fournisseurDonnees, Guid groupeContenantId, ContenuListe contenuAvantMvt)
        {
            return fournisseurDonnees.ListeContenu.Find(c => GuidHelper.IsEqual(c.GroupeContenantsId, groupeContenantId) && GuidHelper.IsEqual(c.ContenantId, contenuAvantMvt.ContenantId) && !GuidHelper.IsEqual(c.Id, contenuAvantMvt.Id));
        }

        /// <summary>
        /// Fills the fields shared by every accounting line and creates a fresh cuverie child. Each
        /// builder calls it first, then sets nature, sense, quantities and registers.
        /// TypeContenantId, set here, drives every Cuve and Citerne branch in the builders.
        /// </summary>
        private static void RenseignerCommunMvtComptaMatDetail(Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail mvtComptaMatDetail, Intervention intervention, ContenuListe contenuListe, Lanlavik.GC.Cuverie.Produit produitUtilise, Guid? lotId, FournisseurCuverieMvtComptaMat fournisseurDonnees)
        {
            mvtComptaMatDetail.Id = Guid.NewGuid();
            mvtComptaMatDetail.Dt = intervention.Dt;

            // The fiscal entity and current campaign come from the link row for the intervention's
            // company and the content's depot. Without such a row, both stay unset.
            InfosLieesEntrFiscInterv infosLiees = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(ef => GuidHelper.IsEqual(ef.SocieteId, intervention.EntrepriseId) && GuidHelper.IsEqual(ef.DepotId, contenuListe.ContenantListe.LieuId));
            if (infosLiees != null)
            {
                mvtComptaMatDetail.EntrFiscId = infosLiees.EntrFisc.Id;
                mvtComptaMatDetail.CampagneId = infosLiees.CampagneCourante.Id;
            }

            // Every line starts with the Suspendu detention code and the Aucun fiscal-state code;
            // no builder in this class changes them afterwards.
            mvtComptaMatDetail.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatDetail.EtatFiscalLogeId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;

            mvtComptaMatDetail.MvtComptaMatDetailCuverie = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetailCuverie();

            // Without a product, as for oenological loss lines, VinAlcId, ProduitId and Reference
            // stay unset.
            if (produitUtilise != null)
            {
                mvtComptaMatDetail.VinAlcId = produitUtilise.FamPdtId;
                mvtComptaMatDetail.MvtComptaMatDetailCuverie.ProduitId = produitUtilise.Id;
                mvtComptaMatDetail.Reference = produitUtilise.Code;
            }

            // The degree is the latest measure, ordered by Dt, among the content's history entries
            // for the degree criterion. An empty history, or a measure without a numeric value,
            // leaves Degre unset.
            Lanlavik.GC.Cuverie.Analyses.RegroupementMesureHistoriques regroupementMesureHistoriques = fournisseurDonnees.ListeRegroupementMesureHistoriques.Find(x => GuidHelper.IsEqual(x.ContenuId, contenuListe.Id));
            if (regroupementMesureHistoriques != null && !regroupementMesureHistoriques.MesureHistoriques.IsNullOrEmpty())
            {
                //Pour sélectionner la dernière mesure de la liste
                Lanlavik.GC.Cuverie.Analyses.MesureHistorique mesHis = regroupementMesureHistoriques.MesureHistoriques.Where(x => GuidHelper.IsEqual(x.CritereMesureId, fournisseurDonnees.CritereMesureDegre.Id)).OrderBy(x => x.Dt).Last();

                if (mesHis.ValeurNumerique.HasValue)
                {
                    mvtComptaMatDetail.Degre = mesHis.ValeurNumerique.Value;
                }
            }

            if (contenuListe.MillesimeId.HasValue)
            {
                mvtComptaMatDetail.MillesimeId = contenuListe.MillesimeId.Value;
            }


            mvtComptaMatDetail.MvtComptaMatDetailCuverie.ContenantId = contenuListe.ContenantId;

            mvtComptaMatDetail.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetail.Id;

            mvtComptaMatDetail.MvtComptaMatDetailCuverie.ContenantId = contenuListe.ContenantId;

            // Packaging found in the conditioning list makes the line a Citerne, typed BagInBox or
            // Bouteille by EstBib. Content without packaging is a Cuve, with packaging type Autres
            // for wine. Packaging that is set but missing from the list leaves TypeContenantId
            // unset, so no Cuve or Citerne branch applies downstream.
            if (!GuidHelper.IsNullOrEmpty(contenuListe.ContenantListe.CondiBtId))
            {
                Lanlavik.GC.GestionCom.Produits.Conditionnement condi = fournisseurDonnees.ListeConditionnement.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, contenuListe.ContenantListe.CondiBtId.Value));
                if (condi != null)
                {
                    mvtComptaMatDetail.TypeContenantId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Citerne);
                    if (condi.EstBib)
                    {
                        mvtComptaMatDetail.TypeConditionnementId = Lanlavik.GC.ComptaMat.Declarations.TypeConditionnementEnum.BagInBox;
                    }
                    else
                    {
                        mvtComptaMatDetail.TypeConditionnementId = Lanlavik.GC.ComptaMat.Declarations.TypeConditionnementEnum.Bouteille;
                    }
                }
            }
            else
            {
                mvtComptaMatDetail.TypeContenantId = Lanlavik.Data.EnumHelper.GetDataValue(ComptaMat.Parametre.ParametreCst.TypeContenant.Cuve);
                if (produitUtilise != null && CuverieCst.TypeProduit.VIN.Equals(produitUtilise.TypeProduitId))
                {
                    mvtComptaMatDetail.TypeConditionnementId = Lanlavik.GC.ComptaMat.Declarations.TypeConditionnementEnum.Autres;
                }
            }

            // The lot number is copied only when the lot is found in the snapshot; otherwise NrLot
            // stays unset.
            if (lotId != null)
            {
                Lanlavik.GC.GestionCom.Produits.Lot lot = fournisseurDonnees.ListeLot.Find(l => GuidHelper.IsEqual(l.Id, lotId));
                if (lot != null)
                {
                    mvtComptaMatDetail.NrLot = lot.NrLot;
                }
            }
        }

        /// <summary>
        /// Transforme un mouvement produit oeno en intervention.
        /// </summary>
        /// <param name="mvtProduitOenoGC">Opération OENO à transformer en intervention.</param>
        /// <param name="dicoContenantIdCode">Dictionnaire des codes de contenants de la base (Clé = ContenantId, Valeur = code du contenant).
        /// En entrée, il doit contenir le code de tous les contenants de l'opération OENO.</param>
        /// <returns>Retourne l'intervention correspondante.</returns>
        public static Intervention MvtProduitOenoGCversIntervention(Lanlavik.GC.GestionCom.Stock.MvtProduitOeno mvtProduitOenoGC, Dictionary<Guid, string> dicoContenantIdCode)
        {
            // The intervention reuses the stock movement's Id, date and piece number. The origins
            // list every distinct container of all detail products, joined with the current
            // culture's list separator. Every container id must be a key of dicoContenantIdCode,
            // because the indexer throws KeyNotFoundException; a null dictionary skips the
            // description.
            Requires.NotNull(mvtProduitOenoGC, nameof(mvtProduitOenoGC));

            Intervention interventionAMetAJour = new Intervention();
            interventionAMetAJour.Id = mvtProduitOenoGC.Id;
            interventionAMetAJour.Dt = mvtProduitOenoGC.Dt;
            interventionAMetAJour.Nr = mvtProduitOenoGC.NrPiece;

            if (dicoContenantIdCode != null)
            {
                IEnumerable<Guid> toutContenants = mvtProduitOenoGC.Details.SelectMany(x => x.Produit.ListeContenantId);
                if (!toutContenants.IsNullOrEmpty())
                {
                    // Distinct is applied before the code lookup, so a container shared by several
                    // details appears once. For example, codes C1 and C2 give "C1;C2" under a list
                    // separator of ";".
                    interventionAMetAJour.DescriptionOrigines = string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator, toutContenants.Distinct().Select(contenantId => dicoContenantIdCode[contenantId]));
                }
            }
            interventionAMetAJour.Observations = mvtProduitOenoGC.Commentaire;
            interventionAMetAJour.AppliOrigineSaisie = Common.ERPApplicationEnum.GC;
            return interventionAMetAJour;
        }

        /// <summary>
        /// Transforme une fonte de sucre en intervention.
        /// </summary>
        /// <param name="fonteSucreGC">Fonte de sucre à transformer en intervention.</param>
        /// <param name="dicoContenantIdCode">Dictionnaire des codes de contenants de la base (Clé = ContenantId, Valeur = code du contenant).
        /// En entrée, il doit contenir le code des contenants origine et destination de la fonte de sucre.</param>
        /// <returns></returns>
        public static Intervention FonteSucreGCversIntervention(Lanlavik.GC.GestionCom.Stock.FonteSucre fonteSucreGC, Dictionary<Guid, string> dicoContenantIdCode)
        {
            // The intervention reuses the source's Id, date and piece number. Both the origin and
            // the destination containers must be keys of dicoContenantIdCode, because the indexer
            // throws KeyNotFoundException otherwise.
            if (fonteSucreGC == null)
            {
                throw new ArgumentNullException(nameof(fonteSucreGC));
            }

            if (dicoContenantIdCode == null)
            {
                throw new ArgumentNullException(nameof(dicoContenantIdCode));
            }

            return new Intervention
            {
                Id = fonteSucreGC.Id,
                Dt = fonteSucreGC.Dt,
                Nr = fonteSucreGC.NrPiece,
                DescriptionOrigines = dicoContenantIdCode[fonteSucreGC.ContenantOrigineId],
                DescriptionDestinations = dicoContenantIdCode[fonteSucreGC.ContenantDestinationId],
                Observations = fonteSucreGC.Commentaire,
                AppliOrigineSaisie = Common.ERPApplicationEnum.GC
            };
        }

        /// <summary>
        /// Transforme un mouvement chaptalisation en intervention.
        /// </summary>
        /// <param name="chaptalisationGC">Chaptalisation à transformer.</param>
        /// <param name="dicoContenantIdCode">Dictionnaire des codes de contenants de la base (Clé = ContenantId, Valeur = code du contenant).
        /// En entrée, il doit contenir le code des contenants origine et destination de la chaptalisation.</param>
        /// <returns>Retourne l'intervention correspondante.</returns>
        public static Intervention ChaptalisationGCversIntervention(Lanlavik.GC.GestionCom.Stock.Chaptalisation chaptalisationGC, Dictionary<Guid, string> dicoContenantIdCode)
        {
            // The before and after containers become the origin and destination descriptions, so
            // both must be keys of dicoContenantIdCode, or the indexer throws
            // KeyNotFoundException.
            if (chaptalisationGC == null)
            {
                throw new ArgumentNullException(nameof(chaptalisationGC));
            }

            if (dicoContenantIdCode == null)
            {
                throw new ArgumentNullException(nameof(dicoContenantIdCode));
            }

            return new Intervention
            {
                Id = chaptalisationGC.Id,
                Dt = chaptalisationGC.Dt,
                Nr = chaptalisationGC.NrPiece,
                DescriptionOrigines = dicoContenantIdCode[chaptalisationGC.ContenantAvantChaptaId],
                DescriptionDestinations = dicoContenantIdCode[chaptalisationGC.ContenantApresChaptaId],
                Observations = chaptalisationGC.Commentaire,
                AppliOrigineSaisie = Common.ERPApplicationEnum.GC
            };
        }

        /// <summary>
        /// Transforme un mouvement dégorgement en intervention.
        /// </summary>
        /// <param name="degorgementGC">Dégorgement à transformer.</param>
        /// <param name="dicoContenantIdCode">Dictionnaire des codes de contenants de la base (Clé = ContenantId, Valeur = code du contenant).
        /// En entrée, il doit contenir le code du contenant à destination pour le boss du vent, pour la pompe et le lavage.
        /// S'il n'est pas renseigné nous calculons avec le code du dépôt.</param>
        /// <param name="dicoProduitIdCode">Dictionnaire des codes de produits de la base (Clé = ProduitId, Valeur = code du produit).
        /// En entrée, il doit contenir le code du produit origine et destination.</param>
        /// <param name="dicoLotIdNrLot">Dictionnaire des numéros de lots (Clé = LotId, Valeur = code du lot).
        /// En entrée, il doit contenir le lot du produit origine et destination.</param>
        /// <returns>Retourne l'intervention correspondante.</returns>
        public static Intervention DegorgementGCversIntervention(Lanlavik.GC.GestionCom.Stock.Degorgement degorgementGC, Dictionary<Guid, string> dicoContenantIdCode, Dictionary<Guid, string> dicoProduitIdCode, Dictionary<Guid, string> dicoLotIdNrLot)
        {
            // The source, its product, its destination and the destination's product are all
            // required; any null one throws ArgumentNullException named degorgementGC.
            // dicoContenantIdCode and dicoLotIdNrLot may be null, which only drops the container
            // and lot parts.
            if (degorgementGC == null || degorgementGC.Produit == null || degorgementGC.DegorgementDestination == null || degorgementGC.DegorgementDestination.Produit == null)
            {
                throw new ArgumentNullException(nameof(degorgementGC));
            }

            if (dicoProduitIdCode == null)
            {
                throw new ArgumentNullException(nameof(dicoProduitIdCode));
            }

            Intervention intervention = new Intervention();
            intervention.Id = degorgementGC.Id;
            intervention.Dt = degorgementGC.Dt;
            intervention.Nr = degorgementGC.NrPiece;
            // The origins and destinations are each described by product code, optional lot number
            // and bottle count through ArticleGCSousFormeCodeArticleNrLotNbBouteille.
            intervention.DescriptionOrigines = ArticleGCSousFormeCodeArticleNrLotNbBouteille(dicoProduitIdCode, dicoLotIdNrLot, degorgementGC.Produit, degorgementGC.NbBouteilles);
            intervention.DescriptionDestinations = ArticleGCSousFormeCodeArticleNrLotNbBouteille(dicoProduitIdCode, dicoLotIdNrLot, degorgementGC.DegorgementDestination.Produit, degorgementGC.DegorgementDestination.NbBouteilles);

            // Container codes for the BVD lies and the dosage return are appended after a fixed
            // ";", each when its container id and the dictionary are present. For example,
            // destination text D with containers C1 and C2 gives "D;C1;C2".
            if (degorgementGC.DegorgementBVDLies != null)
            {
                if (degorgementGC.DegorgementBVDLies.ContenantId.HasValue && dicoContenantIdCode != null)
                {
                    intervention.DescriptionDestinations += ";" + dicoContenantIdCode[degorgementGC.DegorgementBVDLies.ContenantId.Value];
                }
            }

            if (degorgementGC.DegorgementRetourDoseuse != null)
            {
                if (degorgementGC.DegorgementRetourDoseuse.ContenantId.HasValue && dicoContenantIdCode != null)
                {
                    intervention.DescriptionDestinations += ";" + dicoContenantIdCode[degorgementGC.DegorgementRetourDoseuse.ContenantId.Value];
                }
            }

            intervention.AppliOrigineSaisie = Common.ERPApplicationEnum.GC;
            intervention.Observations = degorgementGC.Commentaire;
            return intervention;
        }

        /// <summary>
        /// Méthode générant le description à envoyer dans l'intervention depuis la description du produit giga.
        /// </summary>
        /// <param name="dicoProduitIdCode">Dictionnaire des codes de produits de la base (Clé = ProduitId, Valeur = code du produit).
        /// En entrée, il doit contenir le code du produit origine et destination.</param>
        /// <param name="dicoLotIdNrLot">Dictionnaire des numéros de lots (Clé = LotId, Valeur = code du lot).
        /// En entrée, il doit contenir le lot du produit origine et destination.</param>
        /// <param name="produit">StockProduit à transformer en description.</param>
        /// <param name="nbBouteille">Nombre de bouteilles du StockProduit produit.</param>
        /// <returns></returns>
        private static string ArticleGCSousFormeCodeArticleNrLotNbBouteille(Dictionary<Guid, string> dicoProduitIdCode, Dictionary<Guid, string> dicoLotIdNrLot, StockProduit produit, int nbBouteille)
        {
            // The product code must be a key of dicoProduitIdCode. The text is the code, then an
            // optional lot part and the bottle-count part, each after " - " with a localized
            // label. For example, code P, lot L1 and 600 bottles give "P - <lot label> L1 -
            // <bottles label> 600".
            string descriptionAMettreDansInterv = dicoProduitIdCode[produit.Id];

            // The lot part is added only when the product has a lot and a lot dictionary is given;
            // that lot id must then be a key of the dictionary.
            if (produit.LotId.HasValue && dicoLotIdNrLot != null)
            {
                descriptionAMettreDansInterv += " - " + Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Interventions.SaisieIntervention.Lot") + " " + dicoLotIdNrLot[produit.LotId.Value];
            }
            descriptionAMettreDansInterv += " - " + Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Interventions.SaisieIntervention.NbBouteilles") + " " + nbBouteille;

            return descriptionAMettreDansInterv;
        }
    }
}
