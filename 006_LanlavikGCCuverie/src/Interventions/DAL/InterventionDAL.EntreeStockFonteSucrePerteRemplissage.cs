/*
 * Reads, writes and deletes the database rows behind several cellar interventions: the supplies of
 * a dégorgement, stock entries, sugar meltings, losses and fillings. Every statement is filtered
 * or stamped with the domain id from CVInfos.RenvoyerDomaineId, so rows of other domains are
 * neither seen nor touched. Each method opens a GCDataAccessSession bound to a BusinessResult,
 * runs its SQL, and delegates the movement detail rows to shared helpers such as AjouterMvtDetail,
 * ModifierMvtDetail and ChargerListeMvtDetailsParMouvementId, keyed by the intervention id.
 * Success is tracked in that BusinessResult, either through Merge or by passing it down, and
 * session.Complete is reached only while it still reports success. Deletes remove dependent rows
 * first and the mouvement row last.
 */
namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.Data.Builders;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Cuverie.Fiches.DAL;
    using Lanlavik.GC.Cuverie.Fiches.Exceptions;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Common.Services;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.Cuverie.Entities;
    using Lanlavik.GC.Cuverie.Exceptions;
    using Lanlavik.GC.Cuverie.Resources;
    using Lanlavik.GC.Cuverie.DAL;

    /// <summary>
    ///   Classe de Dal pour les MvtDetail.
    /// </summary>
    internal static partial class InterventionDAL
    {
        #region DegorgementFourniture

        /// <summary>
        ///   Charge les fournitures d'un dégorgement.
        /// </summary>
        /// <param name="degorgementId">Identifiant unique du dégorgement.</param>
        /// <returns>Retourne un résultat métier contenant la liste des fournitures.</returns>
        private static BusinessResult<List<DegorgementFourniture>> ChargerDegorgementFourniture(Guid degorgementId)
        {
            // Création du rédsultat métier qui sera retourné
            var resultat = new BusinessResult<List<DegorgementFourniture>> { Value = new List<DegorgementFourniture>() };

            // Ajout des prédicats de filtre 
            var sqlQuery = new StringBuilder();
            // The column list here must match the names read from the reader below; renaming a
            // column in one place and not the other breaks the mapping of each fourniture.
            sqlQuery.Append("SELECT Id, DepotId, ProduitId, UniteStockId, LotId, FournisseurId, EmplacementId, Qt, QuantiteDispo ");
            sqlQuery.Append("FROM Cuverie.DegorgementFourniture ");
            sqlQuery.Append("WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID");

            // Création d'une session d'accès aux données
            using (var session = new GCDataAccessSession(resultat, typeof(InterventionDAL)))
            {
                // Initialisation de la commande SQL avec les paramètres de filtre
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery.ToString()))
                {
                    // The dégorgement id alone is not enough: the domain filter keeps the load
                    // scoped to the current domain, as every statement in this class does.
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);

                    // Exécution et vérification de la commande SQL
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // When no row matches, the loop never runs and the caller gets a
                        // successful result whose Value is an empty list, never null.
                        while (reader.Read())
                        {
                            // Alimentation de la fourniture avec les donnés du Datareader
                            var fourniture = new DegorgementFourniture
                                {
                                    Id = DataReaderHelper.GetGuidValue(reader, "Id"),
                                    DepotId = DataReaderHelper.GetGuidValue(reader, "DepotId"),
                                    ProduitId = DataReaderHelper.GetGuidValue(reader, "ProduitId"),
                                    UniteStockId = DataReaderHelper.GetStringValue(reader, "UniteStockId"),
                                    LotId = DataReaderHelper.GetNullableValue<Guid>(reader, "LotId"),
                                    FournisseurId = DataReaderHelper.GetNullableValue<Guid>(reader, "FournisseurId"),
                                    EmplacementId = DataReaderHelper.GetNullableValue<Guid>(reader, "EmplacementId"),
                                    Qt = DataReaderHelper.GetValue<double>(reader, "Qt"),
                                    QuantiteDispo = DataReaderHelper.GetValue<double>(reader, "QuantiteDispo")
                                };

                            // Ajout de la fourniture à la liste de retour
                            resultat.Value.Add(fourniture);
                        }
                    }
                }

                // If the session reported an error into resultat, Complete is skipped and the
                // session is disposed without it, so the caller sees the failure through
                // IsSuccess.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Sauvegarde les fournitures d'un dégorgement.
        /// </summary>
        /// <param name="degorgement">L'entités dégorgement à sauvegarder (fournitures).</param>
        /// <returns>Retourne un résultat métier spécifiant si la sauvegarde s'est bien passée.</returns>
        private static BusinessResult SauverDegorgementFourniture(Degorgement degorgement)
        {
            // Création du rédsultat métier qui sera retourné
            var resultat = new BusinessResult();
            // Saving is a full replace: every existing fourniture of the dégorgement is deleted
            // first, then the current list is inserted again. With an empty Fournitures list, the
            // net effect is to remove all rows.
            var sqlQuery = new StringBuilder();
            sqlQuery.Append("INSERT INTO Cuverie.DegorgementFourniture ");
            sqlQuery.Append("(Id, DomaineId, DepotId, DegorgementId, LotId, FournisseurId, ProduitId, Qt, QuantiteDispo, UniteStockId, EmplacementId) ");
            sqlQuery.Append("VALUES (@ID, @DOMAINEID, @DEPOTID, @DEGORGEMENTID, @LOTID, @FOURNISSEURID, @PRODUITID, @QT, @QTDISPO, @UNITESTOCKID, @EMPLACEMENTID) ");

            // Création d'une session d'accès aux données
            using (var session = new GCDataAccessSession(resultat, typeof(InterventionDAL)))
            {
                // Suppression des fournitures existantes en base de la liste de fourniture
                resultat.Merge(SupprimerDegorgementFourniture(degorgement.Id));

                // Returning here leaves the using block without calling Complete, so no insert is
                // attempted when the purge failed.
                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // Liste de fourniture du dégorgement
                foreach (var fourniture in degorgement.Fournitures)
                {
                    // The SQL text is built once above, but a fresh command is created for each
                    // fourniture, so parameters are never carried over from one row to the next.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery.ToString()))
                    {
                        cmd.SetParam("ID", fourniture.Id);
                        cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        cmd.SetParam("DEPOTID", fourniture.DepotId);
                        cmd.SetParam("DEGORGEMENTID", degorgement.Id);
                        // LotId, FournisseurId and EmplacementId are nullable on the entity,
                        // matching the nullable reads in ChargerDegorgementFourniture.
                        cmd.SetParam("LOTID", fourniture.LotId);
                        cmd.SetParam("FOURNISSEURID", fourniture.FournisseurId);
                        cmd.SetParam("PRODUITID", fourniture.ProduitId);
                        cmd.SetParam("QT", fourniture.Qt);
                        cmd.SetParam("QTDISPO", fourniture.QuantiteDispo);
                        cmd.SetParam("UNITESTOCKID", fourniture.UniteStockId);
                        cmd.SetParam("EMPLACEMENTID", fourniture.EmplacementId);

                        cmd.ExecuteNonQuery();
                    }

                    // The loop stops at the first failure recorded in resultat. Rows already
                    // inserted stay in a session that is never completed.
                    if (resultat.IsSuccess == false)
                    {
                        return resultat;
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Supprime les fournitures d'un dégorgement.
        /// </summary>
        /// <param name="degorgementId">Identifiant unique du dégorgement associé à la fourniture.</param>
        /// <returns>Retourne un résultat métier spécifiant si la suppression s'est bien passée.</returns>
        private static BusinessResult SupprimerDegorgementFourniture(Guid degorgementId)
        {
            // Création du rédsultat métier qui sera retourné
            var resultat = new BusinessResult();

            // Ajout des prédicats de filtre 
            var sqlQuery = new StringBuilder();
            // Deletes every fourniture of the dégorgement in the current domain in one statement.
            // When there are none, it succeeds with no rows affected.
            sqlQuery.Append("DELETE FROM Cuverie.DegorgementFourniture ");
            sqlQuery.Append("WHERE DomaineId = @DOMAINEID ");
            sqlQuery.Append("AND DegorgementId = @DEGORGEMENTID");

            // Création d'une session d'accès aux données
            using (var session = new GCDataAccessSession(resultat, typeof(InterventionDAL)))
            {
                // Initialisation de la commande SQL avec les paramètres de filtre
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);

                    // Exécution et vérification de la commande SQL
                    cmd.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        #endregion DegorgementFourniture

        #region EntreeStock

        /// <summary>
        /// Permet de charger une entrée de stock à partir de son id
        /// </summary>
        /// <param name="entreeStockId">Id de l'entrée de stock</param>
        /// <param name="br">Résultat métier</param>
        /// <returns>Une entrée de stock</returns>
        private static EntreeStock ChargerEntreeStockParId(Guid entreeStockId, BusinessResult br)
        {
            // The returned entity only ever carries its Id and its destination details. Nothing is
            // read from the EntreeStock table itself here.
            var entreeStock = new EntreeStock { Id = entreeStockId };

            // When the incoming result is already in error, no session is opened and the bare
            // entity with just its Id is returned.
            if (br.IsSuccess)
            {
                using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
                {
                    // Récupération des destinations
                    var destinations = ChargerListeMvtDetailsParMouvementId(entreeStockId, TypeMvtDetailEnum.Destination, br);
                    
                    // Destinations are added only if the detail load succeeded, so a failed load
                    // leaves the list empty rather than partly filled.
                    if (br.IsSuccess)
                    {
                        entreeStock.Destinations.AddRange(destinations);
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return entreeStock;
        }

        /// <summary>
        /// Ajoute un nouvelle entrée de stock.
        /// </summary>
        /// <param name="entreeStock">Entrée de stock</param>
        /// <param name="br">Résultat métier</param>
        internal static void AjouterEntreeStock(EntreeStock entreeStock, BusinessResult br)
        {
            // The parameter names supplied below come from shared constants and must equal the
            // @MvtId, @MvtStockDetailId and @DOMAINEID placeholders of this text.
            const string QUERY_INSERT_ENTRESTOCK = "INSERT INTO Cuverie.EntreeStock(DomaineId, MvtId, MvtStockDetailId) VALUES(@DOMAINEID, @MvtId,@MvtStockDetailId )";
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(QUERY_INSERT_ENTRESTOCK))
                {
                    // The stock entry row uses the intervention Id as its MvtId. The same Id is
                    // passed to AjouterMvtDetail below, which ties each destination to this row.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.EntreeStock.MvtId.ParameterName, entreeStock.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.EntreeStock.MvtStockDetailId.ParameterName, entreeStock.MvtStockDetailId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // Destinations are inserted one by one, and the loop breaks at the first
                    // failure so that Complete is not reached.
                    foreach (MvtDetail destination in entreeStock.Destinations)
                    {
                        AjouterMvtDetail(destination, entreeStock.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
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
        /// Modifie une entrée de stock
        /// </summary>
        /// <param name="entreeStock">Entrée de stock</param>
        /// <param name="br">Résultat métier</param>
        internal static void ModifierEntreeStock(EntreeStock entreeStock, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Only existing destination details are updated through ModifierMvtDetail. The
                // boolean it returns is not checked here, and no detail is added or removed.
                foreach (MvtDetail destination in entreeStock.Destinations)
                {
                    ModifierMvtDetail(destination, br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime l'entrée de stock
        /// </summary>
        /// <param name="entreeStockId">Entrée de stock</param>
        /// <param name="br">Résultat métier</param>
        private static void SupprimerEntreeStockParId(Guid entreeStockId, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Purge des MvtDetails
                br.Merge(SupprimerMvtDetailsParMouvementId(entreeStockId));

                // Order of deletion: the movement details are removed first, then the EntreeStock
                // row, then the mouvement row through SupprimerMouvementParId. A failure at any
                // step skips the later ones.
                if (br.IsSuccess)
                {
                    if (br.IsSuccess)
                    {
                        const string QUERY_DELETE_ENTRESTOCK = "DELETE FROM Cuverie.EntreeStock WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
                        using (DataAccessCommand command = session.CreateSqlCommand(QUERY_DELETE_ENTRESTOCK))
                        {
                            // The delete command runs inside a GCDataAccessSessionDelete scope,
                            // given the session, the command, and the schema, table and id of the
                            // deleted row. The parameters are added and the command executed
                            // within that scope.
                            using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.EntreeStock, entreeStockId))
                            {
                                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.EntreeStock.MvtId.ParameterName, entreeStockId));
                                command.ExecuteNonQuery();
                            }

                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // The mouvement row itself is removed last, once its details and the
                    // EntreeStock row are gone.
                    br.Merge(SupprimerMouvementParId(entreeStockId));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion EntreeStock

        #region FonteSucre

        /// <summary>
        /// Ajoute un nouvelle fonte essucre.
        /// </summary>
        /// <param name="fonteSucre">fonte essucre</param>
        internal static BusinessResult AjouterFonteSucre(FonteSucre fonteSucre)
        {
            // Sugar melting insert, in this order: the FonteSucre row, then the VinBase detail,
            // then the Liqueur detail, then one movement per additional product lot. All use
            // fonteSucre.Id as the movement id.
            var result = new BusinessResult();

            // QuantiteFonteKgSucre is stored on the FonteSucre row itself; the wine and liqueur
            // quantities live in the movement details added below.
            const string QUERY_INSERT = "INSERT INTO Cuverie.FonteSucre(MvtId, DomaineId, QuantiteFonteKgSucre) VALUES(@MVTID, @DOMAINEID, @QUANTITEFONTEKGSUCRE)";
            using (var session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(QUERY_INSERT))
                {
                    cmd.SetParam("MVTID", fonteSucre.Id);
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("QUANTITEFONTEKGSUCRE", fonteSucre.QuantiteFonteKgSucre);
                    cmd.ExecuteNonQuery();
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                var resultMvt = new BusinessResult();
                // AjouterMvtDetail reports into the result it is given, so a fresh BusinessResult
                // is passed and then merged into result before the check.
                AjouterMvtDetail(fonteSucre.VinBase, fonteSucre.Id, resultMvt);
                result.Merge(resultMvt);

                if (!result.IsSuccess)
                {
                    return result;
                }

                resultMvt = new BusinessResult();
                AjouterMvtDetail(fonteSucre.Liqueur, fonteSucre.Id, resultMvt);
                result.Merge(resultMvt);

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Ajout spécifique GC - Ajout des lots de pdt additionnels
                foreach (LotPdtAdditionnel lotPdtAdditionel in fonteSucre.LotsPdtAdditionnel)
                {
                    // Each additional lot is added through AjouterMvtLotPdtAdditionnel, and the
                    // first failure returns at once without completing the session.
                    result.Merge(AjouterMvtLotPdtAdditionnel(lotPdtAdditionel, fonteSucre.Id));
                    if (!result.IsSuccess)
                    {
                        return result;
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
        /// Charge une fonte sucre à partir de son id
        /// </summary>
        /// <param name="fonteSucreId">Id de la fonte sucre</param>
        /// <returns>Résultat métier et entité fonte sucre</returns>
        private static BusinessResult<FonteSucre> ChargerFonteSucreParId(Guid fonteSucreId)
        {
            // The FonteSucre starts with only its Id set. If no row matches, QuantiteFonteKgSucre
            // keeps its default value while the details are still looked up.
            var result = new BusinessResult<FonteSucre> { Value = new FonteSucre { Id = fonteSucreId } };

            var sqlQuery = new StringBuilder();
            sqlQuery.Append("SELECT QuantiteFonteKgSucre ");
            sqlQuery.Append("FROM Cuverie.FonteSucre ");
            sqlQuery.Append("WHERE DomaineID = @DOMAINEID AND MvtId = @MVTID");

            
            using (var session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {
                    
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("MVTID", fonteSucreId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; MvtId and DomaineId are expected to identify
                        // at most one FonteSucre.
                        if (reader.Read())
                        {
                            result.Value.QuantiteFonteKgSucre = DataReaderHelper.GetValue<decimal>(reader, "QuantiteFonteKgSucre");
                        }
                    }
                }

                var resultMvtDetail = new BusinessResult();
                // The base wine and the liqueur are stored as details of different types under the
                // same movement id. Each is taken with FirstOrDefault, so it is null when absent,
                // and extra rows of the same type are ignored.
                var vinBase = ChargerListeMvtDetailsParMouvementId(fonteSucreId, TypeMvtDetailEnum.VinBase, resultMvtDetail);
                result.Merge(resultMvtDetail);

                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Value.VinBase = vinBase.FirstOrDefault();

                resultMvtDetail = new BusinessResult();
                var liqueur = ChargerListeMvtDetailsParMouvementId(fonteSucreId, TypeMvtDetailEnum.LiqueurObtenue, resultMvtDetail);
                result.Merge(resultMvtDetail);

                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Value.Liqueur = liqueur.FirstOrDefault();

                // The additional product lots are loaded by movement id and appended only after
                // the merged result is still successful.
                var resultLotPdtAdditionnels = ChargerListeMvtLotPdtAdditionnelParMvtId(result.Value.Id);
                result.Merge(resultLotPdtAdditionnels);

                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Value.LotsPdtAdditionnel.AddRange(resultLotPdtAdditionnels.Value);

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifie une fonte sucre
        /// </summary>
        /// <param name="fonteSucre">Fonte sucre</param>
        internal static BusinessResult ModifierFontesucre(FonteSucre fonteSucre)
        {
            // Only the VinBase and Liqueur details are updated. QuantiteFonteKgSucre and the
            // additional lots are not written by this method.
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {
                var resultDestination = new BusinessResult();                                  
                ModifierMvtDetail(fonteSucre.VinBase, resultDestination);
                result.Merge(resultDestination);

                if (!result.IsSuccess)
                {
                    return result;
                }

                resultDestination = new BusinessResult();
                ModifierMvtDetail(fonteSucre.Liqueur, resultDestination);
                result.Merge(resultDestination);

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime fonte sucre
        /// </summary>
        /// <param name="fonteSucreId">Id fonte sucre</param>
        private static BusinessResult SupprimerFonteSucreParId(Guid fonteSucreId)
        {
            // Order of deletion: additional product lot movements, then movement details, then the
            // FonteSucre row, then the mouvement row. Each failure returns before the later
            // deletes and before Complete.
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(InterventionDAL)))
            {
                // Purge des Mouvements lots liées à MvtId
                result.Merge(SupprimerMvtLotPdtAdditionnelParMvtId(fonteSucreId));

                if (!result.IsSuccess)
                {
                    return result;
                }
                
                // Purge des MvtDetails
                result.Merge(SupprimerMvtDetailsParMouvementId(fonteSucreId));

                if (!result.IsSuccess)
                {
                    return result;
                }

                // The delete statement is scoped by domain and movement id, and runs inside a
                // GCDataAccessSessionDelete scope for the FonteSucre table, like the other deletes
                // here.
                const string QUERY_DELETE = "DELETE FROM Cuverie.FonteSucre WHERE DomaineId=@DOMAINEID AND MvtId = @MVTID";
                using (DataAccessCommand command = session.CreateSqlCommand(QUERY_DELETE))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.FonteSucre, fonteSucreId))
                    {
                        command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        command.SetParam("MVTID", fonteSucreId);

                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // The mouvement row is removed only when every dependent delete above
                    // succeeded.
                    result.Merge(SupprimerMouvementParId(fonteSucreId));
                }

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Complete is reached here only after all four deletes succeeded, since any
                // failure returned earlier.
                session.Complete();
            }

            return result;
        }

        #endregion FonteSucre

        #region Perte

        /// <summary>
        /// Permet de charger une perte à partir de son id
        /// </summary>
        /// <param name="perteId">Id de la perte</param>
        /// <param name="br">Résultat métier</param>
        /// <returns>Une perte</returns>
        private static Perte ChargerPerteParId(Guid perteId, BusinessResult br)
        {
            // Stays null when no Perte row matches, and null is what the caller receives in that
            // case.
            Perte perte = null;

            const string QUERY_SELECT = "SELECT MvtId, TypePerteId, NrProcesVerbal, MiseBtId , DegorgementId FROM Cuverie.Perte WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(QUERY_SELECT))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.MvtId.ParameterName, perteId));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Reads only the first row. The column mapping is done by
                            // ChargerPerteDepuisDataReader, so the SELECT list must keep the
                            // columns that method reads.
                            perte = ChargerPerteDepuisDataReader(reader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Origins are loaded as OrigineWithoutDestination details, and only when a
                    // Perte row was found.
                    if (perte != null)
                    {
                        // Récupération des perte d'origine
                        var origines = ChargerListeMvtDetailsParMouvementId(perteId, TypeMvtDetailEnum.OrigineWithoutDestination, br);

                        if (br.IsSuccess)
                        {
                            perte.Origines.AddRange(origines);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return perte;
        }

        /// <summary>
        /// Ajoute une nouvelle perte
        /// </summary>
        /// <param name="perte">Perte</param>
        /// <param name="br">Résultat métier</param>
        internal static void AjouterPerte(Perte perte, BusinessResult br)
        {
            // Besides the loss type and report number, the row records MiseBtId and DegorgementId,
            // which link the loss to a bottling or a dégorgement.
            const string QUERY_INSERT = "INSERT INTO Cuverie.Perte(MvtId, DomaineId, TypePerteId, NrProcesVerbal, MiseBtId, DegorgementId) " +
                                        "VALUES(@MvtId, @DOMAINEID, @TYPEPERTEID, @NRPROCESVERBAL, @MiseBtId, @DegorgementId)";
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(QUERY_INSERT))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.MvtId.ParameterName, perte.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The loss type enum is written through GetDataValue, so the stored value is
                    // what that method returns, not the enum's own value.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.TypePerteId.ParameterName, perte.TypePerte.GetDataValue()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.NrProcesVerbal.ParameterName, perte.NrProcesVerbal));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.MiseBtId.ParameterName, perte.MiseBtId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.DegorgementId.ParameterName, perte.DegorgementId));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    foreach (var origine in perte.Origines)
                    {
                        AjouterMvtDetail(origine, perte.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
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
        /// Modifie perte
        /// </summary>
        /// <param name="perte">Perte</param>
        /// <param name="br">Résultat métier</param>
        internal static void ModifierPerte(Perte perte, BusinessResult br)
        {
            // Only TypePerteId and NrProcesVerbal are updated; MiseBtId and DegorgementId keep the
            // values written at insert.
            const string QUERY_UPDATE = "UPDATE Cuverie.Perte SET TypePerteId = @TYPEPERTEID, NrProcesVerbal = @NRPROCESVERBAL " +
                                        "WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(QUERY_UPDATE))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.MvtId.ParameterName, perte.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.TypePerteId.ParameterName, perte.TypePerte.GetDataValue()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.NrProcesVerbal.ParameterName, perte.NrProcesVerbal));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // Each origin is updated through ModifierMvtDetail, stopping at the first
                    // failure. Its boolean return is not used, so no missing origin is inserted
                    // here.
                    foreach (var mvt in perte.Origines)
                    {
                        // Modif
                        ModifierMvtDetail(mvt, br);

                        if (!br.IsSuccess)
                        {
                            break;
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
        /// Supprime la perte
        /// </summary>
        /// <param name="perteId">Id de la perte</param>
        /// <param name="br">Résultat métier</param>
        private static void SupprimerPerteParId(Guid perteId, BusinessResult br)
        {
            // The movement details are purged before the Perte row, and the mouvement row is
            // removed last. Each step runs only if the previous ones succeeded.
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Purge des MvtDetails
                br.Merge(SupprimerMvtDetailsParMouvementId(perteId));

                if (br.IsSuccess)
                {
                    const string QUERY_DELETE = "DELETE FROM Cuverie.Perte WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
                    using (DataAccessCommand command = session.CreateSqlCommand(QUERY_DELETE))
                    {
                        using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Perte, perteId))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Perte.MvtId.ParameterName, perteId));
                            command.ExecuteNonQuery();
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Runs only if the details and the Perte row were deleted without error.
                    br.Merge(SupprimerMouvementParId(perteId));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion Perte

        #region Remplissage

        /// <summary>
        /// Ajoute un remplissage.
        /// </summary>
        /// <param name="remplissage">Remplissage</param>
        /// <param name="br">Résultat métier</param>
        internal static void AjouterRemplissage(Remplissage remplissage, BusinessResult br)
        {
            // The Remplissage row holds only the movement id and the domain. Destinations and
            // harvest lots are stored in other tables, keyed by the same id.
            const string QUERY_INSERT =
                " INSERT INTO Cuverie.Remplissage " +
                " (MvtId, DomaineId) " +
                " VALUES " +
                " (@MvtId, @DOMAINEID) ";
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(QUERY_INSERT))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Remplissage.MvtId.ParameterName, remplissage.Id));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    foreach (var destination in remplissage.Destinations)
                    {
                        AjouterMvtDetail(destination, remplissage.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Each harvest lot is linked to the filling's movement id through
                    // AjouterLienMouvementLotVendange.
                    foreach (LotVendange remplissageLotVendange in remplissage.LotsVendanges)
                    {
                        AjouterLienMouvementLotVendange(remplissage.Id, remplissageLotVendange.Id, br);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Charge le remplissage en fonction de son id.
        /// </summary>
        /// <param name="remplissageId">Id du remplissage</param>
        /// <param name="br">Résultat métier</param>
        /// <returns>Le remplissage chargé.</returns>
        private static Remplissage ChargerRemplissageParId(Guid remplissageId, BusinessResult br)
        {
            // The filling is rebuilt from its destination details and its linked harvest lots. No
            // column of the Remplissage table is read.
            var remplissage = new Remplissage { Id = remplissageId };

            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Récupération des destinations
                if (br.IsSuccess)
                {
                    var destinations = ChargerListeMvtDetailsParMouvementId(remplissageId, TypeMvtDetailEnum.Destination, br);

                    if (br.IsSuccess)
                    {
                        remplissage.Destinations.AddRange(destinations);
                    }
                }

                // Récupération des lots de vendange
                if (br.IsSuccess)
                {
                    // Harvest lots come from LotVendangeDAL, found by the movement id, and are
                    // added only if that load succeeded.
                    List<LotVendange> lotsVendanges = LotVendangeDAL.ChargerLotsVendangesParMouvementId(remplissageId, br);

                    if (br.IsSuccess)
                    {
                        remplissage.LotsVendanges.AddRange(lotsVendanges);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return remplissage;
        }

        /// <summary>
        /// Modifie un remplissage.
        /// </summary>
        /// <param name="remplissage">Remplissage</param>
        /// <param name="br">Résultat métier</param>
        internal static void ModifierRemplissage(Remplissage remplissage, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Modification des details destinations
                foreach (var destination in remplissage.Destinations)
                {
                    // A false return from ModifierMvtDetail while br is still successful leads to
                    // the detail being inserted with AjouterMvtDetail. Example: a new destination
                    // with no stored row is added instead of updated. If br has failed, the loop
                    // stops.
                    if (ModifierMvtDetail(destination, br) == false)
                    {
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                        
                        AjouterMvtDetail(destination, remplissage.Id, br);
                    }
                }

                if (br.IsSuccess)
                {
                    // Suppression des liens MvtDetailLotVendenge
                    if (br.IsSuccess)
                    {
                        // Harvest lot links are replaced as a whole: all links of the movement are
                        // deleted, then the current list is linked again. An empty LotsVendanges
                        // list leaves the filling with no links.
                        SupprimerLiensVendangeLotsVendangesParMouvementId(remplissage.Id, br);
                    }

                    // Ajout des liens MvtDetailLotVendenge
                    foreach (LotVendange remplissageLotVendange in remplissage.LotsVendanges)
                    {
                        // The links are recreated from remplissage.LotsVendanges, using the
                        // filling's Id as the movement id and each lot's Id.
                        AjouterLienMouvementLotVendange(remplissage.Id, remplissageLotVendange.Id, br);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Remplissage

    }
}
