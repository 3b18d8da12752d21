/*
 * Reads and writes building rows in Cuverie.Batiment, each query scoped by a domain parameter.
 * Loading can narrow the rows by DepotId and maps each row through
 * ChargerBatimentDepuisDataReader, which stores DepotId in the LieuId property. Add, delete and
 * modify take lists and reuse one command, clearing its parameters after each row. Modify turns
 * any building whose UPDATE touched no row into an insert through AjouterBatiments while its own
 * session is still open. Two checks look for another building in the domain with the same code or
 * the same name, and each method completes its session only when br is still a success.
 */
namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Cuverie.DAL;

    /// <summary>
    /// DAL de la gestion des bâtiments.
    /// </summary>
    public static class BatimentDAL
    {
        /// <summary>
        /// Charge la liste des bâtiments trouvée(s) depuis la source de donnée.
        /// </summary>
        /// <param name="br">Résultat de l'opération.</param>
        /// <returns>Retourne la liste des bâtiments trouvée(s).</returns>
        public static List<Batiment> ChargerBatiments(BusinessResult br)
        {
            // Guid.Empty counts as "no place" in ChargerBatimentsParLieuId, so all buildings of
            // the domain are returned.
            return ChargerBatimentsParLieuId(Guid.Empty, br);
        }

        /// <summary>
        /// Retourne la liste des bâtiments depuis l'identifiant du lieu.
        /// </summary>
        /// <param name="lieuId">Identifiant du lieu.</param>
        /// <param name="br">Résultat de l'opération.</param>
        /// <returns>Retourne la liste des bâtiments.</returns>
        public static List<Batiment> ChargerBatimentsParLieuId(Guid lieuId, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            const string SQL = "SELECT Id, DepotId, Code, Nom, DtPremUti, DtReforme, Observations "
                               + "FROM Cuverie.Batiment "
                               + "WHERE (DomaineId = @DOMAINEID) {0} "
                               + "ORDER BY Code";
            // This fragment is inserted at {0} only when lieuId is set, and the DepotId parameter
            // is added under the same test below, so the placeholder and its parameter always go
            // together.
            const string SOUSLIEUWHERE = " AND (DepotId = @DEPOTID)";

            List<Batiment> rslt = new List<Batiment>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BatimentDAL)))
            {
                string SQLWhere = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(lieuId))
                {
                    SQLWhere += SOUSLIEUWHERE;
                }

                // With an empty lieuId, the formatted query is "... WHERE (DomaineId = @DOMAINEID)
                // ORDER BY Code" and only the domain parameter is bound.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL, SQLWhere)))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    if (!GuidHelper.IsNullOrEmpty(lieuId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DepotId.ParameterName, lieuId));
                    }

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            rslt.Add(ChargerBatimentDepuisDataReader(dr));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The list is returned even if br records an error, so callers should check br.
            return rslt;
        }

        /// <summary>
        /// Permet d'ajouter une liste de bâtiments à un sous-lieu.
        /// </summary>
        /// <param name="listeBatiments">Liste des bâtiments à ajouter.</param>
        /// <param name="br">Résultat de l'opération.</param>
        public static void AjouterBatiments(IEnumerable<Batiment> listeBatiments, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BatimentDAL)))
            {
                const string SQL = " INSERT INTO Cuverie.Batiment (Id, DomaineId, DepotId, Code, Nom, DtPremUti, DtReforme, Observations) "
                                   + " VALUES (@Id, @DomaineId, @DepotId, @Code, @Nom, @DtPremUti, @DtReforme, @Observations) ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                {
                    // One command is reused for every building, and its parameters are added fresh
                    // for each item. An empty list runs no insert but still completes the session.
                    foreach (Batiment batiment in listeBatiments)
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Id.ParameterName, batiment.Id));
                        // Batiment.LieuId is written to the DepotId column, the same mapping that
                        // ChargerBatimentDepuisDataReader uses when reading.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DepotId.ParameterName, batiment.LieuId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Code.ParameterName, batiment.Code));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Nom.ParameterName, batiment.Nom));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DtPremUti.ParameterName, batiment.DtPremUti));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DtReforme.ParameterName, batiment.DtReforme));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Observations.ParameterName, batiment.Observations));

                        cmd.ExecuteNonQuery();
                        // Clearing after each execution keeps the next item from adding parameter
                        // names that already exist on the command.
                        cmd.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet de supprimer une liste de bâtiments.
        /// </summary>
        /// <param name="listeBatimentsIds">Liste des bâtiments à supprimer.</param>
        /// <param name="br">Résultat de l'opération.</param>
        public static void SupprimerBatiments(IEnumerable<Guid> listeBatimentsIds, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BatimentDAL)))
            {
                const string SQL = " DELETE FROM Cuverie.Batiment "
                                   + " WHERE DomaineId=@DOMAINEID AND Id=@Id ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                {
                    foreach (Guid batimentId in listeBatimentsIds)
                    {
                        // Each delete has its own delete helper for that building's Id, and the
                        // helper is disposed after the delete and the parameter clear.
                        using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Batiment, batimentId))
                        {
                            // The domain parameter is set again on every iteration because the
                            // clear at the end of the previous iteration removed it.
                            cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Id.ParameterName, batimentId));

                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet de modifier une liste de bâtiments.
        /// </summary>
        /// <param name="listeBatiments">Liste des bâtiments à modifier.</param>
        /// <param name="br">Résultat de l'opération.</param>
        public static void ModifierBatiments(IEnumerable<Batiment> listeBatiments, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            // Collects the buildings whose UPDATE matched no row, so they can be inserted after
            // the loop.
            List<Batiment> aAjouterListe = new List<Batiment>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BatimentDAL)))
            {
                const string SQL = " UPDATE Cuverie.Batiment "
                                   + " SET DepotId=@DepotId, Code=@Code, Nom=@Nom, DtPremUti=@DtPremUti, "
                                   + " DtReforme=@DtReforme, Observations=@Observations "
                                   + " WHERE DomaineId=@DOMAINEID AND Id=@Id ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                {
                    foreach (Batiment batiment in listeBatiments)
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Id.ParameterName, batiment.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DepotId.ParameterName, batiment.LieuId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Code.ParameterName, batiment.Code));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Nom.ParameterName, batiment.Nom));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DtPremUti.ParameterName, batiment.DtPremUti));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.DtReforme.ParameterName, batiment.DtReforme));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Observations.ParameterName, batiment.Observations));

                        // A result of zero or less means no row with this domain and Id exists, so
                        // the building is queued for insertion. For example, if three buildings
                        // are passed and only the second is new, the first and third are updated
                        // and the second is inserted after the loop.
                        if (cmd.ExecuteNonQuery().CommandResult <= 0)
                        {
                            aAjouterListe.Add(batiment);
                        }

                        cmd.Parameters.Clear();
                    }
                }

                // Ajout
                if (br.IsSuccess && (aAjouterListe.Count > 0))
                {
                    // AjouterBatiments opens its own session with the same br while this session
                    // is still open. If it records an error in br, this session is not completed
                    // either.
                    AjouterBatiments(aAjouterListe, br);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Vérifie si un code de bâtiment existe déjà.
        /// </summary>
        /// <param name="batiment">Bâtiment dont le code est à vérifier.</param>
        /// <param name="br">Résultat de l'opération.</param>
        /// <returns>Retourne Vrai si le code bâtiment existe déjà, sinon Faux.</returns>
        public static bool ExisterCodeBatiment(Batiment batiment, BusinessResult br)
        {
            Requires.NotNull(batiment, "batiment");
            Requires.NotNull(br, "br");

            bool existe = false;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BatimentDAL)))
            {
                // The Id<>@Id condition excludes the building itself, so an existing building that
                // keeps its own code does not count as a duplicate. A new building whose Id is not
                // yet stored is compared with every row of the domain.
                const string SQLSelect = " SELECT Id "
                                         + " FROM Cuverie.Batiment "
                                         + " WHERE DomaineId=@DOMAINEID AND Code=@Code AND Id<>@Id ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQLSelect))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Code.ParameterName, batiment.Code));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Id.ParameterName, batiment.Id));

                    // Only whether a first row can be read matters; the Id value that is returned
                    // is never used.
                    existe = cmd.ExecuteReader().Read();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return existe;
        }

        /// <summary>
        /// Vérifie si un nom de bâtiment existe déjà.
        /// </summary>
        /// <param name="batiment">Bâtiment dont le nom est à vérifier.</param>
        /// <param name="br">Résultat de l'opération.</param>
        /// <returns>Retourne Vrai si le nom du bâtiment existe déjà, sinon Faux.</returns>
        public static bool ExisterNomBatiment(Batiment batiment, BusinessResult br)
        {
            Requires.NotNull(batiment, "batiment");
            Requires.NotNull(br, "br");

            bool existe = false;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BatimentDAL)))
            {
                // This check follows the same pattern as the code check but compares Nom, again
                // excluding the building's own Id.
                const string SQLSelect = " SELECT Id "
                                         + " FROM Cuverie.Batiment "
                                         + " WHERE DomaineId=@DOMAINEID AND Nom=@Nom AND Id<>@Id ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQLSelect))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Nom.ParameterName, batiment.Nom));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Batiment.Id.ParameterName, batiment.Id));

                    existe = cmd.ExecuteReader().Read();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return existe;
        }

        /// <summary>
        /// Permet de charger un bâtiment depuis un dataReader ouvert en locale de paramètre.
        /// </summary>
        /// <param name="dataReader">La SqlDataReader contenant les informations du bâtiment en cours de lecture.</param>
        /// <returns>Bâtiment chargé depuis un dataReader ouvert.</returns>
        internal static Batiment ChargerBatimentDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Every column read here must appear in the caller's SELECT. DepotId fills LieuId, and
            // the two nullable dates stay without a value when the column is NULL.
            return new Batiment
                {
                    Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                    Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                    DtPremUti = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtPremUti"),
                    DtReforme = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtReforme"),
                    LieuId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId"),
                    Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
                    Observations = DataReaderHelper.GetStringValue(dataReader, "Observations")
                };
        }
    }
}
