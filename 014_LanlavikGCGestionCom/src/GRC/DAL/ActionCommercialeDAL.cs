/*
 * Reads and writes commercial actions, their periods, each period's fair/salon links and each
 * period's attachment links in the GCGestCom SQL tables. Every query filters on, or stores, the
 * domain returned by GCService.RenvoyerDomaine. Each database method opens its own
 * GCDataAccessSession bound to its BusinessResult and calls Complete only when that result is
 * still successful. Composite methods such as Sauver, Supprimer and the loaders call the smaller
 * methods inside their own session and merge each returned result. Saving writes the action first,
 * then its periods and their links; deleting runs in reverse order, removing links and periods
 * before the action row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.Cache;
using Lanlavik.Data.Consts;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Consts;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.DTO;
using Lanlavik.GC.Common.Internationalisation;

namespace Lanlavik.GC.GestionCom.GRC.DAL
{
    /// <summary>
    /// Classe DAL dédiée aux Action Commercial
    /// </summary>
    public static class ActionCommercialeDAL
    {
        /// <summary>
        /// Méthode de sauvegardes d'une action commerciale
        /// </summary>
        public static BusinessResult Sauver(ActionCommerciale actionCommerciale)
        {
            // The argument check comes before the session is created, so it runs before any
            // database work is attempted.
            Requires.NotNull(actionCommerciale, "actionCommerciale");

            // Création résultat renvoyé
            BusinessResult result = new BusinessResult();

            // The outer session wraps both the action upsert and the period save. Each nested call
            // opens and completes its own session, and this one is completed only if both merged
            // results succeeded.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Sauvegarde Action Commerciale
                BusinessResult resultSauvegarde = SauverActionCommerciale(actionCommerciale);
                // The period save below is attempted only when result is still successful after
                // this merge, so a failed action upsert stops the whole save.
                result.Merge(resultSauvegarde);
                // Sauvegarde de la période
                if (result.IsSuccess)
                {
                    // Periods are written with actionCommerciale.Id as their parent key, which is
                    // why the action row is written first. Only periods present in the list are
                    // written; periods stored earlier but missing from the list are not removed by
                    // this method.
                    resultSauvegarde = SauverListePeriodes(actionCommerciale.ListePeriodesGRC, actionCommerciale.Id);
                    result.Merge(resultSauvegarde);
                }

                // Validation
                if (result.IsSuccess)
                {
                    // On any failure Complete is skipped and the session is disposed without it.
                    session.Complete();
                }
            }

            // Retour
            return result;
        }

        /// <summary>
        /// Permet le calcul du prochain numero d'action commerciale
        /// </summary>
        public static BusinessResult<int> CalculerNumeroActionCommerciale()
        {
            BusinessResult<int> result = new BusinessResult<int>();

            // Takes the highest number within the current domain only, so numbering is per domain
            // and two domains can each hold an action numbered 1.
            string requeteCheck =
                "SELECT TOP 1 NumeroActionCommerciale FROM GCGestCom.GRCActionCommerciale WHERE DomaineId = @DOMAINEID ORDER BY NumeroActionCommerciale DESC";

            // Although it only reads, the lookup runs in a session like the writing methods and
            // completes it when the read succeeded.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdCheck = session.CreateSqlCommand(requeteCheck))
                {
                    // Mise a jour des parametres            
                    cmdCheck.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdCheck.ExecuteReader())
                    {
                        // With stored numbers 3, 7 and 12, the descending order makes 12 the first
                        // row read, and the method returns 13. Gaps are never filled: after
                        // deleting number 7 the next value is still 13.
                        if (dataReader.Read())
                        {
                            result.Value = dataReader.GetValue<int>("NumeroActionCommerciale") + 1;
                        }
                        else
                        {
                            // No action exists yet in this domain, so numbering starts at 1.
                            result.Value = 1;
                        }


                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Nothing is written here; the number is only computed, and the caller stores it
            // through SauverActionCommerciale.
            return result;
        }


        /// <summary>
        /// Méthode de sauvegardes d'une action commerciale
        /// </summary>
        public static BusinessResult SauverActionCommerciale(ActionCommerciale actionCommerciale)
        {
            Requires.NotNull(actionCommerciale, "actionCommerciale");

            // Init Result
            BusinessResult result = new BusinessResult();

            // commande sql
            const string requeteUpddate =
                    "UPDATE GCGestCom.GRCActionCommerciale SET " +
                    "Code = @CODE, Libelle = @LIBELLE, EstPeriodique = @ESTPERIODIQUE, " +
                    "VisibleDansLesListes = @VISIBLEDANSLESLISTES,  " +
                    "NumeroActionCommerciale = @NUMEROACTIONCOMMERCIALE " +
                    "WHERE DomaineId=@DOMAINEID AND Id = @ACTIONCOMMERCIALEID " +
                    "IF @@ROWCOUNT=0 " +
                    " BEGIN " +
                    "INSERT INTO GCGestCom.GRCActionCommerciale ( Id, Code, Libelle, EstPeriodique, VisibleDansLesListes, NumeroActionCommerciale, DomaineId)" +
                    " VALUES ( @ACTIONCOMMERCIALEID,  @CODE, @LIBELLE, @ESTPERIODIQUE, @VISIBLEDANSLESLISTES, @NUMEROACTIONCOMMERCIALE, @DOMAINEID)" +
                    " END ";

            // The statement is an update-or-insert in a single batch. The UPDATE matches on both
            // DomaineId and Id; when @@ROWCOUNT reports that no row changed, the INSERT creates
            // the action from the same parameter values. One call therefore serves both new and
            // existing actions.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdUpdate = session.CreateSqlCommand(requeteUpddate))
                {
                    // Mise a jour des parametres
                    cmdUpdate.SetParam("ACTIONCOMMERCIALEID", actionCommerciale.Id);
                    // The code is written exactly as given; uniqueness within the domain is not
                    // checked here but by VerifierCodeActionCommerciale.
                    cmdUpdate.SetParam("CODE", actionCommerciale.Code);
                    cmdUpdate.SetParam("LIBELLE", actionCommerciale.Libelle);
                    cmdUpdate.SetParam("ESTPERIODIQUE", actionCommerciale.EstPeriodique);
                    // The number is taken from the object and not computed here;
                    // CalculerNumeroActionCommerciale supplies the next value for the domain.
                    cmdUpdate.SetParam("NUMEROACTIONCOMMERCIALE", actionCommerciale.NumeroActionCommerciale);
                    // The Visibilite property is stored in the VisibleDansLesListes column, which
                    // the visibility filter in ConstructionRequete tests.
                    cmdUpdate.SetParam("VISIBLEDANSLESLISTES", actionCommerciale.Visibilite);
                    // DomaineId comes from the service context and not from the object, so an
                    // action is always written into the caller's current domain.
                    cmdUpdate.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    cmdUpdate.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode de suppression des action commerciales
        /// </summary>
        public static BusinessResult Supprimer(Guid actionCommercialeId)
        {

            // Init Result
            BusinessResult result = new BusinessResult();

            // Deletion runs child-first: first the fair/salon links of every period, then the
            // periods together with their attachment rows, and finally the action row. This way no
            // link or period row is left referring to a deleted action.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                //Supression des foires/salons
                BusinessResult resultSupprFoireSalon = SupprimerPeriodeFoireSalon(actionCommercialeId);
                result.Merge(resultSupprFoireSalon);
                if (result.IsSuccess)
                {
                    //supression des periodes
                    BusinessResult resultDeletePeriode = SupprimerPeriodeGRCParActionCommerciale(actionCommercialeId);
                    result.Merge(resultDeletePeriode);
                }
                else
                {
                    // This early return leaves the using block without calling Complete and skips
                    // both the period deletes and the action delete.
                    return result;
                }

                // The action row is deleted only when both child deletions succeeded.
                if (result.IsSuccess)
                {
                    // commande sql
                    const string requeteDelete =
                        "DELETE FROM GCGestCom.GRCActionCommerciale WHERE Id = @ACTIONCOMMERCIALEID AND DomaineId= @DOMAINEID";

                    // Creation command
                    using (DataAccessCommand cmdDelete = session.CreateSqlCommand(requeteDelete))
                    {
                        // GCDataAccessSessionDelete is built around the command with the GCGestCom
                        // schema, the ActionCommerciale table constant and the action id. It is
                        // disposed right after the command runs.
                        using (new GCDataAccessSessionDelete(session, cmdDelete, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ActionCommerciale, actionCommercialeId))
                        {
                            //Parametrage
                            cmdDelete.SetParam("ACTIONCOMMERCIALEID", actionCommercialeId);
                            // Because the delete also filters on DomaineId, an id that belongs to
                            // another domain deletes nothing.
                            cmdDelete.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                            // Execution
                            cmdDelete.ExecuteNonQuery();
                        }
                    }
                }

                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Retour
            return result;
        }

        /// <summary>
        /// Méthode de sauvegardes d'une liste des periodes
        /// </summary>
        private static BusinessResult SauverListePeriodes(List<PeriodeGRC> listePeriodesGRC, Guid actionCommercialeId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // The list must not be null, since foreach on a null list throws. An empty list
                // writes nothing and the session is still completed.
                foreach (PeriodeGRC periode in listePeriodesGRC)
                {
                    //Sauvegarde de la période
                    BusinessResult resultPeriodeInsertForFoireSalon = SauverPeriodeGRC(actionCommercialeId, periode);
                    // Each period is upserted before its links, so the link rows written next
                    // refer to a period that is already stored.
                    result.Merge(resultPeriodeInsertForFoireSalon);
                    // Si la sauvegarde de la période a échouée on arrête
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    // Sauvegarde des foires/salons

                    // Suppression des foires/salons existant dans les tables
                    result.Merge(SupprimerActioncommercialePeriodeFoireSalon(periode.Id));

                    // Si la suppression a échoué on arrête
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                    // Enregistrement des nouveaux foires/salons 
                    foreach (Guid foireSalonId in periode.ListeFoireSalonId)
                    {
                        // Links are replaced rather than merged. The delete just above removed
                        // every stored fair/salon link of the period, and each id in
                        // ListeFoireSalonId is now inserted again, once per occurrence in the
                        // list.
                        result.Merge(SauverActioncommercialePeriodeFoireSalon(periode.Id, foireSalonId));

                        // Si la sauvegarde du foire/salon a échoué on arrête
                        if (!result.IsSuccess)
                        {
                            // This break leaves only the inner loop; the failure stays recorded in
                            // result, and the check after the attachment step stops the outer
                            // loop.
                            break;
                        }
                    }

                    // Sauvegarde de la liste des pieces jointes
                    result.Merge(SupprimerPieceJointePourActcomPeriodeId(periode.Id));
                    // Attachments follow the same replace pattern. All attachment rows of the
                    // period were deleted just above, and the ids are inserted again only if that
                    // delete succeeded.
                    if (result.IsSuccess)
                    {
                        foreach (var pieceJointeId in periode.ListePieceJointeId)
                        {
                            result.Merge(SauverPieceJointeId(periode.Id, pieceJointeId));
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                    }

                    // Catches failures from the link and attachment steps, whose breaks only left
                    // the inner loops, and stops processing the remaining periods.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                // Validation
                if (result.IsSuccess)
                {
                    // Completed only when every period and all of its links were written.
                    session.Complete();
                }
            }

            return result;
        }


        /// <summary>
        /// Upserts one period row under the given action, using the same update-or-insert batch as
        /// SauverActionCommerciale so that new and existing periods take one path. The UPDATE
        /// filters on domain, parent action id and period id together, so a stored period with that
        /// Id under a different action is not updated by it.
        /// </summary>
        private static BusinessResult SauverPeriodeGRC(Guid idActionCommercialeGRC, PeriodeGRC periodeASauver)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            string requeteUpddate =
                "UPDATE GCGestCom.GRCActionCommercialePeriode SET " +
                        "Libelle = @LIBELLE, DateDebut = @DATEDEBUT, DateFin = @DATEFIN, CoutRevient = @COUTREVIENT, Details = @DETAILS " +
                        "WHERE DomaineId=@DOMAINEID AND GRCActionCommercialeId = @ACTIONCOMMERCIALEID AND Id = @PERIODEGRCID " +
                        "IF @@ROWCOUNT=0 " +
                        " BEGIN " +
                        "INSERT INTO GCGestCom.GRCActionCommercialePeriode ( Id, GRCActionCommercialeId, Libelle, DateDebut, DateFin, CoutRevient, Details, DomaineId ) " +
                        "VALUES ( @PERIODEGRCID, @ACTIONCOMMERCIALEID, @LIBELLE, @DATEDEBUT, @DATEFIN, @COUTREVIENT, @DETAILS, @DOMAINEID) " +
                        "END";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                using (DataAccessCommand cmdUpdate = session.CreateSqlCommand(requeteUpddate))
                {
                    // Mise a jour des parametres
                    cmdUpdate.SetParam("PERIODEGRCID", periodeASauver.Id);
                    cmdUpdate.SetParam("ACTIONCOMMERCIALEID", idActionCommercialeGRC);
                    // The LibellePeriode property maps to the Libelle column and Detail maps to
                    // Details; ChargerPeriodeDepuisDataReader reads them back with the same
                    // pairing.
                    cmdUpdate.SetParam("LIBELLE", periodeASauver.LibellePeriode);
                    cmdUpdate.SetParam("DATEDEBUT", periodeASauver.DateDebut);
                    cmdUpdate.SetParam("DATEFIN", periodeASauver.DateFin);
                    // CoutRevient and the two dates may be absent on the object;
                    // ChargerPeriodeDepuisDataReader reads all three back as nullable values.
                    cmdUpdate.SetParam("COUTREVIENT", periodeASauver.CoutRevient);
                    cmdUpdate.SetParam("DETAILS", periodeASauver.Detail);
                    cmdUpdate.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    cmdUpdate.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }


        /// <summary>
        /// supprime la periode Grc a partir de l'actionCommercialeId
        /// </summary>
        private static BusinessResult SupprimerPeriodeGRCParActionCommerciale(Guid actionCommercialeId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // The ids are collected first so that the deletes can then run one period at a time in
            // a second session, each preceded by removing that period's attachment rows.
            List<Guid> listePeriodeIdASupprimer = new List<Guid>();

            // commande sql
            string requeteSelect =
                "SELECT Id FROM GCGestCom.GRCActionCommercialePeriode p " +
                "WHERE p.DomaineId = @DOMAINEID AND p.GRCActionCommercialeId = @GRCACTIONCOMMERCIALEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                using (DataAccessCommand cmdSelect = session.CreateSqlCommand(requeteSelect))
                {
                    //Parametrage
                    cmdSelect.SetParam("GRCACTIONCOMMERCIALEID", actionCommercialeId);
                    cmdSelect.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = cmdSelect.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listePeriodeIdASupprimer.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // This first session only reads, and it is completed before the delete session
                    // is opened.
                    session.Complete();
                }
            }

            // commande sql
            requeteSelect =
                "DELETE FROM GCGestCom.GRCActionCommercialePeriode WHERE Id = @ID AND DomaineId = @DOMAINEID";

            // The DELETE text reuses the requeteSelect variable. No delete runs unless the select
            // session succeeded.
            if (result.IsSuccess)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
                {
                    foreach (Guid periodeId in listePeriodeIdASupprimer)
                    {
                        // After a period fails, the remaining ids are skipped, but the loop still
                        // runs to the end without doing any work.
                        if (result.IsSuccess)
                        {
                            // On supprime les pièces jointes liées à la période
                            result.Merge(SupprimerPieceJointePourActcomPeriodeId(periodeId));

                            // A fresh command is created for each period id, each with its own
                            // GCDataAccessSessionDelete built from the PeriodeGRC table constant
                            // and that period id.
                            using (DataAccessCommand cmdSelect = session.CreateSqlCommand(requeteSelect))
                            {
                                using (new GCDataAccessSessionDelete(session, cmdSelect, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.PeriodeGRC, periodeId))
                                {
                                    //Parametrage
                                    cmdSelect.SetParam("Id", periodeId);
                                    cmdSelect.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                                    // Fair/salon links are not deleted here; Supprimer removes
                                    // them beforehand through SupprimerPeriodeFoireSalon.
                                    cmdSelect.ExecuteNonQuery();

                                }
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// fonction permettant de supprimer la foire/salon lié a l'action commercial
        /// </summary>
        private static BusinessResult SupprimerPeriodeFoireSalon(Guid actionCommercialeId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // commande sql
            const string requete = "DELETE PeriodeFoireSalon " +
                "FROM GCGestCom.GRCActionCommerciale AC " +
                "INNER JOIN GCGestCom.GRCActionCommercialePeriode Periode ON AC.DomaineId= Periode.DomaineId AND AC.Id= Periode.GRCActionCommercialeId " +
                "INNER JOIN GCGestCom.GRCActionCommercialePeriodeFoireSalon PeriodeFoireSalon ON Periode.DomaineId= PeriodeFoireSalon.DomaineId AND Periode.Id= PeriodeFoireSalon.GRCActionCommercialePeriodeId " +
                "WHERE AC.Id = @ACTIONCOMMERCIALEID AND AC.DomaineId= @DOMAINEID";

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdDelete = session.CreateSqlCommand(requete))
                {
                    // A single statement deletes the link rows of every period of the action by
                    // joining action, period and link on both Id and DomaineId. The
                    // GCDataAccessSessionDelete here receives the action id together with the
                    // PeriodeGRCFoireSalon table constant.
                    using (new GCDataAccessSessionDelete(session, cmdDelete, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.PeriodeGRCFoireSalon, actionCommercialeId))
                    {
                        //Parametrage
                        cmdDelete.SetParam("ACTIONCOMMERCIALEID", actionCommercialeId);
                        cmdDelete.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                        // Execution
                        cmdDelete.ExecuteNonQuery();
                    }
                }

                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Retour
            return result;
        }


        /// <summary>
        /// supprime tous les enregistrement de la table ActioncommercialePeriodeFoireSalon relie a une periode
        /// </summary>
        private static BusinessResult SupprimerActioncommercialePeriodeFoireSalon(Guid periodeId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // commande sql
            const string requeteDelete = "DELETE FROM GCGestCom.GRCActionCommercialePeriodeFoireSalon WHERE DomaineId=@DOMAINEID AND GRCActionCommercialePeriodeId = @PERIODEGRCID";

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdDelete = session.CreateSqlCommand(requeteDelete))
                {
                    // Clears all fair/salon links of one period so that SauverListePeriodes can
                    // insert the current list. The GCDataAccessSessionDelete receives the
                    // PeriodeGRC table constant with the period id.
                    using (new GCDataAccessSessionDelete(session, cmdDelete, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.PeriodeGRC, periodeId))
                    {
                        //Parametrage
                        cmdDelete.SetParam("PERIODEGRCID", periodeId);
                        cmdDelete.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                        // Execution
                        cmdDelete.ExecuteNonQuery();
                    }
                }
                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Retour
            return result;
        }

        /// <summary>
        /// Méhtode permettant de supprimer les pièces jointes associées à une période 
        /// </summary>
        private static BusinessResult SupprimerPieceJointePourActcomPeriodeId(Guid periodeId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // commande sql
            const string requeteDelete = "DELETE FROM GCGestCom.GRCActionCommercialeFichier WHERE DomaineId=@DomaineId AND GRCActionCommercialePeriodeId = @PeriodeId";

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdDelete = session.CreateSqlCommand(requeteDelete))
                {
                    // Called both when saving, before attachment ids are re-inserted, and when
                    // deleting periods. It removes only the link rows in
                    // GRCActionCommercialeFichier, not the file rows they point to.
                    using (new GCDataAccessSessionDelete(session, cmdDelete, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.PeriodeGRC, periodeId))
                    {
                        //Parametrage
                        cmdDelete.SetParam("DomaineId", GCService.RenvoyerDomaine());
                        cmdDelete.SetParam("PeriodeId", periodeId);

                        // Execution
                        cmdDelete.ExecuteNonQuery();
                    }
                }
                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Retour
            return result;
        }

        /// <summary>
        /// Permet de sauvegarder le foire salon correspondant à la période GRC
        /// </summary>
        private static BusinessResult SauverActioncommercialePeriodeFoireSalon(Guid periodeId, Guid foireSalonId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // commande sql
            const string requeteInsert =
                " INSERT INTO GCGestCom.GRCActionCommercialePeriodeFoireSalon " +
                " ( GRCActionCommercialePeriodeId, FoireSalonId, DomaineId ) " +
                " VALUES ( @PERIODEGRCID, @FOIRESALONID, @DOMAINEID)";

            // Création session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdInsert = session.CreateSqlCommand(requeteInsert))
                {
                    // Mise a jour des parametres
                    cmdInsert.SetParam("PERIODEGRCID", periodeId);
                    // This is a plain INSERT with no existence check. It relies on
                    // SauverListePeriodes having deleted the period's links first, so the pair is
                    // not already stored from an earlier save.
                    cmdInsert.SetParam("FOIRESALONID", foireSalonId);
                    cmdInsert.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    cmdInsert.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // retour
            return result;
        }

        /// <summary>
        /// Permet de sauvegarder la liste des pièces jointes correspondant à l'action commerciale
        /// </summary>
        private static BusinessResult SauverPieceJointeId(Guid periodeId, Guid pieceJointeId)
        {
            // Init Result
            BusinessResult result = new BusinessResult();

            // commande sql
            const string requeteInsert =
                " INSERT INTO GCGestCom.GRCActionCommercialeFichier " +
                " (DomaineId, GRCActionCommercialePeriodeId, FichierId) " +
                " VALUES (@DomaineId, @GRCActionCommercialePeriodeId, @FichierId)";

            // Création session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdInsert = session.CreateSqlCommand(requeteInsert))
                {
                    // Mise a jour des parametres
                    cmdInsert.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // Links the period to one attachment by FichierId. It is called once per id,
                    // after SupprimerPieceJointePourActcomPeriodeId has cleared the period's rows.
                    cmdInsert.SetParam("GRCActionCommercialePeriodeId", periodeId);
                    cmdInsert.SetParam("FichierId", pieceJointeId);

                    // Execution commande
                    cmdInsert.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // retour
            return result;
        }

        /// <summary>
        /// Vérifier si le code a déjà été saisie auparavent
        /// </summary>
        public static BusinessResult<bool> VerifierCodeActionCommerciale(Guid actionCommercialeId, string actionCommercialeCode)
        {
            // Init Result
            BusinessResult<bool> result = new BusinessResult<bool>();
            // The default false means no other action in the domain uses the code.
            result.Value = false;

            // commande sql
            const string requeteCheck =
                " SELECT Id FROM GCGestCom.GRCActionCommerciale " +
                " WHERE (Code=@CODE) AND (Id!=@ACTIONCOMMERCIALEID) AND (DomaineId=@DOMAINEID)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdCheck = session.CreateSqlCommand(requeteCheck))
                {
                    // Mise a jour des parametres
                    cmdCheck.SetParam("ACTIONCOMMERCIALEID", actionCommercialeId);
                    // The Id != filter excludes the action being edited, so re-saving an action
                    // with its own unchanged code reports no conflict. For a new action, its fresh
                    // id matches no row, so any existing use of the code counts.
                    cmdCheck.SetParam("CODE", actionCommercialeCode);
                    cmdCheck.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdCheck.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // True means the code is already taken by a different action. For
                            // example, with action A holding code 'X', checking action B with 'X'
                            // returns true, while checking A with 'X' returns false.
                            result.Value = true;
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
        /// Loads an action by its per-domain number, then its periods with their link ids. When no
        /// row has that number, result.Value is the freshly constructed ActionCommerciale rather
        /// than null, and its periods are still loaded using that object's Id.
        /// </summary>
        public static BusinessResult<ActionCommerciale> ChargerActionCommercialeParNr(int numeroActionCommerciale)
        {

            string requeteSelectActionCommerciale =
                "SELECT " +
                " Id, Code, Libelle, EstPeriodique, VisibleDansLesListes, NumeroActionCommerciale" +
                " FROM GCGestCom.GRCActionCommerciale" +
                " WHERE NumeroActionCommerciale= @NUMEROACTIONCOMMERCIALE AND DomaineId= @DOMAINEID";


            // Init Result
            BusinessResult<ActionCommerciale> result = new BusinessResult<ActionCommerciale>();
            ActionCommerciale actionComm = new ActionCommerciale();

            // Création session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdSelectActionCommerciale = session.CreateSqlCommand(requeteSelectActionCommerciale))
                {
                    // Mise a jour des parametres
                    cmdSelectActionCommerciale.SetParam("NUMEROACTIONCOMMERCIALE", numeroActionCommerciale);
                    cmdSelectActionCommerciale.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectActionCommerciale.ExecuteReader())
                    {
                        // On charge les données dans l'objet métier
                        if (dataReader.Read())
                        {
                            actionComm = ChargerActionCommercialeDepuisDataReader(dataReader);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    result.Value = actionComm;

                    // Chargement des périodes GRC
                    BusinessResult<List<PeriodeGRC>> resultatChargementPeriode = ChargerPeriodeParActionCommercialeId(actionComm.Id);
                    result.Merge(resultatChargementPeriode);
                    if (result.IsSuccess)
                    {
                        result.Value.ListePeriodesGRC.AddRange(resultatChargementPeriode.Value);
                        // Completed only after both the action read and the period load succeeded.
                        session.Complete();
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Methode permettant de charger une Action commerciale
        /// </summary>
        public static BusinessResult<ActionCommerciale> ChargerActionCommercialeParId(Guid actionCommercialeId)
        {
            // Selects the same columns as the other action reads, so that
            // ChargerActionCommercialeDepuisDataReader can map them.
            string requeteSelectActionCommerciale =
                "SELECT " +
                " Id, Code, Libelle, EstPeriodique, VisibleDansLesListes, NumeroActionCommerciale" +
                " FROM GCGestCom.GRCActionCommerciale" +
                " WHERE Id= @ID AND DomaineId= @DOMAINEID";

            // Init Result
            BusinessResult<ActionCommerciale> result = new BusinessResult<ActionCommerciale>();
            ActionCommerciale actionComm = new ActionCommerciale();

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Chargement des périodes GRC
                BusinessResult<List<PeriodeGRC>> resultatChargementPeriode = ChargerPeriodeParActionCommercialeId(actionCommercialeId);
                // Unlike the other action loaders, this one loads the periods first, using the
                // requested id directly, and reads the action row only if that load succeeded.
                result.Merge(resultatChargementPeriode);
                if (result.IsSuccess)
                {
                    // Creation command
                    using (DataAccessCommand cmdSelectActionCommerciale = session.CreateSqlCommand(requeteSelectActionCommerciale))
                    {
                        // Mise a jour des parametres
                        cmdSelectActionCommerciale.SetParam("ID", actionCommercialeId);
                        cmdSelectActionCommerciale.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                        // Execution commande
                        using (DataAccessReaderResult dataReader = cmdSelectActionCommerciale.ExecuteReader())
                        {
                            // On charge les données dans l'objet métier
                            if (dataReader.Read())
                            {
                                actionComm = ChargerActionCommercialeDepuisDataReader(dataReader);
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        // When the id is unknown, result.Value is the default-constructed
                        // ActionCommerciale, still carrying whatever periods were found for that
                        // id.
                        result.Value = actionComm;
                        result.Value.ListePeriodesGRC.AddRange(resultatChargementPeriode.Value);
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Charger la période depuis l'ID de Action commercial
        /// </summary>
        public static BusinessResult<List<PeriodeGRC>> ChargerPeriodeParActionCommercialeId(Guid actionCommercialeId)
        {
            // Periods are returned ordered by Libelle, so callers receive them by label and not by
            // date.
            string requeteSelectActionCommerciale =
                "SELECT " +
                " Id, CoutRevient, DateDebut, DateFin, Details, Libelle " +
                " FROM GCGestCom.GRCActionCommercialePeriode " +
                " WHERE GRCActionCommercialeId=@ACTIONCOMMERCIALEID AND DomaineId= @DOMAINEID ORDER BY Libelle";

            // Init Result
            BusinessResult<List<PeriodeGRC>> result = new BusinessResult<List<PeriodeGRC>>();
            // Value starts as an empty list, so an action without periods yields an empty,
            // non-null list.
            result.Value = new List<PeriodeGRC>();

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdSelectActionCommerciale = session.CreateSqlCommand(requeteSelectActionCommerciale))
                {
                    // Mise a jour des parametres
                    cmdSelectActionCommerciale.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmdSelectActionCommerciale.SetParam("ACTIONCOMMERCIALEID", actionCommercialeId);


                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectActionCommerciale.ExecuteReader())
                    {
                        // On charge les données dans l'objet métier
                        while (dataReader.Read())
                        {
                            // on charge la période GRC
                            result.Value.Add(ChargerPeriodeDepuisDataReader(dataReader));
                        }
                    }
                }

                // on charge les foire salon pour chaque période GRC
                foreach (PeriodeGRC periodeGRC in result.Value)
                {
                    // Each period costs two more queries, one for its fair/salon ids and one for
                    // its attachment ids, so n periods add 2n queries.
                    BusinessResult<List<Guid>> resultatChargementFoireSalon = ChargerFoireSalonPeriodeGRC(periodeGRC.Id);

                    result.Merge(resultatChargementFoireSalon);

                    if (result.IsSuccess)
                    {
                        // The same variable is reused just below for the attachment ids; the
                        // fair/salon ids have already been copied into the period at this point.
                        periodeGRC.ListeFoireSalonId.AddRange(resultatChargementFoireSalon.Value);

                        //on charge les pieces jointes à lier aux périodeGRC
                        resultatChargementFoireSalon = ChargerListePieceJointeId(periodeGRC.Id);

                        result.Merge(resultatChargementFoireSalon);

                        // After a failure the loop keeps running, but because result is no longer
                        // successful, no further ids are added to any period.
                        if (result.IsSuccess)
                        {
                            periodeGRC.ListePieceJointeId.AddRange(resultatChargementFoireSalon.Value);
                        }
                    }
                }


                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Retour
            return result;
        }




        /// <summary>
        /// charger l'action commerciale avec l'ID d'une période
        /// </summary>
        public static BusinessResult<ActionCommerciale> ChargerActionCommercialeParPeriodeId(Guid periodeId)
        {
            // Finds the parent action through a join on the period id. The domain is checked on
            // the action side, and the join also requires the DomaineId values to match.
            string requeteSelectActionCommerciale =
                "SELECT " +
                " ac.Id, ac.Code, ac.Libelle, ac.EstPeriodique, ac.VisibleDansLesListes, ac.NumeroActionCommerciale" +
                " FROM GCGestCom.GRCActionCommerciale ac" +
                " INNER JOIN GCGestCom.GRCActionCommercialePeriode acp" +
                "   ON ac.DomaineId = acp.DomaineId AND ac.Id = acp.GRCActionCommercialeId" +
                " WHERE acp.Id= @ID AND ac.DomaineId= @DOMAINEID";

            // Init Result
            BusinessResult<ActionCommerciale> result = new BusinessResult<ActionCommerciale>();
            ActionCommerciale actionComm = new ActionCommerciale();

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdSelectActionCommerciale = session.CreateSqlCommand(requeteSelectActionCommerciale))
                {
                    // Mise a jour des parametres
                    cmdSelectActionCommerciale.SetParam("ID", periodeId);
                    cmdSelectActionCommerciale.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectActionCommerciale.ExecuteReader())
                    {
                        // On charge les données dans l'objet métier
                        if (dataReader.Read())
                        {
                            actionComm = ChargerActionCommercialeDepuisDataReader(dataReader);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // As with the lookup by number, an unknown period id leaves result.Value as a
                    // newly constructed ActionCommerciale.
                    result.Value = actionComm;
                    // Chargement des périodes GRC
                    BusinessResult<List<PeriodeGRC>> resultatChargementPeriode = ChargerPeriodeParActionCommercialeId(actionComm.Id);
                    result.Merge(resultatChargementPeriode);
                    if (result.IsSuccess)
                    {
                        // Loads all periods of the action, not only the one whose id was given.
                        result.Value.ListePeriodesGRC.AddRange(resultatChargementPeriode.Value);
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Charger les Foires/Salons liés a une période GRC
        /// </summary>
        private static BusinessResult<List<Guid>> ChargerFoireSalonPeriodeGRC(Guid periodeGRCId)
        {
            // Returns only the FoireSalonId values, which the caller stores in
            // PeriodeGRC.ListeFoireSalonId. The query has no ORDER BY, so their order is whatever
            // the server returns.
            string requeteSelectActionCommerciale =
                "SELECT FoireSalonId FROM GCGestCom.GRCActionCommercialePeriodeFoireSalon " +
                " WHERE DomaineId= @DOMAINEID AND GRCActionCommercialePeriodeId= @PERIODEID";

            // Init Result
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdSelectActionCommerciale = session.CreateSqlCommand(requeteSelectActionCommerciale))
                {
                    // Mise a jour des parametres
                    cmdSelectActionCommerciale.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmdSelectActionCommerciale.SetParam("PERIODEID", periodeGRCId);

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectActionCommerciale.ExecuteReader())
                    {
                        // On charge les données dans l'objet métier
                        while (dataReader.Read())
                        {
                            // on charge le foire/salon
                            result.Value.Add(dataReader.GetGuidValue("FoireSalonId"));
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
        /// Returns the FichierId values linked to a period, in no fixed order since the query has
        /// no ORDER BY. An empty list means the period has no attachment.
        /// </summary>
        private static BusinessResult<List<Guid>> ChargerListePieceJointeId(Guid periodeId)
        {
            // Init Result
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            string requeteSelectActionCommerciale =
                "SELECT FichierId " +
                " FROM GCGestCom.GRCActionCommercialeFichier " +
                " WHERE DomaineId= @DomaineId AND GRCActionCommercialePeriodeId= @PeriodeId";

            // Creation session
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdSelectActionCommerciale = session.CreateSqlCommand(requeteSelectActionCommerciale))
                {
                    // Mise a jour des parametres
                    cmdSelectActionCommerciale.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmdSelectActionCommerciale.SetParam("PeriodeId", periodeId);

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectActionCommerciale.ExecuteReader())
                    {
                        // On charge les données dans l'objet métier
                        while (dataReader.Read())
                        {
                            result.Value.Add(dataReader.GetGuidValue("FichierId"));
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

        public static BusinessResult<List<ActionCommercialeListe>> ChargerListeActionCommercialeListe(ActionCommercialeListeFiltre filtre)
        {
            // The base text ends with a WHERE on the domain, so ConstructionRequete can append
            // every further condition with AND and finish with ORDER BY.
            string requete = "SELECT " +
                               " AC.Id ActionCommercialeId, AC.Code, AC.Libelle ActionCommercialeLibelle, AC.EstPeriodique, AC.NumeroActionCommerciale, " +
                               // Periode
                               "  Periode.Id PeriodeId, Periode.Libelle PeriodeLibelle, Periode.DateDebut, Periode.DateFin, " +
                              " AC.VisibleDansLesListes FROM GCGestCom.GRCActionCommerciale AC " +
                               " INNER JOIN GCGestCom.GRCActionCommercialePeriode Periode ON AC.Id=Periode.GRCActionCommercialeId " +
                               " AND AC.DomaineId= Periode.DomaineId " +
                          ((filtre != null && filtre.ListeFoireSalonId.Count > 0) ? // Filtre sur les foires/salons
                                "INNER JOIN GCGestCom.GRCActionCommercialePeriodeFoireSalon PeriodeFoireSalon ON Periode.Id=PeriodeFoireSalon.GRCActionCommercialePeriodeId AND Periode.DomaineId= PeriodeFoireSalon.DomaineId INNER JOIN @FOIRESALONIDS"
                          + " FOIRESALONIDS ON FOIRESALONIDS.Id = PeriodeFoireSalon.FoireSalonId " : String.Empty) +
                          "WHERE (AC.DomaineId= @DOMAINEID)";

            // Init Result
            BusinessResult<List<ActionCommercialeListe>> result = new BusinessResult<List<ActionCommercialeListe>>();
            result.Value = new List<ActionCommercialeListe>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {

                // Creation command
                using (DataAccessCommand cmdSelectList = session.CreateSqlCommand(ConstructionRequete(filtre, requete)))
                {
                    // Parameters are set only for the filter values that ConstructionRequete
                    // turned into conditions, keeping the SQL and its parameters in step. For
                    // example, a null DateDebut adds neither the clause nor @DATEDEBUT.
                    if (filtre != null)
                    {
                        if (filtre.DateDebut != null)
                        {
                            // Chargement des paramètre en fonction du filtre dates
                            cmdSelectList.SetParam("DATEDEBUT", filtre.DateDebut);
                        }
                        if (filtre.DateFin != null)
                        {
                            // Chargement des paramètre en fonction du filtre dates
                            cmdSelectList.SetParam("DATEFIN", filtre.DateFin);
                        }
                        if (filtre.DateDeRecherche != null)
                        {
                            cmdSelectList.SetParam("DATEDERECHERCHE", filtre.DateDeRecherche);
                        }

                        // Whenever filtre is given, ListeFoireSalonId must not be null, because
                        // Count is read without a null check. The same condition decided earlier
                        // whether the join text was added.
                        if (filtre.ListeFoireSalonId.Count > 0)
                        {
                            // Fills the @FOIRESALONIDS table parameter from the id list; the join
                            // in the query reads its Id column.
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ListeFoireSalonId, cmdSelectList, "@FOIRESALONIDS", false);
                        }
                    }


                    // Chargement des paramètres généraux
                    cmdSelectList.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectList.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row is mapped by ChargerActionCommercialeListeDepuisDataReader,
                            // which reads the aliased columns ActionCommercialeId,
                            // ActionCommercialeLibelle, PeriodeId and PeriodeLibelle.
                            result.Value.Add(ChargerActionCommercialeListeDepuisDataReader(dataReader));
                        }
                    }
                }
                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }




        /// <summary>
        /// Charger une liste d'actionCommerciale avec des ID
        /// </summary>
        public static BusinessResult<List<ActionCommerciale>> ChargerListeActionCommerciale(List<Guid> listeActionCommercialeId)
        {
            // Init Result
            BusinessResult<List<ActionCommerciale>> result = new BusinessResult<List<ActionCommerciale>>();
            // Starting from an empty list means an empty id list, or ids with no match, returns an
            // empty, non-null list.
            result.Value = new List<ActionCommerciale>();

            // The columns are aliased to Id and Libelle so that the shared mapper
            // ChargerActionCommercialeDepuisDataReader finds the same names as in the
            // single-action queries.
            string requeteSelectListeActionCommerciale =
                "SELECT AC.Id Id, AC.Code, AC.Libelle Libelle, AC.EstPeriodique, " +
                " AC.VisibleDansLesListes, AC.NumeroActionCommerciale" +
                " FROM GCGestCom.GRCActionCommerciale AC " +
                " INNER Join @ActionCommercialeIDS ACIDS on ACIDS.Id = AC.Id " +
                " WHERE (AC.DomaineId= @DOMAINEID)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ActionCommercialeDAL)))
            {
                // Creation command
                using (DataAccessCommand cmdSelectListeActionCommerciale = session.CreateSqlCommand(requeteSelectListeActionCommerciale))
                {
                    // The requested ids are passed as a table-valued parameter and inner-joined,
                    // so ids not found in this domain are dropped and the result can be shorter
                    // than the input.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeActionCommercialeId, cmdSelectListeActionCommerciale, "@ActionCommercialeIDS", false);
                    cmdSelectListeActionCommerciale.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Execution commande
                    using (DataAccessReaderResult dataReader = cmdSelectListeActionCommerciale.ExecuteReader())
                    {
                        // On charge les données dans l'objet métier
                        while (dataReader.Read())
                        {
                            result.Value.Add(ChargerActionCommercialeDepuisDataReader(dataReader));
                        }
                    }
                }

                // On charge les période associées sur chaque action commercial
                if (result.IsSuccess)
                {
                    // Each action then gets its periods. The first failure stops the loop and
                    // leaves the later actions without periods.
                    foreach (ActionCommerciale actioncommercial in result.Value)
                    {
                        BusinessResult<List<PeriodeGRC>> resultatChargementPeriode = ChargerPeriodeParActionCommercialeId(actioncommercial.Id);
                        result.Merge(resultatChargementPeriode);
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                        actioncommercial.ListePeriodesGRC.AddRange(resultatChargementPeriode.Value);// On ajoute les périodes GRC
                    }
                }
                // Validation
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }


        #region Méthode privée


        /// <summary>
        /// Méthode privée permettant de construire la requête en fonction du filtrage possible par date
        /// </summary>
        private static string ConstructionRequete(ActionCommercialeListeFiltre filtre, string requete)
        {
            // Appends the filter conditions to the base query and always ends with ORDER BY
            // AC.Libelle; with a null filter, only the ordering is added.
            StringBuilder requeteAccum = new StringBuilder();
            requeteAccum.Append(requete);

            if (filtre != null)
            {
                // Recherche des actions commerciales en fonction des filtres Filtre
                if ((filtre.DateFin == null && filtre.DateDebut != null))
                {
                    // Start date only: the period must start on or after DATEDEBUT, and must
                    // either end on or after it or have no end. With DATEDEBUT at day 10, periods
                    // from day 12 to day 15 and from day 12 with no end are kept. A period from
                    // day 5 to day 15 is dropped, as is any period without a start date.
                    requeteAccum.Append(" AND (Periode.DateDebut >= @DATEDEBUT)");
                    // SQL gives AND priority over OR, so this reads as: DateFin is null, or
                    // DateFin is not null and DateFin >= DATEDEBUT.
                    requeteAccum.Append(" AND ((Periode.DateFin IS NULL) OR ((Periode.DateFin IS NOT NULL)) AND (Periode.DateFin >= @DATEDEBUT))");
                }
                else if (filtre.DateDebut == null && filtre.DateFin != null)
                {
                    // End date only, the mirror case: the period must end on or before DATEFIN and
                    // start on or before it or have no start. A period without an end date is
                    // excluded here.
                    requeteAccum.Append(" AND (Periode.DateFin <= @DATEFIN)");
                    requeteAccum.Append(" AND ((Periode.DateDebut IS NULL) OR ((Periode.DateDebut IS NOT NULL)) AND (Periode.DateDebut <= @DATEFIN))");
                }
                else if (filtre.DateDebut != null && filtre.DateFin != null)
                {
                    // Both dates: the period must lie within the range, with at most one open end.
                    // With a range from day 1 to day 31, day 5 to day 20 is kept, day 5 with no
                    // end is kept, and no start with a day 20 end is kept. Day 5 to day 40 is
                    // dropped, and so is a period with neither date.
                    requeteAccum.Append(" AND (");
                    requeteAccum.Append(" ((Periode.DateDebut BETWEEN @DATEDEBUT AND @DATEFIN) AND (Periode.DateFin IS NULL))");
                    requeteAccum.Append(" OR ((Periode.DateFin BETWEEN @DATEDEBUT AND @DATEFIN) AND (Periode.DateDebut IS NULL))");
                    requeteAccum.Append(" OR ((Periode.DateDebut BETWEEN @DATEDEBUT AND @DATEFIN) AND (Periode.DateFin BETWEEN @DATEDEBUT AND @DATEFIN))");
                    requeteAccum.Append(")");
                }

                // Recherche des actions commerciales en fonction du filtre de Visibilité
                if (filtre.Visibilite == true)
                {
                    // When Visibilite is neither true nor false, no visibility condition is added
                    // and both kinds are listed. SQL Server converts the strings 'true' and
                    // 'false' to bit 1 and 0 for this comparison.
                    requeteAccum.Append(" AND (AC.VisibleDansLesListes= 'true')");
                }
                else if (filtre.Visibilite == false)
                {
                    requeteAccum.Append(" AND (AC.VisibleDansLesListes= 'false')");
                }

                // Keeps periods in effect on the given date, treating a missing start or end as
                // open. With DATEDERECHERCHE at day 10, day 5 to day 15 and day 5 with no end are
                // kept, while day 11 to day 15 is dropped. When both are set, this condition is
                // combined with the date range above.
                if (filtre.DateDeRecherche != null)
                {
                    // A n'utiliser que en mode de recherche dans la liste d'un contact
                    requeteAccum.Append(" AND ((Periode.DateFin >= @DATEDERECHERCHE) OR (Periode.DateFin IS NULL)) AND ((Periode.DateDebut <= @DATEDERECHERCHE) OR (Periode.DateDebut IS NULL))");
                }
            }

            // Must be appended last so that it follows every WHERE condition.
            requeteAccum.Append(" ORDER BY AC.Libelle");

            return requeteAccum.ToString();
        }

        /// <summary>
        /// Méthode privée permettant d'alimenter un objet métier ActionCommercialeListe depuis le resultat de la requete SQL passé en paramètre
        /// </summary>
        private static ActionCommercialeListe ChargerActionCommercialeListeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // These column names are the aliases from the query in
            // ChargerListeActionCommercialeListe; renaming an alias there needs the same change
            // here. DateDebut and DateFin are read as nullable because periods can have open ends.
            ActionCommercialeListe actionCommercialeListe = new ActionCommercialeListe()
            {
                ActionCommercialeId = dataReader.GetGuidValue("ActionCommercialeId"),
                Code = dataReader.GetStringValue("Code"),
                DateDebut = dataReader.GetNullableValue<DateTime>("DateDebut"),
                DateFin = dataReader.GetNullableValue<DateTime>("DateFin"),
                EstPeriodique = dataReader.GetValue<bool>("EstPeriodique"),
                Libelle = dataReader.GetStringValue("ActionCommercialeLibelle"),
                LibellePeriode = dataReader.GetStringValue("PeriodeLibelle"),
                PeriodeId = dataReader.GetGuidValue("PeriodeId"),
                Visibilite = dataReader.GetValue<bool>("VisibleDansLesListes")
            };

            return actionCommercialeListe;
        }

        /// <summary>
        ///  Méthode privée permettant d'alimenter un objet métier ActionCommerciale depuis le resultat de la requete SQL passé en paramètre
        /// </summary>
        private static ActionCommerciale ChargerActionCommercialeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Shared by every action query in this class; each must return Id, Code, Libelle,
            // EstPeriodique, VisibleDansLesListes and NumeroActionCommerciale under exactly these
            // names. Periods are not read here; callers add them afterwards.
            ActionCommerciale actionCommerciale = new ActionCommerciale()
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Libelle = dataReader.GetStringValue("Libelle"),
                EstPeriodique = dataReader.GetValue<bool>("EstPeriodique"),
                Visibilite = dataReader.GetValue<bool>("VisibleDansLesListes"),
                NumeroActionCommerciale = dataReader.GetValue<int>("NumeroActionCommerciale")
            };


            return actionCommerciale;
        }

        /// <summary>
        /// Méthode privée permtettant d'alimenter un objet métier PeriodeGRC à partir du resultat de la requete dont le dataReader est passé en paramètre
        /// </summary>
        private static PeriodeGRC ChargerPeriodeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Maps the period columns selected by ChargerPeriodeParActionCommercialeId. That
            // method fills the fair/salon and attachment id lists afterwards, and CoutRevient and
            // both dates are read as nullable values.
            PeriodeGRC periode = new PeriodeGRC()
            {
                Id = dataReader.GetGuidValue("Id"),
                CoutRevient = dataReader.GetNullableValue<decimal>("CoutRevient"),
                DateDebut = dataReader.GetNullableValue<DateTime>("DateDebut"),
                DateFin = dataReader.GetNullableValue<DateTime>("DateFin"),
                Detail = dataReader.GetStringValue("Details"),
                LibellePeriode = dataReader.GetStringValue("Libelle")
            };
            return periode;
        }


        #endregion


    }
}
