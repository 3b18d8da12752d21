using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data.SqlClient.Attributes;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Parametre;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Parametre.BDD;
using Lanlavik.GC.GestionCom.Stock.BDD;
using Lanlavik.GC.Cuverie.Cuveries.BDD;
using Lanlavik.GC.GestionCom.Parametre.AffecterServices;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.ComptaMat.Entities;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service for vat (cuvée) movements. Each write keeps a vat movement, its parent stock
    /// movement, the stock totals and later inventories in step inside one data access session, and
    /// commits only if every step succeeded.
    /// </summary>
    public class MvtCuveeService : ServiceBase, IMvtCuveeService
    {
        private ParamStockService _paramStockService = new ParamStockService();
        private MvtStockService _mvtStockService = new MvtStockService();

        /// <summary>
        /// Ajoute un mouvement de cuvée sous forme d'objet MvtCuvee.
        /// </summary>
        /// <param name="mvtCuvee"></param>
        public void AjouterMvtCuvee(MvtCuvee mvtCuvee, out int nrPiece, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtCuveeService)))
            {
                //Attribue le prochain numéro de pièce.
                //Puis incrémente le paramstock pour avoir le prochain numéro de pièce possible.
                BusinessResult gestionErreurPartielle;
                // The number is taken and the counter advanced before anything else is checked.
                // Its error is merged only after the data provider is built, so a failure here
                // still lets the provider be loaded. The returned number replaces whatever number
                // the caller passed.
                nrPiece = _paramStockService.RenvoyerEtIncrementerNrPiece(mvtCuvee.NrPiece, out gestionErreurPartielle);
                mvtCuvee.NrPiece = nrPiece;

                // The provider is built after the piece number is set, because it formats the
                // piece reference from mvtCuvee.NrPiece.
                FournisseurMvtCuvee fournisseurDonneesEntree = RenseignerFournisseurDonnees(mvtCuvee, gestionErreurs);

                gestionErreurs.Merge(gestionErreurPartielle);

                //Créé les objets FournisseurMvtStock et MvtStock à partir du mouvement de cuvée passé en paramétre.
                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    // Each later step runs only while the result is still a success, so the first
                    // failure skips the rest and the session is never completed.
                    MvtCuveeTransformation.VersMvtStock(out mvtStock, mvtCuvee, fournisseurDonneesEntree, gestionErreurs);
                }

                // Sauvegarde du mouvement de stock parent avec ce service pour historisation
                if (gestionErreurs.IsSuccess)
                {
                    Guid idMvtStock;
                    // The stock movement must be saved first, because its new id becomes the
                    // foreign key stored on the vat movement by the DAL insert below.
                    _mvtStockService.SauverMvtStock(mvtStock, out idMvtStock, out gestionErreurPartielle);
                    gestionErreurs.Merge(gestionErreurPartielle);
                    mvtCuvee.MvtStockId = idMvtStock;
                }

                // Sauvegarde du mouvement de cuvée issu du service.
                if (gestionErreurs.IsSuccess)
                {
                    MvtCuveeDAL.AjouterMvtCuvee(mvtCuvee, gestionErreurs);
                }

                //Initialise le MvtStock en DAL (pour des raisons de performances)
                if (gestionErreurs.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
                {
                    // The stock totals are updated straight from the details, so the stock
                    // movement save does not have to recompute them.
                    StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreurs, fournisseurDonneesEntree);
                }

                // Mise à jour des inventaires postérieurs
                if (gestionErreurs.IsSuccess)
                {
                    InventaireServices inventaireServices = new InventaireServices();
                    // There is no previous state on an add, so null is passed for the old
                    // movement.
                    inventaireServices.GererInventairesPosterieurs(mvtStock, null,
                            InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurDonneesEntree);
                }

                // Validation de la transaction
                if (gestionErreurs.IsSuccess)
                {
                    // Complete is reached only when every step succeeded. Otherwise disposing the
                    // session leaves the transaction uncommitted.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie un mouvement de cuvée sous forme d'objet MvtCuvee.
        /// </summary>
        /// <param name="mvtCuvee"></param>
        public void ModifierMvtCuvee(MvtCuvee mvtCuvee, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtCuveeService)))
            {
                // Renseignement du Fournisseur de donnée
                FournisseurMvtCuvee fournisseurDonneesEntree = RenseignerFournisseurDonnees(mvtCuvee, gestionErreurs);

                // Récupère l'id du mvt de stock associé au mvtcuvee
                Guid? mvtStockId = MvtCuveeDAL.RenvoyerIdMvtStock(mvtCuvee.Id, gestionErreurs);
                // The stored link is used only when it is not null and not empty. Otherwise
                // MvtStockId keeps whatever value the caller sent.
                if (!GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    mvtCuvee.MvtStockId = mvtStockId.Value;
                }

                //Gestion des inventaires postérieurs
                InventaireServices inventaireServices = new InventaireServices();
                bool faireTraitementInventaire = false;
                if (gestionErreurs.IsSuccess)
                {
                    // Preparation runs before anything is saved, presumably to capture the state
                    // of inventories as it was before the change. Its boolean decides whether the
                    // post-save inventory step runs at all.
                    faireTraitementInventaire = inventaireServices.PreparerGestionInventairesPosterieurs(mvtCuvee.MvtStockId, Guid.Empty,
                            InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
                }

                MvtStock mvtStockDonneesAnciennes = null;
                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreurPartielle;
                    // The old stock movement is loaded before the modification, because its
                    // details are needed to reverse the old quantities in ModifierExterne.
                    mvtStockDonneesAnciennes = _mvtStockService.ChargerMvtStock(mvtCuvee.MvtStockId, out gestionErreurPartielle);
                    gestionErreurs.Merge(gestionErreurPartielle);
                }

                // Créé les objets FournisseurMvtStock et MvtStock à partir du mouvement de cuvée passé en paramétre.
                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    MvtCuveeTransformation.VersMvtStock(out mvtStock, mvtCuvee, fournisseurDonneesEntree, gestionErreurs);
                }

                //Sauvegarde du mouvement de stock parent avec ce service pour historisation.
                if (gestionErreurs.IsSuccess)
                {
                    BusinessResult gestionErreurPartielle;
                    _mvtStockService.ModifierMvtStock(mvtStock, out gestionErreurPartielle);
                    gestionErreurs.Merge(gestionErreurPartielle);
                }

                // Sauvegarde du mouvement de cuvée issu du service.
                if (gestionErreurs.IsSuccess)
                {
                    // MvtStockId is copied back from the transformed stock movement so the vat row
                    // points to the same parent that was just updated.
                    mvtCuvee.MvtStockId = mvtStock.MvtStockId;
                    MvtCuveeDAL.ModifierMvtCuvee(mvtCuvee, gestionErreurs);
                }

                //Gérer la modification du MvtStock en DAL (pour des raisons de performances)
                if (gestionErreurs.IsSuccess)
                {
                    // The old and the new details are passed together so the DAL can apply the
                    // difference. Either one may be null.
                    StockDAL.ModifierExterne(mvtStockDonneesAnciennes?.MvtStockDetail, mvtStock?.MvtStockDetail, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess && faireTraitementInventaire)
                {
                    inventaireServices.GererInventairesPosterieurs(mvtStock, null, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurDonneesEntree);
                }

                // Validation de la transaction
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Charge un mouvement de cuvée sous forme d'objet MvtCuvee à partir de son id.
        /// </summary>
        /// <param name="mvtCuveeId"></param>
        public MvtCuvee ChargerMvtCuveeParID(Guid mvtCuveeId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // This is a plain read with no session, so it takes no part in any transaction.
            return MvtCuveeDAL.ChargerMvtCuveeParID(mvtCuveeId, gestionErreurs);
        }


        /// <summary>
        /// Supprime un mouvement de cuvée sous forme d'objet MvtCuvee à partir de son id.
        /// </summary>
        /// <param name="Id"></param>
        public void SupprimerParId(Guid Id, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtCuveeService)))
            {
                // A missing link yields null. In that case only the vat row is deleted, and the
                // stock and inventory steps are skipped.
                Guid? mvtStockId = MvtCuveeDAL.RenvoyerIdMvtStock(Id, gestionErreurs);

                //Gestion des inventaires postérieurs
                InventaireServices inventaireServices = new InventaireServices();
                bool faireTraitementInventaire = false;
                if (gestionErreurs.IsSuccess && mvtStockId.HasValue)
                {
                    // Inventory preparation and loading of the stock movement both happen before
                    // any delete, because the rows they read are removed afterwards.
                    faireTraitementInventaire = inventaireServices.PreparerGestionInventairesPosterieurs(mvtStockId.Value, Guid.Empty,
                            InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                }

                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess && mvtStockId.HasValue)
                {
                    BusinessResult gestionErreurPartielle;
                    mvtStock = _mvtStockService.ChargerMvtStock(mvtStockId.Value, out gestionErreurPartielle);
                    gestionErreurs.Merge(gestionErreurPartielle);
                }

                //Supprime en premier l'enfant pour des questions référentielles.
                if (gestionErreurs.IsSuccess)
                {
                    // The vat row references the stock movement, so it is deleted first. Reversing
                    // this order would break the reference.
                    MvtCuveeDAL.SupprimerParId(Id, gestionErreurs);
                }

                //Supprime l'objet d'historique pour des questions référentielles.
                if (gestionErreurs.IsSuccess && mvtStockId.HasValue)
                {
                    BusinessResult gestionErreurPartielle;
                    _mvtStockService.SupprimerParId(mvtStockId.Value, out gestionErreurPartielle);
                    gestionErreurs.Merge(gestionErreurPartielle);
                }

                if (gestionErreurs.IsSuccess && mvtStock != null)
                {
                    // The details loaded before deletion are used to take their quantities back
                    // out of the stock totals.
                    StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess && faireTraitementInventaire)
                {
                    // Nothing is left to pass once the movement has been deleted, so null is given
                    // for both movements.
                    inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                }

                // Validation de la transaction
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Charge en DAL les informations nécessaires aux tranformations
        /// </summary>
        /// <param name="mvtCuvee"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        private static FournisseurMvtCuvee RenseignerFournisseurDonnees(MvtCuvee mvtCuvee, BusinessResult gestionErreurs)
        {
            // Builds the lookup data for the used and the obtained product. The product, lot and
            // packaging ids are deduplicated, so the same product on both sides is loaded once.
            MvtCuveeTransformationBDD cuveeTransfoBDD = new MvtCuveeTransformationBDD();

            //Initialisation des Id de produit (Guid Empty si non trouvé)
            List<Guid> produitId = new List<Guid>();
            // ProduitUtilise and ProduitObtenu must not be null. The product id is added even when
            // it is Guid.Empty.
            produitId.Add(mvtCuvee.ProduitUtilise.Id); // On récupére les Guid des produits utilisés
            if (produitId.IndexOf(mvtCuvee.ProduitObtenu.Id) == -1)
            {
                produitId.Add(mvtCuvee.ProduitObtenu.Id);
            }

            // PREMIERE INITIALISATION DE LISTE DE LOTS ID
            List<Guid> lotInfos = new List<Guid>();
            // Ajout des lot id produit Utilise
            if (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.LotId))
            {
                // Lots are added only when set. For example, if both sides share one lot, the list
                // holds a single id.
                lotInfos.Add(mvtCuvee.ProduitUtilise.LotId.Value);
            }
            // Ajout des lot id produit Fabrique si il est non null et non déjà pris pour le produit consommé
            if (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitObtenu.LotId) && !lotInfos.Exists(id => id == mvtCuvee.ProduitObtenu.LotId))
            {
                lotInfos.Add(mvtCuvee.ProduitObtenu.LotId.Value);
            }

            // PREMIERE INITIALISATION DE LISTE DE CONDITIONNEMENT ID
            List<Guid> condiInfos = new List<Guid>();
            // Ajout des condi id produit Utilise
            if (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.CondiId))
            {
                condiInfos.Add(mvtCuvee.ProduitUtilise.CondiId);
            }
            // Ajout des condi id produit Fabrique si il est non null et non déjà pris pour le produit consommé
            if (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitObtenu.CondiId) && !condiInfos.Exists(id => GuidHelper.IsEqual(id, mvtCuvee.ProduitObtenu.CondiId)))
            {
                condiInfos.Add(mvtCuvee.ProduitObtenu.CondiId);
            }

            // On initialise le fournisseur de données avec les informations récupérées
            string pieceReferenceAPartirDeNrPiece = String.Format(System.Globalization.CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPiecePerte"), mvtCuvee.NrPiece);

            return cuveeTransfoBDD.AlimenterMvtCuveeFournisseurDonnees(produitId, lotInfos, condiInfos, mvtCuvee.DepotId, mvtCuvee.SocieteId, mvtCuvee.Dt, pieceReferenceAPartirDeNrPiece, gestionErreurs);
        }

        /// <summary>
        /// Unlike the instance methods, this returns the DAL result directly, with no session of
        /// its own.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueMvtCuvee(DateTime dtSuppression, Guid entrepriseId)
        {
            return MvtCuveeDAL.PurgerHistoriqueMvtCuvee(dtSuppression, entrepriseId);
        }

        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return MvtCuveeDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
