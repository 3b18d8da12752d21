/*
 * Reads and writes manufacturing orders in the GCGestCom schema: a header row in OrdreFabrication,
 * plus collaborator, comment, supply, bottling and dressing rows keyed by DomaineId and
 * OrdreFabricationId. Each public entry point opens a GCDataAccessSession bound to its
 * BusinessResult and calls private helpers that open their own nested sessions. It merges their
 * results and calls Complete only when no error has been recorded. Saving checks the order number
 * first, then upserts the header, then replaces the child rows; deletion runs two guard checks and
 * removes children before the header. Listing builds its WHERE clause and its parameters in two
 * matching helpers, and the purges delete child rows by company and date before the headers they
 * join to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom;
using Lanlavik.Progiciel.ServiceModel;
using System.Transactions;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Data Access Layer concernant la table OrdreFabrication et ses tables liées
    /// </summary>
    public static class OrdreFabricationDAL
    {
        #region Methode public

        /// <summary>
        /// Sauvegarde un ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabrication">Ordre de fabrication à sauvegarder</param>
        public static BusinessResult SauverOrdreFabrication(OrdreFabrication ordreFabrication)
        {
            // Only the order itself is checked here, but MvtStockInstruction, Collaborateurs and
            // Fournitures are dereferenced later without checks, so they must be set too.
            // Commentaires is the one child that may be null.
            Requires.NotNull(ordreFabrication, "ordreFabrication");
            BusinessResult result = new BusinessResult();
            // The outer session wraps the number check and every save helper. Each helper opens
            // its own session while this one is alive and completes that session on its own
            // success, but this outer session is completed only when every merged step has
            // succeeded.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Runs before any write, so nothing is written when another order in the same
                // domain already has this NrOrdre. The order's own Id is excluded, so resaving an
                // order with its unchanged number passes.
                BusinessResult<bool> resultNumeroOrdre = VerifierNonUtilisationNrOrdre(ordreFabrication.Id, ordreFabrication.NrOrdre);
                result.Merge(resultNumeroOrdre);
                // Both tests are needed: Value can be false either because the number is taken or
                // because the check never got to set it, and IsSuccess carries any error merged
                // from the check.
                if (result.IsSuccess && resultNumeroOrdre.Value)
                {
                    // The header goes first and the details are written only after the header
                    // upsert succeeded, so a failed header leaves the collaborator, comment and
                    // supply tables untouched.
                    result.Merge(SauverOrdreFabricationEntete(ordreFabrication));
                    if (result.IsSuccess)
                    {
                        result.Merge(SauverOrdreFabricationDetails(ordreFabrication));
                    }
                }
                else
                {
                    // Reached when the check failed or when it found the number in use. Either way
                    // result now holds an error, so the details are skipped and the outer session
                    // is not completed.
                    result.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.OrdreFabrication.NrOrdreDejaUtilisee, BusinessErrorResGestionCom.OrdreFabrication.NrOrdreDejaUtilisee);
                }

                // Any error merged from the number check, the header or the details keeps Complete
                // from being called on the outer session.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion

        #region Methode private

        /// <summary>
        /// Sauvegarde les entetes de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabrication">OrdreFabrication à sauvegarder</param>
        private static BusinessResult SauverOrdreFabricationEntete(OrdreFabrication ordreFabrication)
        {
            BusinessResult result = new BusinessResult();
            // This is a nested session with its own fresh result. The caller merges that result,
            // so an error here stops the caller's chain.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // An upsert in one batch. The UPDATE targets the row by DomaineId and Id. When
                // @@ROWCOUNT is 0, because no row matched as for a new order, the INSERT creates
                // the row with the same values. For an existing Id the INSERT branch is skipped,
                // so resaving never adds a second header row.
                using (DataAccessCommand command = session.CreateSqlCommand(
@"UPDATE GCGestCom.OrdreFabrication SET SocieteId = @SOCIETEID, ProduitId = @PRODUITID, MillesimeId = @MILLESIMEID, EmplacementId = @EMPLACEMENTID, ClientId = @CLIENTID, EmballageId = @EMBALLAGEID, CuveeId = @CUVEEID, LotId = @LOTID, DepotId = @DEPOTID, NomenclatureId = @NOMENCLATUREID, EtatOrdreFabricationId = @ETATORDREFABRICATIONID, ConditionnementId = @CONDITIONNEMENTID, Dt = @DT, EstTermine = @ESTTERMINE, NrOrdre = @NRORDRE, QtAFabriquer = @QTAFABRIQUER, QtFabriquee = @QTFABRIQUEE, Observations = @OBSERVATIONS, MvtStockInstructionId = @MvtStockInstructionId WHERE DomaineId = @DOMAINEID AND Id = @ORDREFABRICATIONID IF @@ROWCOUNT = 0 BEGIN INSERT INTO GCGestCom.OrdreFabrication (DomaineId, Id, SocieteId, ProduitId, MillesimeId, EmplacementId, ClientId, EmballageId, CuveeId, LotId, DepotId, NomenclatureId, EtatOrdreFabricationId, ConditionnementId, Dt, EstTermine, NrOrdre, QtAFabriquer, QtFabriquee, Observations, MvtStockInstructionId) VALUES (@DOMAINEID, @ORDREFABRICATIONID, @SOCIETEID, @PRODUITID, @MILLESIMEID, @EMPLACEMENTID, @CLIENTID, @EMBALLAGEID, @CUVEEID, @LOTID, @DEPOTID, @NOMENCLATUREID, @ETATORDREFABRICATIONID, @CONDITIONNEMENTID, @DT, @ESTTERMINE, @NRORDRE, @QTAFABRIQUER, @QTFABRIQUEE, @OBSERVATIONS, @MvtStockInstructionId) END "))
                {
                    // DomaineId comes from GCService.RenvoyerDomaine rather than from the order,
                    // so every statement in this class is scoped to the current domain. The
                    // parameter name is taken from the shared ParametresSQLCommun definition
                    // instead of a literal.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabrication.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("SOCIETEID", ordreFabrication.SocieteId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("PRODUITID", ordreFabrication.ProduitId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("MILLESIMEID", ordreFabrication.MillesimeId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("EMPLACEMENTID", ordreFabrication.EmplacementId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("CLIENTID", ordreFabrication.ClientId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("EMBALLAGEID", ordreFabrication.EmballageId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("CUVEEID", ordreFabrication.CuveeId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("LOTID", ordreFabrication.LotId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("DEPOTID", ordreFabrication.DepotId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("NOMENCLATUREID", ordreFabrication.NomenclatureId));
                    // The state is stored through EnumHelper.GetDataValue. Loading maps it back
                    // with EnumHelper.GetValueOfEnum on the string column, so the two conversions
                    // must stay paired.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ETATORDREFABRICATIONID", EnumHelper.GetDataValue(ordreFabrication.Etat)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("CONDITIONNEMENTID", ordreFabrication.ConditionnementId));
                    // Dt is more than a display value: it drives the date filters of the list, the
                    // choice of ChargerDernierNrOrdre and the cut-off of every purge.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("DT", ordreFabrication.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ESTTERMINE", ordreFabrication.EstTermine));
                    // NrOrdre was checked by VerifierNonUtilisationNrOrdre within the same outer
                    // session just before this write.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("NRORDRE", ordreFabrication.NrOrdre));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("QTAFABRIQUER", ordreFabrication.QtAFabriquer));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("QTFABRIQUEE", ordreFabrication.QtFabriquee));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("OBSERVATIONS", ordreFabrication.Observations));
                    // MvtStockInstruction is dereferenced here, so the order must carry an
                    // instance. An order loaded with a null MvtStockInstructionId holds a Guid
                    // generated at load time (see CreerOrdreFabricationDepuisDataReader), and that
                    // Guid is what gets written back into the column.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("MvtStockInstructionId", ordreFabrication.MvtStockInstruction.Id));
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Sauvegarde les détails de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabrication">OrdreFabrication à sauvegarder</param>
        private static BusinessResult SauverOrdreFabricationDetails(OrdreFabrication ordreFabrication)
        {
            BusinessResult result = new BusinessResult();
            // The three child groups are written in a fixed order: collaborators, comments,
            // supplies. The method returns at the first failure, so for example a failed
            // collaborator save leaves both comments and supplies unwritten.
            result.Merge(SauverOrdreFabricationCollaborateur(ordreFabrication));
            if (!result.IsSuccess)
            {
                return result;
            }

            // Comments are saved only after collaborators succeeded; a null Commentaires makes
            // this step a no-op that still succeeds.
            result.Merge(SauverOrdreFabricationCommentaires(ordreFabrication));
            if (!result.IsSuccess)
            {
                return result;
            }

            // This is the last step, so its result is merged and returned without a further test.
            result.Merge(SauverOrdreFabricationFourniture(ordreFabrication));

            return result;
        }

        /// <summary>
        /// Sauvegarde des collaborateurs en base
        /// </summary>
        /// <param name="ordreFabrication">Ordre de fabrication contenant les collaborateurs</param>
        private static BusinessResult SauverOrdreFabricationCollaborateur(OrdreFabrication ordreFabrication)
        {
            BusinessResult result = new BusinessResult();
            // Collaborators are replaced, not compared: every existing row for the order is
            // deleted, then one row is inserted per entry of Collaborateurs, all inside this
            // session.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Deleting first makes the stored set mirror ordreFabrication.Collaborateurs. An
                // empty list leaves the order with no collaborator rows at all.
                using (DataAccessCommand command = session.CreateSqlCommand(
@"DELETE FROM GCGestCom.OrdreFabricationCollaborateur WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabrication.Id));
                    command.ExecuteNonQuery();
                }

                // Each Guid gets its own INSERT with a fresh command, and duplicates in the list
                // get one INSERT each. Example: a list of three ids after the delete issues three
                // INSERTs, with TiersId set to each id in turn.
                foreach (Guid collaborateurId in ordreFabrication.Collaborateurs)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
@"INSERT INTO GCGestCom.OrdreFabricationCollaborateur (DomaineId, OrdreFabricationId, TiersId) VALUES (@DOMAINEID, @ORDREFABRICATIONID, @TIERSID)"))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabrication.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("TIERSID", collaborateurId));
                        command.ExecuteNonQuery();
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
        /// Sauvegarde des commentaires en base
        /// </summary>
        /// <param name="ordreFabrication">Ordre de fabrication contenant les instructions de commentaire</param>
        private static BusinessResult SauverOrdreFabricationCommentaires(OrdreFabrication ordreFabrication)
        {
            BusinessResult result = new BusinessResult();
            // A null Commentaires skips the whole step without error. Any existing comment row is
            // then left as it is rather than cleared.
            if (ordreFabrication.Commentaires != null)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
                {
                    // This uses the same UPDATE-then-INSERT-on-@@ROWCOUNT = 0 pattern as the
                    // header, so this method writes at most one comment row per order and updates
                    // it in place on later saves.
                    using (DataAccessCommand command = session.CreateSqlCommand(
@"UPDATE GCGestCom.OrdreFabricationCommentaires SET InstructionVinVrac = @INSTRUCTIONVINVRAC, InstructionMatiereSeche = @INSTRUCTIONMATIERESECHE, InstructionCommentaire = @INSTRUCTIONCOMMENTAIRE WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID IF @@ROWCOUNT = 0 BEGIN INSERT INTO GCGestCom.OrdreFabricationCommentaires (DomaineId, OrdreFabricationId, InstructionVinVrac, InstructionMatiereSeche, InstructionCommentaire) VALUES (@DOMAINEID, @ORDREFABRICATIONID, @INSTRUCTIONVINVRAC, @INSTRUCTIONMATIERESECHE, @INSTRUCTIONCOMMENTAIRE)END "))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabrication.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("INSTRUCTIONVINVRAC", ordreFabrication.Commentaires.InstructionVinVrac));
                        // The model's InstructionFournitures is stored in column
                        // InstructionMatiereSeche.
                        // CreerOrdreFabricationCommentaireDepuisDataReader reads that column back
                        // into the same property.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("INSTRUCTIONMATIERESECHE", ordreFabrication.Commentaires.InstructionFournitures));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("INSTRUCTIONCOMMENTAIRE", ordreFabrication.Commentaires.InstructionCommentaire));
                        command.ExecuteNonQuery();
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
        /// Sauvegarde des Fournitures en base
        /// </summary>
        /// <param name="ordreFabrication">Ordre de fabrication contenant la liste des fournitures</param>
        private static BusinessResult SauverOrdreFabricationFourniture(OrdreFabrication ordreFabrication)
        {
            BusinessResult result = new BusinessResult();
            // Supplies use the same delete-then-insert replacement as collaborators. After a
            // successful save, the stored rows are exactly the entries of Fournitures.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
@"DELETE FROM GCGestCom.OrdreFabricationFourniture WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabrication.Id));
                    command.ExecuteNonQuery();
                }

                // Fournitures is iterated without a null check, so it must be a list, possibly
                // empty. Each supply keeps its own Id as the row key, so the same ids are
                // reinserted on every save.
                foreach (OrdreFabricationFourniture fourniture in ordreFabrication.Fournitures)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
@"INSERT INTO GCGestCom.OrdreFabricationFourniture (Id, DomaineId, DepotId, OrdreFabricationId, LotId, TiersId, ProduitId, Qt, EmplacementId, QuantiteDispo, UniteStockId) VALUES (@ID, @DOMAINEID, @DEPOTID, @ORDREFABRICATIONID, @LOTID, @TIERSID, @PRODUITID, @QT, @EMPLACEMENTID, @QTDISPO, @UNITESTOCKID) "))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("ID", fourniture.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("DEPOTID", fourniture.DepotId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabrication.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("LOTID", fourniture.LotId));
                        // FournisseurId is stored in column TiersId, and
                        // CreerOrdreFabricationFournitureDepuisDataReader reads TiersId back into
                        // FournisseurId.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("TIERSID", fourniture.FournisseurId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("PRODUITID", fourniture.ProduitId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("QT", fourniture.Qt));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("EMPLACEMENTID", fourniture.EmplacementId));
                        // QuantiteDispo is stored as given by the model; nothing here recomputes
                        // it from stock.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("QTDISPO", fourniture.QuantiteDispo));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("UNITESTOCKID", fourniture.UniteStockId));
                        command.ExecuteNonQuery();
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
        /// Vérifie la non utilisation du numéro d'ordre
        /// </summary>
        /// <param name="id">Identifiant d'ordre de fabrication</param>
        /// <param name="nrOrdre">Numero d'ordre à vérifier</param>
        private static BusinessResult<bool> VerifierNonUtilisationNrOrdre(Guid id, string nrOrdre)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Looks for any other order in the domain that uses the same number. The Id <> @ID
                // condition lets an order keep its own number when it is saved again.
                using (DataAccessCommand command = session.CreateSqlCommand(
                      @"SELECT NrOrdre FROM GCGestCom.OrdreFabrication WHERE DomaineId = @DOMAINEID AND Id <> @ID AND NrOrdre = @NRORDRE"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("Id", id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("NRORDRE", nrOrdre));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Value is true when the query returns no row, meaning the number is free.
                        // Example: saving order A with NrOrdre "OF12" while order B already has
                        // "OF12" returns B's row, so Value becomes false. If only A carries
                        // "OF12", nothing comes back and Value is true.
                        result.Value = !reader.Read();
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
        /// Supprime un ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à supprimer</param>
        public static BusinessResult SupprimerOrdreFabricationParId(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            // Children are deleted first, then the header, all inside one outer session that
            // completes only when both steps succeeded.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // The details step starts with the two guard checks, so an order linked to a
                // bottling or a dressing stops here with an error and the header delete is never
                // reached.
                result.Merge(SupprimerOrdreFabricationDetails(ordreFabricationId));
                if (result.IsSuccess)
                {
                    // By this point the collaborator, comment and supply rows of the order are
                    // gone, so only the header row remains to delete.
                    result.Merge(SupprimerOrdreFabricationEntete(ordreFabricationId));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les entetes de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à supprimer</param>
        private static BusinessResult SupprimerOrdreFabricationEntete(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Removes the header row alone. It runs only after
                // SupprimerOrdreFabricationDetails succeeded, so the child rows of this order are
                // already gone.
                using (DataAccessCommand command = session.CreateSqlCommand(
@"DELETE FROM GCGestCom.OrdreFabrication WHERE DomaineId = @DOMAINEID AND Id = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les details de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à supprimer</param>
        private static BusinessResult SupprimerOrdreFabricationDetails(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();

            // The bottling check runs before the dressing check. Both only read, so a refused
            // deletion is reported before any row has been deleted.
            result.Merge(VerifierExistenceOrdreFabricationMiseBt(ordreFabricationId));
            if (!result.IsSuccess)
            {
                return result;
            }

            // Reached only when no bottling link exists, so an order linked to both a bottling and
            // a dressing reports only the bottling error.
            result.Merge(VerifierExistenceOrdreFabricationHabillage(ordreFabricationId));
            if (!result.IsSuccess)
            {
                return result;
            }

            // Collaborators, comments and supplies are removed in that order, and each failure
            // stops the chain before the next delete.
            result.Merge(SupprimerOrdreFabricationCollaborateur(ordreFabricationId));
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Merge(SupprimerOrdreFabricationCommentaires(ordreFabricationId));
            if (!result.IsSuccess)
            {
                return result;
            }

            // Last delete of the chain; its merged result decides whether the caller goes on to
            // delete the header.
            result.Merge(SupprimerOrdreFabricationFourniture(ordreFabricationId));

            return result;
        }

        /// <summary>
        /// Methode permettant de vérifier l'existence d'un ordre de fabrication sur un habillage
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication a vérifier</param>
        private static BusinessResult VerifierExistenceOrdreFabricationHabillage(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Only existence matters here: the selected column is never read.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT OrdreFabricationId FROM GCGestCom.OrdreFabricationHabillage WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // A single OrdreFabricationHabillage row for this order is enough to
                        // refuse deletion. The error is added to this result and passed up through
                        // the merge chain.
                        if (reader.Read())
                        {
                            result.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.OrdreFabrication.SuppressionOrdreAssocieHabillageInterdit, BusinessErrorResGestionCom.OrdreFabrication.SuppressionOrdreAssocieHabillageInterdit);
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
        /// Methode permettant de vérifier l'existence d'un ordre de fabrication sur une mise en bouteille
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication a vérifier</param>
        private static BusinessResult VerifierExistenceOrdreFabricationMiseBt(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // This mirrors the dressing check, applied to OrdreFabricationMiseBt rows.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT OrdreFabricationId FROM GCGestCom.OrdreFabricationMiseBt WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Any linked bottling row makes Read return true. The refusal error is
                        // added without reading any column.
                        if (reader.Read())
                        {
                            result.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.OrdreFabrication.SuppressionOrdreAssocieMiseBtInterdit, BusinessErrorResGestionCom.OrdreFabrication.SuppressionOrdreAssocieMiseBtInterdit);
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
        /// Supprime les details liés aux fournitures de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à supprimer</param>
        private static BusinessResult SupprimerOrdreFabricationFourniture(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // This is the same DELETE that starts SauverOrdreFabricationFourniture, here
                // without any reinsert. Deleting zero rows records no error.
                using (DataAccessCommand command = session.CreateSqlCommand(
    @"DELETE FROM GCGestCom.OrdreFabricationFourniture WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les commentaires de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à supprimer</param>
        private static BusinessResult SupprimerOrdreFabricationCommentaires(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Removes the order's comment row if there is one. An order that never had
                // comments passes through without error.
                using (DataAccessCommand command = session.CreateSqlCommand(
@"DELETE FROM GCGestCom.OrdreFabricationCommentaires WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les collaborateurs de l'ordre de fabrication en base
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à supprimer</param>
        private static BusinessResult SupprimerOrdreFabricationCollaborateur(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Removes every collaborator row of the order. This is the same statement that
                // starts SauverOrdreFabricationCollaborateur.
                using (DataAccessCommand command = session.CreateSqlCommand(
@"DELETE FROM GCGestCom.OrdreFabricationCollaborateur WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Methode permettant de reinitialiser l'état d'un ordre de fabrication 
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication à réinitialiser</param>
        public static BusinessResult ReinitialiserOrdreFabrication(Guid ordreFabricationId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Resets only progress: QtFabriquee goes back to 0 and the state back to Prevu.
                // NrOrdre, Dt, the quantity to produce, EstTermine and all child rows stay as they
                // are. An unknown id updates no row, and the code records no error for that case.
                using (DataAccessCommand command = session.CreateSqlCommand(
@"UPDATE GCGestCom.OrdreFabrication SET QtFabriquee = @QTFABRIQUEE, EtatOrdreFabricationId = @ETATORDREFABRICATIONID WHERE DomaineId = @DOMAINEID AND Id = @ORDREFABRICATIONID "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("QTFABRIQUEE", 0));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ETATORDREFABRICATIONID", EnumHelper.GetDataValue(StockCst.EtatOrdreFabrication.Prevu)));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charge la liste des ordres de fabrication en fonction de filtre de recherche sélectionné
        /// </summary>
        /// <param name="filtre">OrdreFabricationListeFiltre</param>
        public static BusinessResult<List<OrdreFabricationListe>> ChargerOrdreFabricationListe(OrdreFabricationListeFiltre filtre)
        {
            BusinessResult<List<OrdreFabricationListe>> result = new BusinessResult<List<OrdreFabricationListe>>();
            List<OrdreFabricationListe> listOrdreFabricationListe = new List<OrdreFabricationListe>();
            StringBuilder sbSelect = new StringBuilder();
            // The base query always restricts to the current domain.
            // ConstruireFiltreOrdreFabricationListe appends further AND conditions, which is why
            // each fragment ends with a space and why the text is completed before the command is
            // created.
            sbSelect.Append(
@"SELECT OrdreFab.Id, P.Code CodeProduit, OrdreFab.EtatOrdreFabricationId, OrdreFab.Dt, OrdreFab.NrOrdre, OrdreFab.QtAFabriquer, M.ContreEtiquette ");
            sbSelect.Append(
@"FROM GCGestCom.OrdreFabrication OrdreFab ");
            // The INNER JOIN on Produit lists only orders whose product row exists in the same
            // domain.
            sbSelect.Append(
@"INNER JOIN GCGestCom.Produit P ON P.DomaineId = OrdreFab.DomaineId AND P.Id = OrdreFab.ProduitId ");
            // The LEFT JOIN keeps orders without a stock movement instruction, with
            // ContreEtiquette null for them.
            sbSelect.Append(
@"LEFT JOIN GCGestCom.MvtStockInstruction M ON M.DomaineId = OrdreFab.DomaineId AND M.Id = OrdreFab.MvtStockInstructionId ");
            sbSelect.Append(
@"WHERE OrdreFab.DomaineId = @DOMAINEID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // The filter text and the filter parameters come from two helpers that test the
                // same conditions, so they must change together. Every placeholder appended here
                // needs a matching parameter added in AllimenterFiltreOrdreFabricationListe.
                ConstruireFiltreOrdreFabricationListe(filtre, sbSelect);
                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    AllimenterFiltreOrdreFabricationListe(filtre, command);
                    // The domain is bound last with SetParam. The parameters are named, so their
                    // order in the collection does not affect binding.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row becomes a display object with its Oui/Non state label
                            // resolved. The bottling or dressing label is filled in by the two
                            // passes below.
                            listOrdreFabricationListe.Add(CreerOrdreFabricationListeDepuisDataReader(reader));
                        }
                    }
                }

                // The second pass fills LibelleMiseHabillage from the first linked bottling, using
                // one query per order on a reused command. A third pass does the same for
                // dressings.
                StringBuilder sbSelectMiseBt = new StringBuilder();
                sbSelectMiseBt.Append(
@"SELECT TOP 1 MB.NrPiece FROM GCGestCom.OrdreFabricationMiseBt OFMB ");
                sbSelectMiseBt.Append(
@"INNER JOIN GCGestCom.MiseBt MB ON MB.DomaineId = OFMB.DomaineId AND MB.Id = OFMB.MiseBtId ");
                sbSelectMiseBt.Append(
@"WHERE OFMB.DomaineId = @DOMAINEID AND OFMB.OrdreFabricationId = @ORDREFABRICATIONID ");
                using (DataAccessCommand command = session.CreateSqlCommand(sbSelectMiseBt.ToString()))
                {
                    foreach (OrdreFabricationListe liste in listOrdreFabricationListe)
                    {
                        // CreerOrdreFabricationListeDepuisDataReader leaves this label unset, so
                        // on this first pass each order with an empty label is queried.
                        if (string.IsNullOrEmpty(liste.LibelleMiseHabillage))
                        {
                            // The command is reused across iterations, so its parameters are
                            // cleared and added again for each order before it is executed.
                            command.Parameters.Clear();
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", liste.Id));
                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    // The localized MiseNr resource is formatted with the integer
                                    // NrPiece. Example: an order linked to bottling piece 42 gets
                                    // that resource text with 42 filled in. An order with no
                                    // bottling row keeps an empty label for the next pass.
                                    liste.LibelleMiseHabillage = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieOrdreFabricationForm.MiseNr", ServiceContext.Current.Language, reader.GetValue<int>("NrPiece"));
                                }
                            }
                        }
                    }
                }

                StringBuilder sbSelectHabillage = new StringBuilder();
                sbSelectHabillage.Append(
@"SELECT TOP 1 H.NrPiece FROM GCGestCom.OrdreFabricationHabillage OFH ");
                sbSelectHabillage.Append(
@"INNER JOIN GCGestCom.Habillage H ON H.DomaineId = OFH.DomaineId AND H.Id = OFH.HabillageId ");
                sbSelectHabillage.Append(
@"WHERE OFH.DomaineId = @DOMAINEID AND OFH.OrdreFabricationId = @ORDREFABRICATIONID ");
                using (DataAccessCommand command = session.CreateSqlCommand(sbSelectHabillage.ToString()))
                {
                    foreach (OrdreFabricationListe liste in listOrdreFabricationListe)
                    {
                        // Only orders still without a label reach the dressing query, so a
                        // bottling label takes precedence: an order linked to both a bottling and
                        // a dressing shows the bottling number.
                        if (string.IsNullOrEmpty(liste.LibelleMiseHabillage))
                        {
                            command.Parameters.Clear();
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", liste.Id));
                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    // This is formatted like the bottling label but with the
                                    // HabillageNr resource and the dressing's NrPiece.
                                    liste.LibelleMiseHabillage = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieOrdreFabricationForm.HabillageNr", ServiceContext.Current.Language, reader.GetValue<int>("NrPiece"));
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Value is assigned after the session is closed, so it holds the list even when a
            // later step failed. The rows collected before the failure remain in it.
            result.Value = listOrdreFabricationListe;
            return result;
        }

        /// <summary>
        /// Méthode qui alimente les paramètres de la commande en fonction des filtres de recherches
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <param name="command">command</param>
        private static void AllimenterFiltreOrdreFabricationListe(OrdreFabricationListeFiltre filtre, DataAccessCommand command)
        {
            // Each test here must match the one in ConstruireFiltreOrdreFabricationListe. A
            // parameter added without its condition, or a condition without its parameter, makes
            // the statement fail or filter wrongly.
            if (filtre.DateDebut.HasValue)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("DATEDEBUT", filtre.DateDebut.Value));
            }

            if (filtre.DateFin.HasValue)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("DATEFIN", filtre.DateFin.Value));
            }

            if (!string.IsNullOrEmpty(filtre.ContreEtiquette))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("CONTREETIQUETTE", filtre.ContreEtiquette));
            }

            // The IsNullOrEmpty extension gates the filter. Value is read only when it reports
            // that the id is set.
            if (!filtre.OrdreFabricationId.IsNullOrEmpty())
            {
                // The parameter name Id must match the @Id placeholder appended for the same
                // condition.
                command.Parameters.Add(SqlParameterHelper.GetParameter("Id", filtre.OrdreFabricationId.Value));
            }

            if (!filtre.ProduitId.IsNullOrEmpty())
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("ProduitId", filtre.ProduitId.Value));
            }

            // This is the state filter. When only one of EstPrevu and EstRealise is set, that
            // state is selected. When both or neither are set, no state parameter and no state
            // condition are added, so orders in every state are listed.
            if (filtre.EstPrevu && !filtre.EstRealise)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("Etat", EnumHelper.GetDataValue(StockCst.EtatOrdreFabrication.Prevu)));
            }

            if (filtre.EstRealise && !filtre.EstPrevu)
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("Etat", EnumHelper.GetDataValue(StockCst.EtatOrdreFabrication.Realise)));
            }
            // EstTermine is bound unconditionally, matching the condition that ends every WHERE
            // clause built by ConstruireFiltreOrdreFabricationListe.
            command.Parameters.Add(SqlParameterHelper.GetParameter("ESTTERMINE", filtre.EstTermine));
        }

        /// <summary>
        /// Méthode qui alimente la clause where de la requête de sélection SQL en fonction des filtres de recherche
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <param name="sbSelect">sbSelect</param>
        private static void ConstruireFiltreOrdreFabricationListe(OrdreFabricationListeFiltre filtre, StringBuilder sbSelect)
        {
            // Conditions are appended in the same order and under the same tests as the
            // parameters. Example: DateDebut set, DateFin null, ContreEtiquette "X", EstPrevu true
            // and EstRealise false give " AND OrdreFab.Dt >= @DATEDEBUT AND M.ContreEtiquette LIKE
            // '%' + @CONTREETIQUETTE + '%' AND OrdreFab.EtatOrdreFabricationId = @Etat AND
            // EstTermine=@ESTTERMINE".
            if (filtre.DateDebut.HasValue)
            {
                // Both date bounds are inclusive, so an order dated exactly on DateDebut or on
                // DateFin is listed.
                sbSelect.Append(" AND OrdreFab.Dt >= @DATEDEBUT");
            }

            if (filtre.DateFin.HasValue)
            {
                sbSelect.Append(" AND OrdreFab.Dt <= @DATEFIN");
            }

            if (!string.IsNullOrEmpty(filtre.ContreEtiquette))
            {
                // This is a contains match on the counter-label, with the value passed as a
                // parameter. Orders without an instruction have a null ContreEtiquette through the
                // LEFT JOIN, and the LIKE never matches null, so this filter drops them.
                sbSelect.Append(" AND M.ContreEtiquette LIKE '%' + @CONTREETIQUETTE + '%' ");
            }

            if (!filtre.OrdreFabricationId.IsNullOrEmpty())
            {
                sbSelect.Append(" AND OrdreFab.Id = @Id ");
            }

            if (!filtre.ProduitId.IsNullOrEmpty())
            {
                sbSelect.Append(" AND OrdreFab.ProduitId = @ProduitId ");
            }

            // Both state branches use the same @Etat placeholder. They require opposite flags, so
            // at most one runs and the placeholder appears at most once.
            if (filtre.EstPrevu && !filtre.EstRealise)
            {
                sbSelect.Append(" AND OrdreFab.EtatOrdreFabricationId = @Etat ");
            }

            if (filtre.EstRealise && !filtre.EstPrevu)
            {
                sbSelect.Append(" AND OrdreFab.EtatOrdreFabricationId = @Etat ");
            }

            // Always appended, so the list shows either finished or unfinished orders, never both
            // in one call.
            sbSelect.Append(" AND EstTermine=@ESTTERMINE");
        }

        /// <summary>
        /// Charge un ordre de fabrication par son identifiant
        /// </summary>
        /// <param name="id">Identifiant de l'ordre de fabrication à charger</param>
        public static BusinessResult<OrdreFabrication> ChargerOrdreFabricationParId(Guid id)
        {
            BusinessResult<OrdreFabrication> result = new BusinessResult<OrdreFabrication>();
            OrdreFabrication ordreFabrication = null;
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                StringBuilder sbSelect = new StringBuilder();
                // Header and comment columns come from one query. The LEFT JOIN keeps the order
                // when it has no comment row, and the three instruction columns are then null.
                sbSelect.Append("SELECT OrdreFab.Id, OrdreFab.SocieteId, OrdreFab.ProduitId, OrdreFab.MillesimeId, OrdreFab.EmplacementId, OrdreFab.ClientId, OrdreFab.EmballageId, ");
                sbSelect.Append("OrdreFab.CuveeId, OrdreFab.LotId, OrdreFab.DepotId, OrdreFab.NomenclatureId, OrdreFab.EtatOrdreFabricationId, OrdreFab.ConditionnementId, OrdreFab.Dt, ");
                sbSelect.Append("OrdreFab.EstTermine, OrdreFab.NrOrdre, OrdreFab.QtAFabriquer, OrdreFab.QtFabriquee, ");
                sbSelect.Append("OrdreFab.Observations, OrdreFab.MvtStockInstructionId, OFC.InstructionVinVrac, OFC.InstructionMatiereSeche, OFC.InstructionCommentaire ");
                sbSelect.Append("FROM GCGestCom.OrdreFabrication OrdreFab ");
                sbSelect.Append("LEFT JOIN GCGestCom.OrdreFabricationCommentaires OFC ON OFC.DomaineId = OrdreFab.DomaineId AND OFC.OrdreFabricationId = OrdreFab.Id ");
                sbSelect.Append("WHERE(OrdreFab.DomaineId = @DOMAINEID AND OrdreFab.Id = @ID)");

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@Id", id);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. When no row matches, ordreFabrication stays
                        // null and all child loads are skipped.
                        if (dataReader.Read())
                        {
                            ordreFabrication = CreerOrdreFabricationDepuisDataReader(dataReader);
                        }
                    }
                }

                if (ordreFabrication != null)
                {
                    // Each child list is loaded in its own nested session and appended to the
                    // collections the OrdreFabrication is constructed with, so those collections
                    // must exist on a new instance.
                    BusinessResult<List<OrdreFabricationFourniture>> resultFouniture = ChargerOrdreFabricationFourniture(ordreFabrication.Id);
                    result.Merge(resultFouniture);
                    // result.IsSuccess covers every step merged so far. After one child load
                    // fails, the later loads still run and are merged, but their lists are no
                    // longer appended. Example: if the supply load fails, collaborators, dressings
                    // and bottlings are still queried but none of them are added to the order.
                    if (result.IsSuccess && !resultFouniture.Value.IsNullOrEmpty())
                    {
                        ordreFabrication.Fournitures.AddRange(resultFouniture.Value);
                    }

                    BusinessResult<List<Guid>> resultCollaborateurs = ChargerOrdreFabricationCollaborateur(ordreFabrication.Id);
                    result.Merge(resultCollaborateurs);
                    if (result.IsSuccess && !resultCollaborateurs.Value.IsNullOrEmpty())
                    {
                        ordreFabrication.Collaborateurs.AddRange(resultCollaborateurs.Value);
                    }

                    // Dressing and bottling links are only read here: SauverOrdreFabrication never
                    // writes OrdreFabricationHabillage or OrdreFabricationMiseBt rows.
                    BusinessResult<List<Guid>> resultHabillages = ChargerOrdreFabricationHabillage(ordreFabrication.Id);
                    result.Merge(resultHabillages);
                    if (result.IsSuccess && !resultHabillages.Value.IsNullOrEmpty())
                    {
                        ordreFabrication.Habillages.AddRange(resultHabillages.Value);
                    }

                    BusinessResult<List<Guid>> resultMisesBt = ChargerOrdreFabricationMiseBt(ordreFabrication.Id);
                    result.Merge(resultMisesBt);
                    if (result.IsSuccess && !resultMisesBt.Value.IsNullOrEmpty())
                    {
                        ordreFabrication.MisesBt.AddRange(resultMisesBt.Value);
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Null when the order was not found. In that case the caller gets a successful result
            // with a null Value, not an error.
            result.Value = ordreFabrication;
            return result;
        }

        /// <summary>
        /// Charge les fournitures de l'ordre de fabrication par son identifiant
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication</param>
        private static BusinessResult<List<OrdreFabricationFourniture>> ChargerOrdreFabricationFourniture(Guid ordreFabricationId)
        {
            BusinessResult<List<OrdreFabricationFourniture>> result = new BusinessResult<List<OrdreFabricationFourniture>>();
            // Value starts as an empty list before the session opens, so callers always receive a
            // list, even when no row matches or an error is recorded before reading.
            result.Value = new List<OrdreFabricationFourniture>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                StringBuilder sbSelect = new StringBuilder();
                sbSelect.Append("SELECT DepotId, EmplacementId, TiersId, Id, LotId, ProduitId, Qt, QuantiteDispo, UniteStockId ");
                sbSelect.Append("FROM GCGestCom.OrdreFabricationFourniture ");
                sbSelect.Append("WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID");

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    using (DataAccessReaderResult dataRader = command.ExecuteReader())
                    {
                        while (dataRader.Read())
                        {
                            // One supply object per row, mapped by
                            // CreerOrdreFabricationFournitureDepuisDataReader. The rows come back
                            // in no order fixed by the query.
                            result.Value.Add(CreerOrdreFabricationFournitureDepuisDataReader(dataRader));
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
        /// Charge les collaborateurs de l'ordre de fabrication par son identifiant
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication</param>
        private static BusinessResult<List<Guid>> ChargerOrdreFabricationCollaborateur(Guid ordreFabricationId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // The list is empty, not null, when the order has no collaborator; the caller tests it
            // with IsNullOrEmpty before appending.
            result.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                StringBuilder sbSelect = new StringBuilder();
                sbSelect.Append("SELECT TiersId ");
                sbSelect.Append("FROM GCGestCom.OrdreFabricationCollaborateur ");
                sbSelect.Append("WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID");

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    using (DataAccessReaderResult dataRader = command.ExecuteReader())
                    {
                        while (dataRader.Read())
                        {
                            // Only the TiersId column is kept: the collaborators are returned as
                            // bare Guids, the same form SauverOrdreFabricationCollaborateur
                            // writes.
                            result.Value.Add(dataRader.GetGuidValue("TiersId"));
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
        /// Charge les mises en bouteille liées à l'ordre de fabrication par son identifiant
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication</param>
        private static BusinessResult<List<Guid>> ChargerOrdreFabricationMiseBt(Guid ordreFabricationId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // This follows the same pattern as the collaborator load, with the MiseBtId of each
            // bottling link collected into an initially empty list.
            result.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                StringBuilder sbSelect = new StringBuilder();
                sbSelect.Append("SELECT MiseBtId ");
                sbSelect.Append("FROM GCGestCom.OrdreFabricationMiseBt ");
                sbSelect.Append("WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID");

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    using (DataAccessReaderResult dataRader = command.ExecuteReader())
                    {
                        while (dataRader.Read())
                        {
                            result.Value.Add(dataRader.GetGuidValue("MiseBtId"));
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
        /// Charge les habillages liées à l'ordre de fabrication par son identifiant
        /// </summary>
        /// <param name="ordreFabricationId">Identifiant de l'ordre de fabrication</param>
        private static BusinessResult<List<Guid>> ChargerOrdreFabricationHabillage(Guid ordreFabricationId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // This follows the same pattern, collecting the HabillageId of each dressing link.
            result.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                StringBuilder sbSelect = new StringBuilder();
                sbSelect.Append("SELECT HabillageId ");
                sbSelect.Append("FROM GCGestCom.OrdreFabricationHabillage ");
                sbSelect.Append("WHERE DomaineId = @DOMAINEID AND OrdreFabricationId = @ORDREFABRICATIONID");

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ORDREFABRICATIONID", ordreFabricationId));
                    using (DataAccessReaderResult dataRader = command.ExecuteReader())
                    {
                        while (dataRader.Read())
                        {
                            result.Value.Add(dataRader.GetGuidValue("HabillageId"));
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
        /// A partir d'un DataReader, créer un objet Ordre de fabrication
        /// </summary>
        /// <param name="dataReader">DataReader contenant toutes les informations de l'ordre de fabrication</param>
        private static OrdreFabrication CreerOrdreFabricationDepuisDataReader(IDataReader dataReader)
        {
            // Required links are read with GetGuidValue and optional ones with
            // GetNullableValue<Guid>. Which is which must match the nullability of the model
            // properties and of the columns.
            OrdreFabrication ordreFabrication = new OrdreFabrication()
                {
                    Id = dataReader.GetGuidValue("Id"),
                    SocieteId = dataReader.GetGuidValue("SocieteId"),
                    ProduitId = dataReader.GetGuidValue("ProduitId"),
                    MillesimeId = dataReader.GetGuidValue("MillesimeId"),
                    EmplacementId = dataReader.GetNullableValue<Guid>("EmplacementId"),
                    ClientId = dataReader.GetNullableValue<Guid>("ClientId"),
                    EmballageId = dataReader.GetNullableValue<Guid>("EmballageId"),
                    CuveeId = dataReader.GetNullableValue<Guid>("CuveeId"),
                    LotId = dataReader.GetNullableValue<Guid>("LotId"),
                    DepotId = dataReader.GetGuidValue("DepotId"),
                    NomenclatureId = dataReader.GetNullableValue<Guid>("NomenclatureId"),
                    Etat = EnumHelper.GetValueOfEnum<StockCst.EtatOrdreFabrication>(dataReader.GetStringValue("EtatOrdreFabricationId")),
                    ConditionnementId = dataReader.GetGuidValue("ConditionnementId"),
                    Dt = dataReader.GetValue<DateTime>("Dt"),
                    EstTermine = dataReader.GetValue<bool>("EstTermine"),
                    NrOrdre = dataReader.GetStringValue("NrOrdre"),
                    QtAFabriquer = dataReader.GetValue<Int32>("QtAFabriquer"),
                    QtFabriquee = dataReader.GetValue<Int32>("QtFabriquee"),
                    Observations = dataReader.GetStringValue("Observations"),
                    MvtStockInstruction = new MvtStockInstruction()
                };

            // A null MvtStockInstructionId is replaced by a new Guid, so every loaded order
            // carries an instruction object with an Id. Saving that order back writes the
            // generated Id into MvtStockInstructionId. The nullable value is read twice, once for
            // the test and once for the value.
            ordreFabrication.MvtStockInstruction.Id = dataReader.GetNullableValue<Guid>("MvtStockInstructionId").HasValue ? dataReader.GetNullableValue<Guid>("MvtStockInstructionId").Value : Guid.NewGuid();
            // The comment columns come from the LEFT JOIN in ChargerOrdreFabricationParId, so a
            // Commentaires object is built even for an order with no comment row. A later save of
            // that order then writes a comment row for it.
            ordreFabrication.Commentaires = CreerOrdreFabricationCommentaireDepuisDataReader(dataReader);
            return ordreFabrication;
        }

        /// <summary>
        /// A partir d'un DataReader, créer un objet OrdreFabricationCommentaire
        /// </summary>
        /// <param name="dataReader">DataReader contenant toutes les informations de l'ordre de fabrication</param>
        private static OrdreFabricationCommentaire CreerOrdreFabricationCommentaireDepuisDataReader(IDataReader dataReader)
        {
            // Reads the comment columns by name, so it works only on readers whose query selects
            // InstructionCommentaire, InstructionMatiereSeche and InstructionVinVrac. Column
            // InstructionMatiereSeche feeds InstructionFournitures.
            return new OrdreFabricationCommentaire()
            {
                InstructionCommentaire = dataReader.GetStringValue("InstructionCommentaire"),
                InstructionFournitures = dataReader.GetStringValue("InstructionMatiereSeche"),
                InstructionVinVrac = dataReader.GetStringValue("InstructionVinVrac")
            };
        }

        /// <summary>
        /// A partir d'un DataReader, créer un objet OrdreFabricationFourniture
        /// </summary>
        /// <param name="dataRader">DataReader contenant toutes les informations de l'ordre de fabrication</param>
        private static OrdreFabricationFourniture CreerOrdreFabricationFournitureDepuisDataReader(IDataReader dataRader)
        {
            // FournisseurId is read from column TiersId, and both quantities are read as double.
            // Together with the save method, this is the only place where the column and property
            // names differ.
            return new OrdreFabricationFourniture()
                {
                    DepotId = dataRader.GetGuidValue("DepotId"),
                    EmplacementId = dataRader.GetNullableValue<Guid>("EmplacementId"),
                    FournisseurId = dataRader.GetNullableValue<Guid>("TiersId"),
                    Id = dataRader.GetGuidValue("Id"),
                    LotId = dataRader.GetNullableValue<Guid>("LotId"),
                    ProduitId = dataRader.GetGuidValue("ProduitId"),
                    Qt = dataRader.GetValue<double>("Qt"),
                    QuantiteDispo = dataRader.GetValue<double>("QuantiteDispo"),
                    UniteStockId = dataRader.GetStringValue("UniteStockId"),
                };
        }

        /// <summary>
        /// A partir d'un DataReader, créer un objet OrdreFabricationListe
        /// </summary>
        /// <param name="dataReader">DataRader</param>
        private static OrdreFabricationListe CreerOrdreFabricationListeDepuisDataReader(IDataReader dataReader)
        {
            // Builds one display row from the list query. The bottling or dressing label is not
            // set here; ChargerOrdreFabricationListe fills it afterwards.
            OrdreFabricationListe result = new OrdreFabricationListe();
            result.Id = dataReader.GetGuidValue("Id");
            result.CodeProduit = dataReader.GetStringValue("CodeProduit");
            StockCst.EtatOrdreFabrication etatOrdreFabrication = EnumHelper.GetValueOfEnum<StockCst.EtatOrdreFabrication>(dataReader.GetStringValue("EtatOrdreFabricationId"));
            // Only the Realise state yields the localized Oui text. Every other state, Prevu
            // included, yields Non, in the current service language.
            if (etatOrdreFabrication == StockCst.EtatOrdreFabrication.Realise)
            {
                result.Realise = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieOrdreFabricationForm.Oui", ServiceContext.Current.Language);
            }
            else
            {
                result.Realise = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieOrdreFabricationForm.Non", ServiceContext.Current.Language);
            }
            result.Dt = dataReader.GetValue<DateTime>("Dt");
            result.NrOrdre = dataReader.GetStringValue("NrOrdre");
            // The list shows the planned quantity QtAFabriquer, not the produced quantity
            // QtFabriquee.
            result.Quantite = dataReader.GetValue<Int32>("QtAFabriquer");
            // Null for orders without an instruction, because of the LEFT JOIN in the list query.
            result.CommentaireContreEtiquette = dataReader.GetStringValue("ContreEtiquette");
            return result;
        }

        /// <summary>
        /// Permet de charger le dernier num ero d'ordre (la date d'ordre de fabrication la plus récente)
        /// </summary>
        internal static BusinessResult<String> ChargerDernierNrOrdre()
        {
            BusinessResult<String> result = new BusinessResult<String>();
            // An empty string is returned when the domain has no order yet; the value stays empty
            // unless a row is read.
            result.Value = String.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                StringBuilder sbSelect = new StringBuilder();
                sbSelect.Append("SELECT TOP 1 NrOrdre ");
                sbSelect.Append("FROM GCGestCom.OrdreFabrication ");
                // Picks the order with the most recent Dt in the domain and returns its number as
                // stored, with no parsing or increment here.
                sbSelect.Append("WHERE DomaineId = @DOMAINEID ORDER BY Dt DESC");

                using (DataAccessCommand command = session.CreateSqlCommand(sbSelect.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            result.Value = dataReader.GetStringValue("NrOrdre");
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
        /// Méthode permettant de purger l'historique des mises en bouteille liées aux ordres de fabrication
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult PurgerHistoriqueOrdreFabricationMiseBt(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Deletes bottling link rows whose parent order belongs to the company and is
                // dated on or before dtSuppression, the bound being inclusive. The join needs the
                // header rows, so this must run before PurgerHistoriqueOrdreFabrication removes
                // them.
                string commandText = "DELETE fm FROM GCGestCom.OrdreFabricationMiseBt fm INNER JOIN GCGestCom.OrdreFabrication f ON f.DomaineId = fm.DomaineId AND f.Id = fm.OrdreFabricationId WHERE fm.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de purger l'historique des habillages liés aux ordres de fabrication
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult PurgerHistoriqueOrdreFabricationHabillage(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Same predicate and the same need for the headers, applied to the dressing links.
                string commandText = "DELETE fh FROM GCGestCom.OrdreFabricationHabillage fh INNER JOIN GCGestCom.OrdreFabrication f ON f.DomaineId = fh.DomaineId AND f.Id = fh.OrdreFabricationId WHERE fh.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de purger l'historique des collaborateurs des ordres de fabrication
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult PurgerHistoriqueOrdreFabricationCollaborateur(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Same predicate, applied to collaborator rows. After the headers are purged, this
                // statement would match nothing for those orders.
                string commandText = "DELETE fc FROM GCGestCom.OrdreFabricationCollaborateur fc INNER JOIN GCGestCom.OrdreFabrication f ON f.DomaineId = fc.DomaineId AND f.Id = fc.OrdreFabricationId WHERE fc.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de purger l'historique des fournitures des ordres de fabrication
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult PurgerHistoriqueOrdreFabricationFourniture(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Same predicate, applied to supply rows. It must run before the header purge for
                // the join to find the orders.
                string commandText = "DELETE ff FROM GCGestCom.OrdreFabricationFourniture ff INNER JOIN GCGestCom.OrdreFabrication f ON f.DomaineId = ff.DomaineId AND f.Id = ff.OrdreFabricationId WHERE ff.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de purger l'historique des commentaires des ordres de fabrication
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult PurgerHistoriqueOrdreFabricationCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Same predicate, applied to comment rows, with different aliases but the same
                // join on DomaineId and order Id.
                string commandText = "DELETE pc FROM GCGestCom.OrdreFabricationCommentaires pc INNER JOIN GCGestCom.OrdreFabrication p ON p.DomaineId = pc.DomaineId AND p.Id = pc.OrdreFabricationId WHERE pc.DomaineId = @DOMAINEID AND p.SocieteId = @SOCIETEID AND p.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de purger l'historique des ordres de fabrication
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult<int> PurgerHistoriqueOrdreFabrication(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                // Removes the headers themselves with the predicate the child purges join on. Once
                // these rows are gone, those child statements find nothing for the same orders.
                string commandText = "DELETE FROM GCGestCom.OrdreFabrication WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // Value is the affected-row count taken from CommandResult, for example 12
                    // when twelve orders on or before the date were deleted.
                    result.Value = command.ExecuteNonQuery().CommandResult;
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de compter le nombre d'ordres de fabrication à purger
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            // Same predicate as PurgerHistoriqueOrdreFabrication, so at the moment of the call the
            // count equals the number of headers that purge would remove.
            const string commandText = "SELECT COUNT(1) FROM GCGestCom.OrdreFabrication WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(OrdreFabricationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // A null scalar becomes 0. COUNT(1) itself returns 0 when no order matches.
                    result.Value = command.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui met à jour un command en fonction de critère de recherche de purge
        /// </summary>
        /// <param name="dtSuppression">date minimum des données à supprimer</param>
        /// <param name="societeId">Identifiant de la société</param>
        /// <param name="commande">Command à mettre à jour</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // Sets the three parameters shared by every purge and count statement, so those
            // statements must use exactly @DOMAINEID, @DTSUP and @SOCIETEID.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

        #endregion
    }
}
