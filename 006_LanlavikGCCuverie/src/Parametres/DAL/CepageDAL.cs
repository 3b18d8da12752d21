/*
 * Reads and writes grape variety rows of Cuverie.Cepage for the current domain. Each public method
 * opens a GCDataAccessSession around its own BusinessResult and calls Complete only while that
 * result is still successful. Loading maps each row through CreerCepageDepuisDataReader. Adding
 * and deleting reuse one parameterised command per item. Modifying runs an UPDATE for each item,
 * collects the items that matched no row and passes them to AjouterCepages, so modification also
 * inserts varieties whose Id is not yet stored.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class CepageDAL
    {
        /// <summary>
        /// Returns the current domain's varieties sorted by Code.
        /// </summary>
        public static BusinessResult<List<Cepage>> ChargerCepages()
        {
            BusinessResult<List<Cepage>> results = new BusinessResult<List<Cepage>>();
            
                using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(CepageDAL)))
                {
                    string sqlText = "SELECT Id, Code, CepageRefId, TypeRaisinId, Libelle FROM Cuverie.Cepage WHERE DomaineId = @DOMAINEID ORDER BY Code";
                    using (DataAccessCommand sqlCmd = sqlSession.CreateSqlCommand(sqlText))
                    {
                        List<Cepage> lCepages = new List<Cepage>();
                        // The domain id comes from CVInfos rather than from a caller argument, so
                        // only rows of the active domain are returned.
                        sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        using (DataAccessReaderResult readerCepages = sqlCmd.ExecuteReader())
                        {
                            while (readerCepages.Read())
                            {
                                lCepages.Add(CreerCepageDepuisDataReader(readerCepages)); 
                                
                            }
                            // Value is assigned only after the reader has been read to the end; a
                            // domain with no varieties gives an empty list, not null.
                            results.Value = lCepages;
                            
                        }
                    }
                    // Without Complete the session is disposed uncompleted, so a failed load
                    // leaves the session unfinished rather than completed.
                    if (results.IsSuccess) sqlSession.Complete();
                }
                return results;
        }

        /// <summary>
        /// Permet d'ajouter une liste de cépage
        /// Pour une liste d'un seul élément, utilisez la meme méthode en ajoutant la condition : Where(x => x == "votreElement")
        /// </summary>
        public static BusinessResult AjouterCepages(IEnumerable<Cepage> cepages)
        {
            // Inserts every item of the enumeration, one statement per item, on a single command.
            BusinessResult results = new BusinessResult();
            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(CepageDAL)))
            {
                string sqlTextCepage = "INSERT INTO Cuverie.Cepage (Id, Code, Libelle, CepageRefId, TypeRaisinId, DomaineId)"
                + "VALUES (@Id, @Code, @Libelle, @CepageRefId, @TypeRaisinId,@DomaineId)";
                using (DataAccessCommand sqlCmdCepage = sqlSession.CreateSqlCommand(sqlTextCepage))
                {
                    // An empty enumeration runs no statement and still returns a successful,
                    // completed result.
                    foreach (var cepage in cepages)
                    {
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Id.ParameterName, cepage.Id));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Code.ParameterName, cepage.Code));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Libelle.ParameterName, cepage.Libelle));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.CepageRefId.ParameterName, cepage.CepageRefId));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.TypeRaisinId.ParameterName, cepage.TypeRaisinId));
                        // DomaineId is taken from CVInfos for every row and is not read from the
                        // Cepage object.
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        sqlCmdCepage.ExecuteNonQuery();
                        // The same command is reused for the next item, so its parameters must be
                        // cleared; otherwise the next pass would add a second set with the same
                        // names.
                        sqlCmdCepage.Parameters.Clear();
                    }
                }

                if (results.IsSuccess) sqlSession.Complete();
            }
            return results;
        }

        /// <summary>
        /// Permet de modifier une liste de cépage.
        /// Pour une liste d'un seul élément, utilisez la meme méthode en ajoutant la condition : Where(x => x == "votreElement")
        /// </summary>
        public static BusinessResult ModifierCepages(IEnumerable<Cepage> cepages)
        {
            BusinessResult results = new BusinessResult();

            List<Cepage> lCepagesAjouter = new List<Cepage>();

            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(CepageDAL)))
            {
                // The UPDATE matches on Id alone and does not filter on DomaineId, nor does it
                // change it.
                string sqlTextCepage = "UPDATE Cuverie.Cepage SET Code = @Code, Libelle = @Libelle, CepageRefId = @CepageRefId,  TypeRaisinId = @TypeRaisinId WHERE Id = @Id";
                using (DataAccessCommand sqlCmdCepage = sqlSession.CreateSqlCommand(sqlTextCepage))
                {
                    foreach (var cepage in cepages)
                    {
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Id.ParameterName, cepage.Id));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Code.ParameterName, cepage.Code));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Libelle.ParameterName, cepage.Libelle));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.CepageRefId.ParameterName, cepage.CepageRefId));
                        sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.TypeRaisinId.ParameterName, cepage.TypeRaisinId));
                        
                        // A result of zero or less means no stored row had this Id, so the item is
                        // queued for insertion; for example, with items A, B and C where only A
                        // and C exist, A and C are updated and B is inserted afterwards.
                        if (sqlCmdCepage.ExecuteNonQuery().CommandResult <= 0)
                        {
                            lCepagesAjouter.Add(cepage);
                        }
                        sqlCmdCepage.Parameters.Clear();
                    }
                }

                if (lCepagesAjouter.Count > 0)
                {
                    // Merge carries the insert result's errors into results, so the IsSuccess
                    // check below also covers the insert step.
                    results.Merge(AjouterCepages(lCepagesAjouter));
                }
                
                if (results.IsSuccess) sqlSession.Complete();
            }
            return results;
        }

        /// <summary>
        /// Permet de supprimer une liste de cepage à partir d'une liste d'ids
        /// Pour une liste d'un seul élément, utilisez la meme méthode en ajoutant la condition : Where(x => x == "votreElement")
        /// </summary>
        public static BusinessResult SupprimerCepages(IEnumerable<Guid> cepagesIds)
        {
            BusinessResult results = new BusinessResult();
            using (GCDataAccessSession sqlSession = new GCDataAccessSession(results, typeof(CepageDAL)))
            {
                string sqlTextCepage = "DELETE FROM Cuverie.Cepage WHERE Id = @Id";
                using (DataAccessCommand sqlCmdCepage = sqlSession.CreateSqlCommand(sqlTextCepage))
                {
                    foreach (var cepageId in cepagesIds)
                    {
                        // A GCDataAccessSessionDelete is built for each id from the outer session,
                        // the shared command, the Cuverie schema, the Cepage table name and the
                        // id, and is disposed once that id's delete has run.
                        using (var sessionDelete = new GCDataAccessSessionDelete(sqlSession, sqlCmdCepage, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Cepage, cepageId))
                        {
                            sqlCmdCepage.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Cepage.Id.ParameterName, cepageId));
                            sqlCmdCepage.ExecuteNonQuery();
                            // Clearing lets the next id reuse the command with a single @Id
                            // parameter.
                            sqlCmdCepage.Parameters.Clear();
                        }
                    }
                }

                if (results.IsSuccess) sqlSession.Complete();
            }
            return results;
        }

        /// <summary>
        /// Builds a Cepage from the current reader row; CepageRefId is read as a nullable int and
        /// TypeRaisinId as a string.
        /// </summary>
        internal static Cepage CreerCepageDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Cepage cepage = new Cepage()
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                Libelle = dataReader.GetStringValue("Libelle"),
                CepageRefId = dataReader.GetNullableValue<int>("CepageRefId"),
                TypeRaisinId = dataReader.GetStringValue("TypeRaisinId")
            };
            return cepage;
        }
    }
}
