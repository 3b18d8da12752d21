/*
 * Stores and reads the archive records of the current domain's exercices. The three readers join
 * Commun.Exercice to GCGestCom.ArchiveExercice and map rows through the private helpers, and the
 * two writers upsert the archive row or insert per-file fingerprint rows. Every method follows the
 * same pattern: it creates its BusinessResult and opens a GCDataAccessSession on it. It then runs
 * one command with the domain from GCService.RenvoyerDomaine() and calls session.Complete only
 * while the result still reports success.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.SqlClient.Extension;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    internal static class ArchiveExerciceDAL
    {
        /// <summary>
        /// Returns every exercice of the domain, archived or not: the LEFT OUTER JOIN keeps
        /// exercices without an archive row, and their Dt and OrigineArchivageId come back null.
        /// Value is initialised, so a domain with no exercice yields an empty list rather than
        /// null.
        /// </summary>
        internal static BusinessResult<List<ArchiveExerciceListe>> ChargerListeArchiveExerciceListe()
        {
            var result = new BusinessResult<List<ArchiveExerciceListe>> { Value = new List<ArchiveExerciceListe>() };
            const string requete = "SELECT e.Id, e.SocieteId, e.Code, e.DtDebut, e.DtFin, ae.OrigineArchivageId, ae.Dt "
                                 + "FROM Commun.Exercice e "
                                 + "LEFT OUTER JOIN GCGestCom.ArchiveExercice ae ON ae.DomaineId = e.DomaineId AND ae.ExerciceId = e.Id "
                                 + "WHERE e.DomaineId = @DOMAINEID";

            using (var session = new GCDataAccessSession(result, typeof(ArchiveExerciceDAL)))
            using (var cmd = session.CreateSqlCommand(requete))
            {
                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                using (var drr = cmd.ExecuteReader())
                {
                    while (drr.Read())
                    {
                        result.Value.Add(AlimenterArchiveExerciceListeDepuisDataReader(drr));
                    }
                }
                // Complete is reached only when the result still reports success; otherwise the
                // session is disposed without it.
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// The filter is on domain, SocieteId and Id, and only the first row is read. When nothing
        /// matches, Value keeps its default (null) and the result can still be successful.
        /// </summary>
        internal static BusinessResult<ArchiveExerciceListe> ChargerExerciceParId(System.Guid id, System.Guid entrepriseFacturanteId)
        {
            var result = new BusinessResult<ArchiveExerciceListe>();
            const string requete = "SELECT e.Id, e.SocieteId, e.Code, e.DtDebut, e.DtFin, ae.OrigineArchivageId, ae.Dt "
                                 + "FROM Commun.Exercice e "
                                 + "LEFT OUTER JOIN GCGestCom.ArchiveExercice ae ON ae.DomaineId = e.DomaineId AND ae.ExerciceId = e.Id "
                                 + "WHERE e.DomaineId = @DOMAINEID AND e.SocieteId = @SOCIETEID AND e.Id = @ID";

            using (var session = new GCDataAccessSession(result, typeof(ArchiveExerciceDAL)))
            using (var cmd = session.CreateSqlCommand(requete))
            {
                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                // entrepriseFacturanteId is matched against the SocieteId column, which the mapper
                // exposes again as EntrepriseFacturanteId.
                cmd.SetParam("SOCIETEID", entrepriseFacturanteId);
                cmd.SetParam("ID", id);

                using (var drr = cmd.ExecuteReader())
                {
                    if (drr.Read())
                    {
                        result.Value = AlimenterArchiveExerciceListeDepuisDataReader(drr);
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Runs a MERGE upsert keyed on (DomaineId, ExerciceId): an existing row gets Dt,
        /// OrigineArchivageId and Image overwritten, and otherwise a row is inserted. Saving the
        /// same exercice twice leaves a single row holding the latest values.
        /// </summary>
        internal static BusinessResult SauverArchiveExerciceDetail(ArchiveExerciceDetail archive)
        {
            var result = new BusinessResult();

            const string requete = @"MERGE GCGestCom.ArchiveExercice Target " +
                                     "USING (SELECT @DOMAINEID,@EXERCICEID,@DT,@ORIGINE,@IMAGE) " +
                                          "AS Source (DomaineId, ExerciceId, Dt, Origine, Image) " +
                                        "ON Target.DomaineId = Source.DomaineId AND Target.ExerciceId = Source.ExerciceId " +
                                     "WHEN MATCHED " +
                                     "THEN UPDATE SET Target.Dt = Source.Dt, Target.OrigineArchivageId = Source.Origine, Target.Image = Source.Image " +
                                     "WHEN NOT MATCHED BY Target " +
                                     "THEN INSERT (DomaineId, ExerciceId, Dt, OrigineArchivageId, Image) " +
                                          "VALUES (Source.DomaineId, Source.ExerciceId, Source.Dt, Source.Origine, Source.Image);";

            using (var session = new GCDataAccessSession(result, typeof(ArchiveExerciceDAL)))
            using (var cmd = session.CreateSqlCommand(requete))
            {
                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                cmd.SetParam("EXERCICEID", archive.Description.Id);
                cmd.SetParam("DT", archive.Description.DateArchive);
                // The enum is stored through GetDataValue, and the mapper reads it back with
                // GetValueOfEnum on the string column, so the two conversions must stay
                // consistent.
                cmd.SetParam("ORIGINE", archive.Description.OrigineArchive.GetDataValue());
                cmd.SetParam("IMAGE", archive.Image);

                cmd.ExecuteNonQuery();

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Both joins are INNER, so only exercices that have an archive row and whose id is in the
        /// list are returned, each with its Image. Ids without an archive are simply absent from
        /// the result.
        /// </summary>
        internal static BusinessResult<List<ArchiveExerciceDetail>> ChargerListeArchiveExerciceDetail(List<System.Guid> listeExerciceId)
        {
            var result = new BusinessResult<List<ArchiveExerciceDetail>> { Value = new List<ArchiveExerciceDetail>() };

            const string requeteCommun = "SELECT e.Id, e.SocieteId, e.Code, e.DtDebut, e.DtFin, ae.OrigineArchivageId, ae.Dt, ae.Image "
                                       + "FROM Commun.Exercice e "
                                       + "INNER JOIN GCGestCom.ArchiveExercice ae ON ae.DomaineId = e.DomaineId AND ae.ExerciceId = e.Id "
                                       + "INNER JOIN @ExerciceId t ON ae.DomaineId = t.DomainId AND ae.ExerciceId = t.Value "
                                       + "WHERE e.DomaineId = @DOMAINEID";

            using (var session = new GCDataAccessSession(result, typeof(ArchiveExerciceDAL)))
            using (var cmd = session.CreateSqlCommand(requeteCommun))
            {
                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                // The table parameter is named ExerciceId to match @ExerciceId in the query, and
                // the join reads its DomainId and Value columns.
                cmd.SetParam(listeExerciceId.AlimenterSqlParameterpourJointureTypeTableDomainGuid("ExerciceId"));

                using (var drr = cmd.ExecuteReader())
                {
                    while (drr.Read())
                    {
                        result.Value.Add(AlimenterArchiveExerciceDetailDepuisDataReader(drr));
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Inserts one GCGestCom.ArchiveExerciceDetail row per dictionary entry, with key as file
        /// name and value as fingerprint, all sharing the archive's domain, id and date. Because
        /// this is a plain INSERT, calling it again adds rows. An empty dictionary inserts nothing.
        /// </summary>
        internal static BusinessResult SauverEmpreintes(ArchiveExerciceListe archive, Dictionary<string, string> listeEmpreintes)
        {
            var result = new BusinessResult();
            const string requete = "INSERT INTO GCGestCom.ArchiveExerciceDetail(DomaineId,ExerciceId,Dt,NomFichier,Empreinte) "
                                 + "SELECT @DomaineId, @ExerciceId, @Dt, SUBSTRING(t.[Value], 65, 200), SUBSTRING(t.[Value], 1, 64) "
                                 + "FROM @tEmpreinteFichier t";

            using (var session = new GCDataAccessSession(result, typeof(ArchiveExerciceDAL)))
            using (var cmd = session.CreateSqlCommand(requete))
            {
                var param = new DataAccessTableParameterString("@tEmpreinteFichier");
                foreach (var element in listeEmpreintes)
                {
                    // Value comes first because the SQL splits each line by position: characters
                    // 1–64 go to Empreinte and characters from 65 onward (at most 200) go to
                    // NomFichier. For example, a 64-character fingerprint plus "a.pdf" stores
                    // "a.pdf" as the name. This split is correct only if every fingerprint is
                    // exactly 64 characters long.
                    param.AddLine(element.Value + element.Key);
                }
                cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                cmd.SetParam("ExerciceId", archive.Id);
                cmd.SetParam("Dt", archive.DateArchive);
                cmd.SetParam(param);
                cmd.ExecuteNonQuery();

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps the column set shared by all three SELECTs. DtDebut and DtFin are read as nullable
        /// into the interval, and Dt stays null for exercices that have no archive row.
        /// </summary>
        private static ArchiveExerciceListe AlimenterArchiveExerciceListeDepuisDataReader(DataAccessReaderResult reader)
        {
            return new ArchiveExerciceListe
            {
                Id = reader.GetGuidValue("Id"),
                EntrepriseFacturanteId = reader.GetGuidValue("SocieteId"),
                Code = reader.GetStringValue("Code"),
                DateIntervaleExercice = new Progiciel.Data.DateTimeInterval
                                        {
                                            StartDate = reader.GetNullableValue<System.DateTime>("DtDebut"),
                                            EndDate = reader.GetNullableValue<System.DateTime>("DtFin")
                                        },
                DateArchive = reader.GetNullableValue<System.DateTime>("Dt"),
                OrigineArchive = reader.GetStringValue("OrigineArchivageId").GetValueOfEnum<CommonCst.OrigineArchiveEnum>()
            };
        }

        /// <summary>
        /// Reuses the list mapper for Description and then reads Image with a null default. The
        /// reader must therefore carry an Image column, which only the
        /// ChargerListeArchiveExerciceDetail query selects.
        /// </summary>
        private static ArchiveExerciceDetail AlimenterArchiveExerciceDetailDepuisDataReader(DataAccessReaderResult reader)
        {
            return new ArchiveExerciceDetail
            {
                Description = AlimenterArchiveExerciceListeDepuisDataReader(reader),
                Image = reader.GetValue("Image", (byte[])null)
            };
        }
    }
}
