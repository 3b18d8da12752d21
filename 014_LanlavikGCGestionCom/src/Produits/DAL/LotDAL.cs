/*
 * Reads and writes lots in the GCGestCom.Lot table, with each statement filtered on, or inserting,
 * the domain returned by GCService.RenvoyerDomaine(). Every method opens its own
 * GCDataAccessSession tied to a BusinessResult, runs its SQL commands, and calls
 * session.Complete() only if that result still reports IsSuccess afterwards. The read methods
 * share RemplirSelectSQLLot, which builds the column list, and RemplirDataReaderLot, which maps
 * one row onto a Lot, so the two must name the same columns. Deletion removes a lot's Stock rows
 * before the lot itself, and a separate existence check looks for recent Champagne lots through
 * the QUID tables.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    /// <summary>
    /// Couche Accès aux données de lot
    /// </summary>
    public static class LotDAL
    {
        /// <summary>
        /// Supprimer des lots par leurs ids
        /// </summary>
        /// <param name="listeLotsId"></param>
        /// <returns></returns>
        public static BusinessResult SupprimerLotParId(List<Guid> listeLotsId)
        {
            // The session is built around this result, and the IsSuccess checks below read it
            // after each step to decide whether to go on and whether to complete the session.
            BusinessResult eResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(eResult, typeof(LotDAL)))
            {
                //Supprimer les stocks liés aux lots
                using (DataAccessCommand command = session.CreateSqlCommand(" DELETE S FROM GCGestCom.Stock S INNER JOIN @LOTSIDS LOTSIDS ON LOTSIDS.Id = S.LotId WHERE S.DomaineId=@DOMAINEID"))
                {
                    // Loads the ids into the table-valued parameter @LOTSIDS, so the inner join
                    // limits the DELETE to Stock rows whose LotId is in the list. An empty list
                    // joins nothing and deletes nothing.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeLotsId, command, "@LOTSIDS", false);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // Stock rows are deleted first, so no Stock row is left pointing at a lot
                    // removed by the second statement.
                    command.ExecuteNonQuery();
                }

                //Supprimer les lot
                if (eResult.IsSuccess)
                {
                    // Runs only if the Stock deletion left the result successful, so lots are
                    // never removed while their Stock rows may still be present.
                    using (DataAccessCommand command = session.CreateSqlCommand(" DELETE L FROM GCGestCom.Lot L INNER JOIN @LOTSIDS LOTSIDS ON LOTSIDS.Id=L.Id WHERE L.DomaineId=@DOMAINEID"))
                    {
                        // Each command carries its own parameters, so the same id list has to be
                        // loaded again into this second command's @LOTSIDS.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeLotsId, command, "@LOTSIDS", false);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.ExecuteNonQuery();
                    }
                }

                // Both deletions run in one session, which is completed only when neither recorded
                // an error.
                if (eResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return eResult;
        }

        /// <summary>
        /// Remplir la liste des colonnes à récupérer de la table Lot
        /// </summary>
        /// <param name="aliasTableLot">alias de la table Lot</param>
        /// <returns>liste des colonnes à récupérer de la table Lot</returns>
        private static string RemplirSelectSQLLot(string aliasTableLot)
        {
            // Builds the prefix for each column. With "L" the list reads " L.Id, L.NrLot, …
            // L.EstInscritComptaMatCommercialisation ", and with null or "" it reads " Id, NrLot,
            // … ". The leading and trailing spaces let it sit directly between "SELECT" and
            // "FROM".
            string preAlias = String.IsNullOrEmpty(aliasTableLot) ? "" : aliasTableLot + ".";
            return " " + preAlias + "Id, " + preAlias + "NrLot, " + preAlias + "DateCreation, " + preAlias + "DLUO, " + preAlias + "DLC, " +
                   preAlias + "Visibilite, " + preAlias + "TypeCommercialisationId, " + preAlias + "DtTirage, " + preAlias + "EstInscritComptaMatCommercialisation ";
        }

        /// <summary>
        /// Remplir un objet Lot dont les propriétés et valeurs viennent d'un DataReader
        /// </summary>
        /// <param name="dataReader">Datareader contenant les propriétés et les valeurs d'un objet Lot</param>
        /// <param name="lot">lot à valoriser</param>
        /// <param name="aliasTableLot">alias de la table Lot</param>
        private static void RemplirDataReaderLot(DataAccessReaderResult dataReader, Lot lot, string aliasTableLot)
        {
            // Callers pass null even when the SELECT used the "L." prefix, because SQL Server
            // names a selected L.Id column simply "Id" in the result. Passing "L" here would look
            // for columns named "L.Id", which do not exist.
            string preAlias = String.IsNullOrEmpty(aliasTableLot) ? "" : aliasTableLot + ".";

            // The second argument of each LitDataReader call is the fallback value for that
            // column. An Id that cannot be read becomes Guid.Empty.
            lot.Id = dataReader.LitDataReader(preAlias + "Id", Guid.Empty);
            lot.NrLot = dataReader.LitDataReader(preAlias + "NrLot", null as string);
            // A missing creation date falls back to the current local time, not to null.
            lot.DateCreation = dataReader.LitDataReader(preAlias + "DateCreation", DateTime.Now);
            lot.DLUO = dataReader.LitDataReader(preAlias + "DLUO", null as DateTime?);
            lot.DLC = dataReader.LitDataReader(preAlias + "DLC", null as DateTime?);
            lot.Visibilite = dataReader.LitDataReader(preAlias + "Visibilite", 0);
            // The numeric TypeCommercialisationId is turned back into the enum. AjouterLot writes
            // it with GetNumericValue, so both directions use the same number.
            lot.TypeCommercialisation = dataReader.GetEnumValue<StockCst.TypeCommercialisation>(preAlias + "TypeCommercialisationId");
            lot.DtTirage = dataReader.LitDataReader(preAlias + "DtTirage", null as DateTime?);
            // The compta-matière flag defaults to false. InscrireLotComptaMatière is the method
            // that sets it to 1.
            lot.EstInscritComptaMatCommercialisation = dataReader.LitDataReader(preAlias + "EstInscritComptaMatCommercialisation", false);
        }

        /// <summary>
        /// Renvoyer un objet Lot dont les propriétés et valeurs viennent de la table Lot correspondant au code du Lot renseigné en paramètre
        /// </summary>
        /// <param name="lotID">code du lot lot à charger</param>
        /// <param name="businessResult">BusinessResult pour remontée des Exceptions</param>
        /// <returns>renvoi le Lot chargé depuis la base</returns>
        public static Lot Charger(Guid lotId, BusinessResult businessResult)
        {
            // The check happens before the session is opened, because the session and the
            // IsSuccess test below both use this result.
            if (businessResult == null)
            {
                throw new ArgumentNullException("businessResult");
            }

            Lot lot = null;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(LotDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + RemplirSelectSQLLot(null) + " FROM GcGestCom.Lot "
                                                                            + " WHERE DomaineId=@DOMAINEID"
                                                                            + " AND Id = @LOTID"))
                {
                    // Filtering on both the domain and the id means a lot id from another domain
                    // loads nothing.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.LotId.ParameterName, lotId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. If no row matches, lot stays null and the
                        // method returns null, with no error added to the result.
                        if (dataReader.Read() == true)
                        {
                            lot = new Lot();
                            RemplirDataReaderLot(dataReader, lot, null);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            // A null return can mean either that no lot matched or that the read failed; callers
            // must also check businessResult.IsSuccess to tell these apart.
            return lot;
        }

        /// <summary>
        /// Renvoyer le lot dont la valeur de NrLot est comprise dans les colonnes de NrLot puis le lot suivant
        /// </summary>
        /// <param name="nrLot">valeur de NrLot</param>
        /// <param name="businessResult">BusinessResult pour remontée des Exceptions</param>
        /// <returns>renvoi le lot suivant chargé depuis la base</returns>
        public static Lot ChargerSuivantNrLot(string nrLot, BusinessResult businessResult)
        {
            // Unlike Charger, this method does not check businessResult for null before using it.
            Lot lot = null;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(LotDAL)))
            {
                // Matches NrLot exactly within the domain. The query has no ORDER BY, so if
                // several lots share the number, the query does not fix which row comes first.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + RemplirSelectSQLLot(null) + " FROM GcGestCom.Lot "
                                                                            + " WHERE NrLot = @NRLOT AND DomaineId=@DOMAINEID"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.NrLot.ParameterName, nrLot));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first matching row becomes a Lot, and null is returned when
                        // there is none.
                        if (dataReader.Read() == true)
                        {
                            lot = new Lot();
                            RemplirDataReaderLot(dataReader, lot, null);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return lot;
        }

        /// <summary>
        /// Charger une liste de lots par la liste des valeurs de NrLot dans les colonnes et par la liste des ID
        /// </summary>
        /// <param name="listeLotId">liste des ID des lots à chargée</param>
        /// <param name="listeNrLot">liste des valeurs de NrLot à charger</param>
        /// <returns>résultat avec la liste de Lots chargés</returns>
        internal static BusinessResult<List<Lot>> ChargerListeLotparIdEtNrLot(List<Guid> listeLotId, List<String> listeNrLot)
        {
            // Value starts as an empty list, so the early return and a query with no rows both
            // give callers an empty list rather than null.
            BusinessResult<List<Lot>> eResult = new BusinessResult<List<Lot>>() { Value = new List<Lot>() };

            //On m'a passsé une liste vide on renvoie un resutat vide
            if (listeLotId.IsNullOrEmpty() && listeNrLot.IsNullOrEmpty())
            {
                return eResult;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(eResult, typeof(LotDAL)))
            {
                // The first SELECT finds lots by number and the second finds them by id. UNION
                // drops a lot that matches both ways, so it appears once, and the combined rows
                // are ordered by creation date, oldest first.
                string requeteSql = "SELECT " + RemplirSelectSQLLot("L") + " FROM GCGestCom.Lot L INNER JOIN @NRLOTS NR ON NR.DomainId = L.DomaineId AND NR.Value=L.NrLot WHERE DomaineId = @DOMAINEID" +
                                    " UNION " +
                                    "SELECT " + RemplirSelectSQLLot("L") + " FROM GCGestCom.Lot L INNER JOIN @LOTSIDS LT ON LT.DomainId = L.DomaineId AND LT.Value=L.Id WHERE DomaineId = @DOMAINEID" +
                                    " ORDER BY L.DateCreation ";

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // The table parameters are named here without "@", while the query refers to
                    // them as @NRLOTS and @LOTSIDS.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeNrLot, "NRLOTS"));
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeLotId, "LOTSIDS"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() == true)
                        {
                            Lot lot = new Lot();
                            // Every row is read with a null alias, for the reason given in
                            // RemplirDataReaderLot.
                            RemplirDataReaderLot(dataReader, lot, null);
                            eResult.Value.Add(lot);
                        }
                    }
                }

                // The list may already hold rows when an error was recorded, and it is returned as
                // it stands even when the session is not completed.
                if (eResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return eResult;
        }

        /// <summary>
        /// Charger la liste de Lots dans la liste des ID des Lots
        /// </summary>
        /// <param name="listeLotId">liste des ID des lots à chargée</param>
        /// <returns>résultat avec la liste de Lots chargés</returns>
        internal static BusinessResult<List<Lot>> ChargerListeLot(List<Guid> listeLotId)
        {
            // Value starts as an empty list, so a null or empty listeLotId returns an empty list
            // with no database call.
            BusinessResult<List<Lot>> eResult = new BusinessResult<List<Lot>>() { Value = new List<Lot>() };

            //On m'a passsé une liste vide on renvoie un resutat vide
            if (listeLotId.IsNullOrEmpty())
            {
                return eResult;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(eResult, typeof(LotDAL)))
            {
                // Uses the same id join as the second half of ChargerListeLotparIdEtNrLot, with
                // the domain checked in both the join and the WHERE clause, and ordered by
                // creation date.
                string requeteSql = "SELECT " + RemplirSelectSQLLot("L") + " FROM GCGestCom.Lot L INNER JOIN @LOTSIDS LT ON LT.DomainId = L.DomaineId AND LT.Value=L.Id WHERE DomaineId = @DOMAINEID" +
                                    " ORDER BY L.DateCreation ";

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // The domain/Guid table parameter gets the current domain on its rows, which
                    // the join compares with L.DomaineId.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeLotId, "LOTSIDS"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() == true)
                        {
                            Lot lot = new Lot();
                            RemplirDataReaderLot(dataReader, lot, null);
                            eResult.Value.Add(lot);
                        }
                    }
                }

                if (eResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return eResult;
        }


        /// <summary>
        /// Charger la liste des Nr de Lot depuis une liste d'ID
        /// </summary>
        /// <param name="listeLotId">liste des ID des lots à chargée les Nrs</param>
        /// <returns>résultat avec la liste de Nr Lot chargés</returns>
        public static BusinessResult<Dictionary<Guid, string>> ChargerNrLotsDepuisListeId(List<Guid> listeLotId)
        {
            // Value is assigned only after a successful read. For a null or empty list, or when an
            // error was recorded, it keeps whatever BusinessResult<T> starts with.
            BusinessResult<Dictionary<Guid, string>> eResult = new BusinessResult<Dictionary<Guid, string>>();
            var dicoIdLot = new Dictionary<Guid, string>();

            if (listeLotId != null && listeLotId.Count > 0)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(eResult, typeof(LotDAL)))
                {
                    // This join uses the id-only table type with column Id, the same one
                    // SupprimerLotParId fills, so the domain is checked only by the WHERE clause.
                    string requeteSql = " SELECT L.Id,L.NrLot " +
                                        " FROM GCGestCom.Lot L " +
                                        " INNER JOIN @LOTSIDS LT ON LT.Id=L.Id " +
                                        " WHERE DomaineId = @DOMAINEID ";

                    using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeLotId, command, "@LOTSIDS", false);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Each lot's Id becomes a key mapped to its NrLot. Dictionary.Add
                                // throws if the same Id is read twice.
                                dicoIdLot.Add(dataReader.GetGuidValue("Id"), dataReader.GetStringValue("NrLot"));
                            }
                        }
                    }

                    if (eResult.IsSuccess)
                    {
                        session.Complete();
                        // The dictionary is published only together with session completion, so a
                        // failed read never hands back a partial dictionary.
                        eResult.Value = dicoIdLot;
                    }
                }
            }

            return eResult;
        }

        /// <summary>
        /// Renvoyer la liste de Lot enregistré dans la table Lot
        /// </summary>
        /// <param name="gestionErreurs">Gestionnaire d'erreurs pour remontées des Exceptions</param>
        /// <returns>liste de tous les lots contenus dans la table Lot</returns>
        public static List<Lot> ChargerListeLot(BusinessResult gestionErreurs)
        {
            // Returns every lot of the current domain in no set order. On error the list may be
            // partial or empty, and it is still returned.
            List<Lot> listeLots = new List<Lot>();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(LotDAL)))
            {
                // No alias is used here, so the column list comes out unqualified.
                string requeteSql = "SELECT " + RemplirSelectSQLLot(null) + " FROM GCGestCom.Lot WHERE DomaineId=@DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() == true)
                        {
                            Lot lot = new Lot();
                            RemplirDataReaderLot(dataReader, lot, null);
                            listeLots.Add(lot);
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
            return listeLots;
        }

        /// <summary>
        /// Ajouter un enregistrement dans la table Lot
        /// </summary>
        /// <param name="lot">lot à enregistré</param>
        /// <param name="businessResult">gestionnaire d'erreurs pour remontées des Exceptions</param>
        public static void AjouterLot(Lot lot, BusinessResult businessResult)
        {
            // The check runs before the session is opened. lot itself is used without a null
            // check.
            if (businessResult == null)
            {
                throw new ArgumentNullException("businessResult");
            }

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(LotDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("INSERT INTO GCGestCom.Lot" +
                                                                               " (Id, DomaineId, NrLot, DateCreation, DLUO, DLC, Visibilite, TypeCommercialisationId, DtTirage, EstInscritComptaMatCommercialisation) VALUES"
                                                                            + " (@LOTID, @DOMAINEID, @NRLOT, @DATECREATION, @DLUO, @DLC, @VISIBILITE, @TYPECOMMERCIALISATIONID, @DTTIRAGE, @ESTINSCRITCOMPTAMATCOMMERCIALISATION)"))
                {
                    // A lot without an id gets a new Guid. The Guid is written back onto the
                    // caller's object, so after the call lot.Id holds the key that was inserted.
                    if (lot.Id.IsNullOrEmpty())
                    {
                        lot.Id = Guid.NewGuid();
                    }
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.LotId.ParameterName, lot.Id));
                    // DomaineId is not a property of Lot. It is always taken from the current
                    // domain, so the new row belongs to it.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.NrLot.ParameterName, lot.NrLot));
                    // DateCreation is stored as the caller set it. Unlike reading, nothing here
                    // replaces a missing value with the current time.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.DateCreation.ParameterName, lot.DateCreation));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.DLUO.ParameterName, lot.DLUO));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.DLC.ParameterName, lot.DLC));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Lot.Visibilite.ParameterName, lot.Visibilite));
                    // The enum is stored through its numeric value, which RemplirDataReaderLot
                    // reads back with GetEnumValue.
                    command.SetParam("@TYPECOMMERCIALISATIONID", lot.TypeCommercialisation.GetNumericValue());
                    command.SetParam("@DTTIRAGE", lot.DtTirage);
                    command.SetParam("@ESTINSCRITCOMPTAMATCOMMERCIALISATION", lot.EstInscritComptaMatCommercialisation);

                    command.ExecuteNonQuery();
                }

                // The INSERT is completed only when no error was recorded; lot.Id has still been
                // set even if it was not.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Met à jour le Flag Inscription Compta Matière à la valeur 1 (Inscrit en comptabilité matière de commercialisation)
        /// </summary>
        /// <param name="listLotId"></param>
        /// <returns>BusinessResult de validité</returns>
        public static BusinessResult InscrireLotComptaMatière(List<Guid> listLotId)
        {
            // A null list is rejected at once. An empty list gives an empty table parameter, so
            // nothing is updated and the result stays successful.
            if (listLotId == null)
            {
                throw new ArgumentNullException("listLotId");
            }

            BusinessResult eResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(eResult, typeof(LotDAL)))
            {
                // Each id is added as a row paired with the current domain, so the join below can
                // match on both DomainId and Value.
                var listeLotJointure = new DataAccessTableParameterDomainGuid("LISTELOTID");
                foreach (Guid lotId in listLotId)
                {
                    listeLotJointure.AddLine(GCService.RenvoyerDomaine(), lotId);
                }

                //Requête
                var requete = new System.Text.StringBuilder();
                requete.AppendLine("UPDATE GCGestCom.Lot");
                // The flag is only ever set to 1 here; this method never resets it to 0.
                requete.AppendLine("Set EstInscritComptaMatCommercialisation=1");
                requete.AppendLine("FROM GCGestCom.Lot");
                // Value is in brackets in the join condition, and the match on DomainId keeps the
                // update to lots of the current domain.
                requete.AppendLine("INNER JOIN @LISTELOTID  LISTELOTID ON LISTELOTID.DomainId = Lot.DomaineId AND LISTELOTID.[Value] = Lot.Id");
                requete.AppendLine("WHERE Lot.DomaineId = @DOMAINEID");

                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    // The domain parameter is given as "DOMAINEID" without "@", while the other
                    // methods pass the name from ParametresSQLCommun.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam(listeLotJointure);
                    command.ExecuteNonQuery();
                }

                if (eResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return eResult;
        }

        /// <summary>
        /// Vérifie s'il existe au moins un lot datant de moins de 15 mois et dont l'appellation est Champagne ou Champagne-Base
        /// </summary>
        /// <returns>Business result contenant un booléen</returns>
        public static BusinessResult<bool> ExisteLotMoinsQuinzeMoisVinAlcChampagne()
        {
            //Requête
            BusinessResult<bool> eResult = new BusinessResult<bool>();
            // Value is set only when a row is found, so otherwise it stays at the initial value of
            // BusinessResult<bool>.
            using (GCDataAccessSession session = new GCDataAccessSession(eResult, typeof(LotDAL)))
            {
                // Goes from QUID.articlot and QUID.lot to the product, its family and that
                // family's VinAlc, keeping the rows whose InaoAppellationId is one of the two
                // Champagne constants. l.Dt must be later than 15 months before GETDATE(), so the
                // cut-off follows the database server clock.
                var requete = "SELECT al.Lot, l.Code "
                              + " FROM QUID.articlot al "
                              + " INNER JOIN QUID.lot l ON al.Lot = l.Code "
                              + " INNER JOIN GCGestCom.Produit P ON P.Code = al.Artic "
                              + " INNER JOIN GCGestCom.FamPdt F ON P.FamPdtId = F.Id AND P.DomaineId = F.DomaineId "
                              + " INNER JOIN GCComptaMat.VinAlc VA ON F.VinAlcId = VA.Id AND F.DomaineId = VA.DomaineId "
                              + " WHERE P.DomaineId=@DOMAINEID AND (VA.InaoAppellationId = @APPELLATIONCHAMPAGNE OR VA.InaoAppellationId = @APPELLATIONCHAMPAGNEBASE) AND l.Dt > DATEADD(month, -15, GETDATE()) ";
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // Only the product side (P.DomaineId) is filtered on the domain. The family
                    // and VinAlc joins also match on DomaineId, while the QUID tables are joined
                    // by code only.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The two appellation ids come from ParametreCst.InaoAppellation constants and
                    // are passed as parameters, not written into the SQL text.
                    command.SetParam("@APPELLATIONCHAMPAGNE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE);
                    command.SetParam("@APPELLATIONCHAMPAGNEBASE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

                    //Exécution de la requête
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        //Y  a t'il des résultats : "oui"
                        if (dataReader.Read())
                        {
                            // One row is enough to answer the question, so the reader is not read
                            // further.
                            eResult.Value = true;
                        }
                    }
                }

                // On error the session is not completed and Value may still be false, so callers
                // should check IsSuccess before trusting a false answer.
                if (eResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return eResult;
        }
    }
}
