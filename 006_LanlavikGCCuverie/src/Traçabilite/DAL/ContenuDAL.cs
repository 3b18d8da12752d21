/*
 * Reads and writes wine-cellar contents (Contenu rows) for the current domain, together with their
 * dated description versions (ContenuDescription) and an optional barrel model link
 * (ContenuModeleBarrique). Each public method builds a parameterized SQL batch, opens a
 * GCDataAccessSession bound to a BusinessResult, runs the command and calls Complete only when
 * that result is still successful. Every query scopes rows by the domain id returned by
 * CVInfos.RenvoyerDomaineId, apart from the three per-contenant aggregates, which filter on
 * ContenantId alone. Loading methods map rows through ChargerContenuDepuisDataReader, which
 * depends on the column aliases used in the SELECTs. The two dated loaders then add gap and stock
 * movement totals from other data access classes, and the contenant loader also adds passage
 * times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;

namespace Lanlavik.GC.Cuverie.Traçabilite.DAL
{
    /// <summary>
    /// Classe d'accès aux données pour les contenus
    /// </summary>
    public static class ContenuDAL
    {
        /// <summary>
        /// Récupérer un contenu
        /// </summary>
        /// <param name="contenuId">id du contenu recherché</param>
        /// <param name="date">date de recherche du contenu</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        /// <returns>Le contenu trouvé pour le contenuId</returns>
        public static Contenu ChargerContenu(Guid contenuId, DateTime date, BusinessResult br)
        {
            // Passes false, so the ranking in the main overload keeps the newest description dated
            // at or before the given date rather than the oldest.
            return ChargerContenu(contenuId, date, false, br);
        }

        /// <summary>
        /// Récupérer un contenu
        /// </summary>
        /// <param name="contenuId">id du contenu recherché</param>
        /// <param name="date">date de recherche du contenu</param>
        /// <param name="chargerPremierContenuDescription">à true pour charger le premier ContenuDescription au lieu du dernier</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        /// <returns>Le contenu trouvé pour le contenuId</returns>
        public static Contenu ChargerContenu(Guid contenuId, DateTime date, bool chargerPremierContenuDescription, BusinessResult br)
        {
            // Stays null when no row matches, including when the contenu exists but has no
            // description dated at or before the date, because the description join is an INNER
            // JOIN.
            Contenu result = null;

            // Contenu columns give identity, creation and initial quantity, while the "infos"
            // derived table supplies the product, vintage, unit and free-zone values of one chosen
            // description version. DateModif is the DtCreation of that version, and
            // ChargerContenuDepuisDataReader reads it into DateModification.
            string sql = " SELECT c.Id, c.ContenantId, c.DtCreation, infos.DtCreation AS DateModif, c.HeureCreation, c.QuantiteInitiale, cmb.ModeleBarriqueId, infos.ProduitId, infos.MillesimeId, c.TypeContenuId, infos.UniteId, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id";
            // RANK is computed per ContenuId, so each contenu gets its own ordering of description
            // versions, and only the row ranked 1 survives the join condition.
            sql += " FROM Cuverie.Contenu c INNER JOIN  (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ";
            // Example: with descriptions created on days 1, 10 and 20 and @DATE on day 15, the
            // WHERE keeps days 1 and 10. ASC ranks day 1 first and DESC ranks day 10 first. Two
            // versions sharing the same DtCreation would both get rank 1 and yield two rows, and
            // only the first row read is used.
            if (chargerPremierContenuDescription)
                sql += " ORDER BY infosDescription.DtCreation ASC) AS rang ";
            else
                sql += " ORDER BY infosDescription.DtCreation DESC) AS rang ";
            // The @DATE filter sits inside the derived table, so versions created after the date
            // are removed before ranking. The LEFT JOIN on the barrel model keeps contenus without
            // a model, leaving ModeleBarriqueId null.
            sql += " FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE ) AS infos ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id AND infos.rang = 1  LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId";
            // Filtering on both DomaineId and Id keeps a contenu id from matching rows belonging
            // to another domain.
            sql += " WHERE (c.DomaineId = @DOMAINEID) AND (c.Id = @ID)";

            // The session is tied to br, so errors raised while running commands are expected to
            // surface through br.IsSuccess, which every later step checks.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // @DOMAINEID is used both in the outer WHERE and inside the derived table, so
                    // a single parameter serves both places.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenuId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", date));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is mapped. With a unique Id and one rank-1 version
                        // per contenu, a single row is expected.
                        if (dataReader.Read())
                            result = ChargerContenuDepuisDataReader(dataReader);
                    }
                }

                // Leaves without calling Complete when the read failed, so the session is disposed
                // in its uncompleted state.
                if (!br.IsSuccess)
                    return result;

                //Si le contenu existe..
                if (result != null)
                {
                    // Calcul et renseignement de sa quantité en écart
                    BusinessResult<decimal> quantiteEcartTotale = EcartDAL.DonnerQuantiteEcartTotaleParContenuIdADate(result.Id, date);
                    // Merging puts any failure of the gap query into br. The value is copied only
                    // if br as a whole is still successful, so an earlier failure also prevents
                    // the assignment.
                    br.Merge(quantiteEcartTotale);
                    if (br.IsSuccess)
                        result.QuantiteEcartTotale = quantiteEcartTotale.Value;

                    // Calcul et renseignement du mouvement de stock cumulé de ce contenu depuis sa création
                    BusinessResult<decimal> quantiteMvtStockTotale = StockContenantDAL.DonnerQuantiteMvtStockParContenuId(result.Id, result.DtCreation, DateTime.Today);
                    // The movement window runs from the contenu's creation date to today's date,
                    // not to the date argument, so this total covers movements after the requested
                    // date as well.
                    br.Merge(quantiteMvtStockTotale);
                    if (br.IsSuccess)
                        result.QuantiteMvtStockTotale = quantiteMvtStockTotale.Value;
                }

                // Complete is reached only when the load and both quantity lookups succeeded. A
                // missing contenu (null result) still completes the session.
                if (br.IsSuccess)
                    session.Complete();
            }
            // The caller receives null when nothing was found. The quantities are left at their
            // defaults when one of the lookups failed.
            return result;
        }

        /// <summary>
        /// Récupérer la date de création d'un contenu
        /// </summary>
        /// <param name="contenuId">id du contenu recherché</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        /// <returns>la date de création du contenu trouvé ou DateTime.MinValue</returns>
        public static DateTime ChargerDtCreationContenu(Guid contenuId, BusinessResult br)
        {
            // new DateTime() equals DateTime.MinValue, which is what callers get when no contenu
            // matches, as the returns tag states.
            DateTime result = new DateTime();

            // Reads the creation date straight from Contenu with no join, so the result does not
            // depend on any description version existing.
            string sql = " SELECT c.DtCreation  FROM Cuverie.Contenu c" +
                         " WHERE (c.DomaineId = @DOMAINEID) AND (c.Id = @ID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenuId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // A single row is expected because the contenu is looked up by its Id
                        // within the domain.
                        if (dataReader.Read())
                            result = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation");
                    }
                }

                // This method is also called from ModifierContenu while that method's own session
                // is still open. It runs its own session on the same BusinessResult.
                if (br.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Récupérer un contenu par le contenantId à une date déterminée
        /// </summary>
        /// <param name="contenantId">id du contenant recherché</param>
        /// <param name="date">date de recherche du contenu</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        /// <returns>le contenu trouvé pour le contenantId par rapport à la date</returns>
        public static Contenu ChargerContenuParContenantIdEnDate(Guid contenantId, DateTime date, BusinessResult br)
        {
            // Stays null when the contenant held no contenu created at or before the date.
            Contenu result = null;

            // Same column list as ChargerContenu, so the same mapper can read the row. TOP 1,
            // combined with the ORDER BY below, keeps only the newest contenu of the contenant.
            string sql = " SELECT TOP 1 c.Id, c.ContenantId, c.DtCreation, infos.DtCreation AS DateModif, c.HeureCreation, c.QuantiteInitiale, cmb.ModeleBarriqueId, infos.ProduitId, infos.MillesimeId, c.TypeContenuId, infos.UniteId, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id";
            // The description ranking is fixed to DESC here, so the newest version dated at or
            // before @DTCREATION is used. The same parameter serves both as the description
            // cut-off and as the contenu creation cut-off.
            sql += " FROM Cuverie.Contenu c INNER JOIN  (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix,  RANK() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang  FROM Cuverie.ContenuDescription AS infosDescription WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTCREATION  ) AS infos ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id AND infos.rang = 1 LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId";
            // Ties on creation day are broken by HeureCreation and then DtHeureSaisie. Example:
            // two contenus created the same day at 08:00 and 14:00 resolve to the 14:00 one.
            sql += " WHERE (c.DomaineId = @DOMAINEID) AND (c.ContenantId = @CONTENANTID) AND (c.DtCreation <= @DTCREATION) ORDER BY c.DtCreation DESC, c.HeureCreation DESC, c.DtHeureSaisie DESC";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                    // The date argument is bound under the DtCreation parameter name, which is
                    // @DTCREATION in the SQL, so it limits both contenus and descriptions.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, date));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // The mapper fills only the selected columns. Quantities and passage times
                        // are added further down.
                        if (dataReader.Read())
                            result = ChargerContenuDepuisDataReader(dataReader);
                    }
                }

                // Returns early, without completing the session, when the read failed or the
                // contenant had no contenu at that date, so none of the additional lookups run.
                if (!br.IsSuccess || result == null)
                    return result;

                // Calcul et renseignement de sa quantité en écart
                BusinessResult<decimal> quantiteEcartTotale = EcartDAL.DonnerQuantiteEcartTotaleParContenuIdADate(result.Id, date);
                // Same gap total as in ChargerContenu, computed at the requested date.
                br.Merge(quantiteEcartTotale);
                if (br.IsSuccess)
                    result.QuantiteEcartTotale = quantiteEcartTotale.Value;

                // Calcul et renseignement du mouvement de stock cumulé de ce contenu depuis sa création
                BusinessResult<decimal> quantiteMvtStockTotale = StockContenantDAL.DonnerQuantiteMvtStockParContenuId(result.Id, result.DtCreation, DateTime.Today);
                // As in ChargerContenu, the stock movement total runs from the contenu's creation
                // day to today.
                br.Merge(quantiteMvtStockTotale);
                if (br.IsSuccess)
                    result.QuantiteMvtStockTotale = quantiteMvtStockTotale.Value;

                // The contenant is loaded with no extra information (Aucune) because only its
                // TypeContenant is needed, by the passage-time step.
                BusinessResult<ContenantListe>  contenantListe = InventaireDAL.ChargerContenantListeParContenantId(contenantId, ContenantListeInfosAChargerEnum.Aucune);
                br.Merge(contenantListe);
                // A failed contenant load stops before the passage times are added and leaves the
                // session uncompleted.
                if (!br.IsSuccess)
                    return result;
                // Runs after both quantity fields are filled in, since the helper decides from
                // CalculerQuantiteCourante whether to add passage times.
                AjouterEtMettreAJourTempsPassage(date, br, result, contenantListe.Value);

                if (br.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the passage times recorded for the contenu at dt and, only when its current
        /// quantity is positive, adjusts them through IContenuRules.MettreAJourTempsPassage before
        /// appending them to contenu.TempsPassages. The load result is merged into br so that a
        /// failure stops the caller from completing its session.
        /// </summary>
        private static void AjouterEtMettreAJourTempsPassage(DateTime dt, BusinessResult br, Contenu contenu, ContenantListe contenantListe)
        {
            // Récupération des temps de passage d'un contenu 
            BusinessResult<List<TempsPassage>> tempsPassageListbr = TempsPassageDAL.ChargerTempsPassageParContenuId(contenu.Id, dt);
            br.Merge(tempsPassageListbr);
            // A contenu whose computed current quantity is zero or negative gets no passage times
            // attached.
            if (contenu.CalculerQuantiteCourante() > 0)
            {
                // The reference date is the version date loaded as DateModif when present,
                // otherwise the contenu creation date. The contenant type comes from the list
                // loaded by the caller.
                IContenuRules.MettreAJourTempsPassage(dt, contenu.DateModification.HasValue ? contenu.DateModification.Value : contenu.DtCreation, tempsPassageListbr.Value, contenantListe.TypeContenant);
                // Appends to the existing collection rather than replacing it, so calling this
                // twice on the same instance would add the entries twice.
                contenu.TempsPassages.AddRange(tempsPassageListbr.Value);
            }
        }

        /// <summary>
        /// Récupérer le contenu initial d'un contenant
        /// </summary>
        /// <param name="contenantId">id du contenant recherché</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        /// <returns>le contenu initial d'un contenant ou null si non trouvé</returns>
        public static Contenu ChargerContenuInitial(Guid contenantId, BusinessResult br)
        {
            // Stays null when the contenant has no contenu of the initial type.
            Contenu result = null;

            // Same column list as the other loaders, so ChargerContenuDepuisDataReader can map the
            // row.
            string sql = " SELECT c.Id, c.ContenantId, c.DtCreation, infos.DtCreation AS DateModif, c.HeureCreation, c.QuantiteInitiale, cmb.ModeleBarriqueId, infos.ProduitId, infos.MillesimeId, c.TypeContenuId, infos.UniteId, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id";
            // Instead of ranking versions, the join keeps the description whose DtCreation equals
            // the contenu's own DtCreation, which is the version AjouterContenu writes together
            // with the contenu.
            sql += " FROM Cuverie.Contenu c INNER JOIN Cuverie.ContenuDescription AS infos ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id AND infos.DtCreation = c.DtCreation  LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId";
            // TypeContenuId is compared with CuverieCst.TypeContenu.CONTENU_INITIAL, bound below.
            // Unlike the dated loaders, no gap, stock or passage data is added.
            sql += " WHERE (c.DomaineId = @DOMAINEID) AND (c.ContenantId = @CONTENANTID) AND (c.TypeContenuId = @TYPECONTENUID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.TypeContenuId.ParameterName, CuverieCst.TypeContenu.CONTENU_INITIAL));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is mapped if several initial contenus exist
                        // for the contenant.
                        if (dataReader.Read())
                            result = ChargerContenuDepuisDataReader(dataReader);
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Ajouter un contenu
        /// </summary>
        /// <param name="contenu">contenu à ajouter</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        public static void AjouterContenu(Contenu contenu, BusinessResult br)
        {
            // One batch inserts the contenu and its first description version. Both statements use
            // @DTCREATION and @DTHEURESAISIE, so the version's DtCreation matches the contenu's,
            // which ChargerContenuInitial relies on.
            string sql = "INSERT INTO Cuverie.Contenu( Id, DomaineId, ContenantId, TypeContenuId, QuantiteInitiale, DtCreation, HeureCreation, DtHeureSaisie) " +
                         "VALUES ( @ID, @DOMAINEID, @CONTENANTID, @TYPECONTENUID, @QUANTITEINITIALE, @DTCREATION, @HEURECREATION, @DTHEURESAISIE); " +

                         "INSERT INTO Cuverie.ContenuDescription( DomaineId, ContenuId, DtCreation, DtHeureSaisie, UniteId, ProduitId, MillesimeId, ZoneLibre1Id, ZoneLibre2Id, ZoneLibre3Id, ZoneLibre4Id, ZoneLibre5Id, Prix) " +
                         "VALUES ( @DOMAINEID, @ID, @DTCREATION, @DTHEURESAISIE, @UNITEID, @PRODUITID, @MILLESIMEID, @ZONELIBRE1ID, @ZONELIBRE2ID, @ZONELIBRE3ID, @ZONELIBRE4ID, @ZONELIBRE5ID, @PRIX);";

            // The barrel model row is added to the batch only when a model is set. The matching
            // parameter is added under the same condition further down, keeping SQL and parameters
            // in step.
            if (contenu.ModeleBarriqueId != null)
                sql += " INSERT INTO Cuverie.ContenuModeleBarrique(DomaineId, ContenuId, ModeleBarriqueId) VALUES (@DOMAINEID, @ID, @MODELEBARRIQUEID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parameters are matched by name, so their order here does not need to follow
                    // the order in the SQL.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenu.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenu.ContenantId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.UniteId.ParameterName, contenu.UniteId));
                    // The enum is stored as its data value. ChargerContenuDepuisDataReader turns
                    // that value back into TypeContenuEnum through EnumHelper.GetValueOfEnum.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.TypeContenuId.ParameterName, EnumHelper.GetDataValue(contenu.TypeContenu)));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ProduitId.ParameterName, contenu.ProduitId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.MillesimeId.ParameterName, contenu.MillesimeId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.QuantiteInitiale.ParameterName, contenu.QuantiteInitiale));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, contenu.DtCreation));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.HeureCreation.ParameterName, contenu.HeureCreation));
                    // The entry timestamp is taken from the current clock, not from the contenu
                    // object, so each insert records when it was saved.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtHeureSaisie.ParameterName, DateTime.Now));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre1Id.ParameterName, contenu.ZoneLibre1Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre2Id.ParameterName, contenu.ZoneLibre2Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre3Id.ParameterName, contenu.ZoneLibre3Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre4Id.ParameterName, contenu.ZoneLibre4Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre5Id.ParameterName, contenu.ZoneLibre5Id));
                    // Prix is written to the description, although ChargerContenuDepuisDataReader
                    // does not read it back.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Prix.ParameterName, contenu.Prix));

                    if (contenu.ModeleBarriqueId != null)
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ModeleBarriqueId.ParameterName, contenu.ModeleBarriqueId));

                    // Any failure is left to the session and br. Complete is skipped when br no
                    // longer reports success.
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                    session.Complete();
            }
        }

        /// <summary>
        /// Modifier un contenu
        /// </summary>
        /// <param name="contenu">contenu à modifier</param>
        /// <param name="doitMettreAJourDateEtHeure">à true si la date et heure d'ajout/changement de l'objet est à mettre à jour</param>
        /// <param name="br">le résultat avec état (succès, message d'erreur, etc.)</param>
        public static void ModifierContenu(Contenu contenu, bool doitMettreAJourDateEtHeure, BusinessResult br)
        {
            // {0} is replaced by string.Format further down with either nothing or the extra date
            // columns, so the literal contains no other braces.
            string sql = "UPDATE Cuverie.Contenu SET TypeContenuId = @TYPECONTENUID, QuantiteInitiale = @QUANTITEINITIALE {0} WHERE " +
                         "(DomaineId = @DOMAINEID) AND (Id = @ID) ;";

            // Without a date change, the description version dated @DATEMODIFICATION is updated in
            // place. If no row matched, @@ROWCOUNT is 0 and the same values are inserted as a new
            // version dated @DATEMODIFICATION, giving an update-or-insert.
            if (!doitMettreAJourDateEtHeure)
                sql += " UPDATE Cuverie.ContenuDescription SET UniteId = @UNITEID, ProduitId = @PRODUITID, MillesimeId = @MILLESIMEID, Prix = @PRIX, " +
                       "ZoneLibre1Id = @ZONELIBRE1ID, ZoneLibre2Id = @ZONELIBRE2ID, ZoneLibre3Id = @ZONELIBRE3ID, ZoneLibre4Id = @ZONELIBRE4ID, ZoneLibre5Id = @ZONELIBRE5ID " +
                       "WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) AND DtCreation = @DATEMODIFICATION" +
                       " IF @@ROWCOUNT = 0 BEGIN " +
                       "INSERT INTO Cuverie.ContenuDescription ( DomaineId, ContenuId, DtHeureSaisie, UniteId, ProduitId, MillesimeId, Prix, ZoneLibre1Id, ZoneLibre2Id, ZoneLibre3Id, ZoneLibre4Id, ZoneLibre5Id, DtCreation) " +
                       "VALUES ( @DOMAINEID, @ID, @DTHEURESAISIE, @UNITEID, @PRODUITID, @MILLESIMEID, @PRIX, @ZONELIBRE1ID, @ZONELIBRE2ID, @ZONELIBRE3ID, @ZONELIBRE4ID, @ZONELIBRE5ID, @DATEMODIFICATION) " +
                       "END";
            else
                sql += " DELETE FROM Cuverie.ContenuDescriptionTypeContenant WHERE DomaineId = @DOMAINEID AND ContenuId = @ID AND ContenuDescriptionDtCreation = @DATEMODIFICATION ;"
                    + " DELETE FROM Cuverie.ContenuDescription WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) AND DtCreation = @DATEMODIFICATION ;"
                    + " INSERT INTO Cuverie.ContenuDescription ( DomaineId, ContenuId, DtHeureSaisie, UniteId, ProduitId, MillesimeId, Prix, ZoneLibre1Id, ZoneLibre2Id, ZoneLibre3Id, ZoneLibre4Id, ZoneLibre5Id, DtCreation) "
                    + "VALUES ( @DOMAINEID, @ID, @DTHEURESAISIE, @UNITEID, @PRODUITID, @MILLESIMEID, @PRIX, @ZONELIBRE1ID, @ZONELIBRE2ID, @ZONELIBRE3ID, @ZONELIBRE4ID, @ZONELIBRE5ID, @DTCREATION)";

            // An empty string leaves the Contenu UPDATE touching only TypeContenuId and
            // QuantiteInitiale.
            string majDesDates = "";

            if (doitMettreAJourDateEtHeure)
                majDesDates = ", DtCreation = @DTCREATION, HeureCreation = @HEURECREATION";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                // This default is overwritten in the date-change branch. In the other branch it is
                // never bound, because contenu.DateModification is used instead.
                DateTime dateModif = DateTime.Today;
                if (doitMettreAJourDateEtHeure)
                {
                    // Récupération de la date de création pour chercher le contenu desc correspondant dans la base
                    dateModif = ChargerDtCreationContenu(contenu.Id, br);
                    // The old creation date must be read before the UPDATE runs, since the same
                    // batch overwrites Contenu.DtCreation. On failure the method returns without
                    // completing its session.
                    if (!br.IsSuccess)
                        return;
                }
                // Formatting happens here, once majDesDates is known.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Format(sql, majDesDates)))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.UniteId.ParameterName, contenu.UniteId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.TypeContenuId.ParameterName, EnumHelper.GetDataValue(contenu.TypeContenu)));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ProduitId.ParameterName, contenu.ProduitId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.MillesimeId.ParameterName, contenu.MillesimeId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.QuantiteInitiale.ParameterName, contenu.QuantiteInitiale));
                    // @DTCREATION and @HEURECREATION appear in the SQL only in the date-change
                    // branch, so they are bound only there. @DATEMODIFICATION is then the
                    // previously stored creation date.
                    if (doitMettreAJourDateEtHeure)
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtCreation.ParameterName, contenu.DtCreation));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.HeureCreation.ParameterName, contenu.HeureCreation));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DateModification.ParameterName, dateModif));
                    }
                    else
                    {
                        // In the in-place branch, the version to update, or to insert if absent,
                        // is identified by the DateModification carried by the contenu, normally
                        // the DateModif loaded with it.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DateModification.ParameterName, contenu.DateModification));
                    }
                    // The new or rewritten version gets the current time as its entry timestamp.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.DtHeureSaisie.ParameterName, DateTime.Now));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Prix.ParameterName, contenu.Prix));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre1Id.ParameterName, contenu.ZoneLibre1Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre2Id.ParameterName, contenu.ZoneLibre2Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre3Id.ParameterName, contenu.ZoneLibre3Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre4Id.ParameterName, contenu.ZoneLibre4Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ZoneLibre5Id.ParameterName, contenu.ZoneLibre5Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenu.Id));

                    // All statements of the batch run in a single command, so the Contenu update
                    // and the description rewrite go to the database together.
                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                    session.Complete();
            }
        }

        /// <summary>
        /// Supprime l'objet contenu (et les informations liées) de la base de données à l'aide de son identifiant
        /// </summary>
        /// <param name="contenuId">identifiant de l'objet à supprimer</param>
        /// <param name="br">résultat avec état pour ressortir les erreurs et les messages</param>
        public static void SupprimerContenuParId(Guid contenuId, BusinessResult br)
        {
            // Rows referencing the contenu are deleted first (type-contenant links, description
            // versions, barrel model), and the Contenu row is deleted last.
            string sql = " DELETE FROM Cuverie.ContenuDescriptionTypeContenant" +
                         " WHERE (DomaineId = @DOMAINEID)" +
                         " AND (ContenuId = @ID) ;" +
                         " DELETE FROM Cuverie.ContenuDescription" +
                         " WHERE (DomaineId = @DOMAINEID)" +
                         " AND (ContenuId = @ID) ;" +
                         " DELETE FROM Cuverie.ContenuModeleBarrique" +
                         " WHERE (DomaineId = @DOMAINEID)" +
                         " AND (ContenuId = @ID) ;" +
                         " DELETE FROM Cuverie.Contenu" +
                         " WHERE (DomaineId = @DOMAINEID)" +
                         " AND (Id = @ID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // The delete command is wrapped in GCDataAccessSessionDelete, which receives
                    // the session, the command, the Cuverie schema, the Contenu table and the id
                    // being deleted.
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Contenu, contenuId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenuId));
                        cmd.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                    session.Complete();
            }
        }

        /// <summary>
        /// Supprimer les versions de description d'un contenu plus ancienne que la date passée en paramètres
        /// </summary>
        public static BusinessResult SupprimerContenusDescriptionsAnterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            // Unlike the methods above, this one creates and returns its own BusinessResult
            // instead of receiving one.
            BusinessResult br = new BusinessResult();

            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM Cuverie.ContenuDescriptionTypeContenant");
            // The comparison is strict. With versions on days 1, 10 and 20 and dt on day 10, only
            // day 1 is removed and the day-10 version is kept.
            sql.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND ContenuDescriptionDtCreation < @DTCREATION");
            sql.Append(";");

            // Versions are removed after their type-contenant rows, in the same batch.
            sql.Append(" DELETE FROM Cuverie.ContenuDescription");
            sql.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND DtCreation < @DTCREATION");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    // SetParam is given names without the @ prefix here, unlike the
                    // SqlParameterHelper calls elsewhere in this class.
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DTCREATION", dt);
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                    session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Supprimer les versions de description d'un contenu plus récentes que la date passée en paramètres
        /// </summary>
        public static BusinessResult SupprimerContenusDescriptionsUlterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            BusinessResult br = new BusinessResult();

            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE FROM Cuverie.ContenuDescriptionTypeContenant");
            // Mirror of the previous method with a strict greater-than. With versions on days 1,
            // 10 and 20 and dt on day 10, only day 20 is removed.
            sql.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND ContenuDescriptionDtCreation > @DTCREATION");
            sql.Append(";");

            sql.Append(" DELETE FROM Cuverie.ContenuDescription");
            // Type-contenant rows for those versions are deleted first in the batch, then the
            // versions themselves.
            sql.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND DtCreation > @DTCREATION");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DTCREATION", dt);
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                    session.Complete();
            }

            return br;

        }

        /// <summary>
        /// Met à jour l'id du modèle barrique pour un contenu donné si il existe
        /// </summary>
        /// <param name="contenuId">id du contenu a mettre à jour</param>
        /// <param name="modeleBarriqueId">id du modèle barrique à appliquer</param>
        internal static BusinessResult MettreAJourModeleBarriquePourContenu(Guid contenuId, Guid modeleBarriqueId)
        {
            // Returns its own BusinessResult. A failure is reported there rather than thrown.
            BusinessResult br = new BusinessResult();

            StringBuilder sql = new StringBuilder();
            // Updates the existing barrel link. When @@ROWCOUNT is 0 (no link yet), the INSERT
            // creates one, so the contenu ends with the given model either way.
            sql.Append(" UPDATE Cuverie.ContenuModeleBarrique SET ModeleBarriqueId = @MODELEBARRIQUEID");
            sql.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID");
            sql.Append(" IF @@ROWCOUNT = 0 BEGIN");
            sql.Append(" INSERT INTO Cuverie.ContenuModeleBarrique(DomaineId, ContenuId, ModeleBarriqueId)");
            sql.Append(" VALUES (@DOMAINEID, @CONTENUID, @MODELEBARRIQUEID) END");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("MODELEBARRIQUEID", modeleBarriqueId);
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                    session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Indique si au moins un contenu  contient un produit
        /// </summary>
        /// <param name="produitId">id du produit recherché</param>
        /// <returns>bool</returns>
        public static BusinessResult<bool> ExisterContenuPourProduitId(Guid produitId)
        {
            // Value keeps its default while the query has not set it, so an empty id reports no
            // match.
            BusinessResult<bool> result = new BusinessResult<bool>();

            // An empty product id returns immediately without touching the database.
            if (GuidHelper.IsNullOrEmpty(produitId))
                return result;

            // Every description version is searched, not only the current one, so a product used
            // by any past version counts. TOP 1 is enough because only existence matters.
            string sql = "SELECT TOP 1 ContenuId FROM Cuverie.ContenuDescription" +
                         " c WHERE c.DomaineId = @DomaineId AND c.ProduitId = @ProduitId";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ProduitId.ParameterName, produitId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Read() is true exactly when at least one row came back, which becomes
                        // the answer.
                        result.Value = dataReader.Read();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retourne la date de création d'un descendant direct d'un contenu
        /// </summary>
        /// <param name="contenuId">Index du contenu depuis lequel on recherche</param>
        /// <param name="br">br</param>
        /// <returns>La date de création d'un descendant, ou null s'il n'y en a pas</returns>
        internal static DateTime? DonnerDateCreationDescendancePourUnContenu(Guid contenuId, BusinessResult br)
        {
            // Stays null when the contenu has no child in Cuverie.Arc.
            DateTime? result = null;
            // Children are found through Arc rows whose PereId is the contenu. With no ORDER BY,
            // TOP 1 does not choose a particular child when there are several.
            string sql = "SELECT TOP 1 c.DtCreation FROM Cuverie.Arc a INNER JOIN Cuverie.Contenu c ON (c.DomaineId = a.DomaineId) AND (c.Id = a.FilsId) " +
                         "WHERE (a.DomaineId = @DOMAINEID) AND (a.PereId = @PEREID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.PereId.ParameterName, contenuId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // A single creation date is read. Callers can compare the result with null
                        // to test for descendants.
                        if (dataReader.Read())
                            result = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retourne la quantité d'un contenu dont la quantité est la plus forte pour un contenant
        /// </summary>
        /// <param name="contenantId">Index du contenant </param>
        /// <param name="br">br</param>
        /// <returns>La quantité maximum que le contenant a déjà contenu</returns>
        internal static decimal DonnerQuantiteContenuMaximumPourUnContenant(Guid contenantId, BusinessResult br)
        {
            // Stays 0 when the contenant never held any contenu, because the grouped query then
            // returns no row.
            decimal result = 0;
            // Grouping by the single ContenantId being filtered gives at most one row holding the
            // largest initial quantity. Example: contenus of 0, 120 and 80 return 120.
            string sql = "SELECT ContenantId, MAX(QuantiteInitiale) AS QuantiteInitialeMax FROM Cuverie.Contenu WHERE (ContenantId = @CONTENANTID) " +
                         "GROUP BY ContenantId";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                            result = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitialeMax");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retourne la date à laquelle un contenant a été initié pour la première fois avec une quantité différente de 0
        /// </summary>
        /// <param name="contenantId">Index du contenant </param>
        /// <param name="br">br</param>
        /// <returns>La date de premier remplissage du contenant</returns>
        internal static DateTime DonnerDatePremierRemplissagePourUnContenant(Guid contenantId, BusinessResult br)
        {
            // Stays DateTime.MinValue when no contenu of the contenant ever had a positive initial
            // quantity.
            DateTime result = DateTime.MinValue;
            // Contenus with an initial quantity of 0 or less are ignored. Example: contenus
            // created on days 2 (quantity 0) and 7 (quantity 50) return day 7.
            string sql = "SELECT ContenantId, Min(DtCreation) AS DtCreationMin FROM Cuverie.Contenu WHERE (ContenantId = @CONTENANTID) AND (QuantiteInitiale > 0) " +
                         "GROUP BY ContenantId";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                            result = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreationMin");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Indiquer si un contenant a un contenu différent de son contenu initial
        /// </summary>
        /// <param name="contenantId">Index du contenant </param>
        /// <param name="br">br</param>
        /// <returns>true si le contenant a un contenu différent de son contenu initial et false sinon</returns>
        internal static bool IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(Guid contenantId, BusinessResult br)
        {
            bool result = false;
            // Counts the contenant's contenus whose type is not the initial type. COUNT always
            // returns one row, so the read below succeeds even when the count is 0.
            string sql = "SELECT COUNT(Id) AS NbContenu FROM Cuverie.Contenu WHERE (ContenantId = @CONTENANTID) AND (TypeContenuId <> @TYPECONTENUID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.ContenantId.ParameterName, contenantId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.TypeContenuId.ParameterName, CuverieCst.TypeContenu.CONTENU_INITIAL));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                            result = DataReaderHelper.GetValue<int>(dataReader, "NbContenu") > 0;
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retoune la quantité initiale d'un contenu donné du contenu
        /// </summary>
        /// <param name="contenuId">L'identifiant du contenu en question</param>
        /// <returns>La quantité initiale du contenu </returns>
        public static BusinessResult<decimal> DonnerQuantiteInitialeParContenuId(Guid contenuId)
        {
            // Starts at zero so that an unknown contenu id returns 0 rather than leaving Value
            // unset.
            BusinessResult<decimal> result = new BusinessResult<decimal> { Value = decimal.Zero };
            string sql = "SELECT c.QuantiteInitiale FROM Cuverie.Contenu c WHERE (c.DomaineId=@DOMAINEID) AND (c.Id=@ID)";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenuId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                            result.Value = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitiale");
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }
        /// <summary>
        /// Sélection du depot d'un contenu
        /// </summary>
        public static BusinessResult<Guid> DonnerDepotIdDUnContenu(Guid contenuId)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            // The depot belongs to the contenant, so the contenu is joined to Cuverie.Contenant on
            // its ContenantId within the same domain.
            string sql = " SELECT c2.DepotId FROM Cuverie.Contenu c " +
                         "INNER JOIN Cuverie.Contenant c2 ON c.DomaineId = c2.DomaineId AND c.ContenantId = c2.Id " +
                         "WHERE c.DomaineId=@DOMAINEID AND c.Id = @CONTENUID";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId());
                    // This name carries the @ prefix, unlike the SetParam names used in the two
                    // description-delete methods.
                    cmd.SetParam("@CONTENUID", contenuId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Value is assigned only when a row is found. An unknown contenu leaves it
                        // at whatever BusinessResult<Guid> starts with.
                        if (dataReader.Read())
                            result.Value = DataReaderHelper.GetGuidValue(dataReader, "DepotId");
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Charger un contenu à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">Le DataReader</param>
        /// <returns>Le contenu</returns>
        internal static Contenu ChargerContenuDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Each loader's SELECT must provide every column read here under these exact aliases,
            // notably DateModif for the chosen description version. Computed fields such as
            // QuantiteEcartTotale, QuantiteMvtStockTotale and TempsPassages are left for the
            // callers to fill in.
            return new Contenu
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                ContenantId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ContenantId"),
                DtCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation"),
                DateModification = DataReaderHelper.GetValue<DateTime>(dataReader, "DateModif"),
                HeureCreation = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "HeureCreation"),
                ProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitId"),
                MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId"),
                QuantiteInitiale = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitiale"),
                TypeContenu = EnumHelper.GetValueOfEnum<TypeContenuEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeContenuId")),
                UniteId = DataReaderHelper.GetValue<Guid>(dataReader, "UniteId"),
                ZoneLibre1Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre1Id"),
                ZoneLibre2Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre2Id"),
                ZoneLibre3Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre3Id"),
                ZoneLibre4Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre4Id"),
                ZoneLibre5Id = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ZoneLibre5Id"),
                ModeleBarriqueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ModeleBarriqueId")
            };
        }

        /// <summary>
        /// Sets the parent and child flags from the NbPeres and NbFils counts, which the reader
        /// must expose. Any count above zero sets the corresponding flag.
        /// </summary>
        internal static void ValoriserProprietesFiliationDepuisDataReader(DataAccessReaderResult dataReader, Contenu contenu)
        {
            contenu.AUneAscendance = DataReaderHelper.GetValue<int>(dataReader, "NbPeres") > 0;
            contenu.AUneDescendance = DataReaderHelper.GetValue<int>(dataReader, "NbFils") >0;
        }
    }
}
