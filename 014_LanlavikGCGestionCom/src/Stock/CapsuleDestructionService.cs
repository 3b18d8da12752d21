using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de gestion des capsules CRD/CRM détruites
    /// </summary>
    public class CapsuleDestructionService : ServiceBase, ICapsuleDestructionService
    {
        /// <summary>
        /// Service des paramètres de stock
        /// </summary>
        private ParamStockService _paramStockService = new ParamStockService();

        /// <summary>
        /// Service des mouvement de stock
        /// </summary>
        private MvtStockService _mvtStockService = new MvtStockService();

        /// <summary>
        /// Service des mouvement de comptabilité matière
        /// </summary>
        private MvtComptaMatService _mvtComptaMatService = null;
        /// <summary>
        /// Service des mouvement de comptabilité matière
        /// </summary>
        public MvtComptaMatService MvtComptaMatService
        {
            // Created on first read rather than at construction, unlike the stock services; not
            // synchronised, so two threads reading it at once on a shared instance could each
            // build one.
            get
            {
                if (_mvtComptaMatService == null)
                {
                    _mvtComptaMatService = new MvtComptaMatService();
                }
                return this._mvtComptaMatService;
            }
        }

        /// <summary>
        /// Charger la capsule de destruction dont l'identifiant est passé en parametre
        /// </summary>
        /// <param name="capsuleDestructionId">Id capsule destruction</param>
        /// <param name="gestionErreurs">Erreurs</param>
        /// <returns>Capsule destruction</returns>
        public CapsuleDestruction ChargerSuivantId(Guid capsuleDestructionId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            return CapsuleDestructionDAL.ChargerSuivantId(capsuleDestructionId, gestionErreurs);
        }

        /// <summary>
        /// Sauvegarde les éléments de la capsule de destruction en base :
        ///     Renseigne le numéro de pièce.
        ///     Ajoute un mouvement comptamat
        ///     Ajoute un mouvement stock
        ///     Ajoute une capsule détruite
        /// Si la capsule de destruction existe déjà, elle est modifiée.
        /// 
        /// PRÉREQUIS
        ///     capsuleDestructionASauver.NrPiece
        ///     capsuleDestructionASauver.CapsuleId
        ///     capsuleDestructionASauver.LotId
        ///     capsuleDestructionASauver.DepotId
        ///     capsuleDestructionASauver.SocieteId
        ///     capsuleDestructionASauver.Dt
        ///     exoComptaMatNegociant
        /// </summary>
        /// <param name="capsuleDestructionASauver">Capsule CRD/CRM à sauvegarder</param>
        /// <param name="exoComptaMatNegociant">Exercice comptable matière de l'opérateur du mouvement</param>
        /// <param name="idNouvCapsuleDestruction">Id nouveau mouvement</param>
        /// <param name="mvtStockId">Id nouveau mouvement stock</param>
        /// <param name="nrPiece">Numéro de pièce.</param>
        /// <param name="gestionErreurs">Erreurs</param>
        public void Sauver(CapsuleDestruction capsuleDestructionASauver, ExoComptaMat exoComptaMatNegociant, out Guid idNouvCapsuleDestruction, out Guid mvtStockId, out int nrPiece, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            BusinessResult gestionErreursAppel = new BusinessResult();

            FournisseurCapsuleDestructionMvtComptaMat fournisseurDonnees = null;

            idNouvCapsuleDestruction = Guid.Empty;
            mvtStockId = Guid.Empty;

            MvtComptaMat mvtCompta = null;
            Guid mvtComptaId = Guid.Empty;
            nrPiece = 0;

            // The existence check uses a throwaway result, so a lookup error here is not merged
            // into gestionErreurs and the record is then treated as new.
            if (!CapsuleDestructionDAL.ExisterCapsuleDestruction(capsuleDestructionASauver.Id, gestionErreursAppel))
            {
                // Always true here, because gestionErreurs was just created.
                if (gestionErreurs.IsSuccess)
                {
                    // The piece number is taken and the counter moved on before the session opens,
                    // so if a later step fails this number is still consumed.
                    capsuleDestructionASauver.NrPiece = _paramStockService.RenvoyerEtIncrementerNrPiece(capsuleDestructionASauver.NrPiece, out gestionErreursAppel);
                    nrPiece = capsuleDestructionASauver.NrPiece;
                    gestionErreurs.Merge(gestionErreursAppel);
                }

                // The provider is built before the session too, so its reads take no part in this
                // transaction.
                if (gestionErreurs.IsSuccess)
                {
                    // on récupère les données nécessaires à la gestion de la compta matière
                    fournisseurDonnees = RenseignerFournisseurDonnees(capsuleDestructionASauver, exoComptaMatNegociant, gestionErreurs);
                }

                // Every write below runs in this session. Only Complete at the end commits it, so
                // any failure leaves nothing written.
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(CapsuleDestructionService)))
                {
                    if (gestionErreurs.IsSuccess)
                    {
                        mvtCompta = CapsuleDestructionTransformation.CapsuleDestructionVersMvtComptaMatTransformation(capsuleDestructionASauver, fournisseurDonnees, out gestionErreursAppel);
                        gestionErreurs.Merge(gestionErreursAppel);

                        // A null accounting entry is not an error. The stock movement is then
                        // still created and mvtComptaId stays empty.
                        if (gestionErreurs.IsSuccess && mvtCompta != null)
                        {
                            this.MvtComptaMatService.AjouterEcriture(mvtCompta, out mvtComptaId, out gestionErreurs);
                        }
                    }

                    MvtStock mvtStock = null;
                    if (gestionErreurs.IsSuccess)
                    {
                        // on récupère l'obj mvtStock, puis on le sauvegarde
                        CapsuleDestructionTransformation.VersMvtStock(out mvtStock, mvtComptaId, capsuleDestructionASauver, fournisseurDonnees, gestionErreurs);
                    }

                    // sauvegarde mvt stock
                    if (gestionErreurs.IsSuccess)
                    {
                        // mvtStock is non-null here only if VersMvtStock succeeded, because every
                        // step is gated on the same IsSuccess.
                        this._mvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out gestionErreursAppel);
                        gestionErreurs.Merge(gestionErreursAppel);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        // An empty id is stored as null, so a record with no accounting entry has
                        // a null MvtComptaMatId rather than an all-zero Guid.
                        if (GuidHelper.IsNullOrEmpty(mvtComptaId))
                        {
                            capsuleDestructionASauver.MvtComptaMatId = null;
                        }
                        else
                        {
                            capsuleDestructionASauver.MvtComptaMatId = mvtComptaId;
                        }
                        capsuleDestructionASauver.MvtStockId = mvtStockId;

                        // Sauvegarder l'entité métier représentant la capsule détruite 
                        CapsuleDestructionDAL.SauverCapsuleDestruction(capsuleDestructionASauver, out idNouvCapsuleDestruction, gestionErreurs);

                        // affichage dans liste exterieurs
                        if (gestionErreurs.IsSuccess && mvtStock != null && mvtStock.MvtStockDetail != null)
                        {
                            // The external list is fed only when the movement has a detail. A
                            // movement without one is saved but not listed.
                            StockDAL.AjouterExterne(mvtStock.MvtStockDetail, gestionErreurs, fournisseurDonnees);
                        }

                        // gérer les inventaires postérieurs au mvt stock
                        if (gestionErreurs.IsSuccess)
                        {
                            InventaireServices inventaireServices = new InventaireServices();
                            // Later inventories are recalculated after the stock movement and
                            // accounting entry exist, because they are built from those two
                            // objects.
                            inventaireServices.GererInventairesPosterieurs(mvtStock, mvtCompta, InventaireServices.ContexteSaisieEnum.Ajout, gestionErreurs, fournisseurDonnees);
                        }
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            else
            {
                // An existing record goes through Modifier. The piece number and mvtStockId keep
                // their initial values, 0 and empty.
                this.Modifier(capsuleDestructionASauver, exoComptaMatNegociant, out gestionErreurs);
                // Conserver l'id de la capsule de destruction existante
                idNouvCapsuleDestruction = capsuleDestructionASauver.Id;
            }
        }

        /// <summary>
        /// Modifier la capsule de destruction et ses mouvements associés (mvt compta et mvt stock)
        /// </summary>
        /// <param name="capsuleDestruction">Capsule CRD/CRM à sauver</param>
        /// <param name="exoComptaMatNegociant">Exercice comptable matière de l'opérateur du mouvement</param>
        /// <param name="gestionErreurs">Erreurs</param>
        public void Modifier(CapsuleDestruction capsuleDestruction, ExoComptaMat exoComptaMatNegociant, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            Guid nouvMvtComptaId = Guid.Empty;
            MvtComptaMat mvtCompta = null;
            Guid? ancMvtComptaId = null;
            Guid? ancMvtStockId = null;

            BusinessResult gestionErreursAppel;

            // The provider is built before the session is opened, as in Sauver.
            FournisseurCapsuleDestructionMvtComptaMat fournisseurDonnees = RenseignerFournisseurDonnees(capsuleDestruction, exoComptaMatNegociant, gestionErreurs);
            GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(CapsuleDestructionService));
            try
            {
                BusinessResult<Dictionary<Guid?, Guid?>> resultatIds = CapsuleDestructionDAL.RenvoyerIdsMvtsStockMvtComptaMat(capsuleDestruction.Id);
                gestionErreurs.Merge(resultatIds);
                Dictionary<Guid?, Guid?> liste = resultatIds.Value;
                // Only the first pair, stock id then accounting id, is used. If the list is empty,
                // both old ids stay null.
                if (!EnumerableHelper.IsNullOrEmpty(liste))
                {
                    ancMvtComptaId = liste.First().Value;
                    ancMvtStockId = liste.First().Key;
                    if (!GuidHelper.IsNullOrEmpty(ancMvtStockId))
                    {
                        capsuleDestruction.MvtStockId = ancMvtStockId.Value;
                    }
                }

                // Gérer préservation des inventaires postérieurs
                InventaireServices inventaireServices = new InventaireServices();
                bool atteindreSectionPosterieure = false;
                if (gestionErreurs.IsSuccess)
                {
                    // This must run before any update, while the old movements still exist. It
                    // tells whether later inventories will need to be handled.
                    atteindreSectionPosterieure = inventaireServices.PreparerGestionInventairesPosterieurs(capsuleDestruction.MvtStockId, ancMvtComptaId.HasValue ? ancMvtComptaId.Value : Guid.Empty,
                        InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs);
                }

                MvtStock mvtStockOriginel = null;
                if (gestionErreurs.IsSuccess)
                {
                    // charger le MvtStock originel AVANT sa modification
                    mvtStockOriginel = this._mvtStockService.ChargerMvtStock(capsuleDestruction.MvtStockId, out gestionErreursAppel);
                    gestionErreurs.Merge(gestionErreursAppel);
                }

                if (gestionErreurs.IsSuccess)
                {
                    mvtCompta = CapsuleDestructionTransformation.CapsuleDestructionVersMvtComptaMatTransformation(capsuleDestruction, fournisseurDonnees, out gestionErreursAppel);
                    gestionErreurs.Merge(gestionErreursAppel);

                    if (gestionErreurs.IsSuccess && mvtCompta != null)
                    {
                        // A new accounting entry is always written. The old one is deleted further
                        // down rather than edited in place.
                        capsuleDestruction.MvtComptaMatId = mvtCompta.Id;
                        this.MvtComptaMatService.AjouterEcriture(mvtCompta, out nouvMvtComptaId, out gestionErreurs);
                    }
                }

                MvtStock mvtStock = null;
                if (gestionErreurs.IsSuccess)
                {
                    // on récupère l'obj mvtStock, puis on le sauvegarde
                    CapsuleDestructionTransformation.VersMvtStock(out mvtStock, nouvMvtComptaId, capsuleDestruction, fournisseurDonnees, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // If no old stock id was found, ancMvtStockId is null and .Value throws. This
                    // path assumes every existing record has a stock movement.
                    mvtStock.MvtStockId = ancMvtStockId.Value;
                    capsuleDestruction.MvtStockId = ancMvtStockId.Value; // nécessaire pour signifier le mvtstockid non null si le mvt stock n'a pas changé
                    this._mvtStockService.ModifierMvtStock(mvtStock, out gestionErreursAppel);
                    gestionErreurs.Merge(gestionErreursAppel);
                }

                if (gestionErreurs.IsSuccess)
                {
                    // la modification de la capsule pour rencoigrer le nouveau mvtcomptamatId permet de signifier la Non suppression du mvt compta mat
                    // Mettre à jour les informations de l'entité métier représentant la capsule détruite 
                    CapsuleDestructionDAL.Modifier(capsuleDestruction, gestionErreurs);
                }

                // suppression de l'ancien mvt compta mat à l'origine du mvt stock
                if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(ancMvtComptaId))
                {
                    BusinessResult gestionErreursSuppressionMvtComptaMat;
                    // The old entry is deleted only after the record points to the new one. The
                    // true flag differs from the false used in SupprimerSuivantId.
                    MvtComptaMatService.Supprimer(ancMvtComptaId.Value, out gestionErreursSuppressionMvtComptaMat, true);
                    gestionErreurs.Merge(gestionErreursSuppressionMvtComptaMat);
                }

                // affichage dans liste exterieurs
                if (gestionErreurs.IsSuccess)
                {
                    StockDAL.ModifierExterne(
                        mvtStockOriginel != null ? mvtStockOriginel.MvtStockDetail : null,
                        mvtStock != null ? mvtStock.MvtStockDetail : null,
                        gestionErreurs,
                        null);
                }

                // effectuer historique et regroupement des inventaires postérieurs de la lot concerné
                // AVANT completion de la transaction, mais après la mise à jour des mvt stock et de mvt compta
                if (gestionErreurs.IsSuccess & atteindreSectionPosterieure)
                {
                    inventaireServices.GererInventairesPosterieurs(mvtStock, mvtCompta, InventaireServices.ContexteSaisieEnum.Modification, gestionErreurs, fournisseurDonnees);
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            finally
            {
                // Always non-null here. The try/finally has the same effect as the using block in
                // Sauver.
                if (dataAccessSession != null)
                {
                    dataAccessSession.Dispose();
                }
            }
        }

        /// <summary>
        /// Supprimer la capsule détruite identifiée par l'Id passé en paramètre :
        ///     - capsuleDestructionId : identifiant de l'entité métier représentant la capsule détruite
        /// </summary>
        /// <param name="capsuleDestructionId">Id capsule destruction</param>
        /// <param name="gestionErreurs">Erreurs</param>
        public void SupprimerSuivantId(Guid capsuleDestructionId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            BusinessResult gestionErreursAppel;
            GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(CapsuleDestructionService));
            try
            {
                // An id that loads nothing is not an error. The session then completes with
                // nothing deleted.
                CapsuleDestruction capsuleDestruction = CapsuleDestructionDAL.ChargerSuivantId(capsuleDestructionId, gestionErreurs);
                // Supprimer capsuleDestruction, ses mvt stocks et mvts compta mat associés
                if (capsuleDestruction != null && gestionErreurs.IsSuccess)
                {
                    // Gérer préservation des inventaires postérieurs
                    InventaireServices inventaireServices = new InventaireServices();
                    bool atteindreSectionPosterieure = false;
                    if (gestionErreurs.IsSuccess)
                    {
                        atteindreSectionPosterieure = inventaireServices.PreparerGestionInventairesPosterieurs(capsuleDestruction.MvtStockId,
                          capsuleDestruction.MvtComptaMatId.HasValue ? capsuleDestruction.MvtComptaMatId.Value : Guid.Empty,
                          InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                    }

                    MvtStock mvtStockOriginel = null;
                    if (gestionErreurs.IsSuccess)
                    {
                        // charger le MvtStock originel AVANT sa suppression
                        mvtStockOriginel = this._mvtStockService.ChargerMvtStock(capsuleDestruction.MvtStockId, out gestionErreursAppel);
                        gestionErreurs.Merge(gestionErreursAppel);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        // Supprimer le mouvement de destruction de capsule.
                        CapsuleDestructionDAL.SupprimerSuivantId(capsuleDestruction.Id, gestionErreurs);
                    }

                    if (gestionErreurs.IsSuccess)
                    {
                        // Supprimer le mouvement de stock associé.
                        this._mvtStockService.SupprimerParId(capsuleDestruction.MvtStockId, out gestionErreursAppel);
                        gestionErreurs.Merge(gestionErreursAppel);

                        // supprimer les mouvements comptables associés à la destruction de la capsule.
                        if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(capsuleDestruction.MvtComptaMatId))
                        {
                            BusinessResult gestionErreursSuppressionMvtComptaMat;
                            MvtComptaMatService.Supprimer(capsuleDestruction.MvtComptaMatId.Value, out gestionErreursSuppressionMvtComptaMat, false);
                            gestionErreurs.Merge(gestionErreursSuppressionMvtComptaMat);
                        }
                    }

                    // suppression liste exterieurs
                    if (gestionErreurs.IsSuccess && mvtStockOriginel != null)
                    {
                        StockDAL.SupprimerExterne(mvtStockOriginel.MvtStockDetail, gestionErreurs);
                    }

                    // effectuer historique et dé-regroupement éventuel des inventaires postérieurs
                    // AVANT completion de la transaction, mais après la mise à jour des mvt stock et de mvt compta
                    if (gestionErreurs.IsSuccess & atteindreSectionPosterieure)
                    {
                        // Null movements are passed because they are already deleted. The state
                        // captured by PreparerGestionInventairesPosterieurs drives the update.
                        inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, gestionErreurs);
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            finally
            {
                if (dataAccessSession != null)
                {
                    dataAccessSession.Dispose();
                }
            }
        }

        /// <summary>
        /// Renseigne un fournisseur de données de comptabilité matière à partir d'une capsule destruction
        /// </summary>
        /// <param name="capsuleDestruction">Capsule CRD/CRM à sauver</param>
        /// <param name="exoComptaMatNegociant">Exercice comptable matière de l'opérateur du mouvement</param>
        /// <param name="gestionErreurs">Erreurs</param>
        /// <returns>Fournisseur de données</returns>
        private static FournisseurCapsuleDestructionMvtComptaMat RenseignerFournisseurDonnees(CapsuleDestruction capsuleDestruction, ExoComptaMat exoComptaMatNegociant, BusinessResult gestionErreurs)
        {
            CapsuleDestructionVersMvtComptaMatTransformationBDD capsuleDestructionVersMvtComptaTransformationBDD = new CapsuleDestructionVersMvtComptaMatTransformationBDD();
            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeLotId = new List<Guid>();
            List<Guid> listCondiId = new List<Guid>();
            List<Guid> listeEmbalId = new List<Guid>();

            // Récupération du produit et du lot
            listeProduitId.Add(capsuleDestruction.CapsuleId);
            if (!GuidHelper.IsNullOrEmpty(capsuleDestruction.LotId))
            {
                listeLotId.Add(capsuleDestruction.LotId);
            }

            // The piece reference is formatted with the invariant culture, so the number is
            // written the same way whatever the server locale.
            string pieceReference = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceCapsuleDestruction"), capsuleDestruction.NrPiece);
            FournisseurCapsuleDestructionMvtComptaMat fournisseurDonnees = capsuleDestructionVersMvtComptaTransformationBDD.AlimenterCapsuleDestructionFournisseurDonnees(
                exoComptaMatNegociant, listeProduitId, listeLotId, listCondiId, listeEmbalId, capsuleDestruction.DepotId, capsuleDestruction.SocieteId, capsuleDestruction.Dt, pieceReference, capsuleDestruction.CapsuleId, gestionErreurs);

            if (gestionErreurs.IsSuccess)
            {
                // Récupération des données complémentaires nécessaires à la création de mouvements comptables
                List<DepotSociete> listeDepotSociete = new List<DepotSociete>();

                Capsule capsuleCRD = fournisseurDonnees.CapsuleUtilise(capsuleDestruction.CapsuleId);
                // The depot and company pair is added only for a CRD capsule. For any other type,
                // CompleterDonneesComptaMat gets an empty list.
                if (capsuleCRD != null && CapsuleRules.EstCapsuleCRD(capsuleCRD.TypeDeCapsule))
                {
                    listeDepotSociete.Add(new DepotSociete() { SocieteId = capsuleDestruction.SocieteId, DepotId = capsuleDestruction.DepotId });
                }

                BusinessResult gestionErreursAppel;
                capsuleDestructionVersMvtComptaTransformationBDD.CompleterDonneesComptaMat(fournisseurDonnees, listeDepotSociete, capsuleDestruction.Dt, out gestionErreursAppel);
                gestionErreurs.Merge(gestionErreursAppel);
            }

            return fournisseurDonnees;
        }

        /// <summary>
        /// Obtient le nombre de capsules détruites à partir d'une date.
        /// </summary>
        /// <param name="dtSuppression">Date avant laquelle le nombre d'enregistrements doit être récupéré</param>
        /// <param name="entrepriseId">Le Id de l'entreprise.</param>
        /// <returns>Nombre d'enregistrements.</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return CapsuleDestructionDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }

        /// <summary>
        /// Supprimer les enregistrements liés aux capsules détruites dont la date est antérieure à la date spécifiée pour l'entreprise active.
        /// </summary>
        /// <param name="dt">Date avant laquelle les enregistrements doivent être supprimés</param>
        /// <param name="entrepriseId">Le Id de l'entreprise.</param>
        /// <returns>Nombre d'enregistrements supprimés.</returns>
        /// <remarks>
        ///     Méthode utilisée dans le cadre de l'utilitaire de suppression pour la gestion de la comptabilité matière
        /// </remarks>
        public static BusinessResult<int> PurgerHistoriqueDestructionCapsule(DateTime dt, Guid entrepriseId)
        {
            return CapsuleDestructionDAL.PurgerHistoriqueDestructionCapsule(dt, entrepriseId);
        }
    }
}
