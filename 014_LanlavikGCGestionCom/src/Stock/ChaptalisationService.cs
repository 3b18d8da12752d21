/*
 * Records, changes, deletes and purges chaptalisations, and ties each one to a material-accounting
 * entry (MvtComptaMat) and a stock movement (MvtStock). Ajouter and Modifier first build supplier
 * data with RenseignerFournisseurDonnees. Then, inside one GCDataAccessSession, they write the
 * accounting entry, build the stock movement from that entry's id, save the movement and the
 * chaptalisation, update external stock and handle later inventories. A single BusinessResult is
 * passed through every step, and each step runs only while it is still successful. Complete is
 * called on the session only after the last step has succeeded. The three helper services are
 * created on first read through their properties and reused afterwards.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Rules;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.GC.GestionCom.Stock.DAL;

    /// <summary>
    /// Permet de gérer les chaptalisations
    /// </summary>
    public class ChaptalisationService : ServiceModel.ServiceBase, IChaptalisationService
    {
        /// <summary>
        /// Service de comptabilité matière
        /// </summary>
        private Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService mvtComptaMatService;

        /// <summary>
        /// Service pour les paramètres stock
        /// </summary>
        private ParamStockService paramStockService;

        /// <summary>
        /// Service de mouvement stock métier.
        /// </summary>
        private MvtStockService mvtStockService;

        #region Propriétés
        /// <summary>
        /// Propriété pour retourner le service de comptabilité matière
        /// </summary>
        /// <value>Valeur.</value>
        public MvtComptaMatService MvtComptaMatService
        {
            get
            {
                // Created on first read and kept in the field, so every later call on this service
                // instance shares the same MvtComptaMatService.
                if (this.mvtComptaMatService == null)
                {
                    this.mvtComptaMatService = new MvtComptaMatService();
                }

                return this.mvtComptaMatService;
            }
        }

        /// <summary>
        /// Propriété pour retourner le service pour les paramètres stock.
        /// </summary>
        /// <value>Valeure.</value>
        public ParamStockService ParamStockService
        {
            get
            {
                // Same first-read creation as the other service properties; one ParamStockService
                // per ChaptalisationService instance.
                if (this.paramStockService == null)
                {
                    this.paramStockService = new ParamStockService();
                }

                return this.paramStockService;
            }
        }

        /// <summary>
        /// Propriété pour retourner le service de mouvement stock
        /// </summary>
        /// <value>Valeurs</value>
        public MvtStockService MvtStockService
        {
            get
            {
                // Same first-read creation; Ajouter, Modifier and Supprimer all reach the stock
                // movement service through this one instance.
                if (this.mvtStockService == null)
                {
                    this.mvtStockService = new MvtStockService();
                }

                return this.mvtStockService;
            }
        }
        #endregion
        /// <summary>
        /// sauvegarde des param chaptalisation
        /// </summary>
        /// <param name="param">le paramchaptalisation sauvegrader</param>
        /// <returns>le resultat de la sauvegarde</returns>
        public BusinessResult SauverParamChaptalisation(ParamChaptalisation param)
        {
            // Delegates entirely to the data layer; no session is opened and no check is made
            // here.
            return ChaptalisationDAL.SauverParamChaptalisation(param);
        }

        /// <summary>
        /// charger les parametres des chaptalisations
        /// </summary>
        /// <returns>les param chap</returns>
        public BusinessResult<ParamChaptalisation> ChargerParamChaptalisation()
        {
            return ChaptalisationDAL.ChargerParamChaptalisation();
        }

        /// <summary>
        /// ajouter une chaptalisation
        /// </summary>
        /// <param name="chaptalisation">chaptalisation a ajouter</param>
        /// <param name="exoComptaSocieNegociant">exo compta de la societe</param>
        /// <returns>resultat de l'ajout</returns>
        public BusinessResult<Chaptalisation> Ajouter(Chaptalisation chaptalisation, ExoComptaMat exoComptaSocieNegociant)
        {
            Requires.NotNull(chaptalisation, "chaptalisation");
            // Both ids stay Guid.Empty until their own insert succeeds, and they are copied onto
            // the chaptalisation only once both writes have gone through.
            Guid mvtComptaMatId = Guid.Empty, mvtStockId = Guid.Empty;
            FournisseurChaptalisationMvtComptaMat fournisseurDonnees = null;
            MvtComptaMat mvtComptaMat = null;
            BusinessResult result;
            BusinessResult gestionErreursInsert = null;
            MvtStock mvtStock;

            BusinessResult<Chaptalisation> resultatAjout = new BusinessResult<Chaptalisation>();

            // The piece number is taken and incremented before anything else, because
            // RenseignerFournisseurDonnees builds the piece reference from chaptalisation.NrPiece.
            // This call happens outside the session opened below.
            chaptalisation.NrPiece = this.ParamStockService.RenvoyerEtIncrementerNrPiece(chaptalisation.NrPiece, out result);
            resultatAjout.Merge(result);

            if (resultatAjout.IsSuccess)
            {
                // Skipped if numbering failed; fournisseurDonnees then stays null, and every later
                // step is skipped as well because resultatAjout already carries the failure.
                fournisseurDonnees = RenseignerFournisseurDonnees(chaptalisation, exoComptaSocieNegociant, resultatAjout);
            }

            using (GCDataAccessSession session = new GCDataAccessSession(resultatAjout, typeof(ChaptalisationService)))
            {
                if (resultatAjout.IsSuccess)
                {
                    // The accounting entry is converted and written first, because the stock
                    // movement built next needs its id.
                    mvtComptaMat = ChaptalisationTransformation.VersMvtComptaMat(chaptalisation, fournisseurDonnees, out result);
                    resultatAjout.Merge(result);

                    if (resultatAjout.IsSuccess)
                    {
                        MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out gestionErreursInsert);
                        resultatAjout.Merge(gestionErreursInsert);
                    }
                }

                // Reset so mvtStock is definitely assigned, which the later null checks need even
                // when the conversion is skipped.
                mvtStock = null;
                if (resultatAjout.IsSuccess)
                {
                    // VersMvtStock reports into resultatAjout directly rather than through an out
                    // result, so the next IsSuccess check also covers this conversion.
                    ChaptalisationTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, chaptalisation, fournisseurDonnees, resultatAjout);
                }

                if (resultatAjout.IsSuccess)
                {
                    BusinessResult gestionErreursAjout;
                    // SauverMvtStock hands back the new movement id, which is stored on the
                    // chaptalisation below together with the accounting id.
                    this.MvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out gestionErreursAjout);
                    resultatAjout.Merge(gestionErreursAjout);
                }

                if (resultatAjout.IsSuccess)
                {
                    // Both link ids are set before saving, so the stored chaptalisation points at
                    // the entry and movement that were just created.
                    chaptalisation.MvtComptaMatId = mvtComptaMatId;
                    chaptalisation.MvtStockId = mvtStockId;
                    resultatAjout.Merge(ChaptalisationDAL.Sauver(chaptalisation));
                    // External stock is updated only when the movement exists and has detail
                    // lines; otherwise this step is skipped without an error.
                    if (resultatAjout.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
                    {
                        StockDAL.AjouterExterne(mvtStock.MvtStockDetail, resultatAjout, fournisseurDonnees);
                    }

                    if (resultatAjout.IsSuccess)
                    {
                        // Later inventories are handled in the Ajout context, with the new
                        // movement, the new accounting entry and the same supplier data.
                        var inventaireServices = new InventaireServices();
                        inventaireServices.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, resultatAjout, fournisseurDonnees);
                    }

                    if (resultatAjout.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            // The chaptalisation is returned on failure too, carrying its reserved NrPiece. Its
            // link ids are set only if saving the stock movement succeeded.
            resultatAjout.Value = chaptalisation;
            return resultatAjout;
        }

        /// <summary>
        /// modifier une chaptalisation
        /// </summary>
        /// <param name="chaptalisation">chaptalisation a modifer</param>
        /// <param name="exoComptaSocieNegociant">exocompta de la societe</param>
        /// <param name="mvtComptaMatId">id modifié</param>
        /// <returns>resultat modif</returns>
        public BusinessResult Modifier(Chaptalisation chaptalisation, ExoComptaMat exoComptaSocieNegociant, out Guid mvtComptaMatId)
        {
            Requires.NotNull(chaptalisation, "chaptalisation");
            // Assigned first so that the out parameter has a value on every path, including when
            // an early step fails.
            mvtComptaMatId = Guid.Empty;

            MvtComptaMat mvtComptaMat = null;
            BusinessResult resultatModif = new BusinessResult();
            BusinessResult result;
            FournisseurChaptalisationMvtComptaMat fournisseurDonnees = null;

            // Unlike Ajouter, no new piece number is reserved: the existing NrPiece is used. The
            // session below still opens if this step failed, but every write in it is then
            // skipped.
            fournisseurDonnees = RenseignerFournisseurDonnees(chaptalisation, exoComptaSocieNegociant, resultatModif);

            using (var session = new GCDataAccessSession(resultatModif, typeof(ChaptalisationService)))
            {
                // Only the first pair is used. Its key is taken as the stock movement id and its
                // value as the former accounting entry id.
                BusinessResult<Dictionary<Guid?, Guid?>> listIdsFilsMvtStockMvtComptaMat = ChaptalisationDAL.RenvoyerIdsMvtsStockMvtComptaMat(chaptalisation.Id);
                resultatModif.Merge(listIdsFilsMvtStockMvtComptaMat);
                Guid mvtComptaMatAnciennementId = Guid.Empty;

                // When no pair is found, mvtComptaMatAnciennementId stays empty and
                // chaptalisation.MvtStockId keeps whatever value the caller passed in.
                if (!EnumerableHelper.IsNullOrEmpty(listIdsFilsMvtStockMvtComptaMat.Value))
                {
                    if (listIdsFilsMvtStockMvtComptaMat.Value.First().Value.HasValue)
                    {
                        mvtComptaMatAnciennementId = listIdsFilsMvtStockMvtComptaMat.Value.First().Value.Value;
                    }

                    if (listIdsFilsMvtStockMvtComptaMat.Value.First().Key.HasValue)
                    {
                        chaptalisation.MvtStockId = listIdsFilsMvtStockMvtComptaMat.Value.First().Key.Value;
                    }
                }

                var inventaireServices = new InventaireServices();
                bool recalculDesInventaireSuccessif = false;
                if (resultatModif.IsSuccess)
                {
                    // Receives the old ids before anything is rewritten. Its boolean decides
                    // whether GererInventairesPosterieurs runs at the end.
                    recalculDesInventaireSuccessif = inventaireServices.PreparerGestionInventairesPosterieurs(chaptalisation.MvtStockId, mvtComptaMatAnciennementId, InventaireServices.ContexteSaisieEnum.Modification, resultatModif);
                }

                MvtStock mvtStockAncien = null;
                if (resultatModif.IsSuccess)
                {
                    // The old movement is loaded before ModifierMvtStock changes it, because
                    // StockDAL.ModifierExterne needs both the old and the new detail lines.
                    mvtStockAncien = this.MvtStockService.ChargerMvtStock(chaptalisation.MvtStockId, out result);
                    resultatModif.Merge(result);
                }

                if (resultatModif.IsSuccess)
                {
                    mvtComptaMat = ChaptalisationTransformation.VersMvtComptaMat(chaptalisation, fournisseurDonnees, out result);
                    resultatModif.Merge(result);

                    if (resultatModif.IsSuccess)
                    {
                        BusinessResult gestionErreursModif = null;
                        // A new accounting entry is added instead of editing the existing one; the
                        // old entry is removed further down, once the new links are saved.
                        MvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out gestionErreursModif);
                        resultatModif.Merge(gestionErreursModif);
                    }
                }

                MvtStock mvtStock = null;
                if (resultatModif.IsSuccess)
                {
                    // The rebuilt stock movement is given the new accounting id, so it links to
                    // the fresh entry rather than the one about to be removed.
                    ChaptalisationTransformation.VersMvtStock(out mvtStock, mvtComptaMatId, chaptalisation, fournisseurDonnees, resultatModif);
                }

                if (resultatModif.IsSuccess)
                {
                    BusinessResult gestionErreursModif;
                    this.MvtStockService.ModifierMvtStock(mvtStock, out gestionErreursModif);
                    resultatModif.Merge(gestionErreursModif);
                }

                if (resultatModif.IsSuccess)
                {
                    // The ids are copied back from the updated movement and the new entry before
                    // saving, so the chaptalisation no longer points at the old accounting entry.
                    chaptalisation.MvtStockId = mvtStock.MvtStockId;
                    chaptalisation.MvtComptaMatId = mvtComptaMatId;
                    resultatModif.Merge(ChaptalisationDAL.Sauver(chaptalisation));
                }

                // The old entry is removed only after the chaptalisation points at the new one,
                // and only if an old entry existed. True is passed as the last argument here,
                // whereas Supprimer passes false.
                if (resultatModif.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatAnciennementId))
                {
                    BusinessResult gestionErreursModif;
                    this.MvtComptaMatService.Supprimer(mvtComptaMatAnciennementId, out gestionErreursModif, true);
                    resultatModif.Merge(gestionErreursModif);
                }

                if (resultatModif.IsSuccess)
                {
                    // Either side is passed as null when that movement was not loaded or not
                    // built, instead of dereferencing it.
                    StockDAL.ModifierExterne(mvtStockAncien != null ? mvtStockAncien.MvtStockDetail : null, mvtStock != null ? mvtStock.MvtStockDetail : null, resultatModif);
                }

                // Uses the non-short-circuit &, so both operands are evaluated. With two bools the
                // outcome equals &&: false unless the modification succeeded and preparation asked
                // for a recalculation.
                if (resultatModif.IsSuccess & recalculDesInventaireSuccessif)
                {
                    inventaireServices.GererInventairesPosterieurs(mvtStock, mvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, resultatModif, fournisseurDonnees);
                }

                if (resultatModif.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultatModif;
        }

        /// <summary>
        /// Chercher la chaptalisation par son id
        /// </summary>
        /// <param name="chaptalisationId">l'id de la chaptalisation </param>
        /// <returns>La chaptalisation</returns>
        public BusinessResult<Chaptalisation> ChargerParId(Guid chaptalisationId)
        {
            // Plain pass-through to the data layer; no session is opened.
            return ChaptalisationDAL.ChargerParId(chaptalisationId);
        }

        /// <summary>
        /// Renvoie la liste des chaptalisations correspondant au filtre.
        /// </summary>
        /// <param name="filtre">le filtre</param>
        /// <returns>les chaptalisations</returns>
        public BusinessResult<List<Chaptalisation>> ChargerChaptalisationsAvecFiltre(ChaptalisationFiltre filtre)
        {
            // The filter is handed unchanged to the data layer.
            return ChaptalisationDAL.ChargerChaptalisationsAvecFiltre(filtre);
        }

        /// <summary>
        /// Permet de supprimer la chaptalisation
        /// </summary>
        /// <param name="chaptalisation">la chaptalisation à supprimer</param>
        /// <returns>le résultat de la suppression</returns>
        public BusinessResult Supprimer(Chaptalisation chaptalisation)
        {
            Requires.NotNull(chaptalisation, "chaptalisation");
            BusinessResult resultatSuppression = new BusinessResult();

            using (var session = new GCDataAccessSession(resultatSuppression, typeof(ChaptalisationService)))
            {
                // As in Modifier, only the first pair of stored link ids is used. Both ids are
                // taken from it only when the key has a value; otherwise the ids already on the
                // chaptalisation are kept.
                BusinessResult<Dictionary<Guid?, Guid?>> listIdsFilsMvtStockMvtComptaMat = ChaptalisationDAL.RenvoyerIdsMvtsStockMvtComptaMat(chaptalisation.Id);
                resultatSuppression.Merge(listIdsFilsMvtStockMvtComptaMat);
                if (!EnumerableHelper.IsNullOrEmpty(listIdsFilsMvtStockMvtComptaMat.Value))
                {
                    if (listIdsFilsMvtStockMvtComptaMat.Value.First().Key.HasValue)
                    {
                        chaptalisation.MvtStockId = listIdsFilsMvtStockMvtComptaMat.Value.First().Key.Value;
                        chaptalisation.MvtComptaMatId = listIdsFilsMvtStockMvtComptaMat.Value.First().Value.Value;
                    }
                }

                var inventaireServices = new InventaireServices();
                bool recalculDesInventaireSuccessif = false;
                if (resultatSuppression.IsSuccess)
                {
                    // Prepared while the records still exist, using the movement and accounting
                    // ids resolved above.
                    recalculDesInventaireSuccessif = inventaireServices.PreparerGestionInventairesPosterieurs(chaptalisation.MvtStockId, chaptalisation.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, resultatSuppression);
                }

                BusinessResult result;
                MvtStock mvtStock = null;
                if (resultatSuppression.IsSuccess)
                {
                    // The movement is loaded before it is deleted, because
                    // StockDAL.SupprimerExterne needs its detail lines afterwards.
                    mvtStock = this.MvtStockService.ChargerMvtStock(chaptalisation.MvtStockId, out result);
                    resultatSuppression.Merge(result);
                }

                // suppression de la chaptalisation
                if (resultatSuppression.IsSuccess)
                {
                    resultatSuppression.Merge(ChaptalisationDAL.SupprimerParId(chaptalisation.Id));
                }

                // suppression du mvt stock
                if (resultatSuppression.IsSuccess)
                {
                    BusinessResult gestionErreurMvtStock;
                    // Runs only after the chaptalisation row itself was deleted successfully.
                    this.MvtStockService.SupprimerParId(chaptalisation.MvtStockId, out gestionErreurMvtStock);
                    resultatSuppression.Merge(gestionErreurMvtStock);

                    // suppression du mvt comptamat
                    if (resultatSuppression.IsSuccess && !GuidHelper.IsNullOrEmpty(chaptalisation.MvtComptaMatId))
                    {
                        BusinessResult gestionErreurMvtComptaMat;
                        // Skipped when no accounting entry is linked, so a chaptalisation that has
                        // only a stock movement can still be deleted.
                        this.MvtComptaMatService.Supprimer(chaptalisation.MvtComptaMatId, out gestionErreurMvtComptaMat, false);
                        resultatSuppression.Merge(gestionErreurMvtComptaMat);
                    }

                    // Needs the movement loaded earlier; if it was not found, external stock is
                    // left untouched.
                    if (resultatSuppression.IsSuccess && mvtStock != null)
                    {
                        StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, resultatSuppression);
                    }

                    if (resultatSuppression.IsSuccess & recalculDesInventaireSuccessif)
                    {
                        // Null movement, entry and supplier data are passed because those records
                        // have just been deleted; only the Suppression context and the result go
                        // through.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, resultatSuppression, null);
                    }

                    if (resultatSuppression.IsSuccess)
                    {
                        session.Complete();
                    }
                }

                // Returned from inside the using block; the session is still disposed as control
                // leaves it.
                return resultatSuppression;
            }
        }

        /// <summary>
        /// Permet de renseigner les données pour la transformation
        /// </summary>
        /// <param name="chaptalisation">La chaptalisation.</param>
        /// <param name="exoComptaSocieNegociant">L'exercice comptable matière de la société.</param>
        /// <param name="gestionErreurs">Log des erreurs</param>
        /// <returns>retourne les données alimenté </returns>
        private static FournisseurChaptalisationMvtComptaMat RenseignerFournisseurDonnees(Chaptalisation chaptalisation, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            var chaptalisationVersMvtComptaMatTransformation = new ChaptalisationVersMvtComptaMatTransformationBDD();

            // Both the chaptalisation's product and the handled product are loaded. The two ids
            // are added even if they are equal.
            var listeProduitId = new List<Guid>();
            listeProduitId.Add(chaptalisation.ProduitId);
            listeProduitId.Add(chaptalisation.ProduitManipuleId);

            // The lot list gets the header lot first and then every detail lot. Nothing is
            // deduplicated, so a lot that appears on the header and on two details is listed three
            // times.
            var listeLotId = new List<Guid>();
            var listeCondiId = new List<Guid>();
            // Starts empty. AlimenterChaptalisationFournisseurDonnees may add the product's
            // packaging id to this list.
            var listeEmbalId = new List<Guid>();
            // A null or empty LotId adds nothing, so only detail lots can end up in the list.
            if (!GuidHelper.IsNullOrEmpty(chaptalisation.LotId))
            {
                listeLotId.Add(chaptalisation.LotId.Value);
            }

            // Chargement der des conditionnements VRAC
            Conditionnement vracCondi = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
            // If the bulk packaging code is not found, the packaging list is passed on empty.
            if (vracCondi != null)
            {
                listeCondiId.Add(vracCondi.Id);
            }

            listeLotId.AddRange(chaptalisation.ListeChaptalisationDetail.Where(chaptalisationDetail => chaptalisationDetail.LotId.HasValue).Select(chaptalisationDetail => chaptalisationDetail.LotId.Value));

            // The piece reference is a resource format string filled with NrPiece in invariant
            // culture. This is why Ajouter must reserve the number before calling this method.
            string pieceReference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceChaptalisation"), chaptalisation.NrPiece);

            // ProduitId is passed twice: once inside the product list, and once as the product
            // whose packaging and container are resolved.
            FournisseurChaptalisationMvtComptaMat fournisseurDonnees = chaptalisationVersMvtComptaMatTransformation.AlimenterChaptalisationFournisseurDonnees(
                                                                                            exoComptaSocieNegociant,
                                                                                            listeProduitId,
                                                                                            listeLotId,
                                                                                            listeCondiId,
                                                                                            listeEmbalId,
                                                                                            chaptalisation.DepotId,
                                                                                            chaptalisation.SocieteId,
                                                                                            chaptalisation.Dt,
                                                                                            pieceReference,
                                                                                            chaptalisation.ProduitId,
                                                                                            gestionErreurs);

            // Completion is skipped if loading failed. fournisseurDonnees is returned in either
            // case, so callers rely on gestionErreurs rather than on null.
            if (gestionErreurs.IsSuccess)
            {
                var listeVendeur = new List<DepotSociete>();
                // The chaptalisation's own depot and company form the only seller entry.
                listeVendeur.Add(new DepotSociete() { DepotId = chaptalisation.DepotId, SocieteId = chaptalisation.SocieteId });

                // The completion's result is merged, so any failure here also stops the writes in
                // Ajouter and Modifier.
                chaptalisationVersMvtComptaMatTransformation.CompleterDonneesComptaMat(fournisseurDonnees, listeVendeur, chaptalisation.Dt, out BusinessResult resultat);
                gestionErreurs.Merge(resultat);
            }

            return fournisseurDonnees;
        }

        /// <summary>
        /// Permet de purger l'historique des données en dessous de la date de suppression
        /// </summary>
        /// <param name="dtSuppression">La date de suppression</param>
        /// <param name="entrepriseId">L'entreprise ID</param>
        /// <returns>nombre de ligne supprimee</returns>
        public static BusinessResult<int> PurgerHistoriqueChaptalisation(DateTime dtSuppression, Guid entrepriseId)
        {
            // Detail rows are purged before header rows within one session.
            BusinessResult<int> resultatSuppression = new BusinessResult<int>();

            using (var session = new GCDataAccessSession(resultatSuppression, typeof(ChaptalisationService)))
            {
                resultatSuppression.Merge(ChaptalisationDAL.PurgerHistoriqueChaptalisationDetail(dtSuppression, entrepriseId));
                if (resultatSuppression.IsSuccess)
                {
                    // This replaces resultatSuppression rather than merging into it, so the
                    // returned count comes from the header purge alone, and messages collected
                    // during the detail purge are not carried over.
                    resultatSuppression = ChaptalisationDAL.PurgerHistoriqueChaptalisation(dtSuppression, entrepriseId);
                }

                if (resultatSuppression.IsSuccess)
                {
                    // Reached only when both purges succeeded.
                    session.Complete();
                }
            }

            return resultatSuppression;
        }

        /// <summary>
        /// Permet de récupérer le nombre d'enregistrement jusqu'à la dateSuppression
        /// </summary>
        /// <param name="dtSuppression">La date de suppression</param>
        /// <param name="entrepriseId">L'entreprise ID</param>
        /// <returns>le nombre d'enregistrement</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts without deleting anything, and takes the same date and company arguments as
            // PurgerHistoriqueChaptalisation.
            return ChaptalisationDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
