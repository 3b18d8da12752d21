/*
 * Reads and writes maintenance records (Entretien) and their link tables in the Cuverie schema,
 * and each command it runs receives the domain id from CVInfos.RenvoyerDomaineId. A search first
 * turns a filter into a set of record ids, using JOIN and WHERE text assembled from that filter
 * and table-valued id parameters. It then either loads each full record through
 * ChargerEntretienParId, or builds light list rows whose Information text is filled from content,
 * group, equipment and building codes. A save upserts the main row, then rewrites each link table
 * by deleting its rows for the record and inserting the current ones. A deletion removes child
 * rows before the Entretien row. Each method that runs SQL opens its own GCDataAccessSession on a
 * BusinessResult, returns early once that result reports failure, and calls Complete only while it
 * is still a success.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;

#endregion

namespace Lanlavik.GC.Cuverie.Entretiens.DAL
{
    /// <summary>
    /// Classe de fonctions d'accès aux données relatives aux entretiens.
    /// </summary>
    public static class EntretienDAL
    {
        #region Public

        /// <summary>
        /// Charger la liste d'entretien filtrée.
        /// </summary>
        /// <param name="filtre">Entretien filtre.</param>
        /// <returns>Liste d'entretien.</returns>
        public static BusinessResult<List<Entretien>> ChargerListeEntretien(EntretienFiltre filtre)
        {
            // Value starts as an empty list, so a filter matching nothing gives a successful empty
            // list, never a null Value.
            BusinessResult<List<Entretien>> br = new BusinessResult<List<Entretien>>() { Value = new List<Entretien>() };

            // Ids come from the filter query as a HashSet, so each record is loaded at most once,
            // even when the link joins return it several times.
            BusinessResult<HashSet<Guid>> resId = DeterminerListeEntretienIdsFiltree(filtre);
            br.Merge(resId);
            if (!br.IsSuccess)
            {
                return br;
            }

            BusinessResult<Entretien> brEnt = null;
            // Each id is loaded through ChargerEntretienParId, which runs the main query plus five
            // link queries, so 20 ids mean 20 separate full loads. HashSet enumeration order is
            // unspecified, so the list is not ordered by number or date.
            foreach (Guid entretienId in resId.Value)
            {
                brEnt = ChargerEntretienParId(entretienId);
                br.Merge(brEnt);
                // The first failing load stops the loop. Records added before it stay in Value,
                // next to the merged failure.
                if (!br.IsSuccess)
                {
                    return br;
                }

                // A null Value means no Entretien row was read for that id. It is skipped rather
                // than added as a null entry.
                if (brEnt.Value != null)
                {
                    br.Value.Add(brEnt.Value);
                }
            }

            return br;
        }

        /// <summary>
        /// Charger la liste d'entretien filtrée.
        /// </summary>
        /// <param name="filtre">Entretien filtre.</param>
        /// <returns>Liste d'entretien.</returns>
        public static BusinessResult<List<EntretienListe>> ChargerListeEntretienListe(EntretienFiltre filtre)
        {
            // The id step is the same as in ChargerListeEntretien, but the rows are built in bulk,
            // with one query per kind of information instead of one full load per record.
            BusinessResult<List<EntretienListe>> br = new BusinessResult<List<EntretienListe>>() { Value = new List<EntretienListe>() };

            BusinessResult<HashSet<Guid>> resId = DeterminerListeEntretienIdsFiltree(filtre);
            br.Merge(resId);
            if (!br.IsSuccess)
            {
                return br;
            }

            // ChargerEntretienListeParEntretienIds takes a List<Guid>, so the HashSet is copied
            // with ToList. The ids stay distinct.
            BusinessResult<List<EntretienListe>> brList = ChargerEntretienListeParEntretienIds(resId.Value.ToList());
            br.Merge(brList);
            if (!br.IsSuccess)
            {
                return br;
            }

            // Value is replaced by the loaded list only after success. On failure, the empty list
            // created at the start is returned with the merged errors.
            br.Value = brList.Value;
            return br;
        }

        /// <summary>
        /// Charger la liste des entretiens listes via ses ids.
        /// </summary>
        /// <param name="entretienIds">Si null, renvoi une liste vide; Sinon, charge la liste des entretiens via les ids passés en parametres.</param>
        /// <returns>Liste d'entretiens list.</returns>
        private static BusinessResult<List<EntretienListe>> ChargerEntretienListeParEntretienIds(List<Guid> entretienIds)
        {
            // Mise en place du resultat.
            BusinessResult<List<EntretienListe>> br = new BusinessResult<List<EntretienListe>>() { Value = new List<EntretienListe>() };
            // An empty id list returns at once with an empty, successful list, so no query runs
            // and no empty table parameter is sent.
            if (!entretienIds.Any())
            {
                return br;
            }

            // Récupération de la liste des entretiens via les ids.
            const string SQL_GET =
            @"SELECT ent.Id, ent.Nr, ent.Dt FROM Cuverie.Entretien ent
            INNER JOIN @ENTRETIENIDS entIds ON ent.Id = entIds.Id 
            WHERE ent.DomaineId = @DOMAINEID";

            // The light rows must exist before the three loaders below run. Each loader looks up
            // its target row in br.Value by EntretienId and ignores codes whose record is not in
            // the list.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    // The ids go in as the table-valued parameter @ENTRETIENIDS and the query
                    // joins on it, so one statement covers the whole list, whatever its size.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(entretienIds, command, "@ENTRETIENIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            br.Value.Add(ChargerEntretienListeDepuisDataAccessReader(reader));
                        }
                    }
                }

                // The loaders run only when the base query succeeded, because they only enrich
                // rows already in br.Value. They run in a fixed order, so Information receives vat
                // codes, then group codes, then equipment codes, then building codes, each part
                // sorted by Code through the ORDER BY of its query.
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Charger la liste des information du contenu
                ChargerInformationContenuPourEntretienListe(entretienIds, br);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Charger la liste des information des matériels
                ChargerInformationMaterielPourEntretienListe(entretienIds, br);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Charger la liste des informations des bâtiments
                ChargerInformationBatimentPourEntretienListe(entretienIds, br);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // This point is reached only on success, since each failure returned above.
                // Complete comes after all three loaders, each of which opened a session of its
                // own on the same br.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger la liste des entretiens par produit d'entretien id et lot id.
        /// </summary>
        /// <param name="pdtEntretienId">Produit d'entretien id.</param>
        /// <param name="lotId">Lot id.</param>
        /// <returns>La liste des entretiens correspondant au produit d'entretien id et au lot id.</returns>
        public static BusinessResult<List<Entretien>> ChargerEntretiensParPdtEntretienIdEtLotId(
            Guid pdtEntretienId,
            Guid? lotId)
        {
            // Ids are collected into a list while the reader is open. The full records are loaded
            // only after the reader is disposed, because ChargerEntretienParId runs commands of
            // its own.
            BusinessResult<List<Entretien>> br = new BusinessResult<List<Entretien>>() { Value = new List<Entretien>() };
            List<Guid> entretienIds = new List<Guid>();

            // The base query filters on domain and maintenance product and has no DISTINCT. A
            // record with two detail lines using the product yields its id twice, and the loop
            // below loads it and adds it twice.
            StringBuilder sqlGet = new StringBuilder(
                "SELECT entd.EntretienId FROM Cuverie.EntretienDetail entd " +
                "WHERE entd.DomaineId = @DOMAINEID AND entd.PdtEntretienId = @PDTENTRETIENID");

            // With lotId null no lot condition is added, so lines of every lot match, including
            // lines without a lot. The LOTID parameter is then not set either, which keeps the SQL
            // text and the parameters in step.
            if (lotId.HasValue)
            {
                sqlGet.Append(" AND (entd.LotId = @LOTID)");
            }

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sqlGet.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("PDTENTRETIENID", pdtEntretienId);
                    if (lotId.HasValue)
                    {
                        command.SetParam("LOTID", lotId);
                    }

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            entretienIds.Add(reader.GetValue<Guid>("EntretienId"));
                        }
                    }
                }

                // Records are loaded only when the id query succeeded. A failing load returns at
                // once, without Complete.
                if (br.IsSuccess)
                {
                    foreach (Guid id in entretienIds)
                    {
                        BusinessResult<Entretien> brOneEnt = ChargerEntretienParId(id);
                        br.Merge(brOneEnt);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        // A null Value, meaning no row was read for that id, is skipped.
                        if (brOneEnt.Value != null)
                        {
                            br.Value.Add(brOneEnt.Value);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        #endregion

        #region Privé

        /// <summary>
        /// Charger les informations des contenants.
        /// </summary>
        /// <param name="entretienIds">Les ids des entretiens.</param>
        /// <param name="br">Le businessResult.</param>
        private static void ChargerInformationContenuPourEntretienListe(List<Guid> entretienIds, BusinessResult<List<EntretienListe>> br)
        {
            // Runs on the caller's br and fills the EntretienListe rows already in br.Value. It
            // returns nothing, and the caller reads any failure from br.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // Parcours des contenus.
                const string SQL_CANT = 
                @"SELECT CANT.Code, entIds.Id FROM Cuverie.EntretienContenu EC 
                INNER JOIN @ENTRETIENIDS entIds ON EC.EntretienId = entIds.Id
                INNER JOIN Cuverie.Contenu CENU ON EC.DomaineId = CENU.DomaineId AND 
                EC.ContenuId = CENU.Id
                INNER JOIN Cuverie.Contenant CANT ON CENU.DomaineId = CANT.DomaineId AND CENU.ContenantId = CANT.Id
                WHERE EC.DomaineId = @DOMAINEID AND EC.GroupeContenantsId IS NULL ORDER BY CANT.Code";

                // Only links with a null GroupeContenantsId are read here. A content maintained as
                // part of a group is therefore shown under the group's code, from the second
                // query, and not under its vat code. The joins go from the link to Contenu to
                // Contenant, and ORDER BY Code makes the codes reach each row sorted.
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_CANT))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(entretienIds, command, "@ENTRETIENIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid entretienIdCourrant = reader.GetValue<Guid>("Id");
                            // Each reader row is matched to its list row by comparing EntretienId
                            // with IsEqual, using List.Find, which scans the list once per row. A
                            // row whose record is not in the list is skipped.
                            EntretienListe entretien = br.Value.Find(ent => ent.EntretienId.IsEqual(entretienIdCourrant));
                            if (entretien != null)
                            {
                                // The code is appended to Information through
                                // CompleteStringWithSeparator with ", " as separator. All four
                                // loaders use the same call, so every code of one record
                                // accumulates in the same Information text.
                                entretien.Information = entretien.Information.CompleteStringWithSeparator(reader.GetStringValue("Code"), ", ");
                            }
                        }
                    }
                }

                // If the vat query failed, the group query is skipped and the session is left
                // without Complete.
                if (!br.IsSuccess)
                {
                    // Sortie.
                    return;
                }

                // Parcours des groupes de contenants.
                const string SQL_GC = 
                @"SELECT GC.Code, EC.GroupeContenantsId, entIds.Id FROM Cuverie.EntretienContenu EC 
                INNER JOIN @ENTRETIENIDS entIds ON EC.EntretienId = entIds.Id
                INNER JOIN Cuverie.GroupeContenants GC ON GC.DomaineID = EC.DomaineId AND GC.Id = EC.GroupeContenantsId 
                WHERE EC.DomaineId = @DOMAINEID AND EC.GroupeContenantsId IS NOT NULL GROUP BY EC.GroupeContenantsId, GC.Code, entIds.Id ORDER BY GC.Code";

                // GROUP BY on group id, code and record id collapses the several link rows that
                // one group produces. For example, a group of three contents linked to one record
                // has three EntretienContenu rows but gives one output row, so its code is added
                // only once.
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GC))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(entretienIds, command, "@ENTRETIENIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid entretienIdCourrant = reader.GetValue<Guid>("Id");
                            EntretienListe entretien = br.Value.Find(ent => ent.EntretienId.IsEqual(entretienIdCourrant));
                            if (entretien != null)
                            {
                                entretien.Information = entretien.Information.CompleteStringWithSeparator(reader.GetStringValue("Code"), ", ");
                            }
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
        /// Charger les informations des matériels.
        /// </summary>
        /// <param name="entretienIds">Les ids des entretiens.</param>
        /// <param name="br">Le businessResult.</param>
        private static void ChargerInformationMaterielPourEntretienListe(List<Guid> entretienIds, BusinessResult<List<EntretienListe>> br)
        {
            // Same pattern as the content loader, for equipment: one query over all ids, with
            // codes joined from Materiel and appended in Code order to the matching rows.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SQL_GET_CODE_MATERIEL =
                @"SELECT M.Code, entIds.Id FROM Cuverie.EntretienMateriel EM 
                INNER JOIN @ENTRETIENIDS entIds ON EM.EntretienId = entIds.Id
                INNER JOIN Cuverie.Materiel M ON M.DomaineId = EM.DomaineId AND M.Id = EM.MaterielId 
                WHERE EM.DomaineId = @DOMAINEID ORDER BY M.Code";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET_CODE_MATERIEL))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(entretienIds, command, "@ENTRETIENIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid entretienIdCourrant = reader.GetValue<Guid>("Id");
                            EntretienListe entretien = br.Value.Find(ent => ent.EntretienId.IsEqual(entretienIdCourrant));
                            if (entretien != null)
                            {
                                entretien.Information = entretien.Information.CompleteStringWithSeparator(reader.GetStringValue("Code"), ", ");
                            }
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
        /// Charger les informations des bâtiments.
        /// </summary>
        /// <param name="entretienIds">Les ids des entretiens.</param>
        /// <param name="br">Le businessResult.</param>
        private static void ChargerInformationBatimentPourEntretienListe(
            List<Guid> entretienIds,
            BusinessResult<List<EntretienListe>> br)
        {
            // Same pattern for buildings: codes joined from Batiment through EntretienBatiment,
            // appended in Code order.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // Charger le code des bâtiments
                const string SQL_GET_CODE_BATIMENT =
                @"SELECT B.Code, entIds.Id FROM Cuverie.EntretienBatiment EB  
                INNER JOIN @ENTRETIENIDS entIds ON EB.EntretienId = entIds.Id
                INNER JOIN Cuverie.Batiment B ON B.DomaineId = EB.DomaineId AND B.Id = EB.BatimentId 
                WHERE EB.DomaineId = @DOMAINEID ORDER BY B.Code";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET_CODE_BATIMENT))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(entretienIds, command, "@ENTRETIENIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid entretienIdCourrant = reader.GetValue<Guid>("Id");
                            EntretienListe entretien = br.Value.Find(ent => ent.EntretienId.IsEqual(entretienIdCourrant));
                            if (entretien != null)
                            {
                                entretien.Information = entretien.Information.CompleteStringWithSeparator(reader.GetStringValue("Code"), ", ");
                            }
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
        /// Charger une liste d'entretien liste depuis un dataAccessReader.
        /// </summary>
        /// <param name="reader">Le dataAccessReader.</param>
        /// <returns>Un EntretienListe.</returns>
        private static EntretienListe ChargerEntretienListeDepuisDataAccessReader(DataAccessReaderResult reader)
        {
            // Only Id, Nr and Dt are mapped here. Information is not set; the loaders fill it
            // afterwards.
            return new EntretienListe
            {
                Date = reader.GetValue<DateTime>("Dt"),
                EntretienId = reader.GetValue<Guid>("Id"),
                Numero = reader.GetValue<int>("Nr")
            };
        }

        /// <summary>
        /// Détermine la liste des ids des entretiens filtrée sans tenir compte des relations entre les objets.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <returns>Ids d'entretien.</returns>
        private static BusinessResult<HashSet<Guid>> DeterminerListeEntretienIdsFiltree(EntretienFiltre filtre)
        {
            // listeId is kept in a local and also stored as br.Value, so the reader loop adds to
            // the set that is returned. The HashSet drops any id that arrives twice.
            BusinessResult<HashSet<Guid>> br = new BusinessResult<HashSet<Guid>>();
            HashSet<Guid> listeId = new HashSet<Guid>();
            br.Value = listeId;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // Construction de la requête
                string retourSql;
                // The joinEnt built here, with gererGroupe false, is used only in the UNION
                // branch. The single-query branch rebuilds it below.
                var joinEnt = ConstruireClauseJoinEntretien(filtre, false);
                var whereEnt = ConstruireClauseWhereEntretien(filtre);

                // When both the vat filter and the group filter are set, they are combined as an
                // OR. The first half joins @CONTENANTSIDS through Contenu.ContenantId, the second
                // joins @GROUPECONTENANTSIDS through the link's GroupeContenantsId, and UNION
                // merges both id sets. Example: vat filter {V1} and group filter {G1} return
                // records touching V1 as well as records touching G1.
                if (!filtre.ContenantsId.IsNullOrEmpty() && !filtre.GroupesContenantsId.IsNullOrEmpty())
                {
                    const string SQL_GET =
                        @"SELECT DISTINCT entretien.Id 
                         FROM Cuverie.Entretien entretien
                         {0}
                         WHERE entretien.DomaineId = @DOMAINEID
                         {1}
                         UNION
                         SELECT entretien.Id 
                         FROM Cuverie.Entretien entretien
                         {2}
                         WHERE entretien.DomaineId = @DOMAINEID
                         {3}";
                    // Both halves reuse the same WHERE text and share one parameter set, so the
                    // date bounds and the other filters apply in the same way to each half.
                    var joinEntGrp = ConstruireClauseJoinEntretien(filtre, true);
                    retourSql = string.Format(CultureInfo.InvariantCulture, SQL_GET, joinEnt, whereEnt, joinEntGrp, whereEnt);
                }
                else
                {
                    const string SQL_GET =
                        @"SELECT DISTINCT entretien.Id 
                         FROM Cuverie.Entretien entretien
                         {0}
                         WHERE entretien.DomaineId = @DOMAINEID
                         {1}";
                    // With at most one of the two lists filled, the group join is switched on only
                    // when the group list is the filled one. Otherwise the vat join is emitted, if
                    // a vat list exists.
                    joinEnt = ConstruireClauseJoinEntretien(filtre, !filtre.GroupesContenantsId.IsNullOrEmpty());
                    retourSql = string.Format(CultureInfo.InvariantCulture, SQL_GET, joinEnt, whereEnt);
                }

                // The text is built with string.Format and InvariantCulture, and only fixed SQL
                // fragments go into it. Every filter value travels as a parameter.
                using (DataAccessCommand command = session.CreateSqlCommand(retourSql))
                {
                    // Date parameters and table-valued id parameters are bound from the same
                    // filter tests that produced the SQL text. Each @ name added to the text
                    // therefore gets a value, and a list that added no join sends no parameter.
                    AlimenterParametres(filtre, command);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    AlimenterTypeTables(filtre, command);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeId.Add(reader.GetGuidValue("Id"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger un entretien par son id.
        /// </summary>
        /// <param name="entretienId">Entretien id.</param>
        /// <returns>Entretien correspondant à l'id passé en parametre.</returns>
        public static BusinessResult<Entretien> ChargerEntretienParId(Guid entretienId)
        {
            // Value stays null when no row matches the id in this domain. The list loaders in this
            // file test for that and skip the record.
            BusinessResult<Entretien> br = new BusinessResult<Entretien>();

            const string SQL_GET =
            @"SELECT ent.Id, ent.MvtDiversId, ent.Nr, ent.Dt, ent.Heure, ent.DtHeureSaisie, ent.Observations 
              FROM Cuverie.Entretien ent 
              WHERE ent.DomaineId = @DOMAINEID AND ent.Id = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row read is mapped into an Entretien.
                        if (reader.Read())
                        {
                            br.Value = ChargerEntretienDepuisDataAccessReader(reader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Link lists are loaded only for a record that was found. Each loader opens
                    // its own session and result, which is merged into br. The first failure
                    // returns before Complete and leaves the later lists unloaded.
                    if (br.Value != null)
                    {
                        BusinessResult<List<EntretienBatiment>> resBatId = ChargerListeBatimentIdsParEntretienId(entretienId);
                        br.Merge(resBatId);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        // AddRange is called on the lists of the freshly mapped Entretien, so
                        // Batiments, CollaborateursId, ContenuGroupeContenant, Materiels and
                        // Detail must already exist on it.
                        br.Value.Batiments.AddRange(resBatId.Value);

                        BusinessResult<List<Guid>> resColId = ChargerListeCollaborateurIdsParEntretienId(entretienId);
                        br.Merge(resColId);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        br.Value.CollaborateursId.AddRange(resColId.Value);

                        BusinessResult<List<EntretienContenuGroupeContenant>> resContGrpId = ChargerListeContenuIdsParEntretienId(entretienId);
                        br.Merge(resContGrpId);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        br.Value.ContenuGroupeContenant.AddRange(resContGrpId.Value);

                        BusinessResult<List<EntretienMateriel>> resMatId = ChargerListeEntretienMaterielParEntretienId(entretienId);
                        br.Merge(resMatId);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        br.Value.Materiels.AddRange(resMatId.Value);

                        // Details come last. ChargerEntretienDetailsParEntretienId also loads the
                        // collaborators of each detail, with one extra query per detail line.
                        BusinessResult<List<EntretienDetail>> resDetEntId = ChargerEntretienDetailsParEntretienId(entretienId);
                        br.Merge(resDetEntId);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        br.Value.Detail.AddRange(resDetEntId.Value);
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Charger la liste des ids désignant un contenu lié à un entretien et un groupe de contenants pour un entretien.
        /// </summary>
        /// <param name="entretienId">L'id de l'entretien.</param>
        /// <returns>Liste d'ids de contenu et de groupe de contenants.</returns>
        private static BusinessResult<List<EntretienContenuGroupeContenant>> ChargerListeContenuIdsParEntretienId(Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<EntretienContenuGroupeContenant>> br = new BusinessResult<List<EntretienContenuGroupeContenant>>() { Value = new List<EntretienContenuGroupeContenant>() };

            // Requête.
            const string SQL_GET =
            @"SELECT ContenuId, GroupeContenantsId
			FROM Cuverie.EntretienContenu 
			WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        EntretienContenuGroupeContenant entContenuGrpeCont = null;
                        while (reader.Read())
                        {
                            entContenuGrpeCont = new EntretienContenuGroupeContenant();
                            entContenuGrpeCont.ContenuId = reader.GetValue<Guid>("ContenuId");
                            // GroupeContenantsId is nullable. It is null for a content linked on
                            // its own and set when the content was linked through a group, the
                            // same distinction the list loaders use to choose between vat codes
                            // and group codes.
                            entContenuGrpeCont.GroupeContenantsId = reader.GetNullableValue<Guid>("GroupeContenantsId");
                            br.Value.Add(entContenuGrpeCont);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger la liste des matériels annexés à un entretien donné.
        /// </summary>
        /// <param name="entretienId">L'id de l'entretien.</param>
        /// <returns>Liste des matériels de l'entretien.</returns>
        private static BusinessResult<List<EntretienMateriel>> ChargerListeEntretienMaterielParEntretienId(Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<EntretienMateriel>> br = new BusinessResult<List<EntretienMateriel>>() { Value = new List<EntretienMateriel>() };

            // Requête.
            const string SQL_GET =
            @"SELECT MaterielId
              FROM Cuverie.EntretienMateriel 
              WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    EntretienMateriel entMat = null;
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only MaterielId is read from the link table, so each
                            // EntretienMateriel carries just that id.
                            entMat = new EntretienMateriel();
                            entMat.MaterielId = reader.GetValue<Guid>("MaterielId");
                            br.Value.Add(entMat);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger l'ensemble des ids des collaborateurs associés à un entretien.
        /// </summary>
        /// <param name="entretienId">Entretien id.</param>
        /// <returns>Ids de collaborateurs.</returns>
        private static BusinessResult<List<Guid>> ChargerListeCollaborateurIdsParEntretienId(Guid entretienId)
        {
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();

            const string SQL_GET =
            @"SELECT CollaborateurId 
              FROM Cuverie.EntretienCollaborateur 
              WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // These are the collaborators linked to the record as a whole. The
                            // collaborators of each detail line come from
                            // EntretienDetailCollaborateur.
                            br.Value.Add(reader.GetValue<Guid>("CollaborateurId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger l'ensemble des ids des bâtiments associés à un entretien.
        /// </summary>
        /// <param name="entretienId">Entretien id.</param>
        /// <returns>Ids de bâtiments.</returns>
        private static BusinessResult<List<EntretienBatiment>> ChargerListeBatimentIdsParEntretienId(Guid entretienId)
        {
            BusinessResult<List<EntretienBatiment>> br = new BusinessResult<List<EntretienBatiment>>();
            br.Value = new List<EntretienBatiment>();

            const string SQL_GET =
            @"SELECT BatimentId 
              FROM Cuverie.EntretienBatiment 
              WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    EntretienBatiment entBat = null;
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each link row becomes one EntretienBatiment holding only BatimentId.
                            entBat = new EntretienBatiment();
                            entBat.BatimentId = reader.GetValue<Guid>("BatimentId");
                            br.Value.Add(entBat);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger la liste des entretiens details associés à un entretien.
        /// </summary>
        /// <param name="entretienId">Entretien id.</param>
        /// <returns>Liste des entretiens details.</returns>
        private static BusinessResult<List<EntretienDetail>> ChargerEntretienDetailsParEntretienId(Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<EntretienDetail>> br = new BusinessResult<List<EntretienDetail>>() { Value = new List<EntretienDetail>() };

            // Requête.
            const string SQL_GET =
            @"SELECT entd.Id, entd.LotId, entd.MaterielUtiliseId, entd.TypeEntretienId, entd.PdtEntretienId, entd.Ordre, 
                      entd.Quantite, entd.Observations, entd.Dt, entd.Heure, entd.DepotId
              FROM Cuverie.EntretienDetail entd 
              WHERE entd.DomaineId = @DOMAINEID AND entd.EntretienId = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is mapped through
                            // ChargerEntretienDetailDepuisDataAccessReader. Collaborators are
                            // added only after the reader is disposed.
                            br.Value.Add(ChargerEntretienDetailDepuisDataAccessReader(reader));
                        }
                    }
                }

                // Complete is called before the collaborator loop. Each
                // ChargerListeCollaborateurIdsParEntretienDetailId call then opens a session of
                // its own, and a failure there returns with br failed although this session was
                // already completed.
                if (br.IsSuccess)
                {
                    session.Complete();
                }

                foreach (EntretienDetail entretienDetail in br.Value)
                {
                    BusinessResult<List<Guid>> resCol = ChargerListeCollaborateurIdsParEntretienDetailId(entretienDetail.Id);
                    br.Merge(resCol);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // Only a non-empty result is appended. An empty one leaves the detail's
                    // CollaborateursId as it was after mapping.
                    if (!resCol.Value.IsNullOrEmpty())
                    {
                        entretienDetail.CollaborateursId.AddRange(resCol.Value);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Charger l'ensemble des ids des collaborateurs en relation avec un entretien détail.
        /// </summary>
        /// <param name="entretienDetailId">Entretien detail id.</param>
        /// <returns>Liste d'ids des collaborateurs associés à un entretien detail.</returns>
        private static BusinessResult<List<Guid>> ChargerListeCollaborateurIdsParEntretienDetailId(Guid entretienDetailId)
        {
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();

            const string SQL_GET =
            @"SELECT CollaborateurId 
              FROM Cuverie.EntretienDetailCollaborateur 
              WHERE DomaineId = @DOMAINEID AND EntretienDetailId = @ENTRETIENDETAILID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENDETAILID", entretienDetailId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Ids are added in reader order, with no sorting and no removal of
                            // duplicates.
                            br.Value.Add(reader.GetValue<Guid>("CollaborateurId"));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Charger un entretien depuis un dataAccessReader.
        /// </summary>
        /// <param name="reader">Le dataAccessReader.</param>
        /// <returns>Un entretien.</returns>
        private static Entretien ChargerEntretienDepuisDataAccessReader(DataAccessReaderResult reader)
        {
            // Dt, DtHeureSaisie, Id and Nr are read as required values. Heure and MvtDiversId are
            // read as nullable, so a record with no time, or with no MvtDiversId, maps to null in
            // those properties.
            return new Entretien
            {
                DateEntretien = reader.GetValue<DateTime>("Dt"),
                DtHeureSaisie = reader.GetValue<DateTime>("DtHeureSaisie"),
                HeureEntretien = reader.GetNullableValue<DateTime>("Heure"),
                Id = reader.GetValue<Guid>("Id"),
                MvtDiversId = reader.GetNullableValue<Guid>("MvtDiversId"),
                Nr = reader.GetValue<int>("Nr"),
                Observation = reader.GetStringValue("Observations")
            };
        }

        /// <summary>
        /// Charger un entretien detail depuis un dataReader.
        /// </summary>
        /// <param name="reader">Le dataReader.</param>
        /// <returns>Un entretien detail.</returns>
        private static EntretienDetail ChargerEntretienDetailDepuisDataAccessReader(DataAccessReaderResult reader)
        {
            // Only Id, Dt and Ordre are read as required values. Every other column may be null,
            // including lot, equipment used, product, quantity, type and DepotId. The column
            // MaterielUtiliseId maps to MaterielId and PdtEntretienId maps to ProduitEntretienId.
            return new EntretienDetail
            {
                Id = reader.GetValue<Guid>("Id"),
                DepotId = reader.GetNullableValue<Guid>("DepotId"),
                Dt = reader.GetValue<DateTime>("Dt"),
                Heure = reader.GetNullableValue<DateTime>("Heure"),
                LotId = reader.GetNullableValue<Guid>("LotId"),
                MaterielId = reader.GetNullableValue<Guid>("MaterielUtiliseId"),
                Observations = reader.GetStringValue("Observations"),
                Ordre = reader.GetValue<int>("Ordre"),
                ProduitEntretienId = reader.GetNullableValue<Guid>("PdtEntretienId"),
                Quantite = reader.GetNullableValue<double>("Quantite"),
                TypeEntretienId = reader.GetNullableValue<Guid>("TypeEntretienId")
            };
        }

        /// <summary>
        /// Construire la clause de jointure des entretiens afin de faire les filtrages.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <param name="gererGroupe">Pour gérer le groupes des contenants.</param>
        /// <returns>La clause de join pour les entretiens.</returns>
        private static StringBuilder ConstruireClauseJoinEntretien(EntretienFiltre filtre, bool gererGroupe)
        {
            // A null filter returns an empty clause, leaving only the domain condition in the
            // caller's query.
            StringBuilder retSql = new StringBuilder();
            if (filtre != null)
            {
                // With DateFin set, only content descriptions created on or before that bound are
                // ranked. The description kept is therefore the one in force at the end of the
                // period, not the latest overall.
                string filtreDate = filtre.DateFin.HasValue ? "AND infosDescription.DtCreation <= @DTFIN " : string.Empty;

                // Si il y a un filtre sur un contenu, contenant, groupe de contenants, millésime ou produit de contenu
                if (!filtre.ContenusId.IsNullOrEmpty() ||
                    !filtre.ContenantsId.IsNullOrEmpty() ||
                    !filtre.GroupesContenantsId.IsNullOrEmpty() ||
                    !filtre.MillesimesContenuId.IsNullOrEmpty() ||
                    !filtre.ProduitsContenuId.IsNullOrEmpty())
                {
                    // The content join chain is added once for any of the five content-side
                    // filters. The later @CONTENUIDS, @CONTENANTSIDS, @GROUPECONTENANTSIDS,
                    // @MILLSIDS and @PRODUITSIDS joins refer to the ECON, Contenu and infos
                    // aliases defined here.
                    retSql.Append(" INNER JOIN Cuverie.EntretienContenu ECON ON ECON.DomaineId = entretien.DomaineId AND ECON.EntretienId = entretien.Id");
                    // The derived table infos ranks each content's descriptions by DtCreation,
                    // newest first, and keeps rang = 1. Example: descriptions from day 10 with
                    // product P1 and day 40 with P2; with DateFin on day 20 the day-40 row is
                    // filtered out, P1 ranks first, and a product filter on P1 matches. RANK keeps
                    // ties, so two descriptions with the same DtCreation both stay.
                    retSql.AppendFormat(
                        CultureInfo.InvariantCulture,
                        " INNER JOIN Cuverie.Contenu Contenu ON Contenu.DomaineId = ECON.DomaineId AND Contenu.Id = ECON.ContenuId " +
                        "INNER JOIN " +
                        " (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, " +
                        "infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, " +
                        "infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  " +
                        " RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang " +
                        " FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID " + filtreDate + " ) " +
                        "AS infos ON infos.DomaineId = Contenu.DomaineId AND infos.rang = 1 AND infos.ContenuId = Contenu.Id ");
                }
                else
                {
                    // With no content filter but a content target, only ECON is joined. This keeps
                    // just the records that have at least one content link, and the DISTINCT in
                    // the caller removes the repeats this join produces.
                    if (filtre.CibleEntretien == CibleEntretienEnum.Contenu)
                    {
                        retSql.Append(" INNER JOIN Cuverie.EntretienContenu ECON ON ECON.DomaineId = entretien.DomaineId AND ECON.EntretienId = entretien.Id");
                    }
                }

                // Si il y a un filtre sur un materiel utilisé, produit d'entretien ou un type d'entretien
                if (!filtre.MaterielsUtiliseId.IsNullOrEmpty() ||
                    !filtre.ProduitsEntretienId.IsNullOrEmpty() ||
                    !filtre.TypesEntretienId.IsNullOrEmpty())
                {
                    // The detail join is shared by the equipment-used, product and type filters.
                    // EDET must be defined before their @ joins further down.
                    retSql.Append(" INNER JOIN Cuverie.EntretienDetail EDET ON EDET.DomaineId = entretien.DomaineId AND EDET.EntretienId = entretien.Id");
                }

                // The building joins come here, before any alias they need is missing: they
                // reference only the entretien alias.
                ConstructionClauseJoinEntretienBatiments(filtre, retSql);

                // The collaborator filter tests the record-level EntretienCollaborateur links, not
                // the collaborators of the detail lines.
                if (!filtre.CollaborateursId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN Cuverie.EntretienCollaborateur ECOL ON ECOL.DomaineId = entretien.DomaineId AND ECOL.EntretienId = entretien.Id");
                    retSql.Append(" INNER JOIN @COLLASIDS COLIDS ON COLIDS.Id = ECOL.CollaborateurId");
                }

                if (!filtre.ContenusId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @CONTENUIDS CONTIDS ON CONTIDS.Id = ECON.ContenuId");
                }

                // gererGroupe selects which half of a UNION this clause serves. False joins the
                // vat list through Contenu.ContenantId, true joins the group list through
                // ECON.GroupeContenantsId, and one clause never holds both joins.
                if (!gererGroupe && !filtre.ContenantsId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @CONTENANTSIDS CONIDS ON CONIDS.Id = Contenu.ContenantId");
                }

                if (gererGroupe && !filtre.GroupesContenantsId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @GROUPECONTENANTSIDS GCONIDS ON GCONIDS.Id = ECON.GroupeContenantsId");
                }

                ConstructionClauseJoinEntretienMateriels(filtre, retSql);

                if (!filtre.MaterielsUtiliseId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @MATUSIDS EMATUIDS ON EMATUIDS.Id = EDET.MaterielUtiliseId");
                }

                // Filters on @MILLSIDS and @PRODUITSIDS compare against MillesimeId and ProduitId
                // of the latest description in infos, not against columns of the content row.
                if (!filtre.MillesimesContenuId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @MILLSIDS MILLIDS ON MILLIDS.Id = infos.MillesimeId");
                }

                if (!filtre.ProduitsContenuId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @PRODUITSIDS PROIDS ON PROIDS.Id = infos.ProduitId");
                }

                if (!filtre.ProduitsEntretienId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @PRODUITSEIDS PRODENTIDS ON PRODENTIDS.Id = EDET.PdtEntretienId");
                }

                if (!filtre.TypesEntretienId.IsNullOrEmpty())
                {
                    retSql.Append(" INNER JOIN @TYPESIDS TYPEIDS ON TYPEIDS.Id = EDET.TypeEntretienId");
                }
            }

            return retSql;
        }

        /// <summary>
        /// Construire la clause de jointure sur les entretiens matériels.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <param name="join">La clause de jointure des entretiens.</param>
        private static void ConstructionClauseJoinEntretienMateriels(EntretienFiltre filtre, StringBuilder join)
        {
            // With equipment ids, the link table and @MATESIDS are both joined. Without ids, an
            // equipment target still joins the link table, so only records with some equipment
            // link remain.
            if (!filtre.MaterielsEntretenusId.IsNullOrEmpty())
            {
                join.Append(" INNER JOIN Cuverie.EntretienMateriel EMATE ON EMATE.DomaineId = entretien.DomaineId AND EMATE.EntretienId = entretien.Id");
                join.Append(" INNER JOIN @MATESIDS EMATEIDS ON EMATEIDS.Id = EMATE.MaterielId");
            }
            else
            {
                if (filtre.CibleEntretien == CibleEntretienEnum.Materiel)
                {
                    join.Append(" INNER JOIN Cuverie.EntretienMateriel EMATE ON EMATE.DomaineId = entretien.DomaineId AND EMATE.EntretienId = entretien.Id");
                }
            }
        }

        /// <summary>
        /// Construire la clause de jointure sur les entretiens bâtiments.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <param name="join">La clause de jointure des entretiens.</param>
        private static void ConstructionClauseJoinEntretienBatiments(EntretienFiltre filtre, StringBuilder join)
        {
            // Mirrors the equipment rule for buildings. Ids join the link table and @BATIMENTSIDS;
            // a building target without ids joins only the link table.
            if (!filtre.BatimentsId.IsNullOrEmpty())
            {
                join.Append(" INNER JOIN Cuverie.EntretienBatiment EBAT ON EBAT.DomaineId = entretien.DomaineId AND EBAT.EntretienId = entretien.Id");
                join.Append(" INNER JOIN @BATIMENTSIDS BATIDS ON BATIDS.Id = EBAT.BatimentId");
            }
            else
            {
                if (filtre.CibleEntretien == CibleEntretienEnum.Batiment)
                {
                    join.Append(" INNER JOIN Cuverie.EntretienBatiment EBAT ON EBAT.DomaineId = entretien.DomaineId AND EBAT.EntretienId = entretien.Id");    
                }
            }
        }

        /// <summary>
        /// Construire la clause where des entretiens afin de faire les filtrages.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <returns>La clause de where pour les entretiens.</returns>
        private static StringBuilder ConstruireClauseWhereEntretien(EntretienFiltre filtre)
        {
            // Each bound is inclusive and starts with AND, because the caller's WHERE already
            // opens with the domain condition. Example: DateDebut day 1 and DateFin day 31 give "
            // AND entretien.Dt >= @DTDEBUT AND entretien.Dt <= @DTFIN". A filter with no dates
            // gives an empty string.
            StringBuilder sql = new StringBuilder();
            if (filtre != null)
            {
                if (filtre.DateDebut.HasValue)
                {
                    sql.Append(" AND entretien.Dt >= @DTDEBUT");
                }

                if (filtre.DateFin.HasValue)
                {
                    sql.Append(" AND entretien.Dt <= @DTFIN");
                }

                if (filtre.DateSaisieDebut.HasValue)
                {
                    sql.Append(" AND entretien.DtHeureSaisie >= @DTHEURESAISIEDEBUT");
                }

                if (filtre.DateSaisieFin.HasValue)
                {
                    sql.Append(" AND entretien.DtHeureSaisie <= @DTHEURESAISIEFIN");
                }
            }

            return sql;
        }

        /// <summary>
        /// Alimenter les paramètres de la commande pour l'entretien filtre.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <param name="command">La commande à paramétrer.</param>
        private static void AlimenterParametres(EntretienFiltre filtre, DataAccessCommand command)
        {
            // Binds exactly the parameters that ConstruireClauseWhereEntretien emits, using the
            // same HasValue tests. DTFIN also serves the description subquery of the join clause.
            if (filtre != null)
            {
                if (filtre.DateDebut.HasValue)
                {
                    command.SetParam("DTDEBUT", filtre.DateDebut.Value);
                }

                if (filtre.DateFin.HasValue)
                {
                    command.SetParam("DTFIN", filtre.DateFin.Value);
                }

                if (filtre.DateSaisieDebut.HasValue)
                {
                    command.SetParam("DTHEURESAISIEDEBUT", filtre.DateSaisieDebut.Value);
                }

                if (filtre.DateSaisieFin.HasValue)
                {
                    command.SetParam("DTHEURESAISIEFIN", filtre.DateSaisieFin.Value);
                }
            }
        }

        /// <summary>
        /// Alimenter les paramètres de jointures des type tables pour l'entretien filtre.
        /// </summary>
        /// <param name="filtre">Le filtre d'entretien.</param>
        /// <param name="command">La commande dans laquelle alimenter les paramètres des type table.</param>
        private static void AlimenterTypeTables(EntretienFiltre filtre, DataAccessCommand command)
        {
            // Each list is bound only when it is non-empty, by the same test the join builder
            // uses. The SQL therefore never names a table parameter that was not sent.
            if (filtre != null)
            {
                if (!filtre.BatimentsId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.BatimentsId, command, "@BATIMENTSIDS");
                }

                if (!filtre.CollaborateursId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.CollaborateursId, command, "@COLLASIDS");
                }

                if (!filtre.ContenusId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ContenusId, command, "@CONTENUIDS");
                }

                if (!filtre.ContenantsId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ContenantsId, command, "@CONTENANTSIDS");
                }

                if (!filtre.GroupesContenantsId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.GroupesContenantsId, command, "@GROUPECONTENANTSIDS");
                }

                if (!filtre.MaterielsEntretenusId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.MaterielsEntretenusId, command, "@MATESIDS");
                }

                if (!filtre.MaterielsUtiliseId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.MaterielsUtiliseId, command, "@MATUSIDS");
                }

                if (!filtre.MillesimesContenuId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.MillesimesContenuId, command, "@MILLSIDS");
                }

                if (!filtre.ProduitsContenuId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ProduitsContenuId, command, "@PRODUITSIDS");
                }

                if (!filtre.ProduitsEntretienId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.ProduitsEntretienId, command, "@PRODUITSEIDS");
                }

                if (!filtre.TypesEntretienId.IsNullOrEmpty())
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(filtre.TypesEntretienId, command, "@TYPESIDS");
                }
            }
        }

        /// <summary>
        /// Charger un contenu entretenu depuis un dataAccessReader.
        /// </summary>
        /// <param name="dataAccessReader">Data access reader.</param>
        /// <returns>Contenu entretenu.</returns>
        private static ContenuEntretenu ChargerContenuEntretenuDepuisDataAccessReader(
            DataAccessReaderResult dataAccessReader)
        {
            // Maps one row of ChargerListeContenuEntretenuParContenuIds. Dt becomes
            // DateDernierEntretien, and MaterielUtiliseId and TypeEntretienId may be null.
            return new ContenuEntretenu
            {
                ContenuId = dataAccessReader.GetValue<Guid>("ContenuId"),
                DateDernierEntretien = dataAccessReader.GetValue<DateTime>("Dt"),
                MaterielUtiliseId = dataAccessReader.GetNullableValue<Guid>("MaterielUtiliseId"),
                TypeEntretienId = dataAccessReader.GetNullableValue<Guid>("TypeEntretienId"),
                EntretienId = dataAccessReader.GetValue<Guid>("EntretienId")
            };
        }

        /// <summary>
        /// Charger un groupe de contenants entretenu depuis un dataAccessReader.
        /// </summary>
        /// <param name="dataAccessReader">Data access reader.</param>
        /// <returns>Groupe de contenants entretenu.</returns>
        private static GroupeContenantEntretenu ChargerGroupeContenantEntretenuDepuisDataAccessReader(
            DataAccessReaderResult dataAccessReader)
        {
            // Maps one row of the group query. The column GroupeContenantsId fills
            // GroupeContenantId.
            return new GroupeContenantEntretenu
            {
                GroupeContenantId = dataAccessReader.GetValue<Guid>("GroupeContenantsId"),
                DateDernierEntretien = dataAccessReader.GetValue<DateTime>("Dt"),
                MaterielUtiliseId = dataAccessReader.GetNullableValue<Guid>("MaterielUtiliseId"),
                TypeEntretienId = dataAccessReader.GetNullableValue<Guid>("TypeEntretienId"),
                EntretienId = dataAccessReader.GetValue<Guid>("EntretienId")
            };
        }

        /// <summary>
        /// Returns, for the vats of the given contents, the latest maintenance line dated on or
        /// before dtEntretien, ignoring lines of the record entretienId. Each content is widened to
        /// every content of its vat through CENU2, and lines are ranked per ContenantId by Dt, then
        /// Ordre, descending. The ContenuId returned is the content actually maintained, which can
        /// be an earlier content of the same vat. Example: vat V holds C1 then C2, and C1 was
        /// maintained on day 3; asking for C2 on day 9 returns C1's day-3 line.
        /// </summary>
        internal static BusinessResult<List<ContenuEntretenu>> ChargerListeContenuEntretenuParContenuIds(
            List<Guid> contenuIds,
            DateTime dtEntretien,
            Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<ContenuEntretenu>> br = new BusinessResult<List<ContenuEntretenu>>() { Value = new List<ContenuEntretenu>() };
            // An empty list returns an empty, successful result without querying.
            if (!contenuIds.Any())
            {
                return br;
            }

            // Requête.
            const string SqlGet =
            @"SELECT Dt, TypeEntretienId, MaterielUtiliseId, ContenuId, EntretienId 
            FROM 
            (SELECT ENTD.Dt, ENTD.TypeEntretienId, ENTD.MaterielUtiliseId, ENTC.ContenuId, ENTD.EntretienId, RANK() OVER (PARTITION BY CENU.ContenantId ORDER BY ENTD.Dt DESC,ENTD.Ordre DESC) AS rang
            FROM Cuverie.Contenu CENU
			INNER JOIN @CONTENUIDS CNT  ON CNT.Id = CENU.Id 
            INNER JOIN Cuverie.Contenu CENU2 ON CENU2.DomaineId = CENU.DomaineId AND CENU2.ContenantId = CENU.ContenantId 
            INNER JOIN Cuverie.EntretienContenu ENTC ON CENU2.DomaineId = ENTC.DomaineId AND CENU2.Id = ENTC.ContenuId 
            INNER JOIN Cuverie.EntretienDetail ENTD ON ENTC.DomaineId = ENTD.DomaineId AND ENTC.EntretienId = ENTD.EntretienId 
            WHERE CENU.DomaineId = @DOMAINEID AND ENTD.EntretienId != @ENTRETIENID AND Dt <= @DT) AS entretienDesc 
            WHERE entretienDesc.rang = 1";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SqlGet))
                {
                    command.SetParam("DT", dtEntretien);
                    command.SetParam("ENTRETIENID", entretienId);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(contenuIds, command, "@CONTENUIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Rows are read only while the result is still a success after execution.
                        if (br.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                br.Value.Add(ChargerContenuEntretenuDepuisDataAccessReader(reader));
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Same idea per group of vats, with no widening through contents. It uses ROW_NUMBER
        /// instead of RANK, so exactly one line comes back per group even when two lines share Dt
        /// and Ordre.
        /// </summary>
        internal static BusinessResult<List<GroupeContenantEntretenu>> ChargerListeGroupeContenantEntretenuParGroupeDeContenantsIds(
            List<Guid> groupeContenantIds,
            DateTime dtEntretien,
            Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<GroupeContenantEntretenu>> br = new BusinessResult<List<GroupeContenantEntretenu>>() { Value = new List<GroupeContenantEntretenu>() };
            if (!groupeContenantIds.Any())
            {
                return br;
            }

            // Requête.
            const string SQL_GET =
            @"SELECT Dt, TypeEntretienId, MaterielUtiliseId, GroupeContenantsId, EntretienId 
            FROM 
            (SELECT ENTD.Dt, TypeEntretienId, MaterielUtiliseId, ENTC.GroupeContenantsId, ENTD.EntretienId, ROW_NUMBER() OVER (PARTITION BY ENTC.GroupeContenantsId ORDER BY  ENTD.Dt DESC, ENTD.Ordre DESC) AS rang
            FROM Cuverie.EntretienContenu ENTC
			INNER JOIN @GROUPECONTENANTIDS GRPCNT  ON GRPCNT.Id = ENTC.GroupeContenantsId 
            INNER JOIN Cuverie.EntretienDetail ENTD ON ENTC.DomaineId = ENTD.DomaineId AND ENTC.EntretienId = ENTD.EntretienId
            WHERE ENTC.DomaineId = @DOMAINEID AND ENTC.EntretienId != @ENTRETIENID AND Dt <= @DT) AS entretienDesc 
            WHERE entretienDesc.rang = 1";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DT", dtEntretien);
                    command.SetParam("ENTRETIENID", entretienId);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(groupeContenantIds, command, "@GROUPECONTENANTIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (br.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                br.Value.Add(ChargerGroupeContenantEntretenuDepuisDataAccessReader(reader));
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Sauvegarde des informations liés à l'entretien.
        /// </summary>
        /// <param name="entretien">Entretien contenant les informations à sauvegarder.</param>
        /// <returns>Résultat métier de l'opération avec d'éventuel erreur / information ou avertissement.</returns>
        internal static BusinessResult SauverEntretien(Entretien entretien)
        {
            // Writes the whole record inside one outer session, in this order: main row, record
            // collaborators, the link table of the record's target, then the detail lines. Each
            // part merges its own result, and the first failure returns before Complete.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // Requête d'insert/ Update pour l'entretien.
                const string SQL_SET_INSERT =
                "UPDATE [Cuverie].[Entretien] " +
                "SET Nr = @NR, MvtDiversId = @MVTDIVERSID, Dt = @DT, Heure = @HEURE, Observations = @OBSERVATIONS " +
                "WHERE DomaineId = @DOMAINEID AND Id = @ID " +
                " IF @@ROWCOUNT = 0 " +
                " BEGIN " +
                " INSERT INTO [Cuverie].[Entretien] " +
                " ( DomaineId , Id , MvtDiversId, Nr , Dt , Heure , DtHeureSaisie , Observations ) " +
                " VALUES " +
                " ( @DOMAINEID , @ID , @MVTDIVERSID, @NR , @DT , @HEURE , @DTHEURESAISIE , @OBSERVATIONS ) END ";

                // UPDATE runs first, and INSERT only when @@ROWCOUNT is 0, so the same call both
                // creates and updates. DtHeureSaisie is written only by the INSERT: a new record
                // gets DateTime.Now, and later saves keep the first entry time even though the
                // parameter is still passed.
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET_INSERT))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ID", entretien.Id);
                    command.SetParam("MVTDIVERSID", entretien.MvtDiversId);
                    command.SetParam("NR", entretien.Nr);
                    command.SetParam("DT", entretien.DateEntretien);
                    command.SetParam("HEURE", entretien.HeureEntretien);
                    command.SetParam("DTHEURESAISIE", DateTime.Now);
                    command.SetParam("OBSERVATIONS", entretien.Observation);

                    using (command.ExecuteNonQuery())
                    {
                        // br is checked right after execution, and the method leaves before any
                        // link is written when the result reports failure.
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }

                // Requête d'insert/ Update pour EntretienCollaborateur.
                br.Merge(SauverEntretienCollaborateur(entretien));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Selon la cible de l'entretien, sauvegarde des informations liées à cette cible.
                switch (EntretienRules.DeterminerCibleEntretienDepuisEntretien(entretien))
                {
                    // The target comes from
                    // EntretienRules.DeterminerCibleEntretienDepuisEntretien. Only the matching
                    // link table is rewritten, a target with no case here writes no link table,
                    // and the link tables of the other targets are left as they are.
                    case CibleEntretienEnum.Batiment:
                        {
                            // Requête d'insert/ Update pour EntretienBatiment.
                            br.Merge(SauverEntretienBatiment(entretien));
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            break;
                        }

                    case CibleEntretienEnum.Contenu:
                        {
                            // Requête d'insert/ Update pour EntretienContenu.
                            br.Merge(SauverEntretienContenu(entretien));
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            break;
                        }

                    case CibleEntretienEnum.Materiel:
                        {
                            // Requête d'insert/ Update pour EntretienMateriel.
                            br.Merge(SauverEntretienMateriel(entretien));
                            if (!br.IsSuccess)
                            {
                                return br;
                            }

                            break;
                        }
                }

                // Requête d'insert/ Update pour EntretienDetail
                br.Merge(SauverEntretienDetail(entretien));
                if (!br.IsSuccess)
                {
                    return br;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Replaces the record's building links. Every existing row for the record is deleted, then
        /// one row is inserted per entry of entretien.Batiments, in list order. An empty list
        /// leaves no building link, and a BatimentId listed twice sends two inserts.
        /// </summary>
        private static BusinessResult SauverEntretienBatiment(Entretien entretien)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                br.Merge(SupprimerEntretienBatimentParEntretienId(entretien.Id));
                if (!br.IsSuccess)
                {
                    return br;
                }

                const string SQL_SET =
                "INSERT INTO [Cuverie].[EntretienBatiment] " +
                "( DomaineId , EntretienId , BatimentId ) " +
                "VALUES " +
                "( @DOMAINEID , @ENTRETIENID , @BATIMENTID )";

                // One command is reused for every row. ClearParams after each execution lets the
                // next iteration set the same three names again.
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                {
                    // !! les batiments doivent etre triés dans un ordre logique !!
                    foreach (EntretienBatiment entbatiment in entretien.Batiments)
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretien.Id);
                        command.SetParam("BATIMENTID", entbatiment.BatimentId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }

                        command.ClearParams();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Replaces the equipment links the same way: delete all rows for the record, then one
        /// insert per entry of entretien.Materiels, in list order.
        /// </summary>
        private static BusinessResult SauverEntretienMateriel(Entretien entretien)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                br.Merge(SupprimerEntretienMaterielParEntretienId(entretien.Id));
                if (!br.IsSuccess)
                {
                    return br;
                }

                const string SQL_SET =
                "INSERT INTO [Cuverie].[EntretienMateriel] " +
                "( DomaineId , EntretienId , MaterielId ) " +
                "VALUES " +
                "( @DOMAINEID , @ENTRETIENID , @MATERIELID )";

	            using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
	            {
		            // !! les materiel doivent etre triés dans un ordre logique !!
		            foreach (EntretienMateriel entmat in entretien.Materiels)
		            {
			            command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
			            command.SetParam("ENTRETIENID", entretien.Id);
			            command.SetParam("MATERIELID", entmat.MaterielId);
			            using (command.ExecuteNonQuery())
			            {
				            if (!br.IsSuccess)
				            {
					            return br;
				            }
			            }

			            command.ClearParams();
		            }
	            }

	            if (br.IsSuccess)
	            {
		            session.Complete();
	            }
            }

	        return br;
        }

        /// <summary>
        /// Deletes all equipment links of the record in this domain, inside a
        /// GCDataAccessSessionDelete scope built from the session, the command, the schema, the
        /// table name and the record id.
        /// </summary>
        private static BusinessResult SupprimerEntretienMaterielParEntretienId(Guid entretienId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SQL_SET = 
                    "DELETE FROM Cuverie.EntretienMateriel WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienMateriel,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Replaces the content links: delete all rows for the record, then insert each pair of
        /// content and group, with GroupeContenantsId null for a content linked on its own.
        /// </summary>
        private static BusinessResult SauverEntretienContenu(Entretien entretien)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                br.Merge(SupprimerEntretienContenuParEntretienId(entretien.Id));
                if (!br.IsSuccess)
                {
                    return br;
                }

                const string SQL_SET =
                "INSERT INTO [Cuverie].[EntretienContenu] " +
                "( DomaineId , EntretienId , ContenuId , GroupeContenantsId ) " +
                "VALUES " +
                "( @DOMAINEID , @ENTRETIENID , @CONTENUID , @GROUPECONTENANTSID )";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                {
                    // !! les conentus et groupe de contenants doivent etre triés dans un ordre logique !!
                    foreach (EntretienContenuGroupeContenant entGrpContCont in entretien.ContenuGroupeContenant)
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretien.Id);
                        command.SetParam("CONTENUID", entGrpContCont.ContenuId);
                        command.SetParam("GROUPECONTENANTSID", entGrpContCont.GroupeContenantsId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }

                        command.ClearParams();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Replaces the record-level collaborator links. SauverEntretien runs this for every
        /// target, before the target-specific link table.
        /// </summary>
        private static BusinessResult SauverEntretienCollaborateur(Entretien entretien)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                br.Merge(SupprimerEntretienCollaborateurParEntretienId(entretien.Id));
                if (!br.IsSuccess)
                {
                    return br;
                }

                const string SQL_SET =
                "INSERT INTO [Cuverie].[EntretienCollaborateur] " +
                "( DomaineId , EntretienId , CollaborateurId ) " +
                "VALUES " +
                "( @DOMAINEID , @ENTRETIENID , @COLLABORATEURID )";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                {
                    foreach (Guid colId in entretien.CollaborateursId)
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretien.Id);
                        command.SetParam("COLLABORATEURID", colId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }

                        command.ClearParams();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Sauvegarde chaque entretien details ainsi que ces collaborateurs associés.
        /// </summary>
        /// <param name="entretien">Entretien contenant les entretiens details à sauvegarder.</param>
        /// <returns>Résultat métier de l'opération avec d'éventuel erreur / information ou avertissement.</returns>
        public static BusinessResult SauverEntretienDetail(Entretien entretien)
        {
            BusinessResult br = new BusinessResult();
            // The null check comes before any session is opened, so no statement runs for a null
            // entretien.
            Requires.NotNull(entretien, "entretien");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // Requête d'insert/ Update pour EntretienDetail
                const string SQL_SET =
                "INSERT INTO [Cuverie].[EntretienDetail] " +
                "( DomaineId , Id , LotId , EntretienId , MaterielUtiliseId , TypeEntretienId , PdtEntretienId , Ordre , Quantite , Dt , Heure , Observations , DepotId ) " +
                "VALUES " +
                "( @DOMAINEID , @ID , @LOTID , @ENTRETIENID , @MATERIELUTILISEID , @TYPEENTRETIENID , @PDTENTRETIENID , @ORDRE , @QUANTITE , @DT , @HEURE , @OBSERVATIONS , @DEPOTID )";

                // All details of the record are removed first, together with their staff links, so
                // details no longer in the list do not remain.
                br.Merge(SupprimerEntretienDetailParEntretienId(entretien.Id));
                if (!br.IsSuccess)
                {
                    return br;
                }

                foreach (EntretienDetail entretienDetail in entretien.Detail)
                {
                    // Deletes by detail Id within the domain, whatever record the row sits under,
                    // together with that detail's collaborators. The insert below therefore does
                    // not meet an existing row with the same Id.
                    br.Merge(SupprimerEntretienDetail(entretienDetail.Id));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // A new command is created for each detail and all thirteen column values are
                    // sent. The record id comes from entretien, not from the detail.
                    using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ID", entretienDetail.Id);
                        command.SetParam("LOTID", entretienDetail.LotId);
                        command.SetParam("ENTRETIENID", entretien.Id);
                        command.SetParam("MATERIELUTILISEID", entretienDetail.MaterielId);
                        command.SetParam("TYPEENTRETIENID", entretienDetail.TypeEntretienId);
                        command.SetParam("PDTENTRETIENID", entretienDetail.ProduitEntretienId);
                        command.SetParam("ORDRE", entretienDetail.Ordre);
                        command.SetParam("QUANTITE", entretienDetail.Quantite);
                        command.SetParam("DT", entretienDetail.Dt);
                        command.SetParam("HEURE", entretienDetail.Heure);
                        command.SetParam("OBSERVATIONS", entretienDetail.Observations);
                        command.SetParam("DEPOTID", entretienDetail.DepotId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }

                    // On supprime tous les collaborateurs (entretien detail collaborateur) de EntretienDetail et on les recrées.
                    br.Merge(AjouterEntretienDetailCollaborateur(entretienDetail));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

	    /// <summary>
        /// Supprimer les collaborateurs via un entretien donné.
        /// </summary>
        /// <param name="entretienId">Id de l'entretien.</param>
        /// <returns>Le résultat métier de l'opération de suppression.</returns>
        private static BusinessResult SupprimerEntretienCollaborateurParEntretienId(Guid entretienId)
        {
            // Removes the record-level collaborator links only. The collaborators of the detail
            // lines live in EntretienDetailCollaborateur and are removed by other methods.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SQL_DELETE = "DELETE FROM Cuverie.EntretienCollaborateur " +
                    "WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_DELETE))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienCollaborateur,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer le detail d'entretien via l'id de l'entretien détail.
        /// </summary>
        /// <param name="entretienDetailId">Id du détail d'entretien.</param>
        /// <returns>Le résultat métier de l'opération de suppression.</returns>
        private static BusinessResult SupprimerEntretienDetail(Guid entretienDetailId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // The detail's collaborators are deleted before the detail row, so no
                // EntretienDetailCollaborateur row is left naming a removed detail.
                br.Merge(SupprimerEntretienDetailCollaborateurParEntretienDetailId(entretienDetailId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                const string SqlDelete =
                    "DELETE FROM Cuverie.EntretienDetail " +
                    "WHERE DomaineId = @DOMAINEID AND Id = @ENTRETIENDETAILID";
                using (DataAccessCommand command = session.CreateSqlCommand(SqlDelete))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienDetail,
                                entretienDetailId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENDETAILID", entretienDetailId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer les collaborateurs associés à un entretien detail via l'id d'un entretien detail.
        /// </summary>
        /// <param name="entretienDetailId">Id du détail d'entretien.</param>
        /// <returns>Le résultat métier de l'opération de suppression.</returns>
        private static BusinessResult SupprimerEntretienDetailCollaborateurParEntretienDetailId(Guid entretienDetailId)
        {
            // Deletes every collaborator row of one detail line, in this domain.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SqlDelete =
                    "DELETE FROM Cuverie.EntretienDetailCollaborateur " +
                    "WHERE DomaineId = @DOMAINEID AND EntretienDetailId = @ENTRETIENDETAILID";
                using (DataAccessCommand command = session.CreateSqlCommand(SqlDelete))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienDetailCollaborateur,
                                entretienDetailId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENDETAILID", entretienDetailId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer le detail d'entretien via un entretien id.
        /// </summary>
        /// <param name="entretienId">Id de l'entretien.</param>
        /// <returns>Le résultat métier de l'opération de suppression.</returns>
        private static BusinessResult SupprimerEntretienDetailParEntretienId(Guid entretienId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // Supprimer les collaborateurs des entretiens details.
                br.Merge(SupprimerEntretienDetailCollaborateurParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Supprimer les entretiens details.
                const string SqlDelete =
                    "DELETE FROM Cuverie.EntretienDetail " +
                    "WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";
                using (DataAccessCommand command = session.CreateSqlCommand(SqlDelete))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienDetail,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer les collaborateurs associés aux entretiens details via l'id d'un entretien.
        /// </summary>
        /// <param name="entretienId">Id de l'entretien.</param>
        /// <returns>Le résultat métier de l'opération de suppression.</returns>
        private static BusinessResult SupprimerEntretienDetailCollaborateurParEntretienId(Guid entretienId)
        {
            // Deletes the collaborators of every detail of the record in one statement.
            // EntretienDetail is joined only to reach them by EntretienId.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SqlDelete =
                    "DELETE EDC FROM Cuverie.EntretienDetailCollaborateur EDC " +
                    " INNER JOIN Cuverie.EntretienDetail ED ON ED.DomaineId = EDC.DomaineID AND ED.Id = EDC.EntretienDetailId " +
                    "  WHERE EDC.DomaineId = @DOMAINEID AND ED.EntretienId = @ENTRETIENID";
                using (DataAccessCommand command = session.CreateSqlCommand(SqlDelete))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienDetailCollaborateur,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer les liens entre le contenu et le groupe de contenants via un entretien donné.
        /// </summary>
        /// <param name="entretienId">Id de l'entretien.</param>
        /// <returns>Le résultat métier de l'opération de suppression.</returns>
        private static BusinessResult SupprimerEntretienContenuParEntretienId(Guid entretienId)
        {
            // Deletes all content and group links of the record. SauverEntretienContenu uses it
            // before reinserting, and Supprimer uses it during a full deletion.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SQL_DELETE = "DELETE FROM Cuverie.EntretienContenu " +
                    "WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_DELETE))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienContenu,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Deletes only the Entretien row. Supprimer calls it last, after every table that refers
        /// to the record by EntretienId in this file.
        /// </summary>
        private static BusinessResult SupprimerEntretienParEntretienId(Guid entretienId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SqlDelete =
                    "DELETE FROM Cuverie.Entretien " +
                    "WHERE DomaineId = @DOMAINEID AND Id = @ENTRETIENID";

                using (DataAccessCommand command = session.CreateSqlCommand(SqlDelete))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.Entretien,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Deletes the whole record in one outer session, in this order: details with their
        /// collaborators, content links, equipment links, building links, record collaborators,
        /// then the main row. Unlike SauverEntretien, all four link tables are cleared whatever the
        /// target, and the first failure returns before Complete.
        /// </summary>
        internal static BusinessResult Supprimer(Guid entretienId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                br.Merge(SupprimerEntretienDetailParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                br.Merge(SupprimerEntretienContenuParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                br.Merge(SupprimerEntretienMaterielParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                br.Merge(SupprimerEntretienBatimentParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                br.Merge(SupprimerEntretienCollaborateurParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                br.Merge(SupprimerEntretienParEntretienId(entretienId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Clears the record's MvtDiversId by passing default(Guid?), a null Guid?, and leaves
        /// every other column unchanged. The method does not look at how many rows were updated.
        /// </summary>
        internal static BusinessResult SupprimerLienEntretienMvtDivers(Guid entretienId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SQL_SET =
                    "UPDATE [Cuverie].[Entretien] " +
                    "SET MvtDiversId = @MVTDIVERSID " +
                    "WHERE DomaineId = @DOMAINEID AND Id = @ID ";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ID", entretienId);
                    command.SetParam("MVTDIVERSID", default(Guid?));

                    using (command.ExecuteNonQuery())
                    {
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Deletes all building links of the record. It is called before the building rows are
        /// reinserted, and during a full deletion.
        /// </summary>
        private static BusinessResult SupprimerEntretienBatimentParEntretienId(Guid entretienId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                const string SQL_SET =
                        "DELETE FROM Cuverie.EntretienBatiment WHERE DomaineId = @DOMAINEID AND EntretienId = @ENTRETIENID";

                using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
                {
                    using (new GCDataAccessSessionDelete(
                                session,
                                command,
                                CommonCst.SchemaBDDGC.Cuverie,
                                CommonCst.TablesGC.Cuverie.EntretienBatiment,
                                entretienId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("ENTRETIENID", entretienId);
                        using (command.ExecuteNonQuery())
                        {
                            if (!br.IsSuccess)
                            {
                                return br;
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

	    /// <summary>
	    /// Inserts one row per id in entretienDetail.CollaborateursId and deletes nothing itself.
	    /// SauverEntretienDetail has already removed the old rows through its two deletes. An empty
	    /// list inserts nothing and still completes.
	    /// </summary>
	    private static BusinessResult AjouterEntretienDetailCollaborateur(EntretienDetail entretienDetail)
	    {
		    BusinessResult br = new BusinessResult();
		    using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
		    {
			    // Requête d'insert pour chaque collaborateur d'un entretien detail.
			    const string SQL_SET =
			    "INSERT INTO [Cuverie].[EntretienDetailCollaborateur] " +
			    "( DomaineId , EntretienDetailId , CollaborateurId ) " +
			    "VALUES " +
			    "( @DOMAINEID , @ENTRETIENDETAILID , @COLLABORATEURID )";

			    using (DataAccessCommand command = session.CreateSqlCommand(SQL_SET))
			    {
				    foreach (Guid colId in entretienDetail.CollaborateursId)
				    {
					    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
					    command.SetParam("ENTRETIENDETAILID", entretienDetail.Id);
					    command.SetParam("COLLABORATEURID", colId);
					    using (command.ExecuteNonQuery())
					    {
						    if (!br.IsSuccess)
						    {
							    return br;
						    }
					    }

					    command.ClearParams();
				    }
			    }

			    if (br.IsSuccess)
			    {
				    session.Complete();
			    }
		    }

		    return br;
	    }

	    #endregion

	    /// <summary>
	    /// Unlinks the content from every maintenance record and returns the records left with no
	    /// content link at all. Example: the content is linked to E1 and E2, and E2 is also linked
	    /// to another content; after the delete the check query finds only E2, so the result is
	    /// [E1]. The Entretien rows themselves are not deleted here.
	    /// </summary>
	    internal static BusinessResult<List<Guid>> SupprimerEntretienSurContenuId(Guid contenuId)
        {
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();
            // A HashSet holds the ids, since one record can link the same content in several rows,
            // for instance once per group pair.
            HashSet<Guid> listeEntretien = new HashSet<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(EntretienDAL)))
            {
                const string SqlGet =
                "SELECT EntretienId FROM Cuverie.EntretienContenu WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID";
                using (DataAccessCommand command = session.CreateSqlCommand(SqlGet))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("CONTENUID", contenuId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeEntretien.Add(reader.GetValue<Guid>("EntretienId"));
                        }
                    }
                }

                const string SqlDelete =
                        "DELETE FROM Cuverie.EntretienContenu WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID";
                // The ids were read before this delete, because afterwards no link row would name
                // them.
                using (DataAccessCommand command = session.CreateSqlCommand(SqlDelete))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("CONTENUID", contenuId);
                    using (command.ExecuteNonQuery())
                    {
                        if (!businessResult.IsSuccess)
                        {
                            return businessResult;
                        }
                    }
                }

                // With no linked record the check is skipped and the result is an empty list.
                if (listeEntretien.Any())
                {
                    const string SqlGetData =
                        "SELECT DISTINCT EntretienId FROM Cuverie.EntretienContenu EC INNER JOIN @ENTRETIENIDS ENTIDS ON ENTIDS.Id =EC.EntretienId WHERE DomaineId = @DOMAINEID";

                    List<Guid> listeEntretientControle = new List<Guid>();
                    List<Guid> listeEntretien2 = listeEntretien.ToList();

                    using (DataAccessCommand command = session.CreateSqlCommand(SqlGetData))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeEntretien2, command, "@ENTRETIENIDS");
                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                listeEntretientControle.Add(reader.GetValue<Guid>("EntretienId"));
                            }
                        }
                    }

                    // Except with GuidEqualityComparer keeps the ids from the read list that are
                    // absent from the check list. It also removes repeats, which the HashSet had
                    // already dropped.
                    businessResult.Value.AddRange(listeEntretien2.Except(listeEntretientControle, new GuidEqualityComparer()));
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Same ranking as for contents, partitioned by MaterielId and joined to Materiel, so only
        /// equipment present in Materiel counts. RANK keeps ties, so two lines with the same Dt and
        /// Ordre both return. Example: M maintained by E1 on day 5 with order 1 and by E2 on day 8
        /// with order 2; called for E3 on day 8, E2's line ranks first. An empty id list still runs
        /// the query.
        /// </summary>
        internal static BusinessResult<List<MaterielEntretenu>> ChargerListeMaterielEntretenuParMaterielsId(
            List<Guid> materielIds,
            DateTime dtEntretien,
            Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<MaterielEntretenu>> br = new BusinessResult<List<MaterielEntretenu>>() { Value = new List<MaterielEntretenu>() };

            // Requête.
            const string SQL_GET =
            @"SELECT Dt, TypeEntretienId, MaterielUtiliseId, MaterielId, EntretienId 
            FROM 
            (SELECT ENTD.Dt, ENTD.TypeEntretienId, ENTD.MaterielUtiliseId, EMAT.MaterielId, ENTD.EntretienId, RANK() OVER (PARTITION BY EMAT.MaterielId ORDER BY ENTD.Dt DESC,ENTD.Ordre DESC) AS rang
            FROM Cuverie.EntretienMateriel EMAT
			INNER JOIN @MATERIELIDS MATIds ON MATIds.Id = EMAT.MaterielId 
            INNER JOIN Cuverie.Materiel MAT ON EMAT.DomaineId = MAT.DomaineId AND EMAT.MaterielId = MAT.Id 
            INNER JOIN Cuverie.EntretienDetail ENTD ON EMAT.DomaineId = ENTD.DomaineId AND EMAT.EntretienId = ENTD.EntretienId 
            WHERE EMAT.DomaineId = @DOMAINEID AND ENTD.EntretienId != @ENTRETIENID AND Dt <= @DT) AS entretienDesc 
            WHERE entretienDesc.rang = 1";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DT", dtEntretien);
                    command.SetParam("ENTRETIENID", entretienId);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(materielIds, command, "@MATERIELIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (br.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                br.Value.Add(ChargerMaterieltEntretenuDepuisDataAccessReader(reader));
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        private static MaterielEntretenu ChargerMaterieltEntretenuDepuisDataAccessReader(DataAccessReaderResult reader)
        {
            // Maps one row of the equipment query. Dt becomes DateDernierEntretien.
            return new MaterielEntretenu
            {
                MaterielId = reader.GetValue<Guid>("MaterielId"),
                DateDernierEntretien = reader.GetValue<DateTime>("Dt"),
                MaterielUtiliseId = reader.GetNullableValue<Guid>("MaterielUtiliseId"),
                TypeEntretienId = reader.GetNullableValue<Guid>("TypeEntretienId"),
                EntretienId = reader.GetValue<Guid>("EntretienId")
            };
        }

        /// <summary>
        /// Same ranking per BatimentId, joined to Batiment so that only existing buildings count.
        /// The lines of the record being entered, entretienId, are excluded, and so are lines dated
        /// after dtEntretien.
        /// </summary>
        internal static BusinessResult<List<BatimentEntretenu>> ChargerListeBatimentEntretenuParBatimentsId(
            List<Guid> batimentIds,
            DateTime dtEntretien,
            Guid entretienId)
        {
            // Mise en place du resultat.
            BusinessResult<List<BatimentEntretenu>> br = new BusinessResult<List<BatimentEntretenu>>() { Value = new List<BatimentEntretenu>() };

            // Requête.
            const string SQL_GET =
            @"SELECT Dt, TypeEntretienId, MaterielUtiliseId, BatimentId, EntretienId 
            FROM 
            (SELECT ENTD.Dt, ENTD.TypeEntretienId, ENTD.MaterielUtiliseId, EBAT.BatimentId, ENTD.EntretienId, RANK() OVER (PARTITION BY EBAT.BatimentId ORDER BY ENTD.Dt DESC,ENTD.Ordre DESC) AS rang
            FROM Cuverie.EntretienBatiment EBAT 
			INNER JOIN @BATIMENTIDS BATIds ON BATIds.Id = EBAT.BatimentId 
            INNER JOIN Cuverie.Batiment BAT ON EBAT.DomaineId = BAT.DomaineId AND EBAT.BatimentId = BAT.Id 
            INNER JOIN Cuverie.EntretienDetail ENTD ON EBAT.DomaineId = ENTD.DomaineId AND EBAT.EntretienId = ENTD.EntretienId 
            WHERE EBAT.DomaineId = @DOMAINEID AND ENTD.EntretienId != @ENTRETIENID AND Dt <= @DT) AS entretienDesc 
            WHERE entretienDesc.rang = 1";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DT", dtEntretien);
                    command.SetParam("ENTRETIENID", entretienId);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(batimentIds, command, "@BATIMENTIDS");
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (br.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                br.Value.Add(ChargerBatimentEntretenuDepuisDataAccessReader(reader));
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        private static BatimentEntretenu ChargerBatimentEntretenuDepuisDataAccessReader(DataAccessReaderResult reader)
        {
            // Maps one row of the building query, using the same field layout as the equipment
            // mapping.
            return new BatimentEntretenu
            {
                BatimentId = reader.GetValue<Guid>("BatimentId"),
                DateDernierEntretien = reader.GetValue<DateTime>("Dt"),
                MaterielUtiliseId = reader.GetNullableValue<Guid>("MaterielUtiliseId"),
                TypeEntretienId = reader.GetNullableValue<Guid>("TypeEntretienId"),
                EntretienId = reader.GetValue<Guid>("EntretienId")
            };
        }

        /// <summary>
        /// Increments and then reads the domain's maintenance counter in one batch, so the number
        /// returned is the one just written. Example: Compteur 41 becomes 42, and 42 is returned.
        /// Without a ParamCompteurEntretien row for the domain, the UPDATE changes nothing, no row
        /// is read and Value stays 0.
        /// </summary>
        internal static BusinessResult<int> IncrementerCompteurEntretien()
        {
            BusinessResult<int> businessResult = new BusinessResult<int>();
            businessResult.Value = 0;

            using (
                GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(EntretienDAL))
            )
            {
                // Requête.
                const string SqlSet =
                @"UPDATE Cuverie.ParamCompteurEntretien SET Compteur = Compteur + 1 WHERE (DomaineId = @DOMAINEID);
				SELECT Compteur FROM Cuverie.ParamCompteurEntretien WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = session.CreateSqlCommand(SqlSet))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            if (dataReader.Read())
                            {
                                businessResult.Value = dataReader.GetValue<int>("Compteur");
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Value is null both when the record is missing and when it has no MvtDiversId, so this
        /// result alone cannot tell the two cases apart.
        /// </summary>
        internal static BusinessResult<Guid?> ChargerMvtDiversIdParEntretien(Guid entretienId)
        {
            BusinessResult<Guid?> br = new BusinessResult<Guid?>();

            const string SQL_GET =
            @"SELECT MvtDiversId FROM Cuverie.Entretien WHERE DomaineId = @DOMAINEID AND Id = @ENTRETIENID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(SQL_GET))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("ENTRETIENID", entretienId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            br.Value = reader.GetNullableValue<Guid>("MvtDiversId");
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        internal static BusinessResult<Contenu> DonnerContenuPereVideAvecEntretien(Contenu contenuReference)
        {
            BusinessResult<Contenu> br = new BusinessResult<Contenu>();
            // A content with no ContenantId returns at once, with a null Value and no query.
            if (!contenuReference.ContenantId.HasValue)
            {
                return br;
            }

            // Mise en place du résultat
            Guid contenuId = Guid.Empty;

            // Construction de la requête SQL.
            StringBuilder requeteSql = new StringBuilder();
            // The query looks for the latest earlier content in the same vat that has no children,
            // meaning no Arc row names it as parent. Earlier means created before the reference
            // date, or on that date at an earlier or the same time. On the same creation time, or
            // when either time is missing, it also means entered before the reference. The query
            // returns that content only if a maintenance record is linked to it.
            requeteSql.Append(
                "SELECT DernierContenuSansDescendance.Id " +
                "FROM (" +
                " SELECT TOP 1 c.Id, c.DomaineId" +

                " FROM Cuverie.Contenu c" +
                " INNER JOIN Cuverie.Contenu c2 ON c2.DomaineId = c.DomaineId AND c2.Id = @CONTENUID" +
                " LEFT JOIN Cuverie.Arc a ON a.DomaineId = c.DomaineId AND a.PereId = c.Id" +

                " WHERE c.DomaineId = @DOMAINEID AND c.ContenantId = @CONTENANTID AND c.Id != @CONTENUID AND a.PereId IS null" +
                " AND c2.DtCreation >= c.DtCreation" +
                " AND (" +
                    "c2.DtCreation > c.DtCreation OR " +
                    "((c2.HeureCreation IS NULL OR c.HeureCreation IS NULL OR c.HeureCreation = c2.HeureCreation) AND c2.DtHeureSaisie > c.DtHeureSaisie) OR " +
                    "(c2.HeureCreation IS NOT NULL AND c.HeureCreation IS NOT NULL AND c2.HeureCreation >= c.HeureCreation)" +
                ") " +
                "ORDER BY c.DtCreation DESC, c.HeureCreation DESC, c.DtHeureSaisie DESC" +
                " ) as DernierContenuSansDescendance" +
                " INNER JOIN Cuverie.EntretienContenu ec ON ec.DomaineId = DernierContenuSansDescendance.DomaineId AND ec.ContenuId = DernierContenuSansDescendance.Id");

            // Exécution de la requête SQL dans une session.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                // CONTENUID serves two roles: it excludes the reference itself, and it joins c2,
                // which supplies the reference's creation date, creation time and entry time.
                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("CONTENANTID", contenuReference.ContenantId.Value);
                    command.SetParam("CONTENUID", contenuReference.Id);
                    command.SetParam("DT", contenuReference.DtCreation);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read, and several EntretienContenu rows for the
                        // chosen content all carry the same Id. When no row is read, contenuId
                        // stays Guid.Empty.
                        if (reader.Read())
                        {
                            contenuId = reader.GetGuidValue("Id");
                        }
                    }
                }

                // Test d'un id contenu non vide.
                if (!contenuId.IsNullOrEmpty())
                {
                    BusinessResult brContenu = new BusinessResult();
                    // The content found is loaded through ContenuDAL.ChargerContenu at
                    // DateTime.MaxValue and its own result is merged. With no match, Value stays
                    // null.
                    br.Value = ContenuDAL.ChargerContenu(contenuId, DateTime.MaxValue, true, brContenu);
                    br.Merge(brContenu);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Donne le contenu non vide suivant le contenu entretenu.
        /// </summary>
        /// <param name="contenuListe">Le contenu liste.</param>
        /// <returns>Le contenu liste suivant non vide, s'il existe.</returns>
        internal static BusinessResult<ContenuListe> ChargerContenuNonVideSuivantContenuEntretenu(ContenuListe contenuListe)
        {
            // Mise en place du résultat
            BusinessResult<ContenuListe> br = new BusinessResult<ContenuListe>();

            Guid contenuId = Guid.Empty;

            /* Construction de la requête SQL.
             * Une requête particulière pour contenant car ce type ne font pas partie de la descendance du contenant.
             */
            StringBuilder requeteSql = new StringBuilder();
            // The IF NOT EXISTS guard yields a row only when the reference content has no Arc row
            // naming it as parent. Inside the guard, the query takes the earliest content of the
            // same vat that received a positive Arc quantity from a parent and was entered after
            // the reference. That parent must either carry the type code 'REMPL' or sit in another
            // vat. {0} receives the time clause built below.
            requeteSql.Append(
                System.Environment.NewLine +
                "IF NOT EXISTS( SELECT a.FilsId FROM Cuverie.Arc a INNER JOIN Cuverie.Contenu c ON c.DomaineId = a.DomaineId AND c.Id = a.PereId WHERE c.Id = @CONTENUID) " +
                "BEGIN SELECT TOP 1 c.Id " +
                "FROM Cuverie.Contenu c" +
                " INNER JOIN Cuverie.Arc a ON a.DomaineId = c.DomaineId AND a.FilsId = c.Id" +
                " INNER JOIN Cuverie.Contenu c2 ON c2.DomaineId = a.DomaineId AND c2.Id = a.PereId" +
                " WHERE c.DomaineId = @DOMAINEID AND c.DtCreation >= @DT{0} AND c.DtHeureSaisie > (SELECT c1.DtHeureSaisie FROM Cuverie.Contenu c1 WHERE c1.Id=@CONTENUID) AND c.ContenantId = @CONTENANTID AND a.Quantite > 0" +
                " AND (c2.TypeContenuId = 'REMPL' OR c.ContenantId != c2.ContenantId) ORDER BY c.DtCreation ASC, c.HeureCreation ASC, c.DtHeureSaisie ASC END");

            string clauseHeure = String.Empty;
            // With a creation time, {0} requires either a later day or, on the same day, a time at
            // or after the reference. Example: reference on day D at 10:00; a content on D at
            // 09:00 is excluded, while one on D at 10:30 or on D+1 at 08:00 is kept. A same-day
            // content with a null time fails the comparison. Without a time, {0} is empty and only
            // the day bound applies.
            if (contenuListe.HeureCreation.HasValue)
            {
                clauseHeure = @" AND (c.DtCreation > @DT OR c.HeureCreation >= @HR)";
            }

            // Exécution de la requête SQL dans une session.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EntretienDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, requeteSql.ToString(), clauseHeure)))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("CONTENANTID", contenuListe.ContenantId);
                    command.SetParam("CONTENUID", contenuListe.Id);
                    command.SetParam("DT", contenuListe.DtCreation);
                    // HR is bound only when the clause that uses it is in the text.
                    if (contenuListe.HeureCreation.HasValue)
                    {
                        command.SetParam("HR", contenuListe.HeureCreation);
                    }

                    // When the guard fails, the batch selects nothing, no row is read, and
                    // contenuId stays Guid.Empty.
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            contenuId = reader.GetGuidValue("Id");
                        }
                    }
                }

                if (!contenuId.IsNullOrEmpty())
                {
                    // chargement du ContenuListe
                    BusinessResult brContenu = new BusinessResult();

                    ContenuListeInfosAChargerEnum infosAcharger = ContenuListeInfosAChargerEnum.RenvoyerContenant;
                    ContenantListeInfosAChargerEnum infosAchargerContenant = ContenantListeInfosAChargerEnum.RenvoyerContenu;
                    // The following content is loaded as a ContenuListe at DateTime.Now, with the
                    // RenvoyerContenant and RenvoyerContenu flags, and its own result is merged
                    // below.
                    ContenuListe contenuListeSuivant = InventaireDAL.ChargerContenuListe(contenuId, DateTime.Now, infosAcharger, infosAchargerContenant, brContenu);

                    br.Merge(brContenu);
                    // Value is set only on success. A failed load leaves it null, with the merged
                    // errors in br.
                    if (br.IsSuccess)
                    {
                        br.Value = contenuListeSuivant;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }
    }
}
