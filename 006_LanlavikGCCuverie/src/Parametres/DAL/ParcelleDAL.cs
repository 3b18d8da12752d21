/*
 * Data access for the parcelles of the current domain and their Encepagement children, stored in
 * Cuverie.Parcelle. Loading reads the parcelle rows in one session, then fetches each parcelle's
 * encepagements through EncepagementDAL, one call per parcelle. Writes handle parent and children
 * together. Adding inserts the parcelle, then its encepagements. Modifying updates the parcelle,
 * then reconciles its stored encepagements against the submitted ones by Id. Deleting removes the
 * encepagements before the parcelle. Every method reports through a BusinessResult supplied by the
 * caller and completes its session only while that result is successful. Two checks report whether
 * another parcelle of the domain already uses a given code or label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Common.DAL.DTOs;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ParcelleDAL
    {
        #region Méthodes

        #region ChargerParcelles

        /// <summary>
        /// Unfiltered load: with a null filter, the only condition is the domain.
        /// </summary>
        public static List<Parcelle> ChargerParcelles(BusinessResult br)
        {
            return ChargerParcellesAvecFiltre(null, br);
        }

        /// <summary>
        /// Lists the distinct parcelles of the domain that have at least one Encepagement row,
        /// ordered by Libelle, each with all its encepagements attached. The filter can restrict
        /// them by cépage, by product family, or by both. Because of the INNER JOIN, a parcelle
        /// without any encepagement never appears.
        /// </summary>
        public static List<Parcelle> ChargerParcellesAvecFiltre(ParcelleLookupFilter filtre, BusinessResult br)
        {
            List<Parcelle> listParcelles = new List<Parcelle>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
            {
                // DISTINCT is needed because the join returns one row per encepagement; without
                // it, a parcelle with three encepagements would be listed three times. The {0}
                // slot receives the optional filter clause built below.
                string sqlCommand = "SELECT " +
                    "Distinct " +
                    "P.Id," +
                    "P.Code," +
                    "P.Libelle," +
                    "P.ApporteurId " +
                    "FROM " +
                    "Cuverie.Parcelle P " +
                    "INNER JOIN Cuverie.Encepagement E ON P.DomaineId=E.DomaineId  AND P.Id = E.ParcelleId " +
                    "WHERE E.DomaineId = @DOMAINEID {0} " +
                    "ORDER BY Libelle";

                string cepageIdEtFampdtIdLibelle = "";

                if (null != filtre)
                {
                    // When both criteria are given, they are combined with OR, not AND. Example:
                    // CepageId = C and FamPdtId = F keep parcelles having an encepagement with
                    // cépage C, or one with family F. With a single criterion, only its clause is
                    // added. With neither, {0} stays empty.
                    if (filtre.CepageId != null && !GuidHelper.IsNullOrEmpty(filtre.FamPdtId))
                    {
                        cepageIdEtFampdtIdLibelle += " AND ((E.CepageId = @CepageId) OR (E.FamPdtId = @FamPdtId))";

                    }
                    else
                    {
                        if (filtre.CepageId != null)
                        {
                            cepageIdEtFampdtIdLibelle += " AND (E.CepageId = @CepageId)";
                        }
                        if (!GuidHelper.IsNullOrEmpty(filtre.FamPdtId))
                        {
                            cepageIdEtFampdtIdLibelle += " AND (E.FamPdtId = @FamPdtId)";
                        }
                    }
                }

                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, sqlCommand, cepageIdEtFampdtIdLibelle)))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Parameters are added under the same conditions as the clauses, so every
                    // placeholder in the formatted SQL gets exactly one matching parameter.
                    if (null != filtre)
                    {
                        if (filtre.CepageId != null)
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.CepageId.ParameterName, filtre.CepageId.Value));
                        }
                        if (!GuidHelper.IsNullOrEmpty(filtre.FamPdtId))
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.FamPdtId.ParameterName, filtre.FamPdtId));
                        }
                    }

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listParcelles.Add(ChargerParcelleDepuisDataReader(reader));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Encepagements are loaded after the parcelle session has ended, with one
            // EncepagementDAL call per parcelle. On the first failure the loop stops, and the
            // parcelles after that point are returned without their encepagements.
            if (br.IsSuccess)
            {
                foreach (Parcelle item in listParcelles)
                {
                    List<Encepagement> listEncepagements = EncepagementDAL.ChargerEncepagementsAvecFiltre(new EncepagementLookupFilter {ParcelleId = item.Id}, br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }

                    item.Encepagements.AddRange(listEncepagements);
                }
            }

            return listParcelles;

        }

        /// <summary>
        /// Returns the parcelle with its encepagements, or null when no row matches the id in the
        /// domain. If br has already failed on entry, nothing is queried and a new empty Parcelle
        /// is returned rather than null.
        /// </summary>
        public static Parcelle ChargerParcelleParId(Guid parcelleId, BusinessResult br)
        {
            Parcelle parcelle = new Parcelle();
            if (br.IsSuccess)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
                {
                    string sqlCommand = "SELECT " +
                        "Id, " +
                        "Code, " +
                        "Libelle, " +
                        "ApporteurId " +
                        "FROM " +
                        "Cuverie.Parcelle " +
                        "WHERE (DomaineId=@DOMAINEID) AND (Id = @ID)";

                    using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Id.ParameterName, parcelleId));

                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                parcelle = ChargerParcelleDepuisDataReader(reader);
                            }
                            else
                            {
                                // Returning from inside the using blocks disposes the reader, the
                                // command and the session without calling Complete.
                                return null;
                            }
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                
                if (br.IsSuccess)
                {
                    // Encepagements are fetched by a separate EncepagementDAL call after this
                    // session has ended.
                    parcelle.Encepagements.AddRange(EncepagementDAL.ChargerEncepagementsAvecFiltre(new EncepagementLookupFilter { ParcelleId = parcelle.Id }, br));
                }
            }

            return parcelle;
        }
        #endregion ChargerParcelles

        #region Ajouter Parcelle
        /// <summary>
        /// Inserts the parcelle under the current domain, then each of its encepagements under
        /// parcelle.Id, so the parent row exists before its children are written. The loop does not
        /// stop on a failed child. The final check on br decides whether the session is completed.
        /// </summary>
        public static void AjouterParcelle(Parcelle parcelle, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
            {

                string sqlCommand = "INSERT INTO Cuverie.Parcelle(Id, DomaineId, Code, Libelle, ApporteurId)" +
                    " VALUES (@Id, @DomaineId, @Code, @Libelle, @ApporteurId)";

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Id.ParameterName, parcelle.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Code.ParameterName, parcelle.Code));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Libelle.ParameterName, parcelle.Libelle));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.ApporteurId.ParameterName, parcelle.ApporteurId));

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    foreach (Encepagement encepagement in parcelle.Encepagements)
                    {
                        EncepagementDAL.AjouterEncepagement(encepagement, parcelle.Id, br);
                    }
                }
                
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

        }
        #endregion Ajouter Parcelle

        #region ModifierParcelle

        /// <summary>
        /// Updates code, label and apporteur, and returns true when the UPDATE affected at least
        /// one row. A false result means no parcelle with this Id exists in the domain, and the
        /// encepagement step is skipped. The return value reflects only the UPDATE, so it can be
        /// true while br reports a later failure.
        /// </summary>
        public static bool ModifierParcelle(Parcelle parcelle, BusinessResult br)
        {
            bool parcelleModifie = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
            {

                string sqlCommand = "UPDATE Cuverie.Parcelle " +
                    "SET Code = @Code, Libelle = @Libelle, ApporteurId = @ApporteurId " +
                    "WHERE DomaineId = @DOMAINEID AND Id = @Id";

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Code.ParameterName, parcelle.Code));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Libelle.ParameterName, parcelle.Libelle));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Id.ParameterName, parcelle.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.ApporteurId.ParameterName, parcelle.ApporteurId));

                    parcelleModifie = cmd.ExecuteNonQuery().CommandResult > 0;
                }

                if (parcelleModifie && br.IsSuccess)
                {
                    // Reconciles stored and submitted encepagements by Id. Example: stored {A, B}
                    // and submitted {B, C} delete A, modify B with its submitted values, and add
                    // C. Except and Intersect yield distinct Ids, and Find takes the first
                    // submitted encepagement with a given Id.
                    List<Encepagement> listEncepagements = EncepagementDAL.ChargerEncepagementsAvecFiltre(new EncepagementLookupFilter { ParcelleId = parcelle.Id }, br);
                    IEnumerable<Guid> listEncepagementsId = listEncepagements.Select(encepagement => encepagement.Id);
                    IEnumerable<Guid> listEncepagementTesteId = parcelle.Encepagements.Select(encepagement => encepagement.Id);

                    foreach (Guid encepagementId in listEncepagementsId.Except(listEncepagementTesteId))
                    {
                        EncepagementDAL.SupprimerEncepagementParId(encepagementId, br);
                        // Any failure returns at once, skipping the remaining reconciliation steps
                        // and Complete.
                        if (!br.IsSuccess)
                        {
                            return parcelleModifie;
                        }
                    }
                    foreach (Guid encepagementId in listEncepagementsId.Intersect(listEncepagementTesteId))
                    {
                        EncepagementDAL.ModifierEncepagement(parcelle.Encepagements.Find(encep => GuidHelper.IsEqual(encep.Id, encepagementId)), parcelle.Id, br);
                        if (!br.IsSuccess)
                        {
                            return parcelleModifie;
                        }
                    }
                    foreach (Guid encepagementId in listEncepagementTesteId.Except(listEncepagementsId))
                    {
                        EncepagementDAL.AjouterEncepagement(parcelle.Encepagements.Find(encep => GuidHelper.IsEqual(encep.Id, encepagementId)), parcelle.Id, br);
                        if (!br.IsSuccess)
                        {
                            return parcelleModifie;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            
            return parcelleModifie;
        }

        #endregion ModifierParcelle

        #region Supprimer  Parcelle

        /// <summary>
        /// Deletes the parcelle's encepagements first, and deletes the parcelle row only if that
        /// succeeded, so no encepagement is left referring to a removed parcelle. The DELETE runs
        /// inside a GCDataAccessSessionDelete given the session, the command, the Cuverie schema,
        /// the Parcelle table and the id.
        /// </summary>
        public static void SupprimerParcelleParId(Guid parcelleId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
            {
                EncepagementDAL.SupprimerEncepagementsParParcelle(parcelleId, br);

                if (br.IsSuccess)
                {
                    string sqlCommand = "DELETE FROM Cuverie.Parcelle WHERE DomaineId=@DOMAINEID AND Id = @Id";

                    using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Parcelle, parcelleId))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Parcelle.Id.ParameterName, parcelleId));

                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

        }
        #endregion

        #region Validation

        /// <summary>
        /// Returns true when another parcelle of the domain already uses this code. Excluding the
        /// parcelle's own Id lets an edited parcelle keep its code; for a new parcelle whose Id is
        /// not yet stored, any match counts. The query only tests whether a row exists; it does not
        /// count matches.
        /// </summary>
        public static bool ExisterCodeParcelle(Parcelle parcelle, BusinessResult br)
        {
            bool existe = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
            {
                string sqlCommand = "SELECT Id FROM Cuverie.Parcelle " +
                    "WHERE DomaineId = @DomaineId AND Code = @Code AND Id <> @Id";

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Code.ParameterName, parcelle.Code));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, parcelle.Id));

                    using (DataAccessReaderResult result = cmd.ExecuteReader())
                    {
                        existe = result.Read();
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return existe;
        }

        /// <summary>
        /// Same check as ExisterCodeParcelle, applied to Libelle: true when another parcelle of the
        /// domain already has this label.
        /// </summary>
        public static bool ExisterLibelleParcelle(Parcelle parcelle, BusinessResult br)
        {
            bool existe = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParcelleDAL)))
            {
                string sqlCommand = "SELECT Id FROM Cuverie.Parcelle " +
                    "WHERE DomaineId = @DomaineId AND Libelle = @Libelle AND Id <> @Id";

                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Libelle.ParameterName, parcelle.Libelle));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, parcelle.Id));

                    using (DataAccessReaderResult result = cmd.ExecuteReader())
                    {
                        existe = result.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return existe;
        }

        #endregion

        /// <summary>
        /// Maps the current reader row to a Parcelle; the reader must expose the Id, Code, Libelle
        /// and ApporteurId columns, as both loading queries do. Only Libelle is trimmed, and
        /// ApporteurId stays nullable. Encepagements are not read here; callers fill them
        /// afterwards.
        /// </summary>
        internal static Parcelle ChargerParcelleDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new Parcelle
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle").Trim(),
                ApporteurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ApporteurId")
            };
        }

        #endregion Méthodes
    }
}
