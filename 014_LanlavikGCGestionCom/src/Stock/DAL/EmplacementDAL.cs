/*
 * Reads and writes stock location rows in table GCGestCom.Emplacement, always scoped to the domain
 * returned by GCService.RenvoyerDomaine. The public methods load a filtered list, load one row by
 * id, list the single location of depots that have exactly one, and apply a batch of deletions
 * followed by saves. Each operation opens a GCDataAccessSession tied to a BusinessResult and calls
 * Complete only if that result still reports success. The batch methods merge the result of each
 * item and stop at the first failure. Saving is an upsert: it runs an UPDATE, then an INSERT when
 * no row matched.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    #region Using

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    #endregion Using

    /// <summary>
    /// DAL Emplacement
    /// </summary>
    public static class EmplacementDAL
    {
        /// <summary>
        /// Builds the column list used by the SELECT queries. With alias "E" it gives "E.Id,
        /// E.Libelle, E.DepotId "; with null or an empty string it gives the bare column names.
        /// ListeChampToEntity reads these same column names, so a column added here must also be
        /// read there.
        /// </summary>
        private static string ListeChampSqlToSelect(string alias)
        {
            // In C#, concatenating null adds nothing, so the unaliased case needs no separate
            // branch.
            string aliasDetail = string.IsNullOrEmpty(alias) ? null : alias + ".";

            string listeChampSql = aliasDetail + "Id, " +
                aliasDetail + "Libelle, " +
                aliasDetail + "DepotId ";

            return listeChampSql;
        }

        /// <summary>
        /// Copies the reader's current row into an entity the caller already created. Guid.Empty or
        /// an empty label is passed to LitDataReader as the fallback value for each column.
        /// </summary>
        private static void ListeChampToEntity(DataAccessReaderResult dataReader, Emplacement entite)
        {
            entite.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            entite.Libelle = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Libelle", "");
            entite.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotId", Guid.Empty);
        }

        /// <summary>
        /// Attribue les paramètres en entrée de la commande SQL Emplacement 
        /// </summary>
        /// <param name="commande"></param>
        /// <param name="emplacement"></param>
        private static void RenseignerParametresSQLEmplacement(DataAccessCommand commande, Emplacement emplacement)
        {
            // The UPDATE and the INSERT both use these four parameters, so both statements must
            // use exactly these names. The domain comes from the service context, not from the
            // entity.
            commande.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, emplacement.Id);
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam(ParametresSQLStock.Emplacements.Libelle.ParameterName, emplacement.Libelle);
            commande.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, emplacement.DepotId);
        }

        /// <summary>
        /// Sauvegarde le emplacement
        /// </summary>
        /// <param name="Emplacement"></param>
        /// <returns></returns>
        private static BusinessResult SauverEmplacement(Emplacement emplacement)
        {
            // Upserts one location in its own session and result. When emplacement.Id is empty, it
            // writes a new id into the caller's object.
            BusinessResult sauverEmplacementTransaction = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(sauverEmplacementTransaction, typeof(EmplacementDAL)))
            {
                // The new id is assigned before the UPDATE. A new entity therefore matches no row
                // and goes on to the INSERT with this same id.
                if (GuidHelper.IsNullOrEmpty(emplacement.Id))
                {
                    emplacement.Id = Guid.NewGuid();
                }

                // The INSERT below runs only on an explicit count of zero. If this value somehow
                // kept -1, no insert would happen.
                int retUpdate = -1;

                #region UPDATE GCGestCom.Emplacement
                using (DataAccessCommand commandUpdateEmplacement = session.CreateSqlCommand(
                                                " UPDATE GCGestCom.Emplacement SET DepotId=@DEPOTID," +
                                                "  Libelle=@LIBELLE" +
                                                " WHERE DomaineId=@DOMAINEID" +
                                                " AND Id=@EMPLACEMENTID"))
                {
                    RenseignerParametresSQLEmplacement(commandUpdateEmplacement, emplacement);
                    retUpdate = commandUpdateEmplacement.ExecuteNonQuery().CommandResult;
                }
                #endregion UPDATE GCGestCom.Emplacement
                // Zero updated rows means no row with this id exists in the current domain. For
                // example, a new entity with a freshly generated id updates 0 rows and is
                // inserted. A count of 1 skips the insert.
                if (retUpdate == 0)
                {
                    #region INSERT GCGestCom.Emplacement
                    using (DataAccessCommand commandInsertEmplacement = session.CreateSqlCommand(
                                            " INSERT INTO GCGestCom.Emplacement(Id," +
                                            " DepotId," +
                                            " DomaineId," +
                                            " Libelle)" +
                                            " VALUES (@EMPLACEMENTID," +
                                            " @DEPOTID," +
                                            " @DOMAINEID," +
                                            " @LIBELLE)"))
                    {
                        RenseignerParametresSQLEmplacement(commandInsertEmplacement, emplacement);
                        commandInsertEmplacement.ExecuteNonQuery();
                    }
                    #endregion INSERT GCGestCom.Emplacement
                }
                // The session is completed only when the UPDATE and INSERT left the result
                // successful.
                if (sauverEmplacementTransaction.IsSuccess)
                {
                    session.Complete();
                }
            }
            return sauverEmplacementTransaction;
        }

        /// <summary>
        /// Sauvegarde un liste de Emplacements
        /// </summary>
        /// <param name="Emplacement"></param>
        /// <returns></returns>
        private static BusinessResult SauverListeEmplacements(IList<Emplacement> listeEmplacements)
        {
            // Saves the items in list order. Each call runs in its own session, and its result is
            // merged into this one. With three items where the second fails, the third is never
            // attempted.
            BusinessResult sauverEmplacementsTransaction = new BusinessResult();

            foreach (Emplacement emplacementCourant in listeEmplacements)
            {
                sauverEmplacementsTransaction.Merge(SauverEmplacement(emplacementCourant));
                // Stop au premier message d'erreur
                if (!sauverEmplacementsTransaction.IsSuccess)
                {
                    break;
                }
            }
            return sauverEmplacementsTransaction;
        }

        /// <summary>
        /// Suppriemr un emplacement
        /// </summary>
        /// <param name="EmplacementID"></param>
        /// <returns></returns>
        private static BusinessResult SupprimerEmplacement(Guid emplacementId)
        {
            // Deletes one row by id, limited to the current domain. The command runs inside a
            // GCDataAccessSessionDelete scope, which receives the session, the command, the
            // GCGestCom schema, the Emplacement table name and the id.
            BusinessResult supprimerEmplacementTransaction = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(supprimerEmplacementTransaction, typeof(EmplacementDAL)))
            {
				const string tabSupprimerSql = " DELETE FROM GCGestCom.Emplacement WHERE DomaineId = @DOMAINEID  AND Id=@EMPLACEMENTID";
				
                using (DataAccessCommand commandSqlDelete = session.CreateSqlCommand(
					tabSupprimerSql))
                {
                    using (GCDataAccessSessionDelete structDataSuppr = new GCDataAccessSessionDelete(
                                  session,
                                  commandSqlDelete,
                                  CommonCst.SchemaBDDGC.GCGestCom,
                                  CommonCst.TablesGC.GCGestCom.Emplacement,
                                  emplacementId))
                    {
                        // The parameters are bound inside the delete scope, just before the
                        // command executes.
                        commandSqlDelete.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commandSqlDelete.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, emplacementId);

                        commandSqlDelete.ExecuteNonQuery();
                    }
                }
                // Remarque : classe commune à toutes les fonctions
                if (supprimerEmplacementTransaction.IsSuccess)
                {
                    session.Complete();
                }
            }
            return supprimerEmplacementTransaction;
        }

        /// <summary>
        /// Supprime une liste d'emplacements
        /// </summary>
        /// <param name="listeEmplacements"></param>
        /// <returns></returns>
        private static BusinessResult SupprimerListeEmplacements(IList<Emplacement> listeEmplacements)
        {
            // Only the Id of each entity is used. The loop stops at the first deletion that leaves
            // the merged result unsuccessful.
            BusinessResult supprimerEmplacementsTransaction = new BusinessResult();

            foreach (Emplacement emplacementACourant in listeEmplacements)
            {
                supprimerEmplacementsTransaction.Merge(SupprimerEmplacement(emplacementACourant.Id));
                // Stop au premier message d'erreur
                if (!supprimerEmplacementsTransaction.IsSuccess)
                {
                    break;
                }
            }
            return supprimerEmplacementsTransaction;
        }

        /// <summary>
        /// Charge une liste d'emplacement d'un dépot suivant les filtres 
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <returns></returns>
        public static List<Emplacement> ChargerLstEmplacement(EmplacementFiltre filtre, BusinessResult gestionErreurs)
        {
            //La liste des emplacements retournée
            List<Emplacement> listeEmplacements = new List<Emplacement>();

            // Collects extra conditions to append after the domain condition. Each one starts with
            // " AND", and it stays empty when the filter is null.
            string stSQL_Where = "";

            // Multi-depot mode with a non-null list takes priority over a single DepotId. The ids
            // are written into the SQL as quoted literals: ids a and b give " AND DepotId IN ('a',
            // 'b')".
            if (filtre != null && filtre.Mode == CommonCst.ModeSocieDepotEmpltEnum.MultiDepots
                               && filtre.LstDepotsId != null)
            {
                string depotsIds = "";
                foreach (Guid id in filtre.LstDepotsId)
                {
                    // The first id is written without a leading comma. Each later id is prefixed
                    // with ", ".
                    if (string.IsNullOrEmpty(depotsIds))
                    {
                        depotsIds = "'" + Convert.ToString(id, CultureInfo.InvariantCulture) + "'";
                    }
                    else
                    {
                        depotsIds = depotsIds + ", '" + Convert.ToString(id, CultureInfo.InvariantCulture) + "'";
                    }
                }
                stSQL_Where = stSQL_Where + " AND DepotId IN (" + depotsIds + ")";
            }
            else if (filtre != null && filtre.DepotId.HasValue)
            {
                if (filtre.DepotId.Value != Guid.Empty)
                {
                    stSQL_Where = stSQL_Where + " AND DepotId = @DEPOTID";
                }
            }

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(EmplacementDAL)))
            {
				const string selectSql = "SELECT ";
                using (DataAccessCommand commandSelect = session.CreateSqlCommand(
                    selectSql + ListeChampSqlToSelect(null) + " FROM GCGestCom.Emplacement " +
                    " WHERE DomaineId = @DOMAINEID " + stSQL_Where))
                {
                    //On récupère uniquement des emplacements du domaine
                    commandSelect.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    //Dans le cas d'un dépot monohandling MOVF_DEPOT1 on vérifie qu'on a bien le dépot en param 
                    if (filtre != null && !GuidHelper.IsNullOrEmpty(filtre.DepotId))
                    {
                        // This check uses GuidHelper.IsNullOrEmpty on the same DepotId, so the
                        // @DEPOTID parameter is bound whenever the single-depot clause was added.
                        commandSelect.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, filtre.DepotId);
                    }

                    // Each row becomes a new Emplacement. The list follows the order the database
                    // returns, since the query has no ORDER BY.
                    using (DataAccessReaderResult dataReader = commandSelect.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Emplacement entite = new Emplacement();
                            ListeChampToEntity(dataReader, entite);
                            listeEmplacements.Add(entite);
                        }
                    }
                }
                // Remarque : classe commune à toutes les fonctions
                if (gestionErreurs.IsSuccess)
                {
                    // The list is returned whatever gestionErreurs holds, so callers must check
                    // gestionErreurs themselves to detect a failure.
                    session.Complete();
                }
            }
            return listeEmplacements;
        }

        /// <summary>
        /// Charge un emplacement en fonction d'un emplacementID
        /// </summary>
        /// <param name="EmplacementId">L'Id de emplacement</param>
        /// <returns></returns>
        public static BusinessResult<Emplacement> ChargerEmplacementParId(Guid emplacementId)
        {
            // Loads one location by id within the current domain. Only the first row read is
            // mapped.
            BusinessResult<Emplacement> chargerEmplacementTransaction = new BusinessResult<Emplacement>();

            using (GCDataAccessSession session = new GCDataAccessSession(chargerEmplacementTransaction, typeof(EmplacementDAL)))
            {
				const string selectSql = "SELECT ";
                using (DataAccessCommand commandSelect = session.CreateSqlCommand(
                    selectSql + ListeChampSqlToSelect(null) + " FROM GCGestCom.Emplacement " +
                    " WHERE DomaineId = @DOMAINEID " +
                    " AND Id=@EMPLACEMENTID"))
                {
                    //On récupère uniquement des emplacements du domaine
                    commandSelect.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSelect.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, emplacementId);

                    using (DataAccessReaderResult dataReader = commandSelect.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Value is assigned only when a row matches. A missing row is not
                            // turned into an error here.
                            chargerEmplacementTransaction.Value = new Emplacement();
                            ListeChampToEntity(dataReader, chargerEmplacementTransaction.Value);
                        }
                    }
                }
                // Remarque : classe commune à toutes les fonctions
                if (chargerEmplacementTransaction.IsSuccess)
                {
                    session.Complete();
                }
            }
            return chargerEmplacementTransaction;
        }

        #region SauverListeEmplacements

        /// <summary>
        /// Sauvegarde une liste d'emplacements
        /// </summary>
        /// <param name="listeEmplacementASauver"></param>
        /// <param name="listeEmplacementsSupprimes"></param>
        /// <returns></returns>
        public static BusinessResult SauverListeEmplacements(IList<Emplacement> listeEmplacementASauver, IList<Emplacement> listeEmplacementsSupprimes)
        {
            // Applies a whole batch under one outer session. Deletions run first; saves run only
            // if every deletion succeeded. The outer session is completed only if the merged
            // result is successful.
            BusinessResult sauverEmplacemenetTransaction = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(sauverEmplacemenetTransaction, typeof(EmplacementDAL)))
            {
                // A null or empty list skips this step entirely.
                if (!listeEmplacementsSupprimes.IsNullOrEmpty())
                {
                    sauverEmplacemenetTransaction.Merge(SupprimerListeEmplacements(listeEmplacementsSupprimes));
                }
                // The IsSuccess test prevents saving after a failed deletion. For example, if the
                // second of two deletions fails, no item of listeEmplacementASauver is written.
                if (!listeEmplacementASauver.IsNullOrEmpty() && sauverEmplacemenetTransaction.IsSuccess)
                {
                   sauverEmplacemenetTransaction.Merge(SauverListeEmplacements(listeEmplacementASauver));
                }
                // Remarque : classe commune à toutes les fonctions
                if (sauverEmplacemenetTransaction.IsSuccess)
                {
                    session.Complete();
                }
            }
            return sauverEmplacemenetTransaction;
        }

        #endregion  SauverListeEmplacements

        /// <summary>
        /// Renvoi la liste des emplacements par défaut pour les dépôts qui possèdent qu'un seul emplacement
        /// </summary>
        /// <param name="gestionErreurs"></param>
        /// <returns> liste des emplacement par défaut</returns>
        public static List<EmplacementDepotDefaut> ListeEmplacementParDefaut(BusinessResult gestionErreurs)
        {
            //La liste des emplacements retournée
            List<EmplacementDepotDefaut> listeEmplacements = new List<EmplacementDepotDefaut>();

            // Returns a DepotId and Id pair for every location in the domain whose depot has
            // exactly one location.
            using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(EmplacementDAL)))
            {
                // The correlated subquery counts the rows sharing the outer row's DepotId. A depot
                // D with the single location L yields (D, L); a depot with two locations yields
                // nothing.
                using (DataAccessCommand commandSelect = gcDataAccessSession.CreateSqlCommand(
                                " SELECT DepotId, Id " +
                                "  FROM GcGestCom.emplacement E0 " +
                                " WHERE (DomaineId=@DOMAINEID)" +
                                " AND (SELECT COUNT(*) FROM gcgestCom.emplacement E1 WHERE E1.DepotId=E0.DepotId)=1 "))
                {
                    // Binds the domain under the name from
                    // ParametresSQLCommun.Commun_ObtientParam_DomaineId. That name must match the
                    // @DOMAINEID used in the query.
                    commandSelect.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataReader = commandSelect.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Only the depot and location ids are read. The label is not part of
                            // this query.
                            EmplacementDepotDefaut entite = new EmplacementDepotDefaut();
                            entite.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotId", Guid.Empty);
                            entite.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
                            listeEmplacements.Add(entite);
                        }
                    }
                }
                // Remarque : classe commune à toutes les fonctions
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return listeEmplacements;
        }
    }
}
