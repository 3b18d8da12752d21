/*
 * Reads and writes rows of the GCGestCom.DestructionCapsule table: loading one row by id, insert,
 * update, delete, an existence check, looking up the two movement ids, and counting or purging
 * rows by date. Apart from ExisterCapsuleDestruction, which hands its query to AdministrationBDD,
 * each method opens its own GCDataAccessSession tied to a business result and runs one
 * parameterized command. It then calls Complete only if that result still reports success. Every
 * SQL text here carries the domain from GCService.RenvoyerDomaine. Insert and update share
 * RemplirCapsuleDestructionDetail to bind parameters, and loading goes through
 * RenseignerCapsuleDestructionSuivantDataReader. CompterNombreEnregistrement uses the same filter
 * as PurgerHistoriqueDestructionCapsule, so it can report in advance how many rows a purge would
 * remove.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.Contracts;
using Lanlavik.GC.GestionCom.Stock.Contracts.DTO;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Partie gérant les opérations sur la table GCGestCom.DestructionCapsule
    /// </summary>
    public static class CapsuleDestructionDAL
    {
        #region Méthodes publiques

        /// <summary>
        /// Charger la fiche détail suivant id.
        /// </summary>
        /// <param name="capsuleDestructionId">Identifiant de la capsule</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        public static CapsuleDestruction ChargerSuivantId(System.Guid capsuleDestructionId, Data.BusinessResult gestionErreurs)
        {
            // Stays null when no row matches the id in the current domain, so callers must handle
            // a null return.
            CapsuleDestruction capsuleDestruction = null;
            using (var dataAccess = new GCDataAccessSession(gestionErreurs, typeof(CapsuleDestructionDAL)))
            {
                // The reader helper and MvtStockDAL.LireDataReader read columns from this result
                // set by name, so removing or renaming a column here affects them.
                string sql = "SELECT Id, MvtStockId, MvtComptaMatId, ProduitId, EmplacementId, DomaineId, MvtStockNatureId, SocieteId, DepotId, Dt, NrPiece, DtSysteme, Commentaire, LotId, Quantite"
                    + " FROM GCGestCom.DestructionCapsule "
                    + " WHERE DomaineId = @DOMAINEID AND Id = @CAPSDESTRUID "; ;
                using (var command = dataAccess.CreateSqlCommand(sql))
                {
                    // The domain filter means an id that exists only under another domain gives no
                    // row and a null result.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.CapsuleDestruction.CapsuleDestructionId.ParameterName, capsuleDestructionId);
                    using (var dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (dataReader.Read())
                        {
                            capsuleDestruction = RenseignerCapsuleDestructionSuivantDataReader(dataReader);
                        }
                    }
                }
                // If an error was recorded in gestionErreurs, the session is disposed without
                // Complete being called.
                if (gestionErreurs.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return capsuleDestruction;
        }

        /// <summary>
        /// Modifier une capsule de destruction
        /// </summary>
        /// <param name="capsuleDestruction">capsule de destruction</param>
        /// <param name="gestionErreurs">Gestion des erreurs liés à la validation.</param>
        public static void Modifier(CapsuleDestruction capsuleDestruction, BusinessResult gestionErreurs)
        {
            using (var dataAccess = new GCDataAccessSession(gestionErreurs, typeof(CapsuleDestructionDAL)))
            {
                // DomaineId, NrPiece and MvtStockNatureId are not in the SET list, so they keep
                // their stored values even though the shared helper binds them. DtSysteme is reset
                // to the server's current time on every update.
                string sql = "UPDATE GCGestCom.DestructionCapsule "
                    + "SET ProduitId = @PRODUITID, EmplacementId = @EMPLACEMENTID, SocieteId = @SOCIETEID, DepotId = @DEPOTID, "
                    + "    LotId = @LOTID, "
                    + "    Dt = @DATE, DtSysteme = CURRENT_TIMESTAMP, Commentaire = @COMMENTAIRE, Quantite = @QUANTITE, MvtComptaMatId= @MVTCOMPTAMATID, MvtStockId=@MVTSTOCKID "
                    + "WHERE DomaineId = @DOMAINEID AND Id = @CAPSDESTRUID "; ;
                using (var command = dataAccess.CreateSqlCommand(sql))
                {
                    // The Id parameter is bound from the object. A Guid.Empty id becomes NULL, and
                    // "Id = NULL" matches no row, so nothing is updated.
                    RemplirCapsuleDestructionDetail(capsuleDestruction, command);
                    // The affected-row count is not checked, so updating an id that does not exist
                    // ends without an error being raised here.
                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }
        }

        /// <summary>
        /// Sauve une capsule de destruction en BDD
        /// </summary>
        /// <param name="capsuleDestructionASauver">capsule de Destruction à sauver</param>
        /// <param name="idNouvCapsuleDestruction">Id de la capsule insérée</param>
        /// <param name="gestionErreur">Gestion des erreurs</param>
        public static void SauverCapsuleDestruction(CapsuleDestruction capsuleDestructionASauver, out Guid idNouvCapsuleDestruction, BusinessResult gestionErreur)
        {
            // Rejects a null object before any session or command is created.
            Lanlavik.Requires.NotNull(capsuleDestructionASauver, "capsuleDestructionASauver");
            // The out parameter is assigned first so it has a value on every path, including when
            // the insert is never reached.
            idNouvCapsuleDestruction = Guid.Empty;

            using (var dataAccess = new GCDataAccessSession(gestionErreur, typeof(CapsuleDestructionDAL)))
            {
                string sql = "INSERT INTO GCGestCom.DestructionCapsule"
                    + "(Id,MvtStockId,MvtComptaMatId,ProduitId,EmplacementId,DomaineId,MvtStockNatureId,SocieteId,DepotId,Dt,NrPiece,DtSysteme,Commentaire,LotId,Quantite) "
                    + "VALUES"
                    + "(@CAPSDESTRUID,@MVTSTOCKID,@MVTCOMPTAMATID,@PRODUITID,@EMPLACEMENTID,@DOMAINEID,@MVTSTOCKNATUREID,@SOCIETEID,@DEPOTID,@DATE,@NRPIECE,CURRENT_TIMESTAMP,@COMMENTAIRE,@LOTID,@QUANTITE)"; ;
                using (var command = dataAccess.CreateSqlCommand(sql))
                {
                    // The generated id is written back onto the caller's object. Saving the same
                    // object again therefore reuses that id instead of creating a new one.
                    if (capsuleDestructionASauver.Id == Guid.Empty)
                    {
                        capsuleDestructionASauver.Id = Guid.NewGuid();
                    }

                    // This must run after the id is generated; otherwise the helper would bind a
                    // NULL Id for a new object.
                    RemplirCapsuleDestructionDetail(capsuleDestructionASauver, command);
                    command.ExecuteNonQuery();
                    // This is the same id the caller's object now carries, whether it was supplied
                    // or generated just above.
                    idNouvCapsuleDestruction = capsuleDestructionASauver.Id;
                }

                if (gestionErreur.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer une fiche détail capsuleDestruction suivant id.
        /// </summary>
        /// <param name="capsuleDestructionId">Identifiant de la capsule</param>
        /// <param name="gestionErreur">gestion des erreurs</param>
        public static void SupprimerSuivantId(System.Guid capsuleDestructionId, BusinessResult gestionErreur)
        {
            using (var dataAccess = new GCDataAccessSession(gestionErreur, typeof(CapsuleDestructionDAL)))
            {
                // Deleting an id that is absent or belongs to another domain affects no row and
                // raises no error here.
                string sql = "DELETE FROM GCGestCom.DestructionCapsule "
                    + " WHERE DomaineId = @DOMAINEID AND Id = @CAPSDESTRUID "; ;
                using (var command = dataAccess.CreateSqlCommand(sql))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.CapsuleDestruction.CapsuleDestructionId.ParameterName, capsuleDestructionId);
                    command.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }
        }

        /// <summary>
        /// Vérifie l'existance d'une destruction capsule suivant un Id à vérifier
        /// </summary>
        /// <param name="IdAVerifier">Id à vérifier</param>
        /// <param name="gestionErreur">gestion d'erreur</param>
        /// <returns>Boolean si existance.</returns> 
        public static bool ExisterCapsuleDestruction(Guid IdAVerifier, BusinessResult gestionErreur)
        {
            // The query uses the @DOMAINEID and @CAPSDESTRUID placeholders, and the
            // CapsuleDestructionId parameter descriptor passed alongside must match the second
            // placeholder's name.
            return AdministrationBDD.ExisterElementDansTable(IdAVerifier, ParametresSQLStock.CapsuleDestruction.CapsuleDestructionId, "SELECT Id FROM GCGestCom.DestructionCapsule WHERE DomaineId = @DOMAINEID AND Id = @CAPSDESTRUID", gestionErreur);
        }

        /// <summary>
        /// Renseigne les CapsuleDestruction avec le datareader pour l'affichage en suivantId
        /// </summary>
        /// <param name="dataReader">datareader à lire</param>
        /// <returns>CapsuleDestruction</returns>
        private static CapsuleDestruction RenseignerCapsuleDestructionSuivantDataReader(DataAccessReaderResult dataReader)
        {
            // Builds a new object from the row the reader is currently on; the caller must already
            // have called Read successfully.
            CapsuleDestruction capsuleDestruction = new CapsuleDestruction();
            // Each LitDataReader call names a column and supplies the fallback value used for that
            // field, here Guid.Empty.
            capsuleDestruction.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty);
            // The ProduitId column maps to CapsuleId, mirroring how
            // RemplirCapsuleDestructionDetail binds CapsuleId to the product parameter.
            capsuleDestruction.CapsuleId = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);

            // The same reader, still on the current row, is passed on, so the movement fields it
            // needs must be among the columns the SELECT returns.
            MvtStockDAL.LireDataReader(capsuleDestruction, dataReader);

            capsuleDestruction.SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty);
            capsuleDestruction.DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty);
            capsuleDestruction.EmplacementId = LectureEtConversionDonnees.LitDataReader(dataReader, "EmplacementId", Guid.Empty);
            // The fallback is the time of reading, not a stored value.
            capsuleDestruction.DtSysteme = LectureEtConversionDonnees.LitDataReader(dataReader, "DtSysteme", DateTime.Now);
            // Quantite is read as a double and converted to int. Convert.ToInt32 rounds half to
            // even, so 2.5 gives 2 and 3.5 gives 4, and a value outside the int range throws
            // OverflowException.
            capsuleDestruction.Quantite = Convert.ToInt32(LectureEtConversionDonnees.LitDataReader(dataReader, "Quantite", 0.0));
            capsuleDestruction.MvtStockNatureId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtStockNatureId", string.Empty);

            capsuleDestruction.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "LotId", Guid.Empty);
            capsuleDestruction.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtComptaMatId", Guid.Empty);
            return capsuleDestruction;
        }

        /// <summary>
        /// Remplir le détail d'une capsule pour sauvegarde
        /// </summary>
        /// <param name="capsuleDestructionASauver">Objet à sauvegarder</param>
        /// <param name="command">commande</param>
        private static void RemplirCapsuleDestructionDetail(CapsuleDestruction capsuleDestructionASauver, DataAccessCommand command)
        {
            // Binds every parameter used by the INSERT. The UPDATE reuses this method, and there
            // the NrPiece and MvtStockNatureId bindings have no effect because its SQL does not
            // use them.
            command.SetParam(ParametresSQLStock.ParamStock.NrPiece.ParameterName, capsuleDestructionASauver.NrPiece);
            command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, capsuleDestructionASauver.MvtStockId);
            command.SetParam(ParametresSQLCommun.Commun.Commentaire.ParameterName, capsuleDestructionASauver.Commentaire);
            command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, capsuleDestructionASauver.Dt);
            // Guid.Empty is sent as NULL rather than as a Guid value.
            command.SetParam(ParametresSQLStock.CapsuleDestruction.CapsuleDestructionId.ParameterName, capsuleDestructionASauver.Id == Guid.Empty ? (Guid?)null : capsuleDestructionASauver.Id);
            command.SetParam(ParametresSQLStock.CapsuleDestruction.MvtStockNatureId.ParameterName, capsuleDestructionASauver.MvtStockNatureId);
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            // The optional references that follow (accounting movement, product, company, depot,
            // location, lot) also turn Guid.Empty into NULL, so an unset key is stored as NULL in
            // the table.
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, Guid.Empty.Equals(capsuleDestructionASauver.MvtComptaMatId) ? (Guid?)null : capsuleDestructionASauver.MvtComptaMatId);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, Guid.Empty.Equals(capsuleDestructionASauver.CapsuleId) ? (Guid?)null : capsuleDestructionASauver.CapsuleId);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, Guid.Empty.Equals(capsuleDestructionASauver.SocieteId) ? (Guid?)null : capsuleDestructionASauver.SocieteId);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, Guid.Empty.Equals(capsuleDestructionASauver.DepotId) ? (Guid?)null : capsuleDestructionASauver.DepotId);
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, Guid.Empty.Equals(capsuleDestructionASauver.EmplacementId) ? (Guid?)null : capsuleDestructionASauver.EmplacementId);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, Guid.Empty.Equals(capsuleDestructionASauver.LotId) ? (Guid?)null : capsuleDestructionASauver.LotId);
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, capsuleDestructionASauver.Quantite);
        }

        /// <summary>
        /// Renvoyer les ids des mouvements (stock et comptatMat) à partir de l'id inter
        /// </summary>
        /// <param name="interventionId">id de l'intervention</param>
        /// <returns>busiess result avec les kvp d'ids.</returns>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid interventionId)
        {
            // Value is created before the query runs, so callers get an empty dictionary rather
            // than null when no row matches.
            var result = new BusinessResult<Dictionary<Guid?, Guid?>>();
            result.Value = new Dictionary<Guid?, Guid?>();
            using (var dataAccess = new GCDataAccessSession(result, typeof(CapsuleDestructionDAL)))
            {
                // The intervention id is compared with the row's own Id column, so the argument
                // must be a DestructionCapsule id.
                string sql = "SELECT MvtStockId, MvtComptaMatId"
                         + " FROM GCGestCom.DestructionCapsule "
                         + " WHERE DomaineId = @DOMAINEID AND Id = @INTERVENTIONID";

                using (var command = dataAccess.CreateSqlCommand(sql))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtDivers.InterventionId.ParameterName, interventionId);

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // At most one entry is added. The key is MvtStockId, with NULL mapped
                            // to Guid.Empty, and the value is MvtComptaMatId, which may stay null.
                            result.Value.Add(dataReader.GetNullableValue<Guid>("MvtStockId") ?? Guid.Empty, dataReader.GetNullableValue<Guid>("MvtComptaMatId"));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Compte le nombre d'enregistrement avant purge.
        /// </summary>
        /// <param name="dtSuppression">Date de Suppression</param>
        /// <param name="societeId">societe Id</param>
        /// <returns>Nombre d'enregistrement.</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var resultat = new BusinessResult<int>();
            // Same filter as the purge, including the inclusive Dt <= bound, so the count matches
            // what the purge would delete under unchanged data.
            string sql = "SELECT COUNT(1) FROM GCGestCom.DestructionCapsule WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession dataAccess = new GCDataAccessSession(resultat, typeof(CapsuleDestructionDAL)))
            {
                using (DataAccessCommand command = dataAccess.CreateSqlCommand(sql))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DTSUP", dtSuppression);
                    command.SetParam("@SOCIETEID", societeId);
                    // A null scalar result becomes 0 through GetValueOrDefault.
                    resultat.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (resultat.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Purge historique destruction capsule
        /// </summary>
        /// <param name="dt">Date du purge</param>
        /// <param name="societeId">id sociéte</param>
        /// <returns>Nombre de capsule supprimés</returns>
        public static BusinessResult<int> PurgerHistoriqueDestructionCapsule(DateTime dt, Guid societeId)
        {
            var resultat = new BusinessResult<int>();
            // The bound is inclusive and compares full date-times. If dt is midnight, rows dated
            // exactly midnight are deleted, but later rows on that same day are kept.
            string sql = "DELETE FROM GCGestCom.DestructionCapsule WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession dataAccess = new GCDataAccessSession(resultat, typeof(CapsuleDestructionDAL)))
            {
                using (DataAccessCommand command = dataAccess.CreateSqlCommand(sql))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DTSUP", dt);
                    command.SetParam("@SOCIETEID", societeId);
                    // The command result is returned as the purge count, and the delete is
                    // committed only when resultat reports success.
                    resultat.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (resultat.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return resultat;
        }

        #endregion
    }
}
