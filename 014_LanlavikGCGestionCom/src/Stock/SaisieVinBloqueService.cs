/*
 * Saves, edits, deletes and reads VinBloque entries, keeping each one paired with a
 * VinBloqueComptaMat record through VinBloqueComptaMatId. Ajouter, AjouterDepuisRecolte, Modifier
 * and SupprimerParId do all their writes inside one GCDataAccessSession. They share a single
 * BusinessResult, so each later step runs only while it still reports success, and Complete is
 * called only at the end of a fully successful run. Before writing, the adding and editing paths
 * look up a VinAlcId from the product's code and an EntrFiscId from the company's depot. The
 * static methods count or purge old history for a date and a company.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestCom.Stock.DAL;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service SaisieVinBloqueService.
    /// </summary>
    public class SaisieVinBloqueService : ServiceBase, ISaisieVinBloqueService
    {
        /// <summary>
        /// One ParamStockService per service instance, used by both adding paths to hand out piece
        /// numbers.
        /// </summary>
        private ParamStockService _paramStockService = new ParamStockService();  
      
        /// <summary>
        /// Chargers VinBloqueListe.
        /// </summary>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        /// <returns>Returns<VinBloqueListe>.</returns>
        public IList<VinBloqueListe> ChargerPourListeNavigation(out BusinessResult gestionErreur)
        {
            // A new BusinessResult is made for each call and handed to the DAL call; the same
            // object reaches the caller through the out parameter. ChargerParId and
            // ChargerListeVinBloquePdt follow the same pattern.
            gestionErreur = new BusinessResult();
            return SaisieVinBloqueDAL.ChargerPourListeNavigation(gestionErreur);
        }

        /// <summary>
        /// Charge VinBloque par id.
        /// </summary>
        /// <param name="vinBloqueId">identifiant du vinBloque à charger.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        /// <returns>Returns retourne l'entité VinBloque chargée.</returns>
        public VinBloque ChargerParId(Guid vinBloqueId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return SaisieVinBloqueDAL.ChargerParId(vinBloqueId, gestionErreur);
        }

        /// <summary>
        /// Chargers VinBloquePdt.
        /// </summary>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        /// <returns>Returns<VinBloquePdt>.</returns>
        public IList<VinBloquePdt> ChargerListeVinBloquePdt(out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return SaisieVinBloqueDAL.ChargerListeVinBloquePdt(gestionErreur);
        }

        /// <summary>
        /// Ajoute.
        /// </summary>
        /// <param name="vinBloque">VinBloque.</param>
        /// <param name="vinBloqueId">Vin bloque id.</param>
        /// <param name="nrPiece">Nr piece.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        public void Ajouter(VinBloque vinBloque, out Guid vinBloqueId, out int nrPiece, out BusinessResult gestionErreur)
        {
            // Starts empty and is filled through ref by VinBloqueComptaMatService.Ajouter, then
            // copied onto the entry so that the two records are linked.
            Guid vinBloqueComptaMatId = Guid.Empty;  
            gestionErreur = new BusinessResult();
            // Must be assigned because it is an out parameter; it stays Guid.Empty unless
            // SaisieVinBloqueDAL.Ajouter is reached and sets it.
            vinBloqueId = Guid.Empty;
            // All the writes below share this session, which is passed the same gestionErreur that
            // every step reports into.
            using (var session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueService)))
            {
                BusinessResult gestionErreurParamStock = null;                
                // The entry's current NrPiece goes in and the number actually allocated comes
                // back. It is written onto the entry and returned to the caller. The number is
                // taken before any check, inside the session.
                nrPiece = _paramStockService.RenvoyerEtIncrementerNrPiece(vinBloque.NrPiece, out gestionErreurParamStock);
                gestionErreur.Merge(gestionErreurParamStock);
                vinBloque.NrPiece = nrPiece;
                if (vinBloque.TypeActionId == ParametreCst.TypeActionEnum.BlocageChai)
                {
                    // Only chai blocks are checked against the available balance. The entry's own
                    // GestCom id is passed so that the balance can be computed relative to this
                    // entry; a missing id becomes Guid.Empty. The result of this call is merged into
                    // gestionErreur, so any violation from the number allocation above is kept.
                    BusinessResult gestionErreurSolde;
                    decimal solde = ObtenirSolde(vinBloque.SocieteId, vinBloque.DepotId, vinBloque.VinBloqueGestComId.GetValueOrDefault(), vinBloque.ProduitId, vinBloque.MillesimeId, vinBloque.DtEcheance, (ParametreCst.TypeActionEnum)vinBloque.TypeActionId, (ParametreCst.TypeDeBlocageEnum)vinBloque.TypeDeBlocageId, out gestionErreurSolde);
                    gestionErreur.Merge(gestionErreurSolde);
                    // The volume is compared only if every earlier step succeeded, so a failed
                    // balance lookup never produces a second, misleading violation. Example: with
                    // a solde of 100, a Volume of 120 adds VolumeModifParAutreUtilisateur, while a
                    // Volume of 100 passes.
                    if (gestionErreur.IsSuccess && vinBloque.Volume > solde)
                    {
                        gestionErreur.Violations.Add(BusinessErrorKindsGestionCom.VinBloque.VolumeModifParAutreUtilisateur, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.VolumeModifParAutreUtilisateur);
                    }
                }

                // Holds back the lookups and the VinBloqueComptaMat insert if piece allocation
                // failed or the volume exceeded the balance.
                if (gestionErreur.IsSuccess)
                {
                    ProduitService produitService = new ProduitService();
                    // The result of each of these lookups is merged into gestionErreur, so a
                    // failure in any of them is seen by the IsSuccess checks below.
                    BusinessResult gestionErreurChargement;
                    string codeProduit = produitService.ChargerProduitParId(vinBloque.ProduitId, out gestionErreurChargement).Code;
                    gestionErreur.Merge(gestionErreurChargement);
                    VinAlcService vinAlcService = new VinAlcService();
                    // Keeps the Id of the first VinAlc whose Code equals the product's Code. The
                    // product itself is not linked directly; this Code match is what joins the
                    // entry to its VinAlc.
                    var vinAlcId = vinAlcService.ChargerListeVinAlc(out gestionErreurChargement).Find(monVinAlc => monVinAlc.Code == codeProduit).Id;
                    gestionErreur.Merge(gestionErreurChargement);
                    DepotService depotService = new DepotService();
                    // The depot is loaded for this depot and this company together, and only its
                    // EntrFiscId is kept for the VinBloqueComptaMat record.
                    var entrFIscId = depotService.ChargerDepotSociete(vinBloque.DepotId, vinBloque.SocieteId, out gestionErreurChargement).EntrFiscId;
                    gestionErreur.Merge(gestionErreurChargement);
                    // The VinBloqueComptaMat record is written before the entry itself, because
                    // the entry needs the id this call sets through ref.
                    VinBloqueComptaMatService.Ajouter(
                        new VinBloqueComptaMat()
                        {
                            MillesimeId = vinBloque.MillesimeId,
                            Reference = vinBloque.Reference,
                            TypeActionId = vinBloque.TypeActionId,
                            TypeDeBlocageId = vinBloque.TypeDeBlocageId,
                            VinAlcId = vinAlcId,
                            Volume = vinBloque.Volume,
                            Dt = vinBloque.Dt,
                            DtEcheance = vinBloque.DtEcheance,
                            EntrFiscId = entrFIscId
                        }, ref vinBloqueComptaMatId, gestionErreur);
                }

                if (gestionErreur.IsSuccess)
                {
                    // Links the entry to the VinBloqueComptaMat record that was just created.
                    vinBloque.VinBloqueComptaMatId = vinBloqueComptaMatId;
                    if (vinBloque.TypeActionId == ParametreCst.TypeActionEnum.BlocageChai)
                    {
                        // Only chai blocks get a fresh Id here; for every other action type, the
                        // Id already on the entry is passed to the DAL unchanged.
                        vinBloque.Id = Guid.NewGuid();
                    }

                    SaisieVinBloqueDAL.Ajouter(vinBloque, out vinBloqueId, gestionErreur);
                }

                // Complete is reached only if every step succeeded; on any violation the session
                // is disposed without it.
                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Ajoutes depuis recolte.
        /// </summary>
        /// <param name="vinBloque">VinBloque.</param>
        /// <param name="vinBloqueId">Vin bloque id.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        public void AjouterDepuisRecolte(VinBloque vinBloque, out Guid vinBloqueId, out BusinessResult gestionErreur)
        {
            // Follows the same sequence as Ajouter, with three differences: there is no balance
            // check, the entry keeps its own Id, and the insert goes through
            // SaisieVinBloqueDAL.AjouterDepuisRecolte.
            gestionErreur = new BusinessResult();
            Guid vinBloqueComptaMatId = Guid.Empty;
            vinBloqueId = Guid.Empty;
            using (var session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueService)))
            {
                BusinessResult gestionErreurParamStock = null;
                // The allocated number is written onto the entry but, unlike Ajouter, not returned
                // through an out parameter.
                int nrPiece = _paramStockService.RenvoyerEtIncrementerNrPiece(vinBloque.NrPiece, out gestionErreurParamStock);
                gestionErreur.Merge(gestionErreurParamStock);
                vinBloque.NrPiece = nrPiece;
                // Skips the lookups and the VinBloqueComptaMat insert when piece allocation
                // failed.
                if (gestionErreur.IsSuccess)
                {
                    ProduitService produitService = new ProduitService();
                    BusinessResult gestionErreurChargement;
                    string codeProduit = produitService.ChargerProduitParId(vinBloque.ProduitId, out gestionErreurChargement).Code;
                    gestionErreur.Merge(gestionErreurChargement);
                    VinAlcService vinAlcService = new VinAlcService();
                    var vinAlcId = vinAlcService.ChargerListeVinAlc(out gestionErreurChargement).Find(monVinAlc => monVinAlc.Code == codeProduit).Id;
                    gestionErreur.Merge(gestionErreurChargement);
                    DepotService depotService = new DepotService();
                    var entrFIscId = depotService.ChargerDepotSociete(vinBloque.DepotId, vinBloque.SocieteId, out gestionErreurChargement).EntrFiscId;
                    gestionErreur.Merge(gestionErreurChargement);
                    VinBloqueComptaMatService.Ajouter(
                        new VinBloqueComptaMat()
                        {
                            MillesimeId = vinBloque.MillesimeId,
                            Reference = vinBloque.Reference,
                            TypeActionId = vinBloque.TypeActionId,
                            TypeDeBlocageId = vinBloque.TypeDeBlocageId,
                            VinAlcId = vinAlcId,
                            Volume = vinBloque.Volume,
                            Dt = vinBloque.Dt,
                            DtEcheance = vinBloque.DtEcheance,
                            EntrFiscId = entrFIscId
                        }, ref vinBloqueComptaMatId, gestionErreur);
                }

                if (gestionErreur.IsSuccess)
                {
                    vinBloque.VinBloqueComptaMatId = vinBloqueComptaMatId;
                    // vinBloqueId is set by this call and so stays Guid.Empty if any earlier step
                    // failed.
                    SaisieVinBloqueDAL.AjouterDepuisRecolte(vinBloque, out vinBloqueId, gestionErreur);
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Obtenirs solde.
        /// </summary>
        /// <param name="societeId">Societe id.</param>
        /// <param name="depotId">Depot id.</param>
        /// <param name="Id">Id.</param>
        /// <param name="produitId">Produit id.</param>
        /// <param name="millesimeId">Millesime id.</param>
        /// <param name="dtEcheance">Dt echeance.</param>
        /// <param name="typeActionEnum">Type action enum.</param>
        /// <param name="typeDeBlocageEnum">Type de blocage enum.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        /// <returns>Returns <see cref="decimal"/>.</returns>
        public decimal ObtenirSolde(Guid societeId, Guid depotId, Guid Id, Guid produitId, Guid? millesimeId, DateTime? dtEcheance, ParametreCst.TypeActionEnum typeActionEnum, ParametreCst.TypeDeBlocageEnum typeDeBlocageEnum, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            // Null and Guid.Empty both reach the DAL as null. Example: a millesimeId of Guid.Empty
            // becomes null, while a real Guid is passed unchanged.
            millesimeId = GuidHelper.IsNullOrEmpty(millesimeId) ? default(Guid?) : millesimeId;
            return SaisieVinBloqueDAL.ObtenirSolde(societeId, depotId, Id, produitId, millesimeId, dtEcheance, typeActionEnum, typeDeBlocageEnum, gestionErreur);
        }        

        /// <summary>
        /// Supprimes par id.
        /// </summary>
        /// <param name="vinBloqueId">Vin bloque id.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>        
        public void SupprimerParId(Guid vinBloqueId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            // The linked VinBloqueComptaMat id is read before the entry is deleted, while the row
            // that holds it still exists. If this read fails, no session is opened at all.
            Guid? idVinBloqueComptaMat = SaisieVinBloqueDAL.RenvoyerIdVinBloqueComptaMat(vinBloqueId, gestionErreur);
            if (gestionErreur.IsSuccess)
            {
                using (var session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueService)))
                {
                    SaisieVinBloqueDAL.SupprimerParId(vinBloqueId, gestionErreur);
                    // The VinBloqueComptaMat record is deleted only after the entry itself has
                    // gone. When the entry had no linked id, only the entry is deleted.
                    if (gestionErreur.IsSuccess && idVinBloqueComptaMat.HasValue)
                    {
                        VinBloqueComptaMatService.SupprimerParId(idVinBloqueComptaMat.Value, gestionErreur);
                    }

                    // Both deletions are completed together, or neither is.
                    if (gestionErreur.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Modifies.
        /// </summary>
        /// <param name="vinBloque">VinBloque.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        public void Modifier(VinBloque vinBloque, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueService)))
            {
                // Unlike Ajouter, editing neither allocates a piece number nor checks the balance.
                // The lookups always run, and their merged errors stop every step guarded by
                // IsSuccess below.
                ProduitService produitService = new ProduitService();
                BusinessResult gestionErreurChargement;
                string codeProduit = produitService.ChargerProduitParId(vinBloque.ProduitId, out gestionErreurChargement).Code;
                gestionErreur.Merge(gestionErreurChargement);
                VinAlcService vinAlcService = new VinAlcService();
                var vinAlcId = vinAlcService.ChargerListeVinAlc(out gestionErreurChargement).Find(monVinAlc => monVinAlc.Code == codeProduit).Id;
                gestionErreur.Merge(gestionErreurChargement);
                DepotService depotService = new DepotService();
                var entrFiscId = depotService.ChargerDepotSociete(vinBloque.DepotId, vinBloque.SocieteId, out gestionErreurChargement).EntrFiscId;
                gestionErreur.Merge(gestionErreurChargement);
                VinBloqueComptaMat vinBloqueVinTranqMat = new VinBloqueComptaMat();
                // If the caller sent no VinBloqueComptaMat link, it is recovered from the stored
                // entry. When the DAL finds none, the value on the entry is left as it was.
                if (GuidHelper.IsNullOrEmpty(vinBloque.VinBloqueComptaMatId))
                {
                    var idComptaMat = SaisieVinBloqueDAL.RenvoyerIdVinBloqueComptaMat(vinBloque.Id, gestionErreur);
                    if (gestionErreur.IsSuccess && idComptaMat.HasValue)
                    {
                        vinBloque.VinBloqueComptaMatId = idComptaMat.Value;
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    // The whole VinBloqueComptaMat record is rebuilt from the entry and the
                    // lookups, not just the changed fields, so every field shown here is
                    // overwritten.
                    vinBloqueVinTranqMat.Id = vinBloque.VinBloqueComptaMatId;
                    vinBloqueVinTranqMat.MillesimeId = vinBloque.MillesimeId;
                    vinBloqueVinTranqMat.Reference = vinBloque.Reference;
                    vinBloqueVinTranqMat.TypeActionId = vinBloque.TypeActionId;
                    vinBloqueVinTranqMat.TypeDeBlocageId = vinBloque.TypeDeBlocageId;
                    vinBloqueVinTranqMat.VinAlcId = vinAlcId;
                    vinBloqueVinTranqMat.Volume = vinBloque.Volume;
                    vinBloqueVinTranqMat.Dt = vinBloque.Dt;
                    vinBloqueVinTranqMat.DtEcheance = vinBloque.DtEcheance;
                    vinBloqueVinTranqMat.EntrFiscId = entrFiscId;              
                    VinBloqueComptaMatService.Modifier(vinBloqueVinTranqMat, gestionErreur);
                }

                // The entry is updated only after its VinBloqueComptaMat record has been updated
                // successfully.
                if (gestionErreur.IsSuccess)
                {
                    SaisieVinBloqueDAL.Modifier(vinBloque, gestionErreur);
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Ajoutes plusieurs.
        /// </summary>
        /// <param name="listeVinBloque">Liste vin bloque.</param>
        /// <param name="gestionErreur">Gestion des erreurs.</param>
        public void AjouterPlusieurs(List<VinBloque> listeVinBloque, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();

            // Each entry goes through Ajouter with its own session, so one failing entry does not
            // stop the others. Entries saved before a failure stay saved.
            foreach (var vinBloque in listeVinBloque)
            {
                // The id and piece number returned for each entry are not passed back to the
                // caller. The piece number is still written into each VinBloque's NrPiece by
                // Ajouter.
                Ajouter(vinBloque, out Guid vinBloqueId, out int nrPiece, out BusinessResult gestionErreurTemporaire);

                // Violations from every entry build up in one result. IsSuccess then reflects all
                // the entries, not just the last one.
                gestionErreur.Merge(gestionErreurTemporaire);
            }
        }        

        /// <summary>
        /// Purgers historique vin bloque.
        /// </summary>
        /// <param name="dtSuppression">Dt suppression.</param>
        /// <param name="entrepriseId">Entreprise id.</param>
        /// <returns>Returns <see cref="BusinessResult{int}"/>.</returns>
        public static BusinessResult<int> PurgerHistoriqueVinBloque(DateTime dtSuppression, Guid entrepriseId)
        {
            // Static, so it does not use the ParamStockService field. Both purges run in one
            // session and are completed together.
            BusinessResult<int> resultat = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(SaisieVinBloqueService)))
            {
                // The set of GestCom ids to keep is loaded first, because the dated purge below
                // must spare them.
                BusinessResult<HashSet<Guid>> vinBloqueGestComIdAGarder = SaisieVinBloqueDAL.ChargerVinBloqueGestComIdAGarder(dtSuppression, entrepriseId);
                resultat.Merge(vinBloqueGestComIdAGarder);
                if (resultat.IsSuccess)
                {
                    // Loaded only if the set to keep was loaded without error.
                    BusinessResult<HashSet<Guid>> vinBloqueGestComIdAPurger = SaisieVinBloqueDAL.ChargerVinBloqueGestComIdAPurger(dtSuppression, entrepriseId);
                    resultat.Merge(vinBloqueGestComIdAPurger);
                    if (resultat.IsSuccess)
                    {
                        // The purge by id runs only when there is at least one id to purge.
                        if (vinBloqueGestComIdAPurger.Value.IsNotNullOrEmpty())
                        {
                            // resultat is replaced by this purge's result, so its Value becomes
                            // the number of rows this call reports.
                            resultat = SaisieVinBloqueDAL.PurgerHistoriqueVinBloqueVinBloque(vinBloqueGestComIdAPurger.Value);
                        }

                        if (resultat.IsSuccess)
                        {
                            // Runs only if the purge by id succeeded or was skipped, and leaves
                            // out the ids to keep.
                            var resultatPurgerHistorique = SaisieVinBloqueDAL.PurgerHistoriqueVinBloque(dtSuppression, entrepriseId, vinBloqueGestComIdAGarder.Value);
                            resultat.Merge(resultatPurgerHistorique);
                            // The two counts are added together. Example: if the purge by id
                            // reports 3 and the dated purge reports 5, Value becomes 8.
                            resultat.Value += resultatPurgerHistorique.Value;
                        }
                    }
                }

                // Both purges are completed only if every load and purge succeeded.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Compter le nombre d'enregistrement.
        /// </summary>
        /// <param name="dtSuppression">Date Suppression.</param>
        /// <param name="entrepriseId">ID entreprise.</param>
        /// <returns>Returns <see cref="BusinessResult{int}"/>.</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Takes the same date and company as PurgerHistoriqueVinBloque and passes them
            // straight to the DAL, without a session.
            return SaisieVinBloqueDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
    }
}
