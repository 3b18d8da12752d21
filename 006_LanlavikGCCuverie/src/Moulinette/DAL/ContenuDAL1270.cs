/*
 * Reads and writes Cuverie contenu records: each contenu row, its dated descriptions (product,
 * vintage, unit, free zones, price) and its optional barrel model link. Loading joins the contenu
 * to one description picked by date. ChargerContenu then adds the stock-movement total from
 * StockContenantDAL1270. Writes run inside a TransactionScope or GCDataAccessSession that is
 * completed only while the BusinessResult is still a success, so a failed batch is rolled back.
 * SqlExceptions are not rethrown: GcSqlExceptionHandler records them in the BusinessResult, and
 * callers must check it as well as the returned value. Several methods feed their reader to the
 * shared mapper ChargerContenuDepuisDataReader, which needs the exact column aliases used in their
 * SELECTs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Couche d'Accès aux Données du Contenu MULES 127.0
    /// Quantité, origine et type de contenu, via ses valeurs au domaine
    /// </summary>
    public static class ContenuDAL1270
    {
        #region Méthodes publiques

        #region Chargement

        /// <summary>
        /// Charges le contenu à partir de son id.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="date">Date pour laquelle il faut charger le contenu</param>
        /// <param name="br">Le business result.</param>
        /// <returns>Le contenu.</returns>
        public static Contenu1270 ChargerContenu(Guid contenuId, DateTime date, BusinessResult br)
        {
            // Passes false for chargerPremierContenuDescription, so the description returned is
            // the most recent one dated on or before the given date, not the oldest.
            return ChargerContenu(contenuId, date, false, br);
        }

        /// <summary>
        /// Charges le contenu à partir de son id.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu.</param>
        /// <param name="date">Date pour laquelle il faut charger le contenu</param>
        /// <param name="chargerPremierContenuDescription">True si il faut charger la liaison avec la description la plus ancienne.
        /// False si il faut charger la liaison avec la description la plus récente</param>
        /// <param name="br">Le business result.</param>
        /// <returns>Le contenu.</returns>
        public static Contenu1270 ChargerContenu(Guid contenuId, DateTime date, bool chargerPremierContenuDescription, BusinessResult br)
        {
            // Stays null when no row matches or when the query throws, so the caller has to
            // inspect br to tell "not found" from "failed".
            Contenu1270 contenu = null;

            using (Connect connect = new Connect())
            {
                // The column aliases are read by name in ChargerContenuDepuisDataReader; DateModif
                // is the DtCreation of the description chosen below, not of the contenu row
                // itself.
                string commande = " SELECT c.Id, c.ContenantId, c.DtCreation, infos.DtCreation AS DateModif, c.HeureCreation, c.QuantiteInitiale, cmb.ModeleBarriqueId, ";
                commande += " infos.ProduitId, infos.MillesimeId, c.TypeContenuId, infos.UniteId, infos.ZoneLibre1Id, ";
                commande += " infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id ";
                commande += " FROM Cuverie.Contenu c ";

                // Because this is an INNER JOIN, a contenu with no description dated on or before
                // @DATE produces no row at all, and the method returns null.
                commande += " INNER JOIN "; // on charge la description à retourner
                commande += " (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, ";
                commande += " infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, ";
                commande += " infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix, ";
                // RANK numbers the descriptions of each contenu by DtCreation and the outer join
                // keeps only rank 1. Two descriptions with exactly the same DtCreation would both
                // get rank 1 and give two rows; the reader below keeps only the first one
                // returned.
                commande += " RANK() "; // Calcul du rang
                commande += " OVER ";   // Ensemble de lignes sur lequel la fonction s'applique
                commande += " (PARTITION BY infosDescription.ContenuId ";

                // Example: descriptions dated 1, 10 and 20 March with @DATE = 15 March. The date
                // filter leaves 1 and 10 March. ASC gives rank 1 to 1 March (the oldest), and DESC
                // gives rank 1 to 10 March (the latest before the date).
                if (chargerPremierContenuDescription)
                {
                    commande += " ORDER BY infosDescription.DtCreation ASC) AS rang ";
                }
                else
                {
                    commande += " ORDER BY infosDescription.DtCreation DESC) AS rang ";
                }

                commande += " FROM Cuverie.ContenuDescription AS infosDescription ";
                // The date cutoff is applied inside the subquery before ranking, so descriptions
                // later than @DATE never compete for rank 1.
                commande += " WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE ) AS infos ";
                commande += " ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id ";
                commande += " AND infos.rang = 1 ";

                // The LEFT JOIN lets a contenu with no barrel model still load, with
                // ModeleBarriqueId left null by the mapper.
                commande += " LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId "; // On ne connecte pas à ContenuDepouillementBarrique la table Cuve.ContenuDepouillementBarrique car il se peut que le depouillement ait étè supprimé alors que le contenu existe toujours
                commande += " WHERE (c.DomaineId = @DOMAINEID) AND (c.Id = @ID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        // The domain id comes from CVInfos and not from the caller. One @DOMAINEID
                        // parameter serves both the subquery filter and the outer WHERE.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenuId));
                        // @DATE is bound by a literal name because it is only used in the subquery
                        // cutoff above.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", date));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            // Only the first row is mapped; with the rank filter and a single Id
                            // there is normally one row.
                            if (dataReader.Read())
                            {
                                contenu = ChargerContenuDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        // The exception is turned into violations on br and not rethrown, so
                        // execution continues with contenu still null.
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            // Stops before the stock lookup when loading failed or found nothing; the stock total
            // needs both the Id and the DtCreation of a loaded contenu.
            if (!br.IsSuccess || contenu == null)
            {
                return contenu;
            }

            // The movement total always covers the span from the contenu's creation date up to
            // today, whatever date was passed in for the description.
            BusinessResult<decimal> quantiteMvtStock = StockContenantDAL1270.DonnerQuantiteMvtStockParContenuId(contenu.Id, contenu.DtCreation, DateTime.Today);
            // A failure in the stock lookup is merged into br. The contenu is still returned, but
            // QuantiteMvtStockTotale keeps its default in that case.
            br.Merge(quantiteMvtStock);
            if (br.IsSuccess)
            {
                contenu.QuantiteMvtStockTotale = quantiteMvtStock.Value;
            }

            return contenu;
        }

        /// <summary>
        /// Charge la date de création du contenu.
        /// </summary>
        /// <param name="contenuId">L'id du contenu à charger.</param>
        /// <param name="br">Le business result.</param>
        /// <returns>Le variable de la dt création chargée.</returns>
        public static DateTime ChargerDtCreationContenu(Guid contenuId, BusinessResult br)
        {
            // new DateTime() is DateTime.MinValue. It is returned unchanged when the contenu does
            // not exist or the query fails, so callers must check br and be ready for that value.
            DateTime dateCreationContenu = new DateTime();

            using (Connect connect = new Connect())
            {
                // Only the creation date is read. ModifierContenu uses it to find the description
                // dated at the old creation date before replacing it.
                string commande = " SELECT c.DtCreation " +
                              " FROM Cuverie.Contenu c" +
                                " WHERE (c.DomaineId = @DOMAINEID) AND (c.Id = @ID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenuId));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                dateCreationContenu = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            return dateCreationContenu;
        }

        /// <summary>
        /// Loads the passage times of the contenu at dt and merges that result into br. Only when
        /// the current quantity from IContenuRules1270.CalculerQuantiteCourante is above zero does
        /// it update them and append them to contenu.TempsPassages. With a quantity of zero or
        /// less, the loaded list is dropped.
        /// </summary>
        private static void AjouterEtMettreAJourTempsPassage(DateTime dt, BusinessResult br, Contenu1270 contenu, ContenantListe1270 contenantListe)
        {
            BusinessResult<List<TempsPassage1270>> listeBR = TempsPassageDAL1270.ChargerTempsPassageParContenuId(contenu.Id, dt);
            br.Merge(listeBR);
            if (IContenuRules1270.CalculerQuantiteCourante(contenu) > 0)
            {
                // The reference date is the date of the loaded description when DateModification
                // has a value, and otherwise the contenu's creation date; the container type comes
                // from the contenant list passed in.
                IContenuRules1270.MettreAJourTempsPassage(dt, contenu.DateModification.HasValue ? contenu.DateModification.Value : contenu.DtCreation, listeBR.Value, contenantListe.TypeContenant);

                contenu.TempsPassages.AddRange(listeBR.Value);
            }
        }

        /// <summary>
        /// Charge le contenu initial d'un contenant.
        /// </summary>
        /// <param name="contenantId">L'id du contenant du contenu à charger.</param>
        /// <param name="br">Le business result.</param>
        /// <returns>Le contenu.</returns>
        public static Contenu1270 ChargerContenuInitial(Guid contenantId, BusinessResult br)
        {
            // Returns null when the contenant has no initial contenu or when the query fails.
            Contenu1270 contenu = null;

            using (Connect connect = new Connect())
            {
                // Selects the same columns and aliases as ChargerContenu so the shared mapper can
                // read the row, but takes a description by exact date instead of by rank.
                string commande = " SELECT c.Id, c.ContenantId, c.DtCreation, infos.DtCreation AS DateModif, c.HeureCreation, c.QuantiteInitiale, cmb.ModeleBarriqueId, infos.ProduitId, infos.MillesimeId, c.TypeContenuId, infos.UniteId";
                commande += ", infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id";
                commande += " FROM Cuverie.Contenu AS c ";
                commande += " INNER JOIN Cuverie.ContenuDescription AS infos ";
                // Because the join matches on equal dates, DateModif always equals DtCreation for
                // the contenu loaded here, and a contenu whose first description has some other
                // date yields no row.
                commande += " ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id AND infos.DtCreation = c.DtCreation "; // La date de création du contenu est la date de sa premiére description

                commande += " LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId "; // On ne connecte pas à ContenuDepouillementBarrique la table Cuve.ContenuDepouillementBarrique car il se peut que le depouillement ait étè supprimé alors que le contenu existe toujours
                // Only contenus of type CONTENU_INITIAL in this contenant qualify; if several
                // match, only the first row read is mapped.
                commande += " WHERE (c.DomaineId = @DOMAINEID) AND (c.ContenantId = @CONTENANTID) AND (c.TypeContenuId = @TYPECONTENUID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ContenantId.ParameterName, contenantId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.TypeContenuId.ParameterName,
                            CuverieCst.TypeContenu.CONTENU_INITIAL));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                contenu = ChargerContenuDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            return contenu;
        }

        #endregion Chargement

        #region Sauvegarder

        /// <summary>
        /// Ajoute un contenu.
        /// </summary>
        /// <param name="contenu">Contenu à ajouter.</param>
        /// <param name="br">Le business result.</param>
        public static void AjouterContenu(Contenu1270 contenu, BusinessResult br)
        {
            // Both inserts, and the barrel link when there is one, commit together only if
            // scope.Complete is reached; disposing the scope without it rolls them back.
            using (TransactionScope scope = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect connect = new Connect())
                {
                    // Writes the contenu row and its first description, both dated @DTCREATION.
                    // That equal date is what ChargerContenuInitial relies on to find the initial
                    // description.
                    string commande = "INSERT INTO Cuverie.Contenu(" +
                        " Id, DomaineId, ContenantId, TypeContenuId, QuantiteInitiale, DtCreation, HeureCreation, DtHeureSaisie) VALUES ( @ID, @DOMAINEID, @CONTENANTID, @TYPECONTENUID,  @QUANTITEINITIALE, @DTCREATION, @HEURECREATION, @DTHEURESAISIE);" +
                        " INSERT INTO Cuverie.ContenuDescription( DomaineId, ContenuId, DtCreation, DtHeureSaisie, UniteId, ProduitId, MillesimeId, ZoneLibre1Id," +
                        " ZoneLibre2Id, ZoneLibre3Id, ZoneLibre4Id, ZoneLibre5Id) VALUES ( @DOMAINEID, @ID, @DTCREATION, @DTHEURESAISIE, @UNITEID, @PRODUITID, @MILLESIMEID, @ZONELIBRE1ID, @ZONELIBRE2ID, @ZONELIBRE3ID, @ZONELIBRE4ID, @ZONELIBRE5ID);";

                    // The link row is added to the batch only when a model is set, and the
                    // matching parameter is added under the same condition further down, so the
                    // SQL text and the parameters stay in step.
                    if (contenu.ModeleBarriqueId.HasValue)
                    {
                        commande += " INSERT INTO Cuverie.ContenuModeleBarrique(DomaineId, ContenuId, ModeleBarriqueId) VALUES (@DOMAINEID, @ID, @MODELEBARRIQUEID)";
                    }

                    using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                    {
                        try
                        {
                            // Parameters are added by the names held in
                            // ParametresSQLTraçabilite1270 and ParametresSQLCommun; these must
                            // match the @ placeholders in the SQL text above.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenu.Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ContenantId.ParameterName, contenu.ContenantId));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.UniteId.ParameterName, contenu.UniteId));
                            // Il faut utiliiser GetDataValue car on enregistre une valeur et pas le nom de la valeur d'énum qui peut ne pas être fournie par le moteur
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.TypeContenuId.ParameterName, EnumHelper.GetDataValue<TypeContenuEnum1270>(contenu.TypeContenu)));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ProduitId.ParameterName, contenu.ProduitId));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.MillesimeId.ParameterName, contenu.MillesimeId));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.QuantiteInitiale.ParameterName, contenu.QuantiteInitiale));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.DtCreation.ParameterName, contenu.DtCreation));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.HeureCreation.ParameterName, contenu.HeureCreation));
                            // The entry timestamp is the local clock at save time, and both
                            // inserted rows share it through one parameter.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.DtHeureSaisie.ParameterName, DateTime.Now));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre1Id.ParameterName, contenu.ZoneLibre1Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre2Id.ParameterName, contenu.ZoneLibre2Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre3Id.ParameterName, contenu.ZoneLibre3Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre4Id.ParameterName, contenu.ZoneLibre4Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre5Id.ParameterName, contenu.ZoneLibre5Id));

                            if (contenu.ModeleBarriqueId.HasValue)
                            {
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ModeleBarriqueId.ParameterName, contenu.ModeleBarriqueId));
                            }

                            connect.Open();
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            // Violations are attached to the contenu's entry in br.EntitiesRef, so
                            // the contenu must already be registered in that collection before
                            // this call.
                            GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br, br.EntitiesRef[contenu].Violations);
                        }
                    }
                }

                // Completing only on success means an error raised by a later statement of the
                // batch also undoes the statements that had already run.
                if (br.IsSuccess)
                {
                    scope.Complete();
                }
            }
        }



        /// <summary>
        /// Modifie un contenu.
        /// </summary>
        /// <param name="contenu">Contenu à modifier.</param>
        /// <param name="doitMettreAJourDateEtHeure">Met à jour la date et l'heure à la date et l'heure courantes.</param>
        /// <param name="br">Le business result.</param>
        public static void ModifierContenu(Contenu1270 contenu, bool doitMettreAJourDateEtHeure, BusinessResult br)
        {
            // ModifierContenu works in two modes. Without a date change, it updates the contenu
            // and edits or creates the description dated DateModification. With a date change, it
            // moves the creation date and replaces the old first description with one at the new
            // date.
            using (TransactionScope scope = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect connect = new Connect())
                {
                    // {0} is filled later with the optional date columns through string.Format.
                    // The whole batch goes through Format, so any literal brace added to this SQL
                    // would need to be doubled.
                    string commande = "UPDATE Cuverie.Contenu" +
                       " SET TypeContenuId = @TYPECONTENUID, QuantiteInitiale = @QUANTITEINITIALE {0}" +
                       " WHERE (DomaineId = @DOMAINEID) AND (Id = @ID) ; ";

                    // This branch is an upsert on the description dated @DATEMODIFICATION.
                    // Example: if the contenu was loaded with its 10 March description and no row
                    // with that date exists any more, the UPDATE touches 0 rows and the INSERT
                    // creates a 10 March description instead.
                    if (!doitMettreAJourDateEtHeure)
                    {
                        commande +=
                            " UPDATE Cuverie.ContenuDescription" +
                            " SET UniteId = @UNITEID, ProduitId = @PRODUITID, MillesimeId = @MILLESIMEID, Prix = @PRIX, ZoneLibre1Id = @ZONELIBRE1ID, ZoneLibre2Id = @ZONELIBRE2ID, ZoneLibre3Id = @ZONELIBRE3ID, ZoneLibre4Id = @ZONELIBRE4ID, ZoneLibre5Id = @ZONELIBRE5ID" +
                            " WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) AND DtCreation = @DATEMODIFICATION" +
                            " IF @@ROWCOUNT = 0 BEGIN" +
                            " INSERT INTO Cuverie.ContenuDescription ( DomaineId, ContenuId, DtHeureSaisie, UniteId, ProduitId, MillesimeId, Prix, ZoneLibre1Id, ZoneLibre2Id, ZoneLibre3Id, ZoneLibre4Id, ZoneLibre5Id, DtCreation)" +
                            " VALUES ( @DOMAINEID, @ID, @DTHEURESAISIE, @UNITEID, @PRODUITID, @MILLESIMEID, @PRIX, @ZONELIBRE1ID, @ZONELIBRE2ID, @ZONELIBRE3ID, @ZONELIBRE4ID, @ZONELIBRE5ID, @DATEMODIFICATION) END";
                    }
                    else
                    {
                        // Remplacement de la description à l'ancienne date de création par une description à la nouvelle date de création

                        commande += " DELETE FROM Cuverie.ContenuDescriptionTypeContenant" +
                                    " WHERE DomaineId = @DOMAINEID AND ContenuId = @ID AND ContenuDescriptionDtCreation = @DATEMODIFICATION ; " +
                                " DELETE FROM Cuverie.ContenuDescription" +
						            " WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) AND DtCreation = @DATEMODIFICATION ; " +
						        " INSERT INTO Cuverie.ContenuDescription ( DomaineId, ContenuId, DtHeureSaisie, UniteId, ProduitId, MillesimeId, Prix, ZoneLibre1Id, ZoneLibre2Id, ZoneLibre3Id, ZoneLibre4Id, ZoneLibre5Id, DtCreation)" +
						        " VALUES ( @DOMAINEID, @ID, @DTHEURESAISIE, @UNITEID, @PRODUITID, @MILLESIMEID, @PRIX, @ZONELIBRE1ID, @ZONELIBRE2ID, @ZONELIBRE3ID, @ZONELIBRE4ID, @ZONELIBRE5ID, @DTCREATION)";
                    }

                    // When the dates are not changed this stays empty, and the {0} placeholder
                    // disappears from the UPDATE.
                    string where = "";

                    if (doitMettreAJourDateEtHeure)
                    {
                        where += ", DtCreation = @DTCREATION, HeureCreation = @HEURECREATION";
                    }

                    // The SQL text is finished here, after both branches have appended their
                    // statements and the placeholder has been resolved.
                    using (SqlCommand cmd = connect.CreateSqlCommand(string.Format(commande, where)))
                    {
                        try
                        {
                            // Parameters are added in any order; SqlCommand binds them by name,
                            // and the branch-specific ones must cover every placeholder the chosen
                            // branch used.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.UniteId.ParameterName, contenu.UniteId));
                            // Il faut utiliiser GetDataValue car on enregistre une valeur et pas le nom de la valeur d'énum qui peut ne pas être fournie par le moteur
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.TypeContenuId.ParameterName, EnumHelper.GetDataValue<TypeContenuEnum1270>(contenu.TypeContenu)));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ProduitId.ParameterName, contenu.ProduitId));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.MillesimeId.ParameterName, contenu.MillesimeId));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.QuantiteInitiale.ParameterName, contenu.QuantiteInitiale));

                            // In date-change mode the batch deletes the
                            // ContenuDescriptionTypeContenant rows and the description dated at
                            // the old creation date, child rows first, then inserts a description
                            // at the new DtCreation.
                            if (doitMettreAJourDateEtHeure)
                            {
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.DtCreation.ParameterName, contenu.DtCreation));
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.HeureCreation.ParameterName, contenu.HeureCreation));

                                // The old creation date is read with a separate connection before
                                // the batch runs, because the contenu row will have the new date
                                // once the UPDATE executes. Returning on failure leaves the scope
                                // uncompleted, and nothing has been executed yet.
                                DateTime dateCreationAvantModif = ContenuDAL1270.ChargerDtCreationContenu(contenu.Id, br);
                                if (!br.IsSuccess)
                                {
                                    return;
                                }

                                // If the contenu is missing, this is DateTime.MinValue and the two
                                // DELETEs match nothing, while the INSERT still adds a
                                // description.
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.DateModification.ParameterName, dateCreationAvantModif));
                            }
                            else
                            {
                                // In this mode DateModification is the description date the
                                // contenu was loaded with, which identifies the description row to
                                // edit.
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.DateModification.ParameterName, contenu.DateModification));
                            }
                            
                            // The entry timestamp is used only by the INSERT statements of either
                            // branch.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.DtHeureSaisie.ParameterName, DateTime.Now));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Prix.ParameterName, contenu.Prix));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre1Id.ParameterName, contenu.ZoneLibre1Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre2Id.ParameterName, contenu.ZoneLibre2Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre3Id.ParameterName, contenu.ZoneLibre3Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre4Id.ParameterName, contenu.ZoneLibre4Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ZoneLibre5Id.ParameterName, contenu.ZoneLibre5Id));
                            // @DOMAINEID and @ID are shared by every statement of the batch.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenu.Id));

                            connect.Open();
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            // As in AjouterContenu, the contenu must be present in br.EntitiesRef
                            // for its violations to be recorded.
                            GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br, br.EntitiesRef[contenu].Violations);
                        }

                    }
                }

                // The UPDATE of Contenu and the description changes are committed together or not
                // at all.
                if (br.IsSuccess)
                {
                    scope.Complete();
                }
            }
        }

        #endregion Sauvegarder

        #region Supprimer

        /// <summary>
        /// Supprime un contenu
        /// </summary>
        /// <param name="contenuId">Id du contenu à supprimer.</param>
        /// <param name="br">bilan.</param>
        public static void SupprimerContenuParId(Guid contenuId, BusinessResult br)
        {
            // All four deletes run in one transaction, so a constraint error on any of them undoes
            // the earlier ones.
            using (TransactionScope scope = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect connect = new Connect())
                {
                    // Dependent rows go first: type-contenant rows, then descriptions, then the
                    // barrel link, and the contenu row last. A reference to the contenu from any
                    // other table still makes the final DELETE fail.
                    string commande = " DELETE FROM Cuverie.ContenuDescriptionTypeContenant WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) ; " +
                        " DELETE FROM Cuverie.ContenuDescription WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) ; " +
                        " DELETE FROM Cuverie.ContenuModeleBarrique WHERE (DomaineId = @DOMAINEID) AND (ContenuId = @ID) ; " +
                        " DELETE FROM Cuverie.Contenu WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

                    using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                    {
                        try
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenuId));

                            connect.Open();
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            // AnalyzeDeleteWithoutConstraintsAnalysis records the error, and when
                            // it returns true AnalyserContraintesContenu adds a foreign-key
                            // violation naming the contenant. The reused connection is still open
                            // at this point.
                            if (GcSqlExceptionHandler.AnalyzeDeleteWithoutConstraintsAnalysis(typeof(ContenuDAL1270), ex, br, br.Violations))
                            {
                                AnalyserContraintesContenu(connect, contenuId, br);
                            }
                        }
                    }
                }

                // The transaction is completed only when no error was recorded; any recorded
                // violation causes a rollback.
                if (br.IsSuccess)
                {
                    scope.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime les descriptions du contenu antérieures à la date donnée.
        /// </summary>
        /// <param name="contenuId">L'id du contenu</param>
        /// <param name="dt">La date à partir de laquelle les descriptions sont conservées.</param>
        /// <returns>Le bilan de l'opération.</returns>
        public static BusinessResult SupprimerContenusDescriptionsAnterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            // The result is created here and returned. The session receives it and is completed
            // only while it is a success; unlike the Connect-based methods, there is no local
            // catch.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL1270)))
            {
                StringBuilder query = new StringBuilder();
                // Type-contenant rows are matched through ContenuDescriptionDtCreation and removed
                // before the descriptions they belong to.
                query.Append(" DELETE FROM Cuverie.ContenuDescriptionTypeContenant");
                query.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND ContenuDescriptionDtCreation < @DTCREATION");
                query.Append(";");

                query.Append(" DELETE FROM Cuverie.ContenuDescription");
                // The comparison is strict, so the description dated exactly dt is kept. Example:
                // with descriptions dated 1, 10 and 20 March and dt = 10 March, only the 1 March
                // description and its type-contenant rows are deleted.
                query.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND DtCreation < @DTCREATION");

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DTCREATION", dt);

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprime les descriptions du contenu postérieures à la date donnée.
        /// </summary>
        /// <param name="contenuId">L'id du contenu</param>
        /// <param name="dt">La date jusqu'à laquelle les descriptions sont conservées.</param>
        /// <returns>Le bilan de l'opération.</returns>
        public static BusinessResult SupprimerContenusDescriptionsUlterieuresADateParContenuId(Guid contenuId, DateTime dt)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL1270)))
            {
                StringBuilder query = new StringBuilder();
                query.Append(" DELETE FROM Cuverie.ContenuDescriptionTypeContenant");
                // Mirror of the previous method, with a strict greater-than, so a description
                // dated exactly dt is again kept.
                query.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND ContenuDescriptionDtCreation > @DTCREATION");
                query.Append(";");

                query.Append(" DELETE FROM Cuverie.ContenuDescription");
                // Example: with descriptions dated 1, 10 and 20 March and dt = 10 March, only the
                // 20 March description and its type-contenant rows are deleted.
                query.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND DtCreation > @DTCREATION");

                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DTCREATION", dt);

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        #endregion Supprimer

        #endregion Méthodes publiques

        #region Méthodes internes

        /// <summary>
        /// Met à jour le modèle de barrique du contenu.
        /// </summary>
        /// <param name="contenuId">Le contenu</param>
        /// <param name="modeleBarriqueId">Le nouveau modèle de barrique.</param>
        /// <returns>Le bilan de l'opération.</returns>
        internal static BusinessResult MettreAJourModeleBarriquePourContenu(Guid contenuId, Guid modeleBarriqueId)
        {
            // Sets the contenu's barrel model whether or not a link row already exists.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenuDAL1270)))
            {
                StringBuilder query = new StringBuilder();
                query.Append(" UPDATE Cuverie.ContenuModeleBarrique SET ModeleBarriqueId = @MODELEBARRIQUEID");
                query.Append(" WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID");

                // When the UPDATE matched no link row, @@ROWCOUNT is 0 and the row is inserted.
                // Running the call again updates that row instead of adding a second one.
                query.Append(" IF @@ROWCOUNT = 0 BEGIN");

                query.Append(" INSERT INTO Cuverie.ContenuModeleBarrique(DomaineId, ContenuId, ModeleBarriqueId)");
                query.Append(" VALUES (@DOMAINEID, @CONTENUID, @MODELEBARRIQUEID) END");


                using (DataAccessCommand cmd = session.CreateSqlCommand(query.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("MODELEBARRIQUEID", modeleBarriqueId);

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Indique si il existe un contenu pour le produit id. 
        /// </summary>
        /// <param name="produitId">Le Guid du produitId sur lequel on veut vérifier l'existence</param>
        /// <returns>Le résultat de la vérification</returns>
        public static BusinessResult<bool> ExisterContenuPourProduitId(Guid produitId)
        {
            // Value starts as false. A null or empty produitId skips the query and returns false
            // with no violation.
            BusinessResult<bool> existeContenuPourProduitId = new BusinessResult<bool>();

            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                using (Connect connect = new Connect())
                {
                    // Any description of the domain counts, whatever its date or contenu. TOP 1 is
                    // enough because only existence matters, and Read returns true exactly when a
                    // row came back.
                    string commande = @"SELECT TOP 1 ContenuId FROM Cuverie.ContenuDescription c WHERE c.DomaineId = @DomaineId AND c.ProduitId = @ProduitId";

                    using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                    {
                        try
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ProduitId.ParameterName, produitId));

                            connect.Open();
                            using (SqlDataReader dataReader = cmd.ExecuteReader())
                            {
                                existeContenuPourProduitId.Value = dataReader.Read();
                            }
                        }
                        catch (SqlException ex)
                        {
                            // On a SqlException the Value stays false and the error is recorded on
                            // this same result.
                            GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, existeContenuPourProduitId);
                        }
                    }
                }
            }

            return existeContenuPourProduitId;
        }

        /// <summary>
        /// Donne la date de création d'un descendant du contenu.
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu</param>
        /// <param name="br">Le business result</param>
        /// <returns>La date de création d'un contenu fils, ou null si le contenu n'a pas de descendance</returns>
        internal static DateTime? DonnerDateCreationDescendancePourUnContenu(Guid contenuId, BusinessResult br)
        {
            // Stays null when the contenu has no child in Cuverie.Arc or when the query fails.
            DateTime? dateCreation = null;

            using (Connect connect = new Connect())
            {
                // A child is a contenu whose Id appears as FilsId on an arc with this PereId. TOP
                // 1 has no ORDER BY, so with several children the query does not fix which child's
                // date is returned.
                string commande = "SELECT TOP 1 c.DtCreation FROM Cuverie.Arc a" +
                    " INNER JOIN Cuverie.Contenu c ON (c.DomaineId = a.DomaineId) AND (c.Id = a.FilsId)" +
                    " WHERE (a.DomaineId = @DOMAINEID) AND (a.PereId = @PEREID)";
                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Arc.PereId.ParameterName, contenuId));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                dateCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            return dateCreation;
        }

        /// <summary>
        /// Charger la quantité contenu la plus élevée au travers de tous les contenus par rapport au contenant donné en param.
        /// </summary>
        /// <param name="contenantId">Guid de contenant</param>
        /// <param name="br">BusinessResult permettant de traiter les erreurs</param>
        /// <returns>Retourne la quantité initiale maximum</returns>
        internal static decimal DonnerQuantiteContenuMaximumPourUnContenant(Guid contenantId, BusinessResult br)
        {
            // Returns 0 when the contenant has no contenu or the query fails.
            decimal qte = 0;

            using (Connect connect = new Connect())
            {
                // This query filters only on ContenantId, not on DomaineId. GROUP BY on a single
                // contenant gives at most one row, holding the largest QuantiteInitiale.
                string commande = "SELECT ContenantId, MAX(QuantiteInitiale) AS QuantiteInitialeMax" +
                                  " FROM Cuverie.Contenu" +
                                  " WHERE (ContenantId = @CONTENANTID)" +
                                  " GROUP BY ContenantId";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ContenantId.ParameterName, contenantId));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                qte = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitialeMax");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            return qte;
        }

        /// <summary>
        /// Donne la date de création du premier contenu non vide du contenant donné en param.
        /// </summary>
        /// <param name="contenantId">Guid de contenant</param>
        /// <param name="br">BusinessResult permettant de traiter les erreurs</param>
        /// <returns> Retourne la Date Créaiton du premier contenu rempli </returns>
        internal static DateTime DonnerDatePremierRemplissagePourUnContenant(Guid contenantId, BusinessResult br)
        {
            // Returns DateTime.MinValue when no contenu of the contenant has a positive initial
            // quantity, or on error.
            DateTime dt = DateTime.MinValue;

            using (Connect connect = new Connect())
            {
                // Example: contenus created on 1 March with quantity 0, on 5 March with 50 and on
                // 9 March with 30 give 5 March, since the empty one is filtered out first. Like
                // the previous query, there is no DomaineId filter.
                string commande = "SELECT ContenantId, Min(DtCreation) AS DtCreationMin" +
                                  " FROM Cuverie.Contenu" +
                                  " WHERE (ContenantId = @CONTENANTID) AND (QuantiteInitiale > 0)" +
                                  " GROUP BY ContenantId";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ContenantId.ParameterName, contenantId));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                dt = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreationMin");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            return dt;
        }


        /// <summary>
        /// Vérifie si un contenant contient un contenu autre que le contenu iniitial
        /// </summary>
        /// <param name="contenantId">Le contenant</param>
        /// <param name="br">Le BusinessResult de la demande</param>
        /// <returns>Vrai si le contenant contient un contenu autre que le contenu initial</returns>
        internal static bool IndiquerSiUnContenantAUnContenuAutreQueSonContenuInitial(Guid contenantId, BusinessResult br)
        {
            // Stays false on error.
            bool contenantTrouve = false;

            using (Connect connect = new Connect())
            {
                // COUNT always returns exactly one row, so Read succeeds even when nothing
                // matches, and the result is simply whether the count is above 0. Only ContenantId
                // is filtered, not DomaineId.
                string commande = "SELECT COUNT(Id) AS NbContenu FROM Cuverie.Contenu WHERE (ContenantId = @CONTENANTID) AND (TypeContenuId <> @TYPECONTENUID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.ContenantId.ParameterName, contenantId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.TypeContenuId.ParameterName,
                            CuverieCst.TypeContenu.CONTENU_INITIAL));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                contenantTrouve = DataReaderHelper.GetValue<int>(dataReader, "NbContenu") > 0;
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                    }
                }
            }

            return contenantTrouve;
        }

        #endregion Méthodes internes

        #region Méthodes privées

        /// <summary>
        /// Builds the foreign-key violation shown when deleting a contenu fails. It runs its
        /// command on the caller's connection, which must already be open, because it does not call
        /// Open.
        /// </summary>
        private static void AnalyserContraintesContenu(Connect connectBDD, Guid contenuId, BusinessResult br)
        {
            List<string> messages = new List<string>();
            List<string> valeurs = new List<string>();

            // Récupération du code contenant
            string codeObjet = String.Empty;
            // These defaults remain when the lookup finds no row, which sends the code below to
            // the empty-message path.
            TypeContenantEnum1270 typeObjet = TypeContenantEnum1270.Sans;

            // The left joins to Cuve, Barrique, LotBouteilles and PileBarriques expose one aliased
            // ContenantId column per subtype, together with TypeLotBouteillesId.
            // InventaireDAL1270.DonnerTypeContenantDepuisDataReader reads these columns to set the
            // container type.
            string commande = " SELECT cn.Id, cn.Code, cu.ContenantId AS CuveContenantId, ba.ContenantId AS BarriqueContenantId, pb.ContenantId AS PileBarriquesContenantId," +
                " lb.ContenantId AS LotBouteillesContenantId, lb.TypeLotBouteillesId FROM Cuverie.Contenu cont" +
                " LEFT JOIN Cuverie.Contenant cn ON (cn.DomaineId = cont.DomaineId) AND (cn.Id = cont.ContenantId)" +
                " LEFT JOIN Cuverie.Cuve cu ON (cu.DomaineId = cn.DomaineId) AND (cu.ContenantId = cn.Id)" +
                " LEFT JOIN Cuverie.Barrique ba ON (ba.DomaineId = cn.DomaineId) AND (ba.ContenantId = cn.Id)" +
                " LEFT JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId = cn.DomaineId) AND (lb.ContenantId = cn.Id)" +
                " LEFT JOIN Cuverie.PileBarriques pb ON (pb.DomaineId = cn.DomaineId) AND (pb.ContenantId = cn.Id)" +
                " LEFT JOIN Cuverie.ContenuModeleBarrique cmb ON (cmb.DomaineId = cont.DomaineId) AND (cmb.ContenuId = cont.Id)" +
                " WHERE (cont.DomaineId = @DOMAINEID) AND (cont.Id = @ID)";

            using (SqlCommand cmd = connectBDD.CreateSqlCommand(commande))
            {
                try
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenuId));
                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Both values come from the same single row for this contenu.
                            codeObjet = DataReaderHelper.GetStringValue(dataReader, "Code");
                            typeObjet = InventaireDAL1270.DonnerTypeContenantDepuisDataReader(dataReader);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // A failure here is recorded on br as well, and codeObjet stays empty.
                    GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, br);
                }
            }

            // When no code was found, because the contenu, its contenant or the query is missing,
            // both lists stay empty, but the violation below is still added with no message keys.
            if (!StringHelper.IsNullOrEmpty(codeObjet))
            {
                // Récupération du type de message d'erreur
                switch (typeObjet)
                {
                    // Picks the "data in use" message that matches the container type; both
                    // bottle-lot types share one message, and any other type falls back to the
                    // generic contenant message.
                    case TypeContenantEnum1270.Barrique:
                        messages.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.Barrique);
                        break;
                    case TypeContenantEnum1270.Cuve:
                        messages.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.Cuve);
                        break;
                    case TypeContenantEnum1270.PileBarriques:
                        messages.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.PileBarriques);
                        break;
                    case TypeContenantEnum1270.LotBouteilles:
                    case TypeContenantEnum1270.LotBouteillesDetail:
                        messages.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.LotBouteilles);
                        break;
                    default:
                        messages.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.Contenant);
                        break;
                }

                // Indication que le contenant est utilisé
                messages.Add("Cuverie.Erreur.ErreursCommunes.SuppressionImpossible");

                // Valeurs à passer dans le message
                valeurs.Add(codeObjet);
            }

            // The violation is always added, at FatalError level, so br ends up failing whatever
            // the lookup found. The contenant code is passed as the value for the messages.
            br.Violations.Add(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey, BusinessViolationLevel.FatalError, messages.ToArray(), valeurs.ToArray());
        }

        /// <summary>
        /// Donne la quantité initiale enregistrée en base pour le contenuId correspondant.
        /// </summary>
        /// <param name="contenuId">L'identifiant du contenu.</param>
        /// <returns>Le bilan de l'opération.</returns>
        public static BusinessResult<decimal> DonnerQuantiteInitialeParContenuId(Guid contenuId)
        {
            // Value starts at 0, which is what the caller gets when the contenu is not found or
            // the query fails.
            BusinessResult<decimal> managerBR = new BusinessResult<decimal>() { Value = 0 };

            using (Connect connect = new Connect())
            {
                // Reads only the stored initial quantity, without descriptions or stock movements.
                string commande = @"SELECT c.QuantiteInitiale FROM Cuverie.Contenu c WHERE (c.DomaineId=@DOMAINEID) AND (c.Id=@ID)";

                using (SqlCommand cmd = connect.CreateSqlCommand(commande))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite1270.Contenu.Id.ParameterName, contenuId));

                        connect.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                // Only the first row is read; Id together with DomaineId selects a
                                // single contenu.
                                managerBR.Value = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitiale");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        // The error is recorded on the returned result itself, since this method
                        // takes no caller BusinessResult.
                        GcSqlExceptionHandler.Analyze(typeof(ContenuDAL1270), ex, managerBR);
                    }
                }
            }
            return managerBR;
        }

        #endregion Méthodes privées

        #region Méthodes internes statiques

        /// <summary>
        /// Charge le contenu depuis un data reader.
        /// </summary>
        /// <param name="dataReader">Le data reader.</param>
        /// <returns>Le contenu.</returns>
        internal static Contenu1270 ChargerContenuDepuisDataReader(SqlDataReader dataReader)
        {
            // The caller must already have called Read on the reader, and the row must carry every
            // column named here. DateModification is taken from the DateModif alias. Id,
            // DtCreation, DateModif, QuantiteInitiale and UniteId are read as non-nullable, and
            // the other Guid and time columns may be null.
            return new Contenu1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                ContenantId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ContenantId"),
                DtCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation"),
                DateModification = DataReaderHelper.GetValue<DateTime>(dataReader, "DateModif"),
                HeureCreation = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "HeureCreation"),
                ProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitId"),
                MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId"),
                QuantiteInitiale = DataReaderHelper.GetValue<decimal>(dataReader, "QuantiteInitiale"),
                TypeContenu = EnumHelper.GetValueOfEnum<TypeContenuEnum1270>(DataReaderHelper.GetStringValue(dataReader, "TypeContenuId")),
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
        /// Renseignes les données sur la filiation.
        /// </summary>
        /// <param name="dataReader">Résultat de la base de données.</param>
        /// <param name="contenu">Contenu à valoriser.</param>
        internal static void ValoriserProprietesFiliationDepuisDataReader(SqlDataReader dataReader, Contenu1270 contenu)
        {

            // The caller's query must supply NbPeres and NbFils as integer counts. Any count above
            // zero sets the matching flag, so one parent or one child is enough.
            contenu.AUneAscendance = DataReaderHelper.GetValue<int>(dataReader, "NbPeres") > 0;
            contenu.AUneDescendance = DataReaderHelper.GetValue<int>(dataReader, "NbFils") > 0;
        }

        #endregion Méthodes internes statiques
    }
}
