/*
 * Reads the data behind a printed maintenance record from SQL Server and hands it back as
 * DataTables or Guid lists wrapped in BusinessResult objects. Every query is scoped to the current
 * domain from GCService.RenvoyerDomaine and runs inside its own GCDataAccessSession, which is
 * bound to the result and completed only when the result still reports success. There are header,
 * detail-line, collaborator and target lookups, and the target lookups cover contents, buildings
 * and equipment. The target loaders also fill in the previous maintenance for each target, using a
 * second query per row whose result is merged into the caller's result. Placeholder columns are
 * cast to NULL in SQL so that each table has its full column set before any values are written
 * into it.
 */
namespace Lanlavik.GC.Cuverie.Entretiens.DAL
{
    #region Using

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Entities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;

    #endregion Using

    /// <summary>
    /// Classe DAL permettant de récupérer les informations d'une opérations d'entretien
    /// </summary>
    public static class ImpressionEntretienDAL
    {
        /// <summary>
        /// Returns a single header row for one maintenance: number, date, time, observations and a
        /// one-letter code for the kind of target. The code is 'B' if a building link exists,
        /// otherwise 'M' for equipment, otherwise 'C' for content, and it is NULL when no link
        /// exists. On failure Value is left unset.
        /// </summary>
        public static BusinessResult<System.Data.DataTable> ChargerDonneesEntretien(Guid entretienId)
        {
            BusinessResult<System.Data.DataTable> result = new BusinessResult<System.Data.DataTable>();

            // The session is tied to result, so a failure it records makes result.IsSuccess false
            // and skips Complete below.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                System.Data.DataTable tableResult = new System.Data.DataTable();
                // Invariant culture keeps the table's formatting and comparisons independent of
                // the user's regional settings.
                tableResult.Locale = CultureInfo.InvariantCulture;
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT E.Nr, E.Dt, E.Heure, E.Observations AS Obs, ");
                sb.Append("(CASE WHEN B.BatimentId IS not null THEN 'B' ");
                sb.Append("WHEN M.MaterielId IS not null THEN 'M'");
                sb.Append("WHEN C.ContenuId IS not null THEN 'C' ");
                sb.Append("END)AS Contenant, ");
                // CollaNom, CollaCode and PresencePile are always NULL here; they are typed
                // VARCHAR columns so the table already has them and values can be written into
                // them later.
                sb.Append("CAST (NULL AS VARCHAR) AS CollaNom, ");
                sb.Append("CAST (NULL AS VARCHAR) AS CollaCode, ");
                sb.Append("CAST (NULL AS VARCHAR) AS PresencePile ");
                sb.Append("FROM Cuverie.Entretien E ");
                // The three LEFT JOINs multiply rows. A maintenance linked to three contents
                // yields three joined rows, each with the code 'C'.
                sb.Append("LEFT JOIN Cuverie.EntretienBatiment B ON E.DomaineId = B.DomaineId AND E.Id = B.EntretienId ");
                sb.Append("LEFT JOIN Cuverie.EntretienMateriel M ON E.DomaineId = M.DomaineId AND E.Id = M.EntretienId ");
                sb.Append("LEFT JOIN Cuverie.EntretienContenu C ON E.DomaineId = C.DomaineId AND E.Id = C.EntretienId ");
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.Id = @ENTRETIENID ");
                // Grouping on the header columns and on the same CASE expression folds the rows
                // multiplied by the joins back into one row per target code. In the example above,
                // the three 'C' rows become one row.
                sb.Append("GROUP BY E.Nr, E.Dt, E.Heure, E.Observations, ");
                sb.Append("CASE WHEN B.BatimentId IS not null THEN 'B' ");
                sb.Append("WHEN M.MaterielId IS not null THEN 'M' ");
                sb.Append("WHEN C.ContenuId IS not null THEN 'C' ");
                sb.Append("END ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    // The domain filter is applied to the header and to each link table, so rows
                    // from another domain never match.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ENTRETIENID", entretienId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // The converter names the table "TableEntretien". Any rows the reader
                        // returns end up in it, and none are filtered here.
                        tableResult = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableEntretien");
                    }
                }

                // Value is assigned only after success; on failure the caller gets a result whose
                // Value was never set.
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = tableResult;
                }
            }

            return result;
        }



        /// <summary>
        /// Lists the ids of the collaborators attached to a maintenance header, in the order the
        /// reader returns them. If no collaborator is linked, the result is an empty list, not
        /// null, as long as the query succeeded.
        /// </summary>
        public static BusinessResult<List<Guid>> ChargerListeCollaborateurEntretien(Guid entretienId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> tableResult = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT CollaborateurId FROM Cuverie.EntretienCollaborateur E ");
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.EntretienId = @ENTRETIENID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ENTRETIENID", entretienId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // Each reader row adds one Guid. Duplicate ids in the link table would
                        // appear twice in the list.
                        while (dataReader.Read())
                        {
                            tableResult.Add(DataReaderHelper.GetGuidValue(dataReader, "CollaborateurId"));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = new List<Guid>();
                    result.Value = tableResult;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns one row per detail operation of a maintenance, with its quantity, lot, depot,
        /// maintenance type, product, unit and equipment used. Every lookup is a LEFT JOIN, so a
        /// detail with no product or no depot still appears, with NULL in those columns.
        /// </summary>
        internal static BusinessResult<System.Data.DataTable> ChargerDonneesOperationEntretien(
           Guid entretienId)
        {
            BusinessResult<System.Data.DataTable> result = new BusinessResult<System.Data.DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                System.Data.DataTable tableResult = new System.Data.DataTable();
                tableResult.Locale = CultureInfo.InvariantCulture;
                StringBuilder sb = new StringBuilder();
                // ENTRETIENDETAILID holds the detail row's own id, which is the key
                // ChargerListeCollaborateurOperationEntretien filters on.
                sb.Append("SELECT E.Id AS ENTRETIENDETAILID, E.Quantite AS Qt, E.Observations AS Obs, L.NrLot, D.Code AS DepotCode, D.Nom AS DepotLib, T.Libelle AS EntretienLib, ");
                // The unit label is resolved through Commun.RenvoyerLibelle from the unit's
                // resource id and the client's country and language set below, so the same unit
                // can print differently for each client.
                sb.Append("P.Code AS PdtCode, P.LibelleCourt AS PdtLib, U.Id AS UniteCode, Commun.RenvoyerLibelle(U.ResourceId, @PAYS,@LANGUE) AS UniteLib, M.Libelle AS MaterielLib, ");
                // The collaborator columns come back as NULL VARCHAR so that the detail table
                // already has them and values can be written into them later.
                sb.Append("CAST (null as VARCHAR) as CollaCode,");
                sb.Append(" CAST (null as VARCHAR) as CollaNom ");
                sb.Append("FROM Cuverie.EntretienDetail E ");
                sb.Append("LEFT JOIN Cuverie.Materiel M ON E.DomaineId = M.DomaineId AND E.MaterielUtiliseId = M.Id ");
                sb.Append("LEFT JOIN GCGestCom.Produit P ON E.DomaineId = P.DomaineId AND E.PdtEntretienId = P.Id ");
                // The stock unit is joined on its id alone, without a domain condition, unlike the
                // other lookups.
                sb.Append("LEFT JOIN GCGestCom.UniteStock U ON P.UniteStockId = U.Id ");
                sb.Append("LEFT JOIN Cuverie.TypeEntretien T ON E.DomaineId = T.DomaineId AND E.TypeEntretienId = T.Id ");
                sb.Append("LEFT JOIN GCGestCom.Lot L ON E.DomaineId = L.DomaineId AND E.LotId = L.Id ");
                sb.Append("LEFT JOIN GCGestCom.Depot D ON E.DomaineId = D.DomaineId AND E.DepotId = D.Id ");
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.EntretienId = @ENTRETIENID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    // PAYS and LANGUE are needed only by the label function above; the domain and
                    // maintenance id restrict the detail rows.
                    cmd.SetParam("PAYS", GCService.RenvoyerPaysClient());
                    cmd.SetParam("LANGUE", GCService.RenvoyerLangueClient());
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ENTRETIENID", entretienId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        tableResult = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableOperationEntretien");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = tableResult;
                }
            }

            return result;
        }

        /// <summary>
        /// Lists the collaborator ids for one detail operation. The argument is a detail id, as
        /// found in the ENTRETIENDETAILID column, and not a header id. If no row matches, an empty
        /// list is returned on success.
        /// </summary>
        public static BusinessResult<List<Guid>> ChargerListeCollaborateurOperationEntretien(Guid entretienDetailId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> tableResult = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT CollaborateurId FROM Cuverie.EntretienDetailCollaborateur E ");
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.EntretienDetailId = @ENTRETIENDETAILID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ENTRETIENDETAILID", entretienDetailId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            tableResult.Add(DataReaderHelper.GetGuidValue(dataReader, "CollaborateurId"));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = new List<Guid>();
                    result.Value = tableResult;
                }
            }

            return result;
        }

        #region Entretien Contenu

        /// <summary>
        /// Builds one row per content container for a print up to date dt. Each row gives the
        /// container code, capacity, initial quantity and, for containers in a barrel pile, the
        /// content id and the barrel model's volume. The query keeps the two most recent
        /// maintenances per container with dates up to dt. The loop below then turns the second one
        /// into the "previous maintenance" columns of the first.
        /// </summary>
        internal static BusinessResult<System.Data.DataTable> ChargerDonneesContenuEntretien(
           List<Guid> contenuIds, DateTime dt)
        {
            BusinessResult<System.Data.DataTable> result = new BusinessResult<System.Data.DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                System.Data.DataTable tableResult = new System.Data.DataTable();
                tableResult.Locale = CultureInfo.InvariantCulture;
                StringBuilder sb = new StringBuilder();
                // The CTE column list fixes the names and order used both in the final SELECT and
                // through ImpressionEntretienLibelleColonne.ContenuEntretienColonne below.
                sb.Append("WITH CTE (EntretienId, Destination, Capacite, Remplissage,ContenuId,VolumePile, DernierEntretienLib,DtDernierEntretien,NbBarrique,Rang) ");
                sb.Append("AS( ");
                sb.Append("SELECT E.Id AS EntretienId, Co.Code AS Destination,Co.Capacite, C.QuantiteInitiale AS Remplissage, ");
                // ContenuId is filled only when the container has a PileBarriques row; for other
                // containers it is NULL even though C.Id exists.
                sb.Append(" CASE  WHEN P.ContenantId IS NULL THEN Null ");
                sb.Append("WHEN P.ContenantId IS NOT NULL THEN C.Id  END AS ContenuId, ");
                sb.Append("PGC.Volume AS VolumePile, ");
                sb.Append("CAST (NULL AS VARCHAR) AS DernierEntretienLib, ");
                sb.Append("CAST (NULL AS DATETIME) AS DtDernierEntretien, ");
                sb.Append("CAST( NULL AS DECIMAL) AS NbBarrique, ");
                // Rang numbers each container's maintenances from the newest date down. Two
                // maintenances on 10 March and 1 March give Rang 1 and 2; a tie on the same date
                // is ordered arbitrarily.
                sb.Append("ROW_NUMBER() OVER (PARTITION BY Co.Id ORDER BY E.Dt DESC) AS Rang ");
                sb.Append("FROM Cuverie.EntretienContenu Ec ");
                sb.Append("INNER JOIN Cuverie.Entretien E ON Ec.DomaineId = E.DomaineId AND Ec.EntretienId = E.Id ");
                sb.Append("INNER JOIN Cuverie.Contenu C ON Ec.DomaineId = C.DomaineId AND Ec.ContenuId = C.Id ");
                sb.Append("INNER JOIN Cuverie.Contenant Co ON C.DomaineId = Co.DomaineId AND C.ContenantId = Co.Id ");
                // @CONTENUIDS is a table parameter built from contenuIds. The inner join keeps
                // only the contents in that list, so an empty list gives an empty table.
                sb.Append("INNER JOIN @CONTENUIDS CNT  ON CNT.Id = C.Id ");
                sb.Append("LEFT JOIN Cuverie.PileBarriques P ON P.DomaineId = Co.DomaineId AND P.ContenantId = Co.Id ");
                sb.Append("LEFT JOIN GCGestCom.Produit pgc ON pgc.DomaineId = P.DomaineId AND pgc.Id = P.ModeleBarriqueId ");
                // E.Dt <= @DATE includes maintenances on the print date itself, unlike the
                // building and equipment lookups, which use a strict <.
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.Dt <= @DATE ) ");
                sb.Append("SELECT EntretienId, Destination, Capacite, Remplissage,ContenuId,VolumePile, DernierEntretienLib, DtDernierEntretien,NbBarrique,Rang ");
                // Sorting by Rang ascending places every rank-2 row after all rank-1 rows, which
                // the backward loop below depends on.
                sb.Append(" FROM CTE WHERE CTE.Rang <=2 ORDER BY Rang ASC ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    // The table parameter must be attached to cmd before execution, because the
                    // SQL text already refers to @CONTENUIDS.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(contenuIds, cmd, "@CONTENUIDS", false);
                    cmd.SetParam("DATE", dt);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        tableResult = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableOperationEntretien");
                    }
                }

                // Maps a container code (Destination) to the id of its second-most-recent
                // maintenance.
                Dictionary<string, Guid> dictionaryForRemplissage = new Dictionary<string, Guid>();
                // The loop runs backwards so that rank-2 rows, which are at the end, are recorded
                // before the rank-1 rows that look them up. This also keeps the indexes of rows
                // not yet visited valid when Delete removes a row at once.
                for (int i = tableResult.Rows.Count - 1; i >= 0; i--)
                {
                    // Rang is compared as text because the converted column holds ROW_NUMBER's
                    // integer value; its ToString gives "2" for the second row.
                    if (string.Equals(tableResult.Rows[i][ImpressionEntretienLibelleColonne.ContenuEntretienColonne.Rang].ToString(), "2", StringComparison.Ordinal))
                    {
                        // Dictionary.Add throws if two rank-2 rows share the same Destination
                        // code, so container codes are expected to be unique within the result.
                        dictionaryForRemplissage.Add((string)tableResult.Rows[i][ImpressionEntretienLibelleColonne.ContenuEntretienColonne.Destination],
                            (Guid)tableResult.Rows[i][ImpressionEntretienLibelleColonne.ContenuEntretienColonne.EntretienId]);
                        // The rank-2 row is removed from the output; its only use is to supply the
                        // previous maintenance id to its container's rank-1 row.
                        tableResult.Rows[i].Delete();
                    }
                    else
                    {
                        // Rank-1 rows with no earlier maintenance find no entry, so they keep
                        // their own EntretienId and leave the last-maintenance columns NULL.
                        Guid entretienPrecedentId;
                        if (dictionaryForRemplissage.TryGetValue(
                            (string)tableResult.Rows[i][ImpressionEntretienLibelleColonne.ContenuEntretienColonne.Destination],
                            out entretienPrecedentId))
                        {
                            // EntretienId is overwritten with the previous maintenance's id. In
                            // the example, the 10 March row now carries the 1 March id.
                            tableResult.Rows[i][ImpressionEntretienLibelleColonne.ContenuEntretienColonne.EntretienId] = entretienPrecedentId;
                            // Fills DtDernierEntretien and DernierEntretienLib on this same row
                            // from the previous maintenance, in a separate session.
                            var resRecupererInfosDernierEntretien = RecupererInfosDernierEntretien(
                                entretienPrecedentId, tableResult.Rows[i]);
                            // Merging carries a failure from the lookup into result, which then
                            // stops Complete and leaves Value unset.
                            result.Merge(resRecupererInfosDernierEntretien);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = tableResult;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the date of a given maintenance into the row, along with the type label of its
        /// detail with the highest Ordre. The INNER JOIN means a maintenance without any detail
        /// returns no row, and then the DataRow is left untouched. The row is changed in place;
        /// only success or failure is returned.
        /// </summary>
        private static BusinessResult RecupererInfosDernierEntretien(Guid entretienPrecedentId, DataRow ligne)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT TOP(1) T.Libelle AS TypeEntretien, E.Dt FROM Cuverie.Entretien E ");
                sb.Append("INNER JOIN Cuverie.EntretienDetail D ON E.DomaineId = D.DomaineId AND E.Id = D.EntretienId ");
                sb.Append("LEFT JOIN Cuverie.TypeEntretien T ON D.DomaineId = T.DomaineId AND D.TypeEntretienId = T.Id ");
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.Id = @ENTRETIENID ");
                // TOP(1) with ORDER BY D.Ordre DESC chooses the last detail line. If details have
                // Ordre 1, 2 and 3, the label comes from the one with 3.
                sb.Append("ORDER BY D.Ordre DESC");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ENTRETIENID", entretienPrecedentId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; the date is the same for every detail of one
                        // maintenance.
                        if (dataReader.Read())
                        {
                            ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.DtDernierEntretien] =
                               DataReaderHelper.GetValue<System.DateTime>(dataReader, "Dt");
                            ligne[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.DernierEntretienLib] =
                               DataReaderHelper.GetStringValue(dataReader, "TypeEntretien");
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
        /// Lists the content ids linked to one maintenance. The list can be passed as contenuIds to
        /// ChargerDonneesContenuEntretien. If nothing is linked, the list is empty on success.
        /// </summary>
        internal static BusinessResult<List<Guid>> ChargerListeContenuEntretien(Guid entretienId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> tableResult = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT ContenuId FROM Cuverie.EntretienContenu E ");
                sb.Append("WHERE E.DomaineId = @DOMAINEID AND E.EntretienId = @ENTRETIENID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ENTRETIENID", entretienId);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            tableResult.Add(DataReaderHelper.GetGuidValue(dataReader, "ContenuId"));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = new List<Guid>();
                    result.Value = tableResult;
                }
            }

            return result;
        }
        #endregion Entretien Contenu

        #region Entretien Batiment

        /// <summary>
        /// Returns one row per building linked to the maintenance, with columns named like those of
        /// the content table. Capacity, filling, barrel count and rank are always NULL. Each row is
        /// then completed with the latest maintenance of that building dated strictly before dt, if
        /// one exists.
        /// </summary>
        internal static BusinessResult<System.Data.DataTable> ChargerDonneesBatimentEntretien(
            Guid entretienId, DateTime dt)
        {
            BusinessResult<System.Data.DataTable> result = new BusinessResult<System.Data.DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                System.Data.DataTable tableResult = new System.Data.DataTable();
                tableResult.Locale = CultureInfo.InvariantCulture;
                StringBuilder sb = new StringBuilder();
               
                // BatimentId is extra compared with the content table and supplies the key for the
                // per-row lookup below.
                sb.Append("SELECT Eb.EntretienId AS EntretienId, B.Nom AS Destination, B.Id AS BatimentId, ");
                sb.Append("CAST (NULL AS VARCHAR) AS Capacite,  ");
                sb.Append("CAST (NULL AS VARCHAR) AS Remplissage, ");

                sb.Append("CAST (NULL AS VARCHAR) AS DernierEntretienLib, ");
                sb.Append("CAST (NULL AS DATETIME) AS DtDernierEntretien,  ");
                sb.Append("CAST( NULL AS DECIMAL) AS NbBarrique,  ");
                sb.Append("CAST( NULL AS DECIMAL) AS Rang ");
                sb.Append("FROM Cuverie.EntretienBatiment Eb ");
                // The INNER JOIN to Batiment drops links whose building row is missing from the
                // domain.
                sb.Append("INNER JOIN Cuverie.Batiment B ON Eb.DomaineId = B.DomaineId AND Eb.BatimentId = B.Id ");

                sb.Append("WHERE Eb.DomaineId = @DOMAINEID AND Eb.EntretienId = @ENTRETIENID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("ENTRETIENID", entretienId);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        tableResult = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableOperationEntretien");
                    }
                }
                // One extra query runs per building row, so the cost grows with the number of
                // linked buildings.
                foreach (DataRow line in tableResult.Rows)
                {
                    string libDernierEntretien = string.Empty;
                    // The label comes back through the out parameter and the date through the
                    // result's Value.
                    var resChargerDtTypeDernierEntretien = ChargerDtTypeDernierEntretien(
                        (Guid)line[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.BatimentId], dt,
                        out libDernierEntretien);
                    // Failures are merged, but the loop goes on; once result has failed, the check
                    // below stops further rows from being updated.
                    result.Merge(resChargerDtTypeDernierEntretien);
                    // MinValue is the default Value when no earlier maintenance exists. Comparing
                    // by day, not exact tick, treats that as "none" and leaves both columns NULL.
                    if (result.IsSuccess && !DateHelper.IsEqualTo(DateTime.MinValue, resChargerDtTypeDernierEntretien.Value, DateComparisonType.Days))
                    {
                        // BeginEdit and EndEdit group the two assignments into one edit of the
                        // row.
                        line.BeginEdit();
                        line[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.DtDernierEntretien] =
                            resChargerDtTypeDernierEntretien.Value;
                        line[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.DernierEntretienLib] =
                            libDernierEntretien;
                        line.EndEdit();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = tableResult;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the date of the building's latest maintenance dated strictly before dt, and
        /// gives the matching type label through libelleDernierEntretien. With dt = 20 January at
        /// midnight and maintenances at midnight on 5 and 20 January, only 5 January qualifies.
        /// </summary>
        private static BusinessResult<DateTime> ChargerDtTypeDernierEntretien(
            Guid batimentId, DateTime dt, out string libelleDernierEntretien)
        {
            BusinessResult<DateTime> result = new BusinessResult<DateTime>();
            // The out parameter must be assigned on every path, and it stays empty when no row is
            // found.
            libelleDernierEntretien = string.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT TOP(1) E.Dt AS DtDernierEntretien ,T.Libelle AS DernierEntretienLib ");
                sb.Append("FROM Cuverie.EntretienBatiment Eb ");
                // The inner join to EntretienDetail ignores maintenances that have no detail line.
                sb.Append("INNER JOIN Cuverie.Entretien E ON Eb.DomaineId = E.DomaineId AND Eb.EntretienId = E.Id ");
                sb.Append("INNER JOIN Cuverie.EntretienDetail D ON E.DomaineId = D.DomaineId AND E.Id = D.EntretienId ");
                sb.Append("LEFT JOIN Cuverie.TypeEntretien T ON D.DomaineId = T.DomaineId AND D.TypeEntretienId = T.Id ");
                sb.Append("WHERE Eb.DomaineId = @DOMAINEID AND Eb.BatimentId = @BATIMENTID AND E.Dt<@DATE ");
                // Sorting by date first and then by Ordre makes TOP(1) choose the newest
                // maintenance and, within it, the detail with the highest Ordre.
                sb.Append("Order by E.Dt DESC, D.Ordre DESC ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("BATIMENTID", batimentId);
                    cmd.SetParam("DATE", dt);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // If no row is read, Value keeps default(DateTime), which is
                            // DateTime.MinValue; the callers test for this value.
                            result.Value = DataReaderHelper.GetValue<DateTime>(dataReader, "DtDernierEntretien");
                            libelleDernierEntretien = DataReaderHelper.GetStringValue(dataReader, "DernierEntretienLib");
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
        #endregion Entretien Batiment

        #region Matériel
        /// <summary>
        /// Works like the building loader, but for equipment linked through EntretienMateriel. It
        /// gives one row per item, with Destination set to the equipment label and the previous
        /// maintenance strictly before dt filled in where one exists.
        /// </summary>
        internal static BusinessResult<System.Data.DataTable> ChargerDonneesMaterielEntretien(
         Guid entretienId, DateTime dt)
        {
            BusinessResult<System.Data.DataTable> result = new BusinessResult<System.Data.DataTable>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                System.Data.DataTable tableResult = new System.Data.DataTable();
                tableResult.Locale = CultureInfo.InvariantCulture;
                StringBuilder sb = new StringBuilder();

                // The alias B here stands for Materiel, and MaterielId is the key used in the
                // lookup below.
                sb.Append("SELECT Eb.EntretienId AS EntretienId, B.Libelle AS Destination, B.Id AS MaterielId, ");
                sb.Append("CAST (NULL AS VARCHAR) AS Capacite,  ");
                sb.Append("CAST (NULL AS VARCHAR) AS Remplissage, ");

                sb.Append("CAST (NULL AS VARCHAR) AS DernierEntretienLib, ");
                sb.Append("CAST (NULL AS DATETIME) AS DtDernierEntretien,  ");
                sb.Append("CAST( NULL AS DECIMAL) AS NbBarrique,  ");
                sb.Append("CAST( NULL AS DECIMAL) AS Rang ");
                sb.Append("FROM Cuverie.EntretienMateriel Eb ");
                sb.Append("INNER JOIN Cuverie.Materiel B ON Eb.DomaineId = B.DomaineId AND Eb.MaterielId = B.Id ");

                sb.Append("WHERE Eb.DomaineId = @DOMAINEID AND Eb.EntretienId = @ENTRETIENID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("ENTRETIENID", entretienId);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        tableResult = DataTableRules.ConvertDataReaderToDataTable(dataReader, "TableOperationEntretien");
                    }
                }
                // Runs one lookup query per equipment row, with the same failure and MinValue
                // handling as the building loop.
                foreach (DataRow line in tableResult.Rows)
                {
                    string libDernierEntretien = string.Empty;
                    var resChargerDtTypeDernierEntretien = ChargerDtTypeDernierEntretienMateriel(
                        (Guid)line[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.MaterielId], dt,
                        out libDernierEntretien);
                    result.Merge(resChargerDtTypeDernierEntretien);
                    // A MinValue date means no earlier maintenance, so the row's last-maintenance
                    // columns stay NULL.
                    if (result.IsSuccess && !DateHelper.IsEqualTo(DateTime.MinValue, resChargerDtTypeDernierEntretien.Value, DateComparisonType.Days))
                    {
                        line.BeginEdit();
                        line[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.DtDernierEntretien] =
                            resChargerDtTypeDernierEntretien.Value;
                        line[ImpressionEntretienLibelleColonne.ContenuEntretienColonne.DernierEntretienLib] =
                            libDernierEntretien;
                        line.EndEdit();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = tableResult;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the date of the equipment's latest maintenance strictly before dt, with the type
        /// label of that maintenance's highest-Ordre detail through the out parameter. If nothing
        /// matches, it returns DateTime.MinValue and an empty label.
        /// </summary>
        private static BusinessResult<DateTime> ChargerDtTypeDernierEntretienMateriel(
            Guid materielId, DateTime dt, out string libelleDernierEntretien)
        {
            BusinessResult<DateTime> result = new BusinessResult<DateTime>();
            libelleDernierEntretien = string.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionEntretienDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT TOP(1) E.Dt AS DtDernierEntretien ,T.Libelle AS DernierEntretienLib ");
                sb.Append("FROM Cuverie.EntretienMateriel Eb ");
                sb.Append("INNER JOIN Cuverie.Entretien E ON Eb.DomaineId = E.DomaineId AND Eb.EntretienId = E.Id ");
                sb.Append("INNER JOIN Cuverie.EntretienDetail D ON E.DomaineId = D.DomaineId AND E.Id = D.EntretienId ");
                sb.Append("LEFT JOIN Cuverie.TypeEntretien T ON D.DomaineId = T.DomaineId AND D.TypeEntretienId = T.Id ");
                // Only the filter column differs from the building query: MaterielId instead of
                // BatimentId.
                sb.Append("WHERE Eb.DomaineId = @DOMAINEID AND Eb.MaterielId = @MATERIELID AND E.Dt<@DATE ");
                sb.Append("Order by E.Dt DESC, D.Ordre DESC ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(sb.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("MATERIELID", materielId);
                    cmd.SetParam("DATE", dt);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // At most one row is read because of TOP(1). Without one, Value stays at
                        // default(DateTime).
                        if (dataReader.Read())
                        {
                            result.Value = DataReaderHelper.GetValue<DateTime>(dataReader, "DtDernierEntretien");
                            libelleDernierEntretien = DataReaderHelper.GetStringValue(dataReader, "DernierEntretienLib");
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
        #endregion
    }
}
