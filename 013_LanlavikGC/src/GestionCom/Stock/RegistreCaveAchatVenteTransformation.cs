using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de transformation des mouvements RegistreCaveAchatVente vers le mvtComptaMat et le mvtstock
    /// </summary>
    public class RegistreCaveAchatVenteTransformation : MvtMetierTransformationBase
    {
        #region Comptamat

        /// <summary>
        /// Transforme le mouvement en MvtComptaMat et retourne le résultat de l'opération
        /// </summary>
        /// <param name="mvtAchatVente">Registre cave achat dont on souhaite construire le mvtComptaMat</param>
        /// <param name="fournisseurDonnees">Fournisseur de données nécessaire à la transformation du mouvement</param>
        /// <returns>Le résultat de la transformation du mouvement</returns>
        public static BusinessResult<MvtComptaMat> VersMvtComptaMat(RegistreCaveVente mvtAchatVente, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(mvtAchatVente, "mvtAchatVente");

            // on instancie le résultat de l'opération
            var mvtComptaMat = new MvtComptaMat();
            var resultat = new BusinessResult<MvtComptaMat>();
            resultat.Value = mvtComptaMat;
            // Drawn first so that the lines carry it; the header takes it only once a line exists.
            Guid mvtComptaMatId = Guid.NewGuid();

            // on gère les lignes détails
            foreach (RegistreCaveVenteDetail registreCaveVenteDetail in mvtAchatVente.ListeVenteRegistreCaveDetail)
            {
                // on transforme la ligne
                BusinessResult<MvtComptaMatDetail> resMvtDetail = VersMvtComptatMatDetail(mvtAchatVente, fournisseurDonnees, mvtComptaMatId, registreCaveVenteDetail);
                resultat.Merge(resMvtDetail);

                // si il y a une erreur on stoppe le traitement
                if (!resultat.IsSuccess)
                {
                    // The first failing line ends the whole transformation; lines already added
                    // stay in Value, which is then partial.
                    return resultat;
                }

                // on ajoute la ligne à la liste des détails du mouvement
                mvtComptaMat.Details.Add(resMvtDetail.Value);

                // si il y a une capsule on ajoute la ligne capsule associée
                if (registreCaveVenteDetail.CapsuleId.HasValue)
                {
                    // The capsule line receives the parent line's Id, so it is built after the
                    // parent line has been added. Its fiscal warehouse and campaign come from the
                    // detail's depot and company, not from the provider-wide values used for the
                    // parent line.
                    MvtComptaMatDetail mvtComptaMatDetailCapsule = VersMvtComptaMatDetailCapsule(mvtAchatVente, registreCaveVenteDetail, registreCaveVenteDetail.CapsuleId.Value, resMvtDetail.Value.Id, fournisseurDonnees);
                    // Null means the capsule was not found, no fiscal warehouse or campaign
                    // matched, or the capsule does not leave the accounts with this sale; in those
                    // cases no extra line is added.
                    if (mvtComptaMatDetailCapsule != null)
                    {
                        mvtComptaMat.Details.Add(mvtComptaMatDetailCapsule);
                    }
                }
            }

            // Si il y a au moins un détails
            if (mvtComptaMat.Details.Count != 0)
            {
                // Initialisation des éléments de l'entête
                mvtComptaMat.Id = mvtComptaMatId;
                // A movement title number is added to the piece reference only when a title type
                // is set and is not AUCUN; otherwise the provider's reference is used unchanged.
                // The detail lines apply the same rule to TypeTitreMvtId.
                mvtComptaMat.PieceReference = mvtAchatVente.TypeTitreMvtId != null && mvtAchatVente.TypeTitreMvtId != ParametreCst.TypeTitreMvtEnum.Aucun ?
                    MvtComptaMatRules.ConcatenerTitreMvt(fournisseurDonnees.PieceReference, mvtAchatVente.TypeTitreMvtId.GetDataValue(), mvtAchatVente.NrTitreMvt) :
                    fournisseurDonnees.PieceReference;
                mvtComptaMat.DtReference = mvtAchatVente.Dt;
                mvtComptaMat.DtSysteme = mvtAchatVente.DtSysteme;
                mvtComptaMat.Observations = mvtAchatVente.Commentaire;

                // The checks add their errors to the same result, so the caller sees both line and
                // header problems in one result.
                MvtComptaMatRules.Controler(
                    mvtComptaMat,
                    fournisseurDonnees.CampagneCorrespondante,
                    fournisseurDonnees.DicoVinAlc,
                    fournisseurDonnees.ListeLibelleFiscal,
                    fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                    fournisseurDonnees.EstConcerneRegistreDeCave,
                    fournisseurDonnees.DicoStatutDeclarant,
                    fournisseurDonnees.EntrepotFiscal,
                    fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                    resultat);
            }

            return resultat;
        }

        /// <summary>
        /// Construit une ligne comptamatDetail à partir d'une ligne d'un mouvement RegistreCaveVenteDetail
        /// </summary>
        private static BusinessResult<MvtComptaMatDetail> VersMvtComptatMatDetail(RegistreCaveVente mvtAchatVente, FournisseurAncetreMvtBase fournisseurDonnees, Guid mvtComptaMatId, RegistreCaveVenteDetail detail)
        {
            var resultat = new BusinessResult<MvtComptaMatDetail>();
            var mvtComptaMatDetail = new MvtComptaMatDetail();

            Produit produitDetail = fournisseurDonnees.ProduitUtilise(detail.ProduitDetail.Id);
            VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(detail.ProduitDetail.Id);

            mvtComptaMatDetail.Id = Guid.NewGuid();
            if (mvtAchatVente.TypeTitreMvtId != null && mvtAchatVente.TypeTitreMvtId != ParametreCst.TypeTitreMvtEnum.Aucun)
            {
                mvtComptaMatDetail.TypeTitreMvtId = mvtAchatVente.TypeTitreMvtId.GetDataValue();
            }
            mvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            mvtComptaMatDetail.RegistreId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.RegistreCave.GetDataValue();
            mvtComptaMatDetail.TypeMvtId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Principal.GetDataValue();
            mvtComptaMatDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
            mvtComptaMatDetail.MvtComptaMatNatureId = mvtAchatVente.MvtComptaMatNatureId.GetDataValue();

            mvtComptaMatDetail.DetentionDroitId = detail.ProduitDetail.DetentionDroitId;
            mvtComptaMatDetail.EtatFiscalLogeId = detail.ProduitDetail.EtatFiscalId;
            mvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
            mvtComptaMatDetail.MillesimeId = detail.ProduitDetail.MillesimeId;
            mvtComptaMatDetail.ProduitId = detail.ProduitDetail.Id;

            if (detail.ProduitDetail.Degre.HasValue)
            {
                mvtComptaMatDetail.Degre = detail.ProduitDetail.Degre.Value;
            }

            Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(detail.ProduitDetail.CondiId);
            Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitDetail.EmballageId);

            // The invariant culture fixes how the quantity is converted, whatever the thread's
            // culture is.
            mvtComptaMatDetail.Quantite = Convert.ToDouble(detail.Quantite, CultureInfo.InvariantCulture);
            // The initial volume comes from the entered quantity through the container volume and
            // the packaging's number of units per case. When no container or packaging is found,
            // zero and null are passed and the conversion reports the outcome.
            mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite, StockCst.UniteStockCode.Quantite, condiUtilise != null ? condiUtilise.Volume : decimal.Zero, condiUtilise != null ? condiUtilise.Code : null, emballageUtilise != null ? emballageUtilise.QtColis : 0, emballageUtilise != null ? emballageUtilise.Code : null, out BusinessResult conversionResult);
            resultat.Merge(conversionResult);

            // A failed volume conversion stops the line before any capsule, lot or type data is
            // added.
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            Capsule capsuleAUtilise = fournisseurDonnees.CapsuleUtilise(detail.CapsuleId);
            if (capsuleAUtilise != null)
            {
                mvtComptaMatDetail.TypeCapsuleId = capsuleAUtilise.TypeDeCapsule.GetDataValue();
                mvtComptaMatDetail.CouleurCapsuleId = capsuleAUtilise.CouleurCapsuleId;
                mvtComptaMatDetail.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleAUtilise.CouleurCapsuleId);
            }

            // The centilisation is the container volume, or zero when no container is found.
            mvtComptaMatDetail.Centilisation = condiUtilise != null ? condiUtilise.Volume : decimal.Zero;
            mvtComptaMatDetail.Dt = mvtAchatVente.Dt;
            mvtComptaMatDetail.MvtComptaMatId = mvtComptaMatId;

            // Recalage sur le stock prépondérant
            if (!string.Equals(detail.ProduitDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(produitDetail.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
            {
                // The volume computed from the entered quantity is converted back into a stock
                // quantity, so the quantity written is the one implied by the packaging rather
                // than the raw input. This applies only when the product is not stocked by
                // quantity and is not a derived product. Missing packaging or container data is
                // passed as zero or null, and the conversion result reports any failure.
                mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(
                    mvtComptaMatDetail.Volume,
                    StockCst.UniteStockCode.Quantite,
                    condiUtilise != null ? condiUtilise.Volume : decimal.Zero,
                    condiUtilise != null ? condiUtilise.Code : null,
                    emballageUtilise != null ? emballageUtilise.QtColis : 0,
                    emballageUtilise != null ? emballageUtilise.Code : null,
                        out BusinessResult conversionRetour);
                resultat.Merge(conversionRetour);
            }

            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            if (string.Equals(produitDetail.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
            {
                mvtComptaMatDetail.ProduitDeriveId = produitDetail.ProduitDeriveId;
                // A derived product turns the line from principal to secondary, and the line keeps
                // the derived product's Id.
                mvtComptaMatDetail.TypeMvtId = ParametreCst.MvtComptaMatType.Secondaire.GetDataValue();
            }

            if (condiUtilise != null)
            {
                mvtComptaMatDetail.TypeContenantId = MvtComptaMatRules.DonnerTypeContenant(condiUtilise.Loge).GetDataValue();
                // The conditioning type is set only on principal lines, so derived-product lines
                // get a container type but no conditioning type.
                if (string.Equals(mvtComptaMatDetail.TypeMvtId, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Principal.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiUtilise);
                }
            }

            mvtComptaMatDetail.VinAlc = vinAlc;

            // Valorisation du type de commercialisation par défaut pour la comptamat
            mvtComptaMatDetail.TypeCommercialisation = TypeCommercialisationEnum.Aucun;

            // En Champagne / RCA on a besoin de récupérer le vin et le lot FISCAL du produit de ventes
            if (vinAlc != null)
            {
                mvtComptaMatDetail.VinAlcId = vinAlc.Id;
                resultat.Merge(RecupererLotPourContexteChampagneRCA(mvtAchatVente.Dt, fournisseurDonnees, detail.ProduitDetail.LotId, mvtComptaMatDetail, produitDetail, vinAlc, condiUtilise));
            }

            // Value is set only on success, so a failing line returns a null Value alongside its
            // errors.
            if (resultat.IsSuccess)
            {
                resultat.Value = mvtComptaMatDetail;
            }

            return resultat;
        }

        /// <summary>
        /// Méthode de récupération des informations du lot fiscal du produit à vendre si on est dans le contexte RCA
        /// </summary>
        private static BusinessResult RecupererLotPourContexteChampagneRCA(DateTime dateSaisie, FournisseurAncetreMvtBase fournisseurDonnees, Guid? lotId, MvtComptaMatDetail mvtComptaMatDetail, Produit produit, VinAlc vinAlc, Conditionnement condiUtilise)
        {
            var result = new BusinessResult();

            // The RCA test depends on the wine, its INAO appellation, whether the cellar register
            // applies, and the container.
            var resultTestPdtRCA = ProduitRules.EstProduitContexteChampagneRCA(produit, vinAlc, fournisseurDonnees.AppellationRCA(vinAlc.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, condiUtilise);
            result.Merge(resultTestPdtRCA);

            if (!result.IsSuccess)
            {
                return result;
            }

            // The commercial type and lot number are taken only for RCA-context products whose lot
            // is found. A product that is not RCA, or a missing lot, leaves the defaults in place
            // without an error.
            if (resultTestPdtRCA.Value)
            {
                var lot = fournisseurDonnees.LotUtilise(lotId);
                if (lot != null)
                {
                    // The lot's commercial type is converted to the material-accounting form, then
                    // checked against the lot number, the bottling date and the entry date; a
                    // failed check stops the line.
                    var resultTypeComm = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.EstInscritComptaMatCommercialisation, lot.NrLot, lot.DtTirage, dateSaisie);
                    result.Merge(resultTypeComm);

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    mvtComptaMatDetail.TypeCommercialisation = resultTypeComm.Value;
                    mvtComptaMatDetail.NrLot = lot.NrLot;
                }
            }
            return result;
        }

        /// <summary>
        /// Transforme le mouvement achat vente en mouvement de capsule dans le mvtComptaMat 
        /// </summary>
        /// <param name="registreCaveVente">Mouvement dont on souhaite construire le mvtComptaMatDetail associé à la capsule</param>
        /// <param name="registreCaveVenteDetail">Détail du mouvement dont on souhaite construire le mvtComptaMatDetail associé à la capsule</param>
        /// <param name="capsuleId">Id de la capsule qu'on souhaite associée au mvtComptaMat</param>
        /// <param name="parentMvtComptaMatDetailId">Id du mvtComptaMatDetail parent</param>
        /// <param name="fournisseurDonnees">Fournisseur de donnée nécessaire à la transformation du mouvement</param>
        /// <returns>Ligne de mvtComptaMat correspondant à une capsule</returns>
        private static MvtComptaMatDetail VersMvtComptaMatDetailCapsule(RegistreCaveVente registreCaveVente, RegistreCaveVenteDetail registreCaveVenteDetail, Guid capsuleId, Guid parentMvtComptaMatDetailId, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            Requires.NotNull(registreCaveVenteDetail, "registreCaveVenteDetail");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(registreCaveVente, nameof(registreCaveVente));

            MvtComptaMatDetail mvtComptaMatDetailCapsule = null;

            Capsule capsule = fournisseurDonnees.CapsuleUtilise(capsuleId);

            if (capsule != null)
            {
                // Récupération de l'entrepôt fiscal à partir du dépôt et de la société du détail de la vente
                EntrFisc entrFisc = null;
                Campagne campagneCorrespondanteDetailCapsule = null;
                entrFisc = fournisseurDonnees.GetEntrepotFiscal(registreCaveVenteDetail.DepotId, registreCaveVenteDetail.SocieteId);
                campagneCorrespondanteDetailCapsule = fournisseurDonnees.GetCampagneCorrespondante(registreCaveVenteDetail.DepotId, registreCaveVenteDetail.SocieteId, registreCaveVente.Dt);

                if (entrFisc != null && campagneCorrespondanteDetailCapsule != null && EstLigneDetailCapsuleAvecComptaMatiere(registreCaveVenteDetail, capsule, entrFisc))
                {
                    // The capsule line carries the sold quantity, cast directly to double here,
                    // unlike the invariant-culture conversion used for the main line.
                    mvtComptaMatDetailCapsule = InitialiserMvtComptaMatDetailCapsule((double)registreCaveVenteDetail.Quantite, parentMvtComptaMatDetailId, entrFisc, campagneCorrespondanteDetailCapsule);
                    AjouterInfosLieesRegistreCaveVentePourMvtComptaMatDetailCapsule(mvtComptaMatDetailCapsule, registreCaveVente);
                    AjouterInfosLieesCapsulePourMvtComptaMatDetailCapsule(mvtComptaMatDetailCapsule, capsule);
                }
            }

            return mvtComptaMatDetailCapsule;
        }

        /// <summary>
        /// Ajoute les informations liées à la registreCaveVente au mouvement mvtComptaMatDetailCapsule
        /// </summary>
        /// <param name="mvtComptaMatDetailCapsule">MvtComptaMatDetail à ajouter les infos liées</param>
        /// <param name="registreCaveVente">Dataclass de transit à l'origine du mvtComptaMat</param>
        private static void AjouterInfosLieesRegistreCaveVentePourMvtComptaMatDetailCapsule(MvtComptaMatDetail mvtComptaMatDetailCapsule, RegistreCaveVente registreCaveVente)
        {
            Requires.NotNull(registreCaveVente, nameof(registreCaveVente));

            mvtComptaMatDetailCapsule.Dt = registreCaveVente.Dt;
            // The nature and title type are copied only when set, and the title type is copied
            // even when it is AUCUN, unlike the main line.
            if (registreCaveVente.MvtComptaMatNatureId.HasValue)
            {
                mvtComptaMatDetailCapsule.MvtComptaMatNatureId = registreCaveVente.MvtComptaMatNatureId.Value.GetDataValue();
            }
            if (registreCaveVente.TypeTitreMvtId.HasValue)
            {
                mvtComptaMatDetailCapsule.TypeTitreMvtId = registreCaveVente.TypeTitreMvtId.Value.GetDataValue();
            }
        }

        /// <summary>
        /// Indique si la ligne de détail est avec une sortie de capsule en comptamatière
        /// </summary>
        /// <param name="registreCaveVenteDetail">Ligne de détail concernée</param>
        /// <param name="capsule">Capsule du détail de la vente de la cave</param>
        /// <param name="entrFisc">Dataclass d'entrepôt fiscal à l'origine de la vente en cave</param>
        /// <returns>True si il s'agit d'une ligne de détail avec une sortie de capsule en comptamatière</returns>
        private static bool EstLigneDetailCapsuleAvecComptaMatiere(RegistreCaveVenteDetail registreCaveVenteDetail, Capsule capsule, EntrFisc entrFisc)
        {
            Requires.NotNull(capsule, nameof(capsule));
            Requires.NotNull(registreCaveVenteDetail, nameof(registreCaveVenteDetail));

            // La matière est sortie sauf si la mise en cave de la capsule se fait au moment de l'achat
            // Accises frais avec acquit et GA sans acquit donc la capsule est sortie avec le produit
            // Accises frais sans acquit et GA avec acquit donc on attend le changement de détention pour sortir la capsule
            // N'est pas impacté dans la comptamat si la ligne est acquittée et mise en Cave de capsule au moment de l'achat
            ParametreCst.ModePaieCapsEnum? sortieCapsule = EntrFiscRules.SortieCapsule(capsule.TypeDeCapsule, entrFisc);
            // A line is left out of material accounting when the product is held duty-paid
            // (Acquitte), when no capsule exit mode is defined for this capsule type and fiscal
            // warehouse, or when the capsule is put into the cellar at purchase time (MiseEnCave).
            // The duty status comparison is ordinal and case-sensitive, unlike the unit and
            // product-type checks elsewhere in this class.
            return !string.Equals(registreCaveVenteDetail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal) && sortieCapsule.HasValue && sortieCapsule != ParametreCst.ModePaieCapsEnum.MiseEnCave;
        }

        #endregion Comptamat

        #region Mouvement de stock
        /// <summary>
        /// Transforme le mouvement en MvtStock et retourne le résultat de l'opération
        /// </summary>
        /// <param name="mvtComptaMatId">Id de la comptamat associée à ce mouvement</param>
        /// <param name="mvtAchatVente">Mouvement de l'achat vente</param>
        /// <param name="fournisseurDonnees">Fournisseur de données nécessaire à la transformation du mouvement</param>
        /// <returns>Le résultat de la transformation du mouvement</returns>
        public static Lanlavik.Data.BusinessResult<MvtStock> VersMvtStock(Guid mvtComptaMatId, RegistreCaveVente mvtAchatVente, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            if (mvtAchatVente == null)
            {
                throw new ArgumentNullException(nameof(mvtAchatVente));
            }

            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException(nameof(fournisseurDonnees));
            }

            // on instancie le résultat de l'opération
            var resultat = new Lanlavik.Data.BusinessResult<MvtStock>();

            // on transforme l'entête
            resultat.Value = VersMvtStockEntete(mvtAchatVente, mvtComptaMatId, Lanlavik.GC.GestionCom.Stock.StockCst.MvtStockNatureCode.DocVente);

            foreach (RegistreCaveVenteDetail detail in mvtAchatVente.ListeVenteRegistreCaveDetail)
            {
                Produit produit = fournisseurDonnees.ProduitUtilise(detail.ProduitDetail.Id);

                // on récupère les informations du mvtStockDetail 
                BusinessResult<MvtStockDetail> resultMouvement = VersMvtStockDetail(detail.ProduitDetail, detail.Quantite, detail.ProduitDetail.Degre ?? produit.Degre.GetValueOrDefault(), Lanlavik.GC.GestionCom.Stock.StockCst.MvtStockSensCode.Sortie, mvtAchatVente, detail, fournisseurDonnees);
                resultat.Merge(resultMouvement);

                // si il y a une erreur on stoppe le traitement
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultat.Value.MvtStockDetail.Add(resultMouvement.Value);

                // Capsule stock lines are derived from the stock line just built and are skipped
                // when the capsule gives no movement.
                if (!detail.CapsuleId.IsNullOrEmpty())
                {
                    MvtStockDetail mvtCapsule = MvtMetierTransformationBase.VersMvtStockDetailCapsule(resultMouvement.Value, detail.CapsuleId.Value, fournisseurDonnees);
                    if (mvtCapsule != null)
                    {
                        resultat.Value.MvtStockDetail.Add(mvtCapsule);
                    }
                }
            }

            // exécution des règles métier
            MvtStockRules.Controler(resultat.Value, fournisseurDonnees, resultat);

            return resultat;
        }
        #endregion Mouvement de stock
    }
}
