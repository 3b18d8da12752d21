/*
 * Keeps a travail à façon piece in step with its stock movement, its material-accounting entry,
 * its business stock details per container, the container stock levels and any later inventories.
 * Sauver either creates a new piece or hands an existing one to Modifier. Modifier adds a fresh
 * accounting entry, rebuilds the details, rewrites the movement and then swaps old stock levels
 * for new ones. SupprimerSuivantId undoes each of these parts in turn. Each write path shares one
 * BusinessResult across its steps, skips or returns once it fails, and calls Complete on its
 * GCDataAccessSession only while that result is still successful. The synchronisation methods turn
 * piece data into interventions and bottle lots on the cuverie side, and the purge methods remove
 * old pieces by date and company.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Cuverie.Interventions;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Cuverie.Contracts;
    using Lanlavik.GC.Cuverie.SynchronisationERP;
    using Lanlavik.GC.Cuverie.Traçabilite;
    using Lanlavik.GC.Cuverie.Parametres.LotOuvrage;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Parametres.Produits;
    using Lanlavik.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.Cuverie.Stockage;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Rules.TransformationBDD;
    using Lanlavik.GC.GestionCom.Parametres.ProfilComptaMat;
    using System.Transactions;

    /// <summary>
    /// Service Travail A Façon
    /// </summary>
    public class TravailAFaconService : ServiceBase, ITravailAFaconService
    {
        #region Attributes

        /// <summary>
        /// The mvt_stock_service
        /// </summary>
        private readonly MvtStockService _mvtStockService = new MvtStockService();

        /// <summary>
        /// The mvt_compta_mat_service
        /// </summary>
        private readonly Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService _mvtComptaMatService = new Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService();


        #endregion

        /// <summary>
        /// Charger travail à façon
        /// </summary>
        /// <param name="travailAFaconId">L'identifiant du travail à façon</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreurs</param>
        /// <returns>Le travail à façon</returns>
        public TravailAFacon ChargerSuivantId(Guid travailAFaconId, out BusinessResult gestionErreurs)
        {
            // Each call starts a new result. The DAL reports load errors into it and can return
            // null, and then no conversion runs and null goes back to the caller.
            gestionErreurs = new BusinessResult();
            TravailAFacon travailAFacon = TravailAFaconDAL.ChargerSuivantId(travailAFaconId, gestionErreurs);
            // An Envoi piece is stored as ordinary details, so after loading it is turned back
            // into its EnvoiDetail shape. Modifier and Sauver reverse this before writing.
            if (travailAFacon != null && travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
            {
                TravailAFaconDAL.TransformerDetailEnEnvoiDetail(ref travailAFacon);
            }

            return travailAFacon;
        }

        /// <summary>
        /// Modifier travail à façon
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        /// <param name="exoComptaSocieNegociant">Exo compta de la société</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreurs</param>
        public void Modifier(TravailAFacon travailAFacon, ExoComptaMat exoComptaSocieNegociant, out BusinessResult gestionErreurs)
        {
            // From here on, each step runs only while gestionErreurs is still successful. The
            // first failure skips every later write and leaves the session without Complete.
            Requires.NotNull(travailAFacon, "travailAFacon");
            gestionErreurs = new BusinessResult();
            Guid mvtComptaMatId = Guid.Empty;
            // Envoi pieces go back into the Details form that the DAL calls and the
            // transformations below work on.
            if (travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
            {
                TravailAFaconDAL.TransformerEnvoiDetailEnDetail(ref travailAFacon);
            }

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconService)))
            {
                Requires.NotNull(travailAFacon, "travailAFacon");
                // Cellar stock entries tied to the stock movement are unlinked before anything is
                // rebuilt. The id used is the one the caller sent, because the stored value only
                // replaces it a few lines below.
                BusinessResult decablerEntreesResult = MvtStockDAL.DecablerEntreesStockCuverie(travailAFacon.MvtStockId);
                gestionErreurs.Merge(decablerEntreesResult);

                // Récupération des identifiants des mouvements créés pour les supprimer avant de recréer les nouveaux
                BusinessResult<Dictionary<Guid?, Guid?>> result = TravailAFaconDAL.RenvoyerIdsMvtsStockMvtComptaMat(travailAFacon.Id);
                gestionErreurs.Merge(result);
                // This stays Guid.Empty when the query returns nothing or the piece has no stored
                // accounting entry id.
                Guid oldMvtComptaMatId = Guid.Empty;
                // Only the first pair is read. Its key is the stored stock movement id and its
                // value the stored accounting entry id. A null key or value leaves the matching
                // field as it was.
                if (!EnumerableHelper.IsNullOrEmpty(result.Value))
                {
                    // Alimentation MvtComptaMatId que s'il y a un resultat
                    if (result.Value.First().Value.HasValue)
                        oldMvtComptaMatId = result.Value.First().Value.Value;

                    // Alimentation de l'entrée de stock pour gérer les inventaires postérieurs
                    if (result.Value.First().Key.HasValue)
                        travailAFacon.MvtStockId = result.Value.First().Key.Value;
                }
                
                // pour gérer les inventaires postérieurs
                InventaireServices inventaireServices = new InventaireServices();
                // This stays false unless the preparation below succeeds and asks for later
                // inventories to be handled. It gates the last inventory step of this method.
                bool inventairesPosterieursEnabled = false;

                // Calcul de la date de départ des contrôles des inventaires postérieurs (avec l'ancienne et la nouvelle date)
                if (gestionErreurs.IsSuccess)
                {
                    // Preparation runs before any record is changed, so it still sees the old
                    // movement and the old accounting entry.
                    inventairesPosterieursEnabled = inventaireServices.PreparerGestionInventairesPosterieurs(travailAFacon.MvtStockId, oldMvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
                }

                // Recherche de l'ancien mouvement de stock métier avant de récupérer les infos pour le MajStock
                MvtStock oldMvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreursMvtStock;
                    // The old movement is loaded before ModifierMvtStock overwrites it, because
                    // its details are the "before" side of the stock level update further down.
                    oldMvtStock = _mvtStockService.ChargerMvtStock(travailAFacon.MvtStockId, out gestionErreursMvtStock);
                    gestionErreurs.Merge(gestionErreursMvtStock);
                }

                MvtComptaMat mvtComptaMatASauver = null;
                // The provider is built even after an earlier failure. On its own failure it
                // returns null and marks gestionErreurs, so the transformation below never runs
                // with a null provider.
                FournisseurTravailAFaconMvtComptaMat fournisseurDonnees = RenseignerFournisseurDonnees(travailAFacon, exoComptaSocieNegociant, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreurMvtComptaMat;
                    // The accounting entry is built from the edited piece plus the provider's
                    // product, lot, client and container data.
                    mvtComptaMatASauver = TravailAFaconTransformation.TravailAFaconVersMvtComptaMatTransformation(travailAFacon, fournisseurDonnees, out gestionErreurMvtComptaMat);
                    gestionErreurs.Merge(gestionErreurMvtComptaMat);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Ajout des objets qui ne seront plus à modifier mais à créer (car nouvel id)
                    BusinessResult gestionErreursEcriture = null;
                    // A new entry with a new id is added instead of changing the old one. The
                    // piece points to the new id at once, and the old entry is deleted only after
                    // the piece row has been rewritten.
                    _mvtComptaMatService.AjouterEcriture(mvtComptaMatASauver, out mvtComptaMatId, out gestionErreursEcriture);
                    gestionErreurs.Merge(gestionErreursEcriture);
                    travailAFacon.MvtComptaMatId = mvtComptaMatId;
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Business stock details are deleted with enModeSuppression false and then
                    // recreated from the current Details. Removed lines go away, and lines without
                    // an id get one in AjouterMvtStockMetierDetail.
                    gestionErreurs.Merge(SupprimerMvtStockMetierDetail(travailAFacon, false));
                    if (gestionErreurs.IsSuccess)
                    {
                        gestionErreurs.Merge(AjouterMvtStockMetierDetail(travailAFacon.Details));
                    }
                }

                // Sauvegarde du mvtStock
                MvtStock newMvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    // The new stock movement is built with the id of the accounting entry added
                    // above, not the old one.
                    TravailAFaconTransformation.VersMvtStock(out newMvtStock, mvtComptaMatId, travailAFacon, fournisseurDonnees, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreursMvt;
                    // This rewrites the stored movement whose id was taken from the database
                    // earlier, so the movement keeps its identity while its content changes.
                    _mvtStockService.ModifierMvtStock(newMvtStock, out gestionErreursMvt);
                    gestionErreurs.Merge(gestionErreursMvt);
                }

                // Traitement du TravailAFacon
                if (gestionErreurs.IsSuccess)
                {
                    // The piece row is saved with the new MvtComptaMatId set above.
                    TravailAFaconDAL.ModifierTravailAFacon(travailAFacon, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreursMvt;
                    // The old accounting entry is removed only once the piece row no longer points
                    // to it. Its id is Guid.Empty when none was stored.
                    _mvtComptaMatService.Supprimer(oldMvtComptaMatId, out gestionErreursMvt, true);
                    gestionErreurs.Merge(gestionErreursMvt);
                }

                // Mise à jour des stocks
                if (gestionErreurs.IsSuccess)
                {
                    // Stock levels move from the old movement's details to the new one's. Either
                    // side is passed as null when that movement was not loaded or not built.
                    StockDAL.ModifierExterne(oldMvtStock != null ? oldMvtStock.MvtStockDetail : null, newMvtStock != null ? newMvtStock.MvtStockDetail : null, gestionErreurs, null);
                }

                // Détermination des inventaires postérieurs
                if (gestionErreurs.IsSuccess && inventairesPosterieursEnabled)
                {
                    // This step runs only if the preparation enabled it, and it gets the new
                    // movement, the new entry and the provider.
                    inventaireServices.GererInventairesPosterieurs(newMvtStock, mvtComptaMatASauver, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurDonnees);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // Commits the session only when every step above succeeded.
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Sauver travail à façon
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        /// <param name="exoComptaSocieNegociant">Exo compta de la société</param>
        /// <param name="travailAFaconId">L'identifiant du travail à façon</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreurs</param>
        public void Sauver(TravailAFacon travailAFacon, ExoComptaMat exoComptaSocieNegociant, out Guid travailAFaconId, out BusinessResult gestionErreurs)
        {
            // The id stays Guid.Empty on every failure of the creation path.
            gestionErreurs = new BusinessResult();
            FournisseurTravailAFaconMvtComptaMat fournisseurDonnees = null;
            travailAFaconId = Guid.Empty;
            MvtComptaMat mvtComptaMatASauver = null;
            Requires.NotNull(travailAFacon, "travailAFacon");
            if (travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
            {
                TravailAFaconDAL.TransformerEnvoiDetailEnDetail(ref travailAFacon);
            }

            Requires.NotNull(travailAFacon, "travailAFacon");
            // A piece id not found in storage means creation. An existing id is handed whole to
            // Modifier in the else branch.
            if (!TravailAFaconDAL.ExisterTravailAFacon(travailAFacon.Id, gestionErreurs))
            {
                BusinessResult bidon;
                // The entered number goes in and the number to use comes back, with the counter
                // moved on. A failure here returns before any session is opened, so nothing else
                // is written.
                travailAFacon.NrPiece = (new ParamStockService()).RenvoyerEtIncrementerNrPiece(travailAFacon.NrPiece, out bidon);
                gestionErreurs.Merge(bidon);
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                // The provider is built outside the session, and its errors are not checked here.
                // They stop the flow at the first IsSuccess check inside the session.
                fournisseurDonnees = RenseignerFournisseurDonnees(travailAFacon, exoComptaSocieNegociant, gestionErreurs);

                using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconService)))
                {
                    // Cellar stock entries tied to the piece's current stock movement id are
                    // unlinked before new records are written.
                    BusinessResult decablerEntreesResult = MvtStockDAL.DecablerEntreesStockCuverie(travailAFacon.MvtStockId);
                    gestionErreurs.Merge(decablerEntreesResult);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    Guid mvtComptaMatId;
                    // The accounting entry comes first because its id is needed to build the stock
                    // movement.
                    gestionErreurs.Merge(SauvegarderMvtComptaMat(travailAFacon, fournisseurDonnees, out mvtComptaMatASauver, out mvtComptaMatId));
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    // Details are saved before the movement. Any detail without an id gets one
                    // here, and that id is kept on the detail object.
                    gestionErreurs.Merge(AjouterMvtStockMetierDetail(travailAFacon.Details));
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    MvtStock mvtStockASauver;
                    // Builds the stock movement from the piece, the new accounting entry id and
                    // the provider.
                    TravailAFaconTransformation.VersMvtStock(out mvtStockASauver, mvtComptaMatId, travailAFacon, fournisseurDonnees, gestionErreurs);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    Guid mvtStockId;
                    BusinessResult gestionErreursMvtStock;

                    // Saves the movement and returns its new id, which the piece row needs.
                    _mvtStockService.SauverMvtStock(mvtStockASauver, out mvtStockId, out gestionErreursMvtStock);
                    gestionErreurs.Merge(gestionErreursMvtStock);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    // Both ids are set before the insert so the piece row refers to the records
                    // just created.
                    travailAFacon.MvtComptaMatId = mvtComptaMatId;
                    travailAFacon.MvtStockId = mvtStockId;
                    if (travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
                    {
                        TravailAFaconDAL.TransformerEnvoiDetailEnDetail(ref travailAFacon);
                    }

                    // The insert returns the new piece id through travailAFaconId, and errors go
                    // into gestionErreurs.
                    TravailAFaconDAL.Ajouter(travailAFacon, out travailAFaconId, gestionErreurs);
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    // Container stock levels are raised from the new movement's details.
                    gestionErreurs.Merge(MiseAJourStocks(fournisseurDonnees, mvtStockASauver));
                    if (!gestionErreurs.IsSuccess)
                    {
                        return;
                    }

                    // Détermination des inventaires postérieurs
                    InventaireServices inventaireServices = new InventaireServices();
                    // The creation path has no preparation step, so later inventories are always
                    // handled here in the Ajout context.
                    inventaireServices.GererInventairesPosterieurs(mvtStockASauver, mvtComptaMatASauver, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurDonnees);

                    if (gestionErreurs.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            else
            {
                // An existing piece goes through Modifier, which makes its own BusinessResult and
                // replaces the one used so far. The piece's own id is returned as is.
                Modifier(travailAFacon, exoComptaSocieNegociant, out gestionErreurs);
                travailAFaconId = travailAFacon.Id;
            }
        }

        /// <summary>
        /// Mises a jour des stocks (cuveries)
        /// </summary>
        /// <param name="fournisseurTravailAFaconMvtComptaMat">Le fournisseur de données issue du traitement demandé par l'utilisateur au travail à façon </param>
        /// <param name="mvtStockASauver">le mvt de stock a sauver</param> 
        /// <returns>Gestion d'erreur</returns>
        private static BusinessResult MiseAJourStocks(FournisseurTravailAFaconMvtComptaMat fournisseurTravailAFaconMvtComptaMat, MvtStock mvtStockASauver)
        {
            // An empty successful result is returned when there is no movement or no details to
            // apply.
            BusinessResult gestionErreurMvtStock = new BusinessResult();
            if (mvtStockASauver != null && mvtStockASauver.MvtStockDetail != null)
            {
                // Unlike the modify and delete paths, which pass null here, creation passes the
                // provider to the stock update.
                StockDAL.AjouterExterne(mvtStockASauver.MvtStockDetail, gestionErreurMvtStock, fournisseurTravailAFaconMvtComptaMat);
            }

            return gestionErreurMvtStock;
        }

        /// <summary>
        /// Sauvegarde des données du rayon comptabilité matière
        /// </summary>
        /// <param name="travailAFacon">Les données à sauvegarder</param>
        /// <param name="fournisseurTravailAFaconMvtComptaMat">Le fournisseur de données associées aux mouvements métier</param>
        /// <param name="mvtComptaMat">Can be null, mvt compta mat object</param>
        /// <param name="mvtComptaMatId">Can be null, mvt compta mat id</param>
        /// <returns>Permet de détecter si la sauvegarde s'est bien passée</returns>
        private BusinessResult SauvegarderMvtComptaMat(TravailAFacon travailAFacon, FournisseurTravailAFaconMvtComptaMat fournisseurTravailAFaconMvtComptaMat, out MvtComptaMat mvtComptaMat, out Guid mvtComptaMatId)
        {
            BusinessResult resultatTransformation = new BusinessResult();
            BusinessResult gestionErreurs;
            mvtComptaMat = TravailAFaconTransformation.TravailAFaconVersMvtComptaMatTransformation(travailAFacon, fournisseurTravailAFaconMvtComptaMat, out gestionErreurs);
            resultatTransformation.Merge(gestionErreurs);

            // The id stays Guid.Empty when the transformation fails, because AjouterEcriture is
            // then not called.
            mvtComptaMatId = Guid.Empty;
            BusinessResult bidon = null;
            if (resultatTransformation.IsSuccess)
            {
                // Adds the entry and returns its new id. Its errors join the transformation errors
                // in the returned result.
                _mvtComptaMatService.AjouterEcriture(mvtComptaMat, out mvtComptaMatId, out bidon);
                resultatTransformation.Merge(bidon);
            }

            return resultatTransformation;
        }

        /// <summary>
        /// Supprimer travail à façon
        /// </summary>
        /// <param name="travailAFaconId">L'identifiant du travail à façon</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreurs</param>
        public void SupprimerSuivantId(Guid travailAFaconId, out BusinessResult gestionErreurs)
        {
            // Deletion loads the piece itself and reverses each record in an order that keeps the
            // data needed by later steps available.
            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconService)))
            {
                // The piece is loaded straight from the DAL, so an Envoi piece keeps its stored
                // Details form, which is the form the final detail deletion needs.
                TravailAFacon travailAFacon = TravailAFaconDAL.ChargerSuivantId(travailAFaconId, gestionErreurs);
                // When the piece is not found, nothing is deleted, and the session is still
                // completed if no error was reported.
                if (gestionErreurs.IsSuccess && travailAFacon != null)
                {
                    BusinessResult decablerEntreesResult = MvtStockDAL.DecablerEntreesStockCuverie(travailAFacon.MvtStockId);
                    gestionErreurs.Merge(decablerEntreesResult);

                    InventaireServices inventaireServices = new InventaireServices();
                    bool inventairesPosterieursEnabled = false;

                    if (gestionErreurs.IsSuccess)
                    {
                        // Calcul de la date de départ des contrôles des inventaires postérieurs
                        inventairesPosterieursEnabled = inventaireServices.PreparerGestionInventairesPosterieurs(travailAFacon.MvtStockId, travailAFacon.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                    }

                    // Avant de supprimer en BDD, rechercher les infos associés à l'entrée de stock pour le Traitement du MajStock
                    MvtStock oldMvtStock = null;
                    if (gestionErreurs.IsSuccess)
                    {
                        BusinessResult gestionErreursMvtStock;
                        // The movement is read before it is deleted, because
                        // StockDAL.SupprimerExterne needs its details after the row is gone.
                        oldMvtStock = _mvtStockService.ChargerMvtStock(travailAFacon.MvtStockId, out gestionErreursMvtStock);
                        gestionErreurs.Merge(gestionErreursMvtStock);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        // The piece row goes first, then its stock movement, then its accounting
                        // entry.
                        TravailAFaconDAL.SupprimerTravailAFacon(travailAFaconId, gestionErreurs);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        BusinessResult gestionErreursMvt;
                        _mvtStockService.SupprimerParId(travailAFacon.MvtStockId, out gestionErreursMvt);
                        gestionErreurs.Merge(gestionErreursMvt);
                        if (gestionErreurs.IsSuccess)
                        {
                            // The accounting entry is deleted only after the stock movement was
                            // deleted without error.
                            _mvtComptaMatService.Supprimer(travailAFacon.MvtComptaMatId, out gestionErreursMvt, false);
                            gestionErreurs.Merge(gestionErreursMvt);
                        }

                        // Mise à jour des stocks
                        if (gestionErreurs.IsSuccess && oldMvtStock != null)
                        {
                            // Reinitialiser le stock selon le mvt d'entree
                            StockDAL.SupprimerExterne(oldMvtStock.MvtStockDetail, gestionErreurs, null);
                        }

                        // Détermination des inventaires postérieurs
                        if (gestionErreurs.IsSuccess && inventairesPosterieursEnabled)
                        {
                            // In the deletion context no new movement or entry exists, so nulls
                            // are passed for the movement, the entry and the provider.
                            inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs, null);
                        }

                        // Suppression des mouvements métier
                        if (gestionErreurs.IsSuccess)
                        {
                            // Business stock details are deleted last, in deletion mode, using the
                            // detail ids read when the piece was loaded.
                            gestionErreurs.Merge(SupprimerMvtStockMetierDetail(travailAFacon, true));
                        }
                    }
                }

                // This check covers both the found and not-found cases.
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Charger la liste des prestations
        /// </summary>
        /// <returns>Liste des prestations</returns>
        public BusinessResult<IEnumerable<Prestation>> ChargerListePrestation()
        {
            // Plain pass-through to the DAL, with no session and no extra checks.
            return TravailAFaconDAL.ChargerListePrestation();
        }

        /// <summary>
        /// Renseigner les données nécessaires à l'alimentation de la comptabilité 
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        /// <param name="exoComptaSocieNegociant">Exo compta de la société</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreurs</param>
        /// <returns>L'object fourni aux calculs comptables</returns>
        private static FournisseurTravailAFaconMvtComptaMat RenseignerFournisseurDonnees(TravailAFacon travailAFacon, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            // Builds the data provider in stages: ids from the piece, the piece reference, the
            // base provider, the movement-title label, the client country, then extra accounting
            // data and container codes.
            TravailAFaconVersMvtComptaMatTransformationBDD fournisseurDonneesTransformation = new TravailAFaconVersMvtComptaMatTransformationBDD();
            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeLotId = new List<Guid>();
            List<Guid> listeCondiId = new List<Guid>();
            List<Guid> listeCapsuleId = new List<Guid>();
            Guid? clientId = null;
            // The lists are filled by reference. clientId starts as null, and only a Retour with a
            // third-party prestation changes it.
            clientId = RecupererDonneesTravailAFacon(travailAFacon, listeProduitId, listeLotId, listeCondiId, listeCapsuleId, clientId);

            string refPiece = RecupererReferencePiece(travailAFacon);
            // If building the base provider fails, null is returned at once and no later stage
            // runs.
            FournisseurTravailAFaconMvtComptaMat fournisseurDonnees = fournisseurDonneesTransformation.AlimenterTravailAFaconFournisseurDonnees(exoComptaSocieNegociant, listeProduitId, listeLotId, listeCondiId, listeCapsuleId, travailAFacon.DepotId, travailAFacon.SocieteId, travailAFacon.Dt, refPiece, gestionErreurs);
            if (!gestionErreurs.IsSuccess)
            {
                return null;
            }

            // The title label is looked up only when a movement title type is set on the piece.
            if (!string.IsNullOrEmpty(travailAFacon.TypeTitreMvtId))
            {
                Lanlavik.GC.GestionCom.Documents.TitreMouvementService titreMouvementService = new Lanlavik.GC.GestionCom.Documents.TitreMouvementService();
                List<TypeTitreMouvement> listeTypeTitreMouvement = titreMouvementService.ChargerListeTypeTitreMvt(out BusinessResult gestionErreursTypeTitreMvt);
                gestionErreurs.Merge(gestionErreursTypeTitreMvt);
                if (!gestionErreurs.IsSuccess)
                {
                    return null;
                }

                if (listeTypeTitreMouvement != null)
                {
                    // The match ignores case. When no type matches, LibelleTitreMvt is left
                    // unchanged.
                    TypeTitreMouvement typeTitreMouvement = listeTypeTitreMouvement.Find(t => string.Equals(t.Id, travailAFacon.TypeTitreMvtId, StringComparison.OrdinalIgnoreCase));
                    if (typeTitreMouvement != null)
                    {
                        fournisseurDonnees.LibelleTitreMvt = typeTitreMouvement.Libelle;
                    }
                }
            }

            // Adds the client's country when a client id was found. Its failure also returns null.
            gestionErreurs.Merge(RecupererDonneesClient(clientId, fournisseurDonnees));
            if (!gestionErreurs.IsSuccess)
            {
                return null;
            }

            // The extra accounting data is requested for the single depot and company pair of this
            // piece.
            List<DepotSociete> depotSocietes = new List<DepotSociete> { new DepotSociete { DepotId = travailAFacon.DepotId, SocieteId = travailAFacon.SocieteId } };
            BusinessResult gestionErreursDonneesComptaMat;
            // Errors from this call and from the container codes are merged with no early return.
            // The provider is returned even then, and callers rely on checking gestionErreurs.
            fournisseurDonneesTransformation.CompleterDonneesComptaMat(fournisseurDonnees, depotSocietes, travailAFacon.Dt, out gestionErreursDonneesComptaMat);
            gestionErreurs.Merge(gestionErreursDonneesComptaMat);
            gestionErreurs.Merge(RenseignerCodeContenantAuFournisseur(fournisseurDonnees, travailAFacon.Details));

            return fournisseurDonnees;
        }

        /// <summary>
        /// Récupération des données client
        /// </summary>
        /// <param name="clientId">Identifiant du client</param>
        /// <param name="travailAFaconFournisseur">le fournisseur de données</param>
        /// <returns>Permet de détecter si la récupération des données du client s'est bien passée</returns>
        private static BusinessResult RecupererDonneesClient(Guid? clientId, FournisseurTravailAFaconMvtComptaMat travailAFaconFournisseur)
        {
            BusinessResult result = new BusinessResult();
            // With no client id, nothing is loaded and an empty successful result is returned.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(clientId))
            {
                ClientService clientService = new ClientService();
                // Only the address part of the client is requested, since only the country is
                // read.
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> resultat = clientService.ChargerClientParId(clientId.Value, InfosAChargerClientEnum.Adresse);
                result.Merge(resultat);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // A missing client or a missing first tuple item leaves PaysClientId unchanged
                // without any error.
                if (resultat.Value != null && resultat.Value.Item1 != null)
                {
                    // A natural person's address country wins. The company's head-office address
                    // country is used only when there is no natural person, and any missing level
                    // leaves the country unset.
                    if (resultat.Value.Item1.PersonnePhysique != null)
                    {
                        if (resultat.Value.Item1.PersonnePhysique.Description != null && resultat.Value.Item1.PersonnePhysique.Description.Adresse != null)
                        {
                            travailAFaconFournisseur.PaysClientId = resultat.Value.Item1.PersonnePhysique.Description.Adresse.Pays;
                        }
                    }
                    else
                    {
                        if (resultat.Value.Item1.Entreprise != null && resultat.Value.Item1.Entreprise.Description != null && resultat.Value.Item1.Entreprise.Description.AdresseSiegeSocial != null)
                        {
                            travailAFaconFournisseur.PaysClientId = resultat.Value.Item1.Entreprise.Description.AdresseSiegeSocial.Pays;
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Récupération de la référence de la pièce du travail à façon
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        /// <returns>string refPiece</returns>
        private static string RecupererReferencePiece(TravailAFacon travailAFacon)
        {
            string refPiece;
            // A Prestation equal to ReintegrationCooperative, ignoring case, picks the cooperative
            // reintegration format. Any other value, including null, picks the generic format.
            // NrPiece is the only format argument in both cases.
            if (string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.ReintegrationCooperative, StringComparison.OrdinalIgnoreCase))
            {
                refPiece = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceReintegrationCooperative"), travailAFacon.NrPiece);
            }
            else
            {
                refPiece = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceTravailAFacon"), travailAFacon.NrPiece);
            }

            return refPiece;
        }
        /// <summary>
        /// Récupératin des données d'un travail à facon
        /// </summary>
        /// <param name="travailAFacon">Le travail à facon</param>
        /// <param name="listeProduitId">Liste des identifiants Produits</param>
        /// <param name="listeLotId">Liste des identifiants Lots</param>
        /// <param name="listeCondiId">Liste des identifiants Condis</param>
        /// <param name="listeCapsuleId">Liste des identifiants Capsules</param>
        /// <param name="clientId">Le client</param>
        /// <returns>Le client</returns>
        private static Guid? RecupererDonneesTravailAFacon(TravailAFacon travailAFacon, List<Guid> listeProduitId, List<Guid> listeLotId, List<Guid> listeCondiId, List<Guid> listeCapsuleId, Guid? clientId)
        {
            // An Envoi reads only the single EnvoiDetail, while a Retour reads every entry of
            // Details.
            if (travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
            {
                AlimenterListesSiEnvoi(travailAFacon, listeProduitId, listeLotId, listeCondiId, listeCapsuleId);
            }
            else
            {
                AlimenterListesSiRetour(travailAFacon, listeProduitId, listeLotId, listeCondiId, listeCapsuleId);
                // Example: a Retour whose Prestation is PrestationTiers and whose PrestataireId is
                // set returns that id. An Envoi or any other prestation returns the value passed
                // in, which is null from the only caller.
                if (string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase)
                    && !Lanlavik.GuidHelper.IsNullOrEmpty(travailAFacon.PrestataireId))
                {
                    clientId = travailAFacon.PrestataireId;
                }
            }

            return clientId;
        }

        /// <summary>
        /// Alimentation des listes dans le cadre d'une entrée de travail à façon
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        /// <param name="listeProduitId">Liste des identifiants Produits</param>
        /// <param name="listeLotId">Liste des identifiants Lots</param>
        /// <param name="listeCondiId">Liste des identifiants Condis</param>
        /// <param name="listeCapsuleId">Liste des identifiants Capsules</param>
        private static void AlimenterListesSiEnvoi(TravailAFacon travailAFacon, List<Guid> listeProduitId, List<Guid> listeLotId, List<Guid> listeCondiId, List<Guid> listeCapsuleId)
        {
            // Exactly one product id is added, plus lot, condi and capsule ids when set.
            // EnvoiDetail and its ProduitDetail must be non-null.
            listeProduitId.Add(travailAFacon.EnvoiDetail.ProduitDetail.Id);
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(travailAFacon.EnvoiDetail.ProduitDetail.LotId))
            {
                listeLotId.Add(travailAFacon.EnvoiDetail.ProduitDetail.LotId.Value);
            }

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(travailAFacon.EnvoiDetail.ProduitDetail.CondiId))
            {
                listeCondiId.Add(travailAFacon.EnvoiDetail.ProduitDetail.CondiId);
            }

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(travailAFacon.EnvoiDetail.CapsuleId))
            {
                listeCapsuleId.Add(travailAFacon.EnvoiDetail.CapsuleId.Value);
            }
        }

        /// <summary>
        /// Alimentation des listes dans le cadre d'un retour de travail à façon
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        /// <param name="listeProduitId">Liste des identifiants Produits</param>
        /// <param name="listeLotId">Liste des identifiants Lots</param>
        /// <param name="listeCondiId">Liste des identifiants Condis</param>
        /// <param name="listeCapsuleId">Liste des identifiants Capsules</param>
        private static void AlimenterListesSiRetour(TravailAFacon travailAFacon, List<Guid> listeProduitId, List<Guid> listeLotId, List<Guid> listeCondiId, List<Guid> listeCapsuleId)
        {
            // Each id is added only once across all details. Example: two details with the same
            // product and different lots give one product id and two lot ids.
            foreach (TravailAFaconDetail travailAFaconDetail in travailAFacon.Details)
            {
                // Alimentation des listes avec les ids utilisés pour valoriser des listes
                if (listeProduitId.IndexOf(travailAFaconDetail.ProduitDetail.Id) == -1)
                {
                    listeProduitId.Add(travailAFaconDetail.ProduitDetail.Id);
                }

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(travailAFaconDetail.ProduitDetail.LotId))
                {
                    if (listeLotId.IndexOf(travailAFaconDetail.ProduitDetail.LotId.Value) == -1)
                    {
                        listeLotId.Add(travailAFaconDetail.ProduitDetail.LotId.Value);
                    }
                }

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(travailAFaconDetail.ProduitDetail.CondiId) &&
                    listeCondiId.IndexOf(travailAFaconDetail.ProduitDetail.CondiId) == -1)
                {
                    listeCondiId.Add(travailAFaconDetail.ProduitDetail.CondiId);
                }

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(travailAFaconDetail.CapsuleId))
                {
                    if (listeCapsuleId.IndexOf(travailAFaconDetail.CapsuleId.Value) == -1)
                    {
                        listeCapsuleId.Add(travailAFaconDetail.CapsuleId.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Renseignement du code du  contenant au fournisseur
        /// </summary>
        /// <param name="travailAFaconFournisseur">Le fournisseur</param>
        /// <param name="travailAFaconDetails">La liste des détails du travail à façon</param>
        /// <returns>Permet de détecter que le renseignement du contenant au fournisseur s'est bien passé</returns>
        private static BusinessResult RenseignerCodeContenantAuFournisseur(FournisseurTravailAFaconMvtComptaMat travailAFaconFournisseur, List<TravailAFaconDetail> travailAFaconDetails)
        {
            BusinessResult result = new BusinessResult();
            // Container ids from every detail are merged into one list. A container shared by
            // several details appears once per detail.
            List<Guid> listeCuveesIds = travailAFaconDetails.Select(travailAFaconDetail => travailAFaconDetail.ProduitDetail.ListeContenantId).SelectMany(x => x).ToList();
            // All container codes are fetched in one call to the shared container service.
            var getCodesResult = SharedServiceProviderHelper<IContenantService>.Instance.ChargerCodesContenantsDepuisListeId(listeCuveesIds);
            result.Merge(getCodesResult);
            if (result.IsSuccess && getCodesResult.Value != null)
            {
                foreach (var element in getCodesResult.Value)
                {
                    // Each returned id and code pair is added to the provider's
                    // ListeCodeContenant.
                    travailAFaconFournisseur.ListeCodeContenant.Add(element.Key, element.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Transformation d'un envoi en travail à façon, ajout d'un détail afin de traiter l'envoi comme un détail
        /// </summary>
        /// <param name="travailAFacon">Le travail à façon</param>
        public static void TransformerEnvoiDetailEnDetail(ref TravailAFacon travailAFacon)
        {
            // Only Volume, ProduitDetail and TravailAFaconId are copied from EnvoiDetail into the
            // appended detail. The save paths in this class call the DAL method of the same name,
            // not this one.
            Requires.NotNull(travailAFacon, "travailAFacon");
            TravailAFaconDetail travailAFaconDetail = new TravailAFaconDetail();
            travailAFaconDetail.Volume = travailAFacon.EnvoiDetail.Volume;
            travailAFaconDetail.ProduitDetail = travailAFacon.EnvoiDetail.ProduitDetail;
            travailAFaconDetail.TravailAFaconId = travailAFacon.Id;
            travailAFacon.Details.Add(travailAFaconDetail);
        }

        /// <summary>
        /// Fonction pour ajouter le détail du mouvement stock métier
        /// </summary>
        /// <param name="listeTravailDetail">liste de la transformation des travaux à façon</param>
        /// <returns>Permet de détecter si la opération s'est bien passée</returns>
        private static BusinessResult AjouterMvtStockMetierDetail(List<TravailAFaconDetail> listeTravailDetail)
        {
            BusinessResult result = new BusinessResult();
            MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
            foreach (TravailAFaconDetail travailAFaconDetail in listeTravailDetail)
            {
                // An id is made when missing so the header record and its container records share
                // it. The id stays on the detail object, which the caller then saves.
                if (Lanlavik.GuidHelper.IsNullOrEmpty(travailAFaconDetail.Id))
                {
                    // Garantir d'avoir un id
                    travailAFaconDetail.Id = Guid.NewGuid();
                }

                // One header is saved per detail. Container records are written only while the
                // whole result is still successful, so after any failure later details get header
                // calls but no container rows.
                result.Merge(mvtStockMetierService.SauverMvtStockMetierDetail(travailAFaconDetail.Id));
                if (result.IsSuccess)
                {
                    foreach (Guid contenantId in travailAFaconDetail.ProduitDetail.ListeContenantId)
                    {
                        MvtStockMetierDetailContenant mvtStockMetierDetailCuvee = new MvtStockMetierDetailContenant();
                        mvtStockMetierDetailCuvee.MvtStockMetierDetailId = travailAFaconDetail.Id;
                        mvtStockMetierDetailCuvee.ContenantId = contenantId;
                        // Each container record carries the detail's full volume. Example: a
                        // detail of 100 on two containers gives two records of 100 each.
                        mvtStockMetierDetailCuvee.Volume = travailAFaconDetail.Volume;
                        result.Merge(mvtStockMetierService.SauverMvtStockMetierDetailContenant(mvtStockMetierDetailCuvee));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fonction pour supprimer le mouvement détail du mouvement stock métier
        /// </summary>
        /// <param name="travailAFacon">le travail à faire </param>
        /// <param name="enModeSuppression">le temps de suppression</param>
        /// <returns>Permet de détecter si la opération s'est bien passée</returns>
        private static BusinessResult SupprimerMvtStockMetierDetail(TravailAFacon travailAFacon, bool enModeSuppression)
        {
            BusinessResult result = new BusinessResult();
            MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
            foreach (TravailAFaconDetail travailAFaconDetail in travailAFacon.Details)
            {
                // Every detail is processed even after a failure, and the errors add up. Each call
                // uses the piece's MvtStockId.
                result.Merge(mvtStockMetierService.SupprimerMvtStockMetierDetail(travailAFaconDetail.Id, travailAFacon.MvtStockId, enModeSuppression));
            }

            return result;
        }

        /// <summary>
        /// Fonction pour synchroniser les données du travail à façon en envoi de vrac
        /// </summary>
        /// <param name="synchroCuveElement">le synchro élement</param>
        /// <returns>Permet de détecter si la synchronisation s'est bien passée</returns>
        public BusinessResult SynchroniserTravailAFaconVrac(SynchroCuveElement synchroCuveElement)
        {
            // For each container of the vrac movement, this finds its content at the piece date
            // and saves an intervention for it.
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            foreach (MvtStockDetailContenant contenantDetail in synchroCuveElement.ContenantsDetails)
            {
                // Containers without an id are skipped. After a failure the loop keeps going but
                // does nothing more.
                if (result.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(contenantDetail.ContenantId))
                {
                    BusinessResult gestionErreurs;
                    Contenu contenu = null;
                    // With no ContenuPileId, the content of the container at the piece date is
                    // used. Otherwise that exact content entry is loaded at that date.
                    if (Lanlavik.GuidHelper.IsNullOrEmpty(contenantDetail.ContenuPileId))
                    {
                        contenu = SharedServiceProviderHelper<Lanlavik.GC.Cuverie.Traçabilite.IContenuService>.Instance.ChargerContenuParContenantIdEnDate(contenantDetail.ContenantId, synchroCuveElement.TravailAFaconSynchro.DateTravailAFacon, out gestionErreurs);
                    }
                    else
                    {
                        contenu = SharedServiceProviderHelper<Lanlavik.GC.Cuverie.Traçabilite.IContenuService>.Instance.ChargerContenu(contenantDetail.ContenuPileId.Value, synchroCuveElement.TravailAFaconSynchro.DateTravailAFacon, out gestionErreurs);
                    }

                    result.Merge(gestionErreurs);
                    // A missing content, or one without an id, produces no intervention and no
                    // error.
                    if (result.IsSuccess && contenu != null && !Lanlavik.GuidHelper.IsNullOrEmpty(contenu.Id))
                    {
                        // The intervention targets the content id and carries this container's
                        // volume.
                        Intervention intervention = TravailAFaconTransformation.TravailAFaconVersIntervention(contenu.Id, synchroCuveElement, contenantDetail.Volume);
                        DonneesAnnexesIntervention donnesAnnexes = new DonneesAnnexesIntervention();
                        // Only the first destination of the entry stock is used, so the
                        // transformation must produce at least one.
                        InfosIntervDetail destinationDetail = TravailAFaconTransformation.ValoriserInfosIntervDetailDestination(intervention.EntreeStock.Destinations[0], synchroCuveElement, contenu.ProduitId);
                        // Each iteration makes a new annex holding one entry keyed by
                        // IntervDetailId, so keys cannot clash across containers.
                        donnesAnnexes.DictionnaireInfosIntervention.Add(destinationDetail.IntervDetailId, destinationDetail);
                        BusinessResult<DonneesRetourIntervention> resultatSauvegarde = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(intervention, donnesAnnexes);
                        result.Merge(resultatSauvegarde);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fonction pour synchroniser les données du travail à façon
        /// </summary>
        /// <param name="synchroCuveElement">le synchro élement</param>
        /// <returns>Permet de détecter si la synchronisation s'est bien passée</returns>
        public BusinessResult SynchroniserTravailAFacon(SynchroCuveElement synchroCuveElement)
        {
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            // chargement du travail à façon
            BusinessResult gestionErreurs;
            // Loading through ChargerSuivantId returns an Envoi piece in EnvoiDetail form. A load
            // failure returns before anything is saved.
            TravailAFacon travailAFacon = this.ChargerSuivantId(synchroCuveElement.TravailAFaconSynchro.TravailId, out gestionErreurs);
            result.Merge(gestionErreurs);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Only the first bottle lot is checked and, if needed, renamed.
            if (EnumerableHelper.IsNotNullOrEmpty(synchroCuveElement.LotBouteilles))
            {
                // Vérification du code de contenant
                BusinessResult<bool> booleanCodeResult = SharedServiceProviderHelper<ILotBouteillesService>.Instance.ExisterCodeContenant(synchroCuveElement.LotBouteilles.First().Code, out var ordreDernierElement);
                result.Merge(booleanCodeResult);
                if (result.IsSuccess && booleanCodeResult.Value)
                {
                    // Alimentation du code lot bouteilles
                    var firstLot = synchroCuveElement.LotBouteilles.First();
                    // An existing code gets the next order as a suffix. Example: code A12 with a
                    // last order of 2 becomes A12_3.
                    firstLot.Code = firstLot.Code + "_" + (ordreDernierElement + 1).ToString();
                }
            }

            if (result.IsSuccess)
            {
                // The cuverie data is saved only if the code check left the result successful.
                BusinessResult resultatDonneesLieesCuverie = SauverDonneesLieesCuverie(synchroCuveElement, travailAFacon);
                result.Merge(resultatDonneesLieesCuverie);
            }

            return result;
        }

        /// <summary>
        /// Builds one bottle lot from the synchronisation data and the piece, checks that it may be
        /// changed, saves it, then records a creation intervention for the saved lot.
        /// </summary>
        private static BusinessResult SauverDonneesLieesCuverie(SynchroCuveElement synchroCuveElement, TravailAFacon travailAFacon)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            LotBouteilles lotBouteilles = TravailAFaconTransformation.TravailAFaconVersLotBouteille(synchroCuveElement, travailAFacon);
            List<LotBouteilles> listLotBouteilles = new List<LotBouteilles>();
            listLotBouteilles.Add(lotBouteilles);
            // The check uses the vintage, cuvée, product and piece date. A failure returns before
            // anything is saved.
            result.Merge(SharedServiceProviderHelper<ILotBouteillesService>.Instance.ControlerPossibiliteModificationLotBouteilles(lotBouteilles, synchroCuveElement.TravailAFaconSynchro.MillesimeId, synchroCuveElement.TravailAFaconSynchro.CuveeId, synchroCuveElement.ProduitId, synchroCuveElement.TravailAFaconSynchro.DateTravailAFacon));
            if (!result.IsSuccess)
            {
                return result;
            }

            BusinessResult<Dictionary<Guid, LotBouteilles>> resultatSauvegardeLotBouteilles = SharedServiceProviderHelper<ILotBouteillesService>.Instance.SauverLotBouteilles(listLotBouteilles, synchroCuveElement.TravailAFaconSynchro.DateTravailAFacon);
            result.Merge(resultatSauvegardeLotBouteilles);

            // Création d'une intervention de création du lot de bouteille(pas d'entrée de lits ni de odf)
            if (result.IsSuccess && resultatSauvegardeLotBouteilles.Value.Any())
            {
                // Only the first saved lot gets an intervention, and a lot with an empty id gets
                // none.
                Guid idSauvegarde = resultatSauvegardeLotBouteilles.Value.FirstOrDefault().Key;
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(idSauvegarde))
                {
                    // The volume is null here, unlike the vrac path, which passes the container
                    // volume.
                    Intervention intervention = TravailAFaconTransformation.TravailAFaconVersIntervention(idSauvegarde, synchroCuveElement, null);
                    DonneesAnnexesIntervention donnesAnnexes = new DonneesAnnexesIntervention();
                    InfosIntervDetail destinationDetail = TravailAFaconTransformation.ValoriserInfosIntervDetailDestination(intervention.EntreeStock.Destinations[0], synchroCuveElement, synchroCuveElement.ProduitId);
                    donnesAnnexes.DictionnaireInfosIntervention.Add(destinationDetail.IntervDetailId, destinationDetail);
                    BusinessResult<DonneesRetourIntervention> resultatSauvegarde = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(intervention, donnesAnnexes);
                    result.Merge(resultatSauvegarde);
                }
            }

            return result;
        }

        /// <summary>
        /// Purger historique travail à façon
        /// </summary>
        /// <param name="dtSuppression">date de suppression</param>
        /// <param name="entrepriseId">Id de l'entreprise</param>
        /// <returns>Nombre de pièces supprimées </returns>
        public static BusinessResult<int> PurgerHistoriqueTravailAFacon(DateTime dtSuppression, Guid entrepriseId)
        {
            // The purge runs in a fixed order inside one session, and the session completes only
            // when every step succeeded.
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(TravailAFaconService)))
            {
                // Suppression des mouvements métier
                var resultGetMvtStockMetierDetailId = TravailAFaconDAL.ChargerTravailAFaconDetailIdAPurger(dtSuppression, entrepriseId);
                result.Merge(resultGetMvtStockMetierDetailId);
                if (result.IsSuccess)
                {
                    // On supprime toutes les entrées et sorties de stocks métiers anciennes
                    result.Merge(TravailAFaconDAL.PurgerHistoriqueTravailAFaconDetail(dtSuppression, entrepriseId));
                    if (result.IsSuccess)
                    {
                        // The ids are passed with a null stock movement id and deletion mode on.
                        result.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(resultGetMvtStockMetierDetailId.Value, null, true));
                        if (result.IsSuccess)
                        {
                            // The result is replaced by the header purge result, whose Value holds
                            // the count of removed pieces.
                            result = TravailAFaconDAL.PurgerHistoriqueTravailAFacon(dtSuppression, entrepriseId);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Compter nombre modifié
        /// </summary>
        /// <param name="dtSuppression">date de suppression</param>
        /// <param name="entrepriseId">Id de l'entreprise</param>
        /// <returns>Nombre de pièces modifiées </returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Counts, for the same date and company, the records the purge would target, and
            // changes nothing.
            return TravailAFaconDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
