/*
 * Reads and writes the Italian export parameters of the current domain. They consist of one
 * ITAParamsDoc row, holding a destination folder and a counter, plus child tables keyed by that
 * row's Id for companies, company links, clients, articles, payment modes, VAT codes, taxes,
 * documents and agents. Each public method opens its own GCDataAccessSession on a fresh
 * BusinessResult, runs its SQL, and calls Complete only while result.IsSuccess holds. Loaders map
 * reader rows through the Construire… helpers, and savers bind values through the Renseigner…
 * helpers. Most savers upsert row by row with UPDATE then IF @@ROWCOUNT = 0 INSERT, while company
 * data goes through #temp tables that are created, filled, merged and dropped in that order.
 * SupprimerParamDocItalieSociete removes only company rows left without links, so it only has an
 * effect once the link merges have dropped those links.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.DAL
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;

    /// <summary>
    /// DAL de ParamDoitalie
    /// </summary>
    public static class ParamsDocItalieDAL
    {
        /// <summary>
        /// Charger les paramètres Doc Italie
        /// </summary>
        /// <returns>Business result contenant un object ParamsDocItalie</returns>
        public static BusinessResult<ParamsDocItalie> ChargerParamsDocItalie()
        {
            // Created before the session because the session constructor takes it; after the query
            // the code reads IsSuccess from this same object to decide whether the session is
            // completed.
            BusinessResult<ParamsDocItalie> result = new BusinessResult<ParamsDocItalie>();
            // Built up front so the caller always receives an instance: when the domain has no
            // ITAParamsDoc row, reader.Read returns false and this object comes back with its
            // default Id and RepertoireDestination.
            var implementation = new ParamsDocItalie();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Filtered by domain only, not by Id, so the domain is expected to hold a single
                // parameter row; if several matched, only the first row the reader yields would be
                // mapped.
                var selectCommand = @"SELECT Id, RepertoireDestination   
                                              FROM GCGestCom.ITAParamsDoc 
                                              WHERE ITAParamsDoc.DomaineId = @DOMAINEID";
                using (var command = session.CreateSqlCommand(selectCommand))
                {
                    // The domain is bound directly rather than through
                    // RenseignerParamDocItalieBase, because this query has no parameter-set Id to
                    // filter on.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = command.ExecuteReader())
                    {
                        // An if rather than a while: at most one row is mapped, and it is written
                        // onto the instance created above.
                        if (reader.Read())
                        {
                            ConstruireParamsDocItalie(reader, implementation);
                        }
                    }
                }
            
                // Complete is called only while the result is still successful; otherwise the
                // session is disposed at the end of the using block without it.
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                // Value is assigned whether or not the result succeeded, so the caller must check
                // IsSuccess before trusting the returned object.
                result.Value = implementation;
                return result;
            }
        }

        /// <summary>
        /// Charger la liste des sociétés pour les paramètres de l'export Italie
        /// </summary>
        /// <param name="paramsDocItalieId">Guid du paramsDocItalieId</param>
        /// <returns>Business result contenant une List<ParamDocItalieSociete>.</returns>
        public static BusinessResult<List<ParamDocItalieSociete>> ChargerListeParamDocItalieSociete(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieSociete>> result = new BusinessResult<List<ParamDocItalieSociete>>();
            // The list is created before any query, so a parameter set with no company rows gives
            // an empty list rather than a null Value.
            result.Value = new List<ParamDocItalieSociete>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Both joins are LEFT joins on the same company parameter row, so the query
                // returns one row per combination of company link and client link. Example: a row
                // with two ITAParamDocSocieteSociete links and one ITAParamDocSocieteClient link
                // yields two rows sharing one PS.Id. A row with no links yields one row whose
                // SocieteId, ClientId and NrSectionDefaut come from no joined table.
                var commandText = @"SELECT 
                                       PSS.SocieteId, PSC.ClientId, PSC.NrSectionDefaut,
                                       PS.Id, PS.ProvinceOfficeRegistre, PS.NrEnregistrementRegistre, 
                                       PS.ITANombreMembreDirecteurId, PS.ITATypeRegimeFiscalId, PS.ITATypeLiquidationId,
                                       PS.UtiliseRepresentantFiscal, PS.EstNonResidenteItalie, PS.EstInscritRegistreSociete, PS.EstConcerneExportDoc
                                       FROM GCGestCom.ITAParamDocSociete PS
                                       LEFT JOIN GCGestCom.ITAParamDocSocieteSociete PSS ON PSS.DomaineId = PS.DomaineId AND PSS.ITAParamDocSocieteId = PS.Id
                                       LEFT JOIN GCGestCom.ITAParamDocSocieteClient PSC ON PSC.DomaineId = PS.DomaineId AND PSC.ITAParamDocSocieteId = PS.Id
                                       WHERE PS.DomaineId = @DOMAINEID AND PS.ITAParamsDocId = @PARAMSDOCITALIEID";

                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    // Binds the domain and the parameter-set Id used by the WHERE clause, which
                    // limits the rows to this domain and this parameter set.
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Each reader row becomes its own object, so the repeated rows produced by
                        // the joins stay as separate entries with the same Id but different
                        // SocieteId or ClientId.
                        while (reader.Read())
                        {
                            result.Value.Add(ConstruireParamDocItalieSociete(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                // Value holds whatever rows the loop added; the list is not cleared when IsSuccess
                // is false.
                return result;
            }
        }

        /// <summary>
        /// Charger les paramètres clients pour les paramètres de l'export Italie
        /// </summary>
        /// <param name="paramsDocItalieId">Guis du paramsDocItalie</param>
        /// <returns>Business result contenant une liste de ParamDocItalieClient.</returns>
        public static BusinessResult<List<ParamDocItalieClient>> ChargerListeParamDocItalieClient(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieClient>> result = new BusinessResult<List<ParamDocItalieClient>>();
            // Same empty-list default as the company loader, so callers can iterate Value without
            // a null check.
            result.Value = new List<ParamDocItalieClient>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // One row per client (TiersId) configured under this parameter set; the two
                // boolean columns and four Balise text columns are mapped one to one by
                // ConstruireParamDocItalieClient.
                var commandText = @"SELECT 
                                            RepresentantFiscal,
                                            OrganisationStableItalie,
                                            AdressePEC,
                                            CodeSDI,
                                            ITATypeFormatTransmissionId,
                                            TiersId,
                                            BaliseFournisseur,
                                            BaliseLieuLivraison,
                                            BaliseArticles,
                                            BalisePointVente
 
                                            FROM GCGestCom.ITAParamDocClient 
                                            WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @PARAMSDOCITALIEID";

                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The transmission format is parsed into a non-nullable enum here,
                            // unlike the nullable enums used for company rows.
                            result.Value.Add(ConstruireParamDocItalieClient(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }
        
        /// <summary>
        /// Charger la liste de paramètres articles qui sont en commentaires.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant des parametres docItalie</param>
        /// <returns>La liste de ParamDocItalieArticle</returns>
        public static BusinessResult<List<ParamDocItalieArticle>> ChargerListeParamDocItalieArticleCommentaire(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieArticle>> result = new BusinessResult<List<ParamDocItalieArticle>>();
            result.Value = new List<ParamDocItalieArticle>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Returns every article row of the parameter set with its comment type;
                // SauverParamDocItalieArticleCommentaire keys the same table by ArticleId, so each
                // article appears once per parameter set.
                var commandText = @"SELECT 
                                              ArticleId,
                                              ITATypeCommentaireId
                                           FROM GCGestCom.ITAParamDocArticle 
                                           WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @PARAMSDOCITALIEID";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The comment type is parsed into a non-nullable enum, the same type
                            // that RenseignerParamDocItalieArticle converts back on save.
                            result.Value.Add(ConstruireParamDocItalieArticleCommentaire(reader));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }
        
        /// <summary>
        /// Charger la liste des réglements Doc Italie
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant des parametres DocItalie</param>
        /// <returns>Business result contenant une liste de ParamDocItalieReglement.</returns>
        public static BusinessResult<List<ParamDocItalieReglement>> ChargerParamsDocItalieReglement(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieReglement>> result = new BusinessResult<List<ParamDocItalieReglement>>();
            result.Value = new List<ParamDocItalieReglement>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Rows are keyed by CodeModeReglement within the parameter set, the same key that
                // the upsert in SauverParamDocItalieReglement matches on.
                var selectCommand = @"SELECT CodeModeReglement,
                                              ITAModalitePaiementId                                         
                                              FROM GCGestCom.ITAParamDocReglement 
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @PARAMSDOCITALIEID";

                using (var command = session.CreateSqlCommand(selectCommand))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each payment code is paired with its parsed ITAModalitePaiementEnum
                            // value; the code string itself is kept as read.
                            result.Value.Add(ConstruireParamDocItalieReglement(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Charger la liste des parametres TVA Doc Italie
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant des parametres DocItalie</param>
        /// <returns>Business result contenant une liste de ParamDocItalieTVA.</returns>
        public static BusinessResult<List<ParamDocItalieTVA>> ChargerParamsDocItalieTVA(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieTVA>> result = new BusinessResult<List<ParamDocItalieTVA>>();
            result.Value = new List<ParamDocItalieTVA>();
            // Rows are first collected in this local list and copied into result.Value only after
            // the success check below, so a failure leaves Value empty instead of partly filled;
            // the other loaders add straight into result.Value.
            List<ParamDocItalieTVA> listeParamDocItalieTVA = new List<ParamDocItalieTVA>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // The table holds one row per company and VAT code (SocieteId, Code) inside a
                // parameter set, matching the WHERE clause of the upsert in
                // SauverParamDocItalieTVA.
                var selectCommand = @" SELECT idt.SocieteId, idt.Code, idt.ITATypeEligibiliteTVAId, idt.ITATypeNatureTVAId, idt.RefNorme 
 FROM GCGestCom.ITAParamDocTVA AS idt 
 WHERE DomaineId = @DOMAINEID 
 AND ITAParamsDocId = @PARAMSDOCITALIEID";

                using (var command = session.CreateSqlCommand(selectCommand))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeParamDocItalieTVA.Add(ConstruireParamDocItalieTVA(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                    // AddRange runs only on the success path and after Complete, so the caller
                    // sees either all rows read or none.
                    result.Value.AddRange(listeParamDocItalieTVA);
                }

                return result;
            }
        }

        /// <summary>
        /// Charger la liste des parametres taxes Doc Italie
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant des parametres DocItalie</param>
        /// <returns>Business result contenant une liste de ParamDocItalieTaxe.</returns>
        public static BusinessResult<List<ParamDocItalieTaxe>> ChargerListeParamDocItalieTaxe(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieTaxe>> result = new BusinessResult<List<ParamDocItalieTaxe>>();
            result.Value = new List<ParamDocItalieTaxe>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Both the CPR and the RIT type columns may be empty; ConstruireParamDocItalieTaxe
                // maps them to nullable enums so an unset code stays unset.
                var selectCommand = @"SELECT CodeTaxe,
                                              ITATypeTaxeId,
                                              ITATypeCodeCPRId,                                        
                                              ITATypeCodeRITId
                                              FROM GCGestCom.ITAParamDocTaxe 
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @PARAMSDOCITALIEID";

                using (var command = session.CreateSqlCommand(selectCommand))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Value.Add(ConstruireParamDocItalieTaxe(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Charger la liste des parametres document Doc Italie
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant des parametres DocItalie</param>
        /// <returns>Business result contenant une liste de ParamDocItalieDocument.</returns>
        public static BusinessResult<List<ParamDocItalieDocument>> ChargerParamsDocItalieDocument(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieDocument>> result = new BusinessResult<List<ParamDocItalieDocument>>();
            result.Value = new List<ParamDocItalieDocument>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // DateTraitement is read as a nullable DateTime. ITATypeDocumentAGenererId maps to
                // a nullable enum, while ITATypeActionARealiserId maps to a non-nullable one.
                var selectCommand = @"SELECT DocumentId,
                                              DateTraitement,
                                              ITATypeDocumentAGenererId,
                                              ITATypeActionARealiserId,
                                              EstAGenerer                             
                                              FROM GCGestCom.ITAParamDocDocument 
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @PARAMSDOCITALIEID";

                using (var command = session.CreateSqlCommand(selectCommand))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Value.Add(ConstruireParamDocItalieDocument(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Charger la liste des parametres des mandataires Doc Italie
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant des parametres DocItalie</param>
        /// <returns>Business result contenant une liste de ParamDocItalieMandataire.</returns>
        public static BusinessResult<List<ParamDocItalieMandataire>> ChargerParamsDocItalieMandataire(Guid paramsDocItalieId)
        {
            BusinessResult<List<ParamDocItalieMandataire>> result = new BusinessResult<List<ParamDocItalieMandataire>>();
            result.Value = new List<ParamDocItalieMandataire>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // One agent row per DocumentId within the parameter set, the same key that the
                // upsert in SauverParamDocItalieMandataire matches on.
                var selectCommand = @"SELECT DocumentId, NrSection, MandataireId FROM GCGestCom.ITAParamDocMandataire WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @PARAMSDOCITALIEID ";

                using (var command = session.CreateSqlCommand(selectCommand))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Value.Add(ConstruireParamDocItalieMandataire(reader));
                        }
                    }
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Sauvegarder les parametres Italie
        /// </summary>
        /// <param name="paramsDocItalie">Parametres d'export Italie</param>
        /// <returns>Le business result</returns>
        public static BusinessResult SauverParamsDocItalie(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            // Upsert in one batch: the UPDATE matches the row by domain and Id, and when
            // @@ROWCOUNT reports no affected row the INSERT creates it. Example: on the first save
            // for a domain the UPDATE touches 0 rows, so a row with the given Id and folder is
            // inserted. Compteur is not listed, so the new row gets whatever the table supplies
            // for it.
            string updateCommand = @"Update GCGestCom.ITAParamsDoc SET RepertoireDestination = @REPERTOIREDESTINATION   
                                              WHERE DomaineId = @DOMAINEID AND Id = @ID
                                              IF @@ROWCOUNT = 0
                                              BEGIN
                                                INSERT INTO GCGestCom.ITAParamsDoc (DomaineId, Id, RepertoireDestination) 
                                                                                                      VALUES(@DOMAINEID, @ID, @REPERTOIREDESTINATION)
                                              END ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(updateCommand))
                {
                    // Binds DOMAINEID, ID and REPERTOIREDESTINATION, the three placeholders that
                    // both branches of the batch share.
                    RenseignerParamParamDocItalie(command, paramsDocItalie);
                    // The outcome is not inspected here; it is read from result.IsSuccess just
                    // below to decide on Complete.
                    command.ExecuteNonQuery();
                }
            
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarder la liste des sociétés concernées par le DocItalie
        /// </summary>
        /// <param name="listeParamDocItalieSociete">liste de paramètres SOciétés</param>
        /// <param name="paramsDocItalieId">L'identifiant des paramétres de la doc italie</param>
        /// <returns>le business result</returns>
        public static BusinessResult SauverParamDocItalieSociete(List<ParamDocItalieSociete> listeParamDocItalieSociete, Guid paramsDocItalieId)
        {
            // A null list is rejected before any session opens. An empty list still creates,
            // merges and drops an empty temp table, and the merge then changes no row.
            Requires.NotNull(listeParamDocItalieSociete, "listeParamDocItalieSociete");
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Created with empty text because every step below assigns its own CommandText to
                // this one command, so the temp table made by the first step is still reachable by
                // the inserts, the merge and the drop.
                using (var command = session.CreateSqlCommand(String.Empty))
                {
                    // Creates #tParamSociete with the column layout of ITAParamDocSociete and no
                    // rows, so the staged inserts and the merge use the real table's column names
                    // and types.
                    ConstruireCommandCreerTempTableParamSociete(command);
                    command.ExecuteNonQuery();
                    // Clears any parameters before the loop so the first item binds onto an empty
                    // parameter set.
                    command.ClearParams();
                    if (result.IsSuccess)
                    {
                        // One INSERT per item stages the full company row; nothing reaches
                        // ITAParamDocSociete until the merge runs.
                        foreach (var item in listeParamDocItalieSociete)
                        {
                            ConstruireCommandRemplirTempTableParamSociete(command, item, paramsDocItalieId);
                            command.ExecuteNonQuery();
                            // Removes this item's parameters so the next item can bind the same
                            // names again.
                            command.Parameters.Clear();
                            // Staging stops at the first item after which the result is no longer
                            // successful; the merge and the drop are then skipped and the session
                            // is not completed.
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // Updates existing company rows matched on DomaineId, ITAParamsDocId
                            // and Id and inserts the rest. Rows absent from the list stay, since
                            // this merge has no delete branch. Example: the table holds Ids A and
                            // B and the list holds A and C; A is updated, C is inserted and B is
                            // kept.
                            ConstruireCommandMergeParamSociete(command);
                            command.ExecuteNonQuery();
                            // Clears before the drop; the merge bound no parameters, so this only
                            // resets the command.
                            command.ClearParams();
                            if (result.IsSuccess)
                            {
                                // The temp table is dropped only when the merge succeeded.
                                ConstruireCommandDetruireTempTableParamSociete(command);
                                command.ExecuteNonQuery();
                            }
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
        /// Sauvegarder la liste des sociétés concernées par le DocItalie
        /// </summary>
        /// <param name="listeParamDocItalieSociete">liste de paramètres SOciétés</param>
        /// <param name="paramsDocItalieId">L'identifiant des paramétres de la doc italie</param>
        /// <returns>le business result</returns>
        public static BusinessResult SauverSocieteIdParamsDocItalieSociete(List<ParamDocItalieSociete> listeParamDocItalieSociete, Guid paramsDocItalieId)
        {
            // The list acts as the full set of company links for the parameter set. The merge
            // deletes links of this set that are not staged, so an empty list removes them all.
            Requires.NotNull(listeParamDocItalieSociete, "listeParamDocItalieSociete");
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(String.Empty))
                {
                    // #tParamSocieteSociete takes the columns of ITAParamDocSocieteSociete with no
                    // rows.
                    ConstruireCommandCreerTempTableParamSocieteSociete(command);
                    command.ExecuteNonQuery();
                    command.ClearParams();
                    if (result.IsSuccess)
                    {
                        foreach (var item in listeParamDocItalieSociete)
                        {
                            // Items whose SocieteId GuidHelper.IsNullOrEmpty flags are not staged,
                            // so .Value below is read only on a set Guid. Any link already stored
                            // for such an item's Id is deleted by the merge.
                            if (!GuidHelper.IsNullOrEmpty(item.SocieteId))
                            {
                                // Stages the pair (item.Id, SocieteId); the SocieteId travels
                                // through the TiersId parameter bound by
                                // RenseignerParamDocItalieSocieteSocieteTiers.
                                ConstruireCommandRemplirTempTableParamSocieteSociete(command, item.SocieteId.Value, item.Id);
                                command.ExecuteNonQuery();
                                command.Parameters.Clear();
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // Inserts staged pairs that are missing from the table, and deletes
                            // rows of this domain that are not staged and belong to this parameter
                            // set. Example: the table holds (P1,S1) and (P2,S2) and the staging
                            // holds (P1,S1) and (P3,S3); (P3,S3) is inserted, (P2,S2) is deleted
                            // and (P1,S1) is left as is.
                            ConstruireCommandMergeParamSocieteSociete(command, paramsDocItalieId);
                            command.ExecuteNonQuery();
                            // Removes the DOMAINEID and ParamsDocItalieId values bound for the
                            // merge before the drop command runs.
                            command.ClearParams();
                            if (result.IsSuccess)
                            {
                                ConstruireCommandDetruireTempTableParamSocieteSociete(command);
                                command.ExecuteNonQuery();
                            }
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
        /// Sauvegarder la liste des mandataires concernés par la DocItalie
        /// </summary>
        /// <param name="listeParamDocItalieSociete">liste de paramètres Sociétés</param>
        /// <param name="paramsDocItalieId">L'identifiant des paramétres de la doc italie</param>
        /// <returns>le business result</returns>
        public static BusinessResult SauverMandataireIdParamsDocItalieSociete(List<ParamDocItalieSociete> listeParamDocItalieSociete, Guid paramsDocItalieId)
        {
            // Same stage, merge and drop sequence as the company links, but it targets
            // ITAParamDocSocieteClient and stages each item's ClientId instead of its SocieteId.
            Requires.NotNull(listeParamDocItalieSociete, "listeParamDocItalieSociete");
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(String.Empty))
                {
                    ConstruireCommandCreerTempTableParamSocieteMandataire(command);
                    command.ExecuteNonQuery();
                    command.ClearParams();
                    if (result.IsSuccess)
                    {
                        foreach (var item in listeParamDocItalieSociete)
                        {
                            // Items without a ClientId are skipped, so their stored client link,
                            // if it belongs to this parameter set, is deleted by the merge.
                            if (!GuidHelper.IsNullOrEmpty(item.ClientId))
                            {
                                // The ClientId goes through the same TiersId parameter used for
                                // company links and lands in the ClientId column of
                                // #tParamSocieteMandataire.
                                ConstruireCommandRemplirTempTableParamSocieteMandataire(command, item.ClientId.Value, item.Id);
                                command.ExecuteNonQuery();
                                command.Parameters.Clear();
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }

                        if (result.IsSuccess)
                        {
                            // Matched rows fall into no branch and NrSectionDefaut is not in the
                            // insert list. An existing link therefore keeps its NrSectionDefaut
                            // and a new link starts without one; SauverNrSectionDefautMandataire
                            // writes that column.
                            ConstruireCommandMergeParamSocieteMandataire(command, paramsDocItalieId);
                            command.ExecuteNonQuery();
                            command.ClearParams();
                            if (result.IsSuccess)
                            {
                                ConstruireCommandDetruireTempTableParamSocieteMandataire(command);
                                command.ExecuteNonQuery();
                            }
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
        /// Sauvegarder la liste des parametres client italie
        /// </summary>
        /// <param name="listeParamDocItalieClient">liste des parametres client italie</param>
        /// <param name="paramsDocItalieId">L'identifiant des paramétres de la doc italie</param>
        /// <returns>le business result</returns>
        public static BusinessResult SauverParamDocItalieClient(List<ParamDocItalieClient> listeParamDocItalieClient, Guid paramsDocItalieId)
        {
            // A null list is rejected before any session is opened; an empty list runs no
            // statement and completes the session with no change.
            Requires.NotNull(listeParamDocItalieClient, "listeParamDocItalieClient");
            BusinessResult result = new BusinessResult();
            // Upsert per client keyed by domain, parameter set and TiersId. The UPDATE overwrites
            // all nine setting columns together, and if it matched no row the INSERT adds the
            // client with the same values.
            string commandText = @" UPDATE GCGestCom.ITAParamDocClient 
                                              SET 
                                              ITATypeFormatTransmissionId = @ITATypeFormatTransmissionId, 
                                              RepresentantFiscal = @RepresentantFiscal, 
                                              OrganisationStableItalie = @OrganisationStableItalie,
                                              AdressePEC = @AdressePEC,
                                              CodeSDI = @CodeSDI,
                                              BaliseFournisseur = @BaliseFournisseur,
                                              BaliseLieuLivraison = @BaliseLieuLivraison,
                                              BaliseArticles = @BaliseArticles,
                                              BalisePointVente = @BalisePointVente
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @ParamsDocItalieId AND TiersId = @TiersId
                                              IF @@ROWCOUNT = 0 INSERT INTO GCGestCom.ITAParamDocClient (DomaineId, ITAParamsDocId, TiersId, ITATypeFormatTransmissionId, RepresentantFiscal, OrganisationStableItalie, AdressePEC, CodeSDI, BaliseFournisseur, BaliseLieuLivraison, BaliseArticles, BalisePointVente) VALUES          (@DOMAINEId, @ParamsDocItalieId, @TiersId, @ITATypeFormatTransmissionId, @RepresentantFiscal, @OrganisationStableItalie, @AdressePEC, @CodeSDI, @BaliseFournisseur, @BaliseLieuLivraison, @BaliseArticles, @BalisePointVente)                                                                    ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // The batch text stays fixed for the whole loop; only the bound values change from
                // item to item.
                using (var command = session.CreateSqlCommand(commandText))
                {
                    foreach (var item in listeParamDocItalieClient)
                    {
                        RenseignerParamDocItalieClient(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        // Clears this item's values so RenseignerParamDocItalieClient can bind the
                        // same names for the next item.
                        command.Parameters.Clear();
                        // The first failing item ends the loop. Statements for earlier items have
                        // already run, but Complete is then not called.
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Sauvegarder la liste des parametres articles italie (colonne commentaire)
        /// </summary>
        /// <param name="listParamDocItalieArticle">Liste de ParamDocItalieArticle</param>
        /// <param name="paramsDocItalieId">Guid du PramsDocItalieId</param>
        /// <returns>Business result</returns>
        public static BusinessResult SauverParamDocItalieArticleCommentaire(List<ParamDocItalieArticle> listParamDocItalieArticle, Guid paramsDocItalieId)
        {
            Requires.NotNull(listParamDocItalieArticle, "listParamDocItalieArticle");
            BusinessResult result = new BusinessResult();
            // Upsert keyed by ArticleId within the parameter set; only ITATypeCommentaireId is
            // written on update.
            string commandText = @" UPDATE GCGestCom.ITAParamDocArticle 
                                              SET 
                                              ITATypeCommentaireId = @ITATypeCommentaireId
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @ParamsDocItalieId AND ArticleId = @ArticleId
                                              IF @@ROWCOUNT = 0 INSERT INTO GCGestCom.ITAParamDocArticle (DomaineId, ITAParamsDocId, ArticleId, ITATypeCommentaireId) VALUES (@DOMAINEId, @ParamsDocItalieId, @ArticleId, @ITATypeCommentaireId)  ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    // One execution per article; the loop and the stop-on-failure rule mirror the
                    // client saver.
                    foreach (var item in listParamDocItalieArticle)
                    {
                        RenseignerParamDocItalieArticle(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Sauvegarder la liste des modes de réglement italie
        /// </summary>
        /// <param name="listeParamDocItalieReglement">liste des modes de réglement italie</param>
        /// <param name="paramsDocItalieId">L'identifiant des paramétres de la doc italie</param>
        /// <returns>le business result</returns>
        public static BusinessResult SauverParamDocItalieReglement(List<ParamDocItalieReglement> listeParamDocItalieReglement, Guid paramsDocItalieId)
        {
            Requires.NotNull(listeParamDocItalieReglement, "listeParamDocItalieReglement");
            BusinessResult result = new BusinessResult();
            // Upsert keyed by CodeModeReglement. A mode already present gets its
            // ITAModalitePaiementId replaced, and a new mode is inserted.
            string commandText = @" UPDATE GCGestCom.ITAParamDocReglement 
                                              SET 
                                              ITAModalitePaiementId = @ITAModalitePaiementId
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @ParamsDocItalieId AND CodeModeReglement = @CodeModeReglement
                                              IF @@ROWCOUNT = 0 
                                              INSERT INTO GCGestCom.ITAParamDocReglement (DomaineId, ITAParamsDocId, CodeModeReglement, ITAModalitePaiementId) 
                                              VALUES (@DOMAINEId, @ParamsDocItalieId, @CodeModeReglement, @ITAModalitePaiementId)  ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    foreach (var item in listeParamDocItalieReglement)
                    {
                        RenseignerParamDocItalieReglement(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Sauvegarder la liste des parametres Document italie
        /// </summary>
        /// <param name="listeParamDocItalieDocument">liste des parametres Document italie</param>
        /// <param name="paramsDocItalieId">L'identifiant des paramétres de la doc italie</param>
        /// <returns>le business result</returns>
        public static BusinessResult SauverParamDocItalieDocument(List<ParamDocItalieDocument> listeParamDocItalieDocument, Guid paramsDocItalieId)
        {
            Requires.NotNull(listeParamDocItalieDocument, "listeParamDocItalieDocument");
            BusinessResult result = new BusinessResult();
            // Upsert keyed by DocumentId within the parameter set; DateTraitement, the two type
            // columns and EstAGenerer are written together from the item.
            string commandText = @"UPDATE GCGestCom.ITAParamDocDocument
                                              SET DateTraitement = @DATETRAITEMENT,
                                                   ITATypeDocumentAGenererId = @ITATypeDocumentAGenererId,
                                                   ITATypeActionARealiserId = @ITATypeActionARealiserId, 
                                                   EstAGenerer = @EstAGenerer 
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @ParamsDocItalieId AND DocumentId = @DOCUMENTID
                                              IF @@ROWCOUNT=0
                                              INSERT INTO GCGestCom.ITAParamDocDocument (DomaineId, ITAParamsDocId, DocumentId,
                                                     DateTraitement,
                                                     ITATypeDocumentAGenererId,
                                                     ITATypeActionARealiserId,
                                                     EstAGenerer)
                                                  VALUES (@DOMAINEId, @ParamsDocItalieId, @DOCUMENTID,
                                                    @DATETRAITEMENT,
                                                    @ITATypeDocumentAGenererId,
                                                    @ITATypeActionARealiserId,
                                                    @EstAGenerer) ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    foreach (var item in listeParamDocItalieDocument)
                    {
                        // Binds the document's Id, processing date, optional type to generate,
                        // action and generation flag together with the domain and parameter set.
                        RenseignerParamDocItalieDocument(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Ajouter la liste des paramDocItalieTaxe.
        /// </summary>
        /// <param name="listeParamDocItalieTaxe">La liste de paramètres de taxes.</param>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult AjouterParamDocItalieTaxe(List<ParamDocItalieTaxe> listeParamDocItalieTaxe, Guid paramsDocItalieId)
        {
            Requires.NotNull(listeParamDocItalieTaxe, "listeParamDocItalieTaxe");
            BusinessResult result = new BusinessResult();
            // Updates an existing CodeTaxe row of the parameter set and inserts only when none
            // matched. Saving the same codes twice therefore changes values instead of adding a
            // second row per code.
            string commandText = @" UPDATE GCGestCom.ITAParamDocTaxe 
                                              SET 
                                              ITATypeTaxeId = @ITATypeTaxeId,
                                              ITATypeCodeCPRId = @ITATypeCodeCPRId,
                                              ITATypeCodeRITId = @ITATypeCodeRITId
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @ParamsDocItalieId AND CodeTaxe = @CodeTaxe
                                              IF @@ROWCOUNT = 0 
                                              INSERT INTO GCGestCom.ITAParamDocTaxe (DomaineId, ITAParamsDocId, CodeTaxe, ITATypeTaxeId, ITATypeCodeCPRId, ITATypeCodeRITId) 
                                              VALUES (@DOMAINEID, @PARAMSDOCITALIEID, @CodeTaxe, @ITATypeTaxeId, @ITATypeCodeCPRId, @ITATypeCodeRITId) ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    foreach (var item in listeParamDocItalieTaxe)
                    {
                        RenseignerParamDocItalieTaxe(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Sauvegarder la liste des paramDocItalieTVA.
        /// </summary>
        /// <param name="listeParamDocItalieTVA">La liste de paramètres des tva.</param>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>le businessResult</returns>
        public static BusinessResult SauverParamDocItalieTVA(List<ParamDocItalieTVA> listeParamDocItalieTVA, Guid paramsDocItalieId)
        {
            Requires.NotNull(listeParamDocItalieTVA, "listeParamDocItalieTVA");
            BusinessResult result = new BusinessResult();
            // Upsert keyed by domain, Code, SocieteId and parameter set. Eligibility, nature and
            // RefNorme are replaced, and the two enum placeholders receive null when the item's
            // nullable enum has no value.
            string commandText = @" UPDATE GCGestCom.ITAParamDocTVA 
                                              SET 
                                              GCGestCom.ITAParamDocTVA.ITATypeEligibiliteTVAId = @TYPEELIGIBILITE 
                                              ,GCGestCom.ITAParamDocTVA.ITATypeNatureTVAId = @TYPENATURE 
                                              ,GCGestCom.ITAParamDocTVA.RefNorme =  @REFNORME 
                                              WHERE DomaineId = @DOMAINEID AND Code =@CODETVA AND SocieteId = @SOCIETEID AND ITAParamsDocId = @ParamsDocItalieId 
                                              IF @@ROWCOUNT = 0 
                                              BEGIN 
                                              INSERT INTO GCGestCom.ITAParamDocTVA(DomaineId,ITAParamsDocId,SocieteId,Code,ITATypeEligibiliteTVAId, ITATypeNatureTVAId,RefNorme) VALUES (@DOMAINEID, @ParamsDocItalieId, @SOCIETEID, @CODETVA,@TYPEELIGIBILITE,@TYPENATURE,@REFNORME)  
                                              END";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    // One upsert per company and VAT code pair; the list order does not matter
                    // because each pair is matched on its own key.
                    foreach (var item in listeParamDocItalieTVA)
                    {
                        RenseignerParamDocItalieTVA(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Sauvegarder la liste des paramDocItalieMandataire
        /// </summary>
        /// <param name="listeParamDocItalieMandataire">La liste de paramètres des mandataires.</param>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>le businessResult</returns>
        public static BusinessResult SauverParamDocItalieMandataire(List<ParamDocItalieMandataire> listeParamDocItalieMandataire, Guid paramsDocItalieId)
        {
            Requires.NotNull(listeParamDocItalieMandataire, "listeParamDocItalieMandataire");
            BusinessResult result = new BusinessResult();
            // Upsert keyed by DocumentId: each document of the parameter set has at most one agent
            // row, holding MandataireId and NrSection.
            string commandText = @" UPDATE GCGestCom.ITAParamDocMandataire 
                                              SET 
                                              MandataireId = @MandataireId, 
                                              NrSection = @NrSection 
                                              WHERE DomaineId = @DOMAINEID AND ITAParamsDocId = @ParamsDocItalieId AND DocumentId = @DocumentId
                                              IF @@ROWCOUNT = 0 
                                              INSERT INTO GCGestCom.ITAParamDocMandataire(DomaineId, ITAParamsDocId, DocumentId, MandataireId, NrSection) 
                                              VALUES (@DOMAINEId, @ParamsDocItalieId, @DocumentId, @MandataireId, @NrSection) ";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    foreach (var item in listeParamDocItalieMandataire)
                    {
                        RenseignerParamDocItalieMandataire(command, item, paramsDocItalieId);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Sauvegarder le numéro de section par défaut des mandataires
        /// </summary>
        /// <param name="listeParamDocItalieMandataire">La liste de paramètres des mandataires.</param>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>le businessResult</returns>
        public static BusinessResult SauverNrSectionDefautMandataire(List<ParamDocItalieMandataire> listeParamDocItalieMandataire, Guid paramsDocItalieId)
        {
            Requires.NotNull(listeParamDocItalieMandataire, "listeParamDocItalieMandataire");
            BusinessResult result = new BusinessResult();
            // A plain UPDATE with no insert branch. A link row whose ITAParamDocSocieteId equals
            // the item's MandataireId gets NrSectionDefaut set to the item's NrSection, and when
            // no row matches nothing happens. Every such row of the domain is updated whatever its
            // ClientId.
            string commandText = @"UPDATE GCGestCom.ITAParamDocSocieteClient SET NrSectionDefaut = @NrSectionDefaut WHERE DomaineId = @DOMAINEID AND ITAParamDocSocieteId = @MandataireId";
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                using (var command = session.CreateSqlCommand(commandText))
                {
                    foreach (var item in listeParamDocItalieMandataire)
                    {
                        // The identifier is passed before the item here, the reverse of the other
                        // Renseigner helpers' argument order.
                        RenseignerParamDocItalieNrSectionDefautMandataire(command, paramsDocItalieId, item);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        if (!result.IsSuccess)
                        {
                            break;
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
        /// Supprimer la liste des paramètres sociétés italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieSociete(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Deletes only company rows of this parameter set that have no row left in either
                // link table. A company with one remaining link survives. Example: P1 has a
                // company link and P2 has none, so only P2 is deleted.
                string commandText = "DELETE S FROM GCGestCom." +
                    "ITAParamDocSociete S " +
                    "WHERE " +
                    "S.DomaineId = @DOMAINEID " +
                    "AND S.ITAParamsDocId = @ParamsDocItalieId " +
                    "AND NOT EXISTS (SELECT 1 FROM GCGestCom.ITAParamDocSocieteSociete SS WHERE S.Id = SS.ITAParamDocSocieteId) " +
                    "AND NOT EXISTS (SELECT 1 FROM GCGestCom.ITAParamDocSocieteClient SC WHERE S.Id = SC.ITAParamDocSocieteId)";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    // Binds DOMAINEID and ParamsDocItalieId; the NOT EXISTS subqueries use no
                    // parameter and match on the company Id alone.
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Supprimer la liste des paramètres clients italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieClient(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Removes every client row of this parameter set in the domain, with no filter on
                // TiersId.
                string commandText = "DELETE FROM GCGestCom." +
                    "ITAParamDocClient " +
                    "WHERE " +
                    "DomaineId = @DOMAINEID " +
                    "AND ITAParamsDocId = @ParamsDocItalieId ";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Supprimer la liste des paramètres article commentaire italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieArticleCommentaire(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Removes every article comment row of this parameter set in the domain, whatever
                // the ArticleId.
                string commandText = "DELETE FROM GCGestCom." +
                    "ITAParamDocArticle " +
                    "WHERE " +
                    "DomaineId = @DOMAINEID " +
                    "AND ITAParamsDocId = @ParamsDocItalieId ";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Supprimer la liste des paramètres reglement italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieReglement(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Removes every payment-mode row of this parameter set in the domain, whatever the
                // CodeModeReglement.
                string commandText = "DELETE FROM GCGestCom." +
                    "ITAParamDocReglement " +
                    "WHERE " +
                    "DomaineId = @DOMAINEID " +
                    "AND ITAParamsDocId = @ParamsDocItalieId ";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Supprimer la liste des paramètres Document italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieDocument(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Removes every document row of this parameter set in the domain, whatever the
                // DocumentId.
                string commandText = "DELETE FROM GCGestCom." +
                    "ITAParamDocDocument " +
                    "WHERE " +
                    "DomaineId = @DOMAINEID " +
                    "AND ITAParamsDocId = @ParamsDocItalieId ";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Supprimer la liste des paramètres mandataire italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieMandataire(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Removes every agent row of this parameter set in the domain; the company link
                // table holding NrSectionDefaut is not touched.
                string commandText = "DELETE FROM GCGestCom." +
                    "ITAParamDocMandataire " +
                    "WHERE " +
                    "DomaineId = @DOMAINEID " +
                    "AND ITAParamsDocId = @ParamsDocItalieId ";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Retourne le compteur Italie
        /// </summary>
        /// <returns>Le compteur Italie</returns>
        public static BusinessResult<int> DonnerCompteur()
        {
            var result = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Read by domain only. With no ITAParamsDoc row the reader yields nothing and
                // Value stays at the int default of 0.
                string selectCommand = "SELECT id.Compteur FROM GCGestCom.ITAParamsDoc id WHERE id.DomaineId = @DOMAINEID ";
                using (DataAccessCommand command = session.CreateSqlCommand(selectCommand))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Only the first row is read, as in ChargerParamsDocItalie.
                            result.Value = reader.GetValue<int>("Compteur");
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
        /// Incrementer le compteur italie
        /// </summary>
        /// <returns>Le business result.</returns>
        public static BusinessResult IncrementerCompteur()
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // The increment is computed by the database in a single UPDATE, so no earlier read
                // is needed. It applies to every ITAParamsDoc row of the domain, changes nothing
                // when there is none, and leaves a NULL Compteur NULL under SQL arithmetic.
                string selectCommand = "UPDATE GCGestCom.ITAParamsDoc SET GCGestCom.ITAParamsDoc.Compteur = GCGestCom.ITAParamsDoc.Compteur + 1 WHERE GCGestCom.ITAParamsDoc.DomaineId = @DOMAINEID";
                using (DataAccessCommand command = session.CreateSqlCommand(selectCommand))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauver le compteur italie
        /// </summary>
        /// <param name="compteur">Le compteur a sauvegarder</param>
        /// <returns>Retourne le businessResult.</returns>
        public static BusinessResult SauverCompteur(int compteur)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Overwrites the counter with the given value on the domain's ITAParamsDoc rows.
                // It never inserts, so it has no effect before SauverParamsDocItalie has created
                // the row.
                string selectCommand = "UPDATE GCGestCom.ITAParamsDoc SET Compteur = @COMPTEUR WHERE DomaineId = @DOMAINEID ";
                using (DataAccessCommand command = session.CreateSqlCommand(selectCommand))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("COMPTEUR", compteur);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer la liste des paramètres taxe italie.
        /// </summary>
        /// <param name="paramsDocItalieId">L'identifiant du paramDocItalie.</param>
        /// <returns>Retourne le businessResult</returns>
        public static BusinessResult SupprimerParamDocItalieTaxe(Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // Removes every tax row of this parameter set in the domain, whatever the
                // CodeTaxe.
                string commandText = "DELETE FROM GCGestCom." +
                    "ITAParamDocTaxe " +
                    "WHERE " +
                    "DomaineId = @DOMAINEID " +
                    "AND ITAParamsDocId = @PARAMSDOCITALIEID ";
                using (var command = session.CreateSqlCommand(commandText))
                {
                    RenseignerParamDocItalieBase(command, paramsDocItalieId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Renseigner les paramètres du DocItalie
        /// </summary>
        /// <param name="command">The data access command</param>
        /// <param name="paramsDocItalie">The ParamsDocitalie</param>
        private static void RenseignerParamParamDocItalie(DataAccessCommand command, ParamsDocItalie paramsDocItalie)
        {
            // The Id and the folder come from the object, while the domain always comes from
            // GCService and never from the object.
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ID", paramsDocItalie.Id);
            command.SetParam("REPERTOIREDESTINATION", paramsDocItalie.RepertoireDestination);
        }

        /// <summary>
        /// Renseigner les id de DocItalie
        /// </summary>
        /// <param name="command">Le datacommand</param>
        /// <param name="paramsDocItalieId">L'id des parametres DocItalie</param>
        private static void RenseignerParamDocItalieBase(DataAccessCommand command, Guid paramsDocItalieId)
        {
            // Shared by most statements here: binds the current domain and the parameter-set Id
            // under the names DOMAINEID and ParamsDocItalieId. Helpers that bind more values call
            // this first.
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ParamsDocItalieId", paramsDocItalieId);
        }

        /// <summary>
        /// Renseigner les paramètres de la société.
        /// </summary>
        /// <param name="command">Datacommand</param>
        /// <param name="paramDocItalieSociete">Le paramDocItalieSociété</param>
        /// <param name="paramsDocItalieId">L'id des paramDocItalie</param>
        private static void RenseignerParamDocItalieSociete(DataAccessCommand command, ParamDocItalieSociete paramDocItalieSociete, Guid paramsDocItalieId)
        {
            // Binds the twelve placeholders of the insert into #tParamSociete. The item's
            // SocieteId, ClientId and NrSectionDefaut are not part of it; the link savers and
            // SauverNrSectionDefautMandataire write those.
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("Id", paramDocItalieSociete.Id);
            command.SetParam("ProvinceOfficeRegistre", paramDocItalieSociete.ProvinceOfficeRegistre);
            command.SetParam("NrEnregistrementRegistre", paramDocItalieSociete.NrEnregistrementRegistre);
            // Each nullable enum is bound as null when empty and otherwise converted by
            // EnumHelper.GetDataValue. The ternary means GetDataValue only receives a nullable
            // that holds a value.
            command.SetParam("ITATypeLiquidationId", !paramDocItalieSociete.TypeLiquidation.HasValue ? null : EnumHelper.GetDataValue(paramDocItalieSociete.TypeLiquidation));
            command.SetParam("ITANombreMembreDirecteurId", !paramDocItalieSociete.NombreMembreDirecteur.HasValue ? null : EnumHelper.GetDataValue(paramDocItalieSociete.NombreMembreDirecteur));
            command.SetParam("ITATypeRegimeFiscalId", !paramDocItalieSociete.RegimeFiscal.HasValue ? null : EnumHelper.GetDataValue(paramDocItalieSociete.RegimeFiscal));
            command.SetParam("UtiliseRepresentantFiscal", paramDocItalieSociete.UtiliseRepresentantFiscal);
            command.SetParam("EstNonResidenteItalie", paramDocItalieSociete.EstNonResidenteItalie);
            command.SetParam("EstInscritRegistreSociete", paramDocItalieSociete.EstInscritRegistreSociete);
            command.SetParam("EstConcerneExportDoc", paramDocItalieSociete.EstConcerneExportDoc);
        }

        /// <summary>
        /// Renseigner les paramètres des sociétés.
        /// </summary>
        /// <param name="command">Datacommand</param>
        /// <param name="paramDocItalieSocieteId">L'id des paramDocItalieSociété</param>
        /// <param name="tiersId">Le tiers à renseigner.</param>
        private static void RenseignerParamDocItalieSocieteSocieteTiers(DataAccessCommand command, Guid paramDocItalieSocieteId, Guid? tiersId)
        {
            // Binds the domain, the company parameter row Id and one more Guid under the name
            // TiersId.
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ParamDocItalieSocieteId", paramDocItalieSocieteId);
            // TiersId carries a SocieteId when staging into #tParamSocieteSociete and a ClientId
            // when staging into #tParamSocieteMandataire.
            command.SetParam("TiersId", tiersId);
        }

        /// <summary>
        /// Renseigner les paramètres clients.
        /// </summary>
        /// <param name="command">Datacommand</param>
        /// <param name="paramDocItalieClient">Le paramDocItalieClient</param>
        /// <param name="paramsDocItalieId">L'id du paramDoccitalie</param>
        private static void RenseignerParamDocItalieClient(DataAccessCommand command, ParamDocItalieClient paramDocItalieClient, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("TiersId", paramDocItalieClient.TiersId);
            command.SetParam("CodeSDI", paramDocItalieClient.CodeSDI);
            // FormatTransmission is converted without a HasValue check, matching the non-nullable
            // enum read back by ConstruireParamDocItalieClient.
            command.SetParam("ITATypeFormatTransmissionId", EnumHelper.GetDataValue(paramDocItalieClient.FormatTransmission));
            command.SetParam("AdressePEC", paramDocItalieClient.AdressePEC);
            // The object's Est-prefixed booleans are bound under the shorter column names
            // OrganisationStableItalie and RepresentantFiscal.
            command.SetParam("OrganisationStableItalie", paramDocItalieClient.EstOrganisationStableItalie);
            command.SetParam("RepresentantFiscal", paramDocItalieClient.EstRepresentantFiscal);
            command.SetParam("BaliseFournisseur", paramDocItalieClient.BaliseFournisseur);
            command.SetParam("BaliseLieuLivraison", paramDocItalieClient.BaliseLieuLivraison);
            command.SetParam("BaliseArticles", paramDocItalieClient.BaliseArticles);
            command.SetParam("BalisePointVente", paramDocItalieClient.BalisePointVente);
        }

        /// <summary>
        /// Renseigner les paramètres origine pour la colonne commentaire.
        /// </summary>
        /// <param name="command">Le datacommande</param>
        /// <param name="paramDocItalieArticle">Le paramDocItalieArticle</param>
        /// <param name="paramsDocItalieId">l'identifiant de paramsDocItalie</param>
        private static void RenseignerParamDocItalieArticle(DataAccessCommand command, ParamDocItalieArticle paramDocItalieArticle, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("ArticleId", paramDocItalieArticle.ArticleId);
            // TypeCommentaire is converted without a HasValue check, matching the non-nullable
            // enum read back by ConstruireParamDocItalieArticleCommentaire.
            command.SetParam("ITATypeCommentaireId", EnumHelper.GetDataValue(paramDocItalieArticle.TypeCommentaire));
        }

        /// <summary>
        /// Renseigner les paramètres règlements DocItalie
        /// </summary>
        /// <param name="command">La datacommand</param>
        /// <param name="paramDocItalieReglement">Le paramDocItalieReglement</param>
        /// <param name="paramsDocItalieId">L'identifiant de paramsDocItalie</param>
        private static void RenseignerParamDocItalieReglement(DataAccessCommand command, ParamDocItalieReglement paramDocItalieReglement, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("CodeModeReglement", paramDocItalieReglement.CodeModeReglement);
            // ModalitePaiement is converted without a HasValue check, matching the non-nullable
            // enum read by ConstruireParamDocItalieReglement.
            command.SetParam("ITAModalitePaiementId", EnumHelper.GetDataValue(paramDocItalieReglement.ModalitePaiement));
        }

        /// <summary>
        /// Renseigner les paramètres TVA DocItalie
        /// </summary>
        /// <param name="command">La datacommand</param>
        /// <param name="paramDocItalieTVA">Le paramDocItalieTVA</param>
        /// <param name="paramsDocItalieId">L'identifiant de paramsDocItalie</param>
        private static void RenseignerParamDocItalieTVA(DataAccessCommand command, ParamDocItalieTVA paramDocItalieTVA, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("SOCIETEID", paramDocItalieTVA.SocieteId);
            // The object's CodeTVA is bound as CODETVA and matched against the table's Code column
            // in the upsert.
            command.SetParam("CODETVA", paramDocItalieTVA.CodeTVA);
            // Both VAT enums are nullable; an empty one is bound as null and a set one goes
            // through EnumHelper.GetDataValue.
            command.SetParam("TYPENATURE", paramDocItalieTVA.TypeNatureTVA.HasValue ? EnumHelper.GetDataValue(paramDocItalieTVA.TypeNatureTVA.Value) : null);
            command.SetParam("TYPEELIGIBILITE", paramDocItalieTVA.TypeEligibiliteTVA.HasValue ? EnumHelper.GetDataValue(paramDocItalieTVA.TypeEligibiliteTVA) : null);
            command.SetParam("REFNORME", paramDocItalieTVA.RefNorme);
        }

        /// <summary>
        /// Renseigner les paramètres taxes DocItalie
        /// </summary>
        /// <param name="command">La datacommand</param>
        /// <param name="paramDocItalieTaxe">Le paramDocItalieTaxe</param>
        /// <param name="paramsDocItalieId">L'identifiant de paramsDocItalie</param>
        private static void RenseignerParamDocItalieTaxe(DataAccessCommand command, ParamDocItalieTaxe paramDocItalieTaxe, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("CodeTaxe", paramDocItalieTaxe.CodeTaxe);
            // The CPR and RIT codes follow the same null-or-convert pattern as the VAT enums.
            command.SetParam("ITATypeCodeCPRId", paramDocItalieTaxe.TypeCodeCPR.HasValue ? EnumHelper.GetDataValue(paramDocItalieTaxe.TypeCodeCPR.Value) : null);
            command.SetParam("ITATypeCodeRITId", paramDocItalieTaxe.TypeCodeRIT.HasValue ? EnumHelper.GetDataValue(paramDocItalieTaxe.TypeCodeRIT.Value) : null);
            command.SetParam("ITATypeTaxeId", EnumHelper.GetDataValue(paramDocItalieTaxe.TypeTaxe));
        }

        /// <summary>
        /// Renseigner les paramètres DocItalie
        /// </summary>
        /// <param name="command">La datacommand</param>
        /// <param name="paramDocItalieDocument">Le paramDocItalieDocument</param>
        /// <param name="paramsDocItalieId">L'identifiant de paramsDocItalie</param>
        private static void RenseignerParamDocItalieDocument(DataAccessCommand command, ParamDocItalieDocument paramDocItalieDocument, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("DocumentId", paramDocItalieDocument.DocumentId);
            command.SetParam("DateTraitement", paramDocItalieDocument.DateTraitement);
            // TypeDocAGenerer is optional and bound as null when empty, while ActionARealiser on
            // the next line is converted unconditionally.
            command.SetParam("ITATypeDocumentAGenererId", paramDocItalieDocument.TypeDocAGenerer.HasValue ? EnumHelper.GetDataValue(paramDocItalieDocument.TypeDocAGenerer) : null);
            command.SetParam("ITATypeActionARealiserId", EnumHelper.GetDataValue(paramDocItalieDocument.ActionARealiser));
            command.SetParam("EstAGenerer", paramDocItalieDocument.EstAGenerer);
        }

        /// <summary>
        /// Renseigner les paramètres Mandataire DocItalie
        /// </summary>
        /// <param name="command">La datacommand</param>
        /// <param name="paramDocItalieMandataire">Le paramDocItalieMandataire</param>
        /// <param name="paramsDocItalieId">L'identifiant de paramsDocItalie</param>
        private static void RenseignerParamDocItalieMandataire(DataAccessCommand command, ParamDocItalieMandataire paramDocItalieMandataire, Guid paramsDocItalieId)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("DocumentId", paramDocItalieMandataire.DocumentId);
            // MandataireId and NrSection are bound as they stand; the DocumentId above is the
            // upsert key.
            command.SetParam("MandataireId", paramDocItalieMandataire.MandataireId);
            command.SetParam("NrSection", paramDocItalieMandataire.NrSection);
        }

        /// <summary>
        /// Renseigne le NrSectionDefautMandataire DocItalie
        /// </summary>
        /// <param name="command">La datacommand</param>
        /// <param name="paramsDocItalieId">L'identifiant de paramsDocItalie</param>
        /// <param name="paramDocItalieMandataire">Le paramDocItalie</param>
        private static void RenseignerParamDocItalieNrSectionDefautMandataire(DataAccessCommand command, Guid paramsDocItalieId, ParamDocItalieMandataire paramDocItalieMandataire)
        {
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
            command.SetParam("MandataireId", paramDocItalieMandataire.MandataireId);
            // The item's NrSection is bound as NrSectionDefaut, and its MandataireId is the value
            // the UPDATE compares with ITAParamDocSocieteId.
            command.SetParam("NrSectionDefaut", paramDocItalieMandataire.NrSection);
        }

        /// <summary>
        /// Construire ParamsDocItalie
        /// </summary>
        /// <param name="reader">Le reader</param>
        /// <param name="paramsDocItalie">Le paramsDocItalie</param>
        private static void ConstruireParamsDocItalie(DataAccessReaderResult reader, ParamsDocItalie paramsDocItalie)
        {
            // Fills the caller's instance in place instead of returning a new one, so
            // ChargerParamsDocItalie returns the same object whether or not a row was found.
            paramsDocItalie.Id = reader.GetValue<Guid>("Id");
            paramsDocItalie.RepertoireDestination = reader.GetStringValue("RepertoireDestination");
        }

        /// <summary>
        /// Construire la liste de parametres des sociétés pour DocItalie
        /// </summary>
        /// <param name="reader">Le reader</param>
        /// <returns>Un ParamDocItalieSociete.</returns>
        private static ParamDocItalieSociete ConstruireParamDocItalieSociete(DataAccessReaderResult reader)
        {
            // SocieteId and ClientId are nullable because they come from the LEFT JOINs, while Id
            // comes from the base table. The three enum columns are read as strings and parsed by
            // EnumHelper.GetValueOfEnum into nullable enums. NrSectionDefaut comes from the joined
            // client link row.
            return new ParamDocItalieSociete
                {
                    SocieteId = reader.GetNullableValue<Guid>("SocieteId"),
                    ClientId = reader.GetNullableValue<Guid>("ClientId"),
                    Id = reader.GetValue<Guid>("Id"),
                    ProvinceOfficeRegistre = reader.GetStringValue("ProvinceOfficeRegistre"),
                    NrEnregistrementRegistre = reader.GetStringValue("NrEnregistrementRegistre"),
                    TypeLiquidation = EnumHelper.GetValueOfEnum<ITATypeLiquidationEnum?>(reader.GetStringValue("ITATypeLiquidationId")),
                    NombreMembreDirecteur = EnumHelper.GetValueOfEnum<ITANombreMembreDirecteurEnum?>(reader.GetStringValue("ITANombreMembreDirecteurId")),
                    RegimeFiscal = EnumHelper.GetValueOfEnum<ITATypeRegimeFiscalEnum?>(reader.GetStringValue("ITATypeRegimeFiscalId")),
                    UtiliseRepresentantFiscal = reader.GetValue<bool>("UtiliseRepresentantFiscal"),
                    EstNonResidenteItalie = reader.GetValue<bool>("EstNonResidenteItalie"),
                    EstInscritRegistreSociete = reader.GetValue<bool>("EstInscritRegistreSociete"),
                    EstConcerneExportDoc = reader.GetValue<bool>("EstConcerneExportDoc", false),
                    NrSectionDefaut = reader.GetStringValue("NrSectionDefaut")
                };
        }

        /// <summary>
        /// Construire la liste des paramètres client pour DocItalie.
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieClient.</returns>
        private static ParamDocItalieClient ConstruireParamDocItalieClient(DataAccessReaderResult dataReader)
        {
            // TiersId is read with GetGuidValue, and the two flag columns fill the Est-prefixed
            // properties of the object.
            return new ParamDocItalieClient
            {
                TiersId = dataReader.GetGuidValue("TiersId"),
                CodeSDI = dataReader.GetStringValue("CodeSDI"),
                AdressePEC = dataReader.GetStringValue("AdressePEC"),
                FormatTransmission = EnumHelper.GetValueOfEnum<ITATypeFormatTransmissionEnum>(dataReader.GetStringValue("ITATypeFormatTransmissionId")),
                EstRepresentantFiscal = dataReader.GetValue<bool>("RepresentantFiscal"),
                EstOrganisationStableItalie = dataReader.GetValue<bool>("OrganisationStableItalie"),
                BaliseFournisseur = dataReader.GetStringValue("BaliseFournisseur"),
                BaliseLieuLivraison = dataReader.GetStringValue("BaliseLieuLivraison"),
                BaliseArticles = dataReader.GetStringValue("BaliseArticles"),
                BalisePointVente = dataReader.GetStringValue("BalisePointVente")
            };
        }

        /// <summary>
        /// Construire la liste des paramètres articles à commenter pour docItalie.
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieArticle qui est en commentaire.</returns>
        private static ParamDocItalieArticle ConstruireParamDocItalieArticleCommentaire(DataAccessReaderResult dataReader)
        {
            // One article Id with its parsed comment type; both keys of the saved upsert are
            // rebuilt here.
            return new ParamDocItalieArticle
            {
                ArticleId = dataReader.GetGuidValue("ArticleId"),
                TypeCommentaire = EnumHelper.GetValueOfEnum<ITATypeCommentaireEnum>(dataReader.GetStringValue("ITATypeCommentaireId"))
            };
        }

        /// <summary>
        /// Construire la liste des paramètres règlement pour DocItalie
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieReglement.</returns>
        private static ParamDocItalieReglement ConstruireParamDocItalieReglement(DataAccessReaderResult dataReader)
        {
            // The payment code string is kept as read, and the Id column is parsed into the
            // non-nullable payment modality enum.
            return new ParamDocItalieReglement
            {
                CodeModeReglement = dataReader.GetStringValue("CodeModeReglement"),
                ModalitePaiement = EnumHelper.GetValueOfEnum<ITAModalitePaiementEnum>(dataReader.GetStringValue("ITAModalitePaiementId"))
            };
        }

        /// <summary>
        /// Construit la liste des paramètres TVA pour DocItalie
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieTVA.</returns>
        private static ParamDocItalieTVA ConstruireParamDocItalieTVA(DataAccessReaderResult dataReader)
        {
            // The table column Code becomes CodeTVA on the object; both VAT enum types are
            // nullable so an unset column stays unset.
            return new ParamDocItalieTVA
            {
                SocieteId = dataReader.GetGuidValue("SocieteId"),
                TypeEligibiliteTVA = EnumHelper.GetValueOfEnum<ITATypeEligibiliteTVAEnum?>(dataReader.GetStringValue("ITATypeEligibiliteTVAId")),
                TypeNatureTVA = EnumHelper.GetValueOfEnum<ITATypeNatureTVAEnum?>(dataReader.GetStringValue("ITATypeNatureTVAId")),
                CodeTVA = dataReader.GetStringValue("Code"),
                RefNorme = dataReader.GetStringValue("RefNorme")
            };
        }

        /// <summary>
        /// Construit la liste des paramètres taxes pour DocItalie
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieTaxe.</returns>
        private static ParamDocItalieTaxe ConstruireParamDocItalieTaxe(DataAccessReaderResult dataReader)
        {
            // TypeTaxe is parsed into a nullable enum here, like the CPR and RIT codes.
            return new ParamDocItalieTaxe
            {
                CodeTaxe = dataReader.GetStringValue("CodeTaxe"),
                TypeCodeCPR = EnumHelper.GetValueOfEnum<ITATypeCodeCPREnum?>(dataReader.GetStringValue("ITATypeCodeCPRId")),
                TypeCodeRIT = EnumHelper.GetValueOfEnum<ITATypeCodeRITEnum?>(dataReader.GetStringValue("ITATypeCodeRITId")),
                TypeTaxe = EnumHelper.GetValueOfEnum<ITATypeTaxeEnum?>(dataReader.GetStringValue("ITATypeTaxeId"))
            };
        }

        /// <summary>
        /// Construit la liste des documents pour DocItalie
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieDocument.</returns>
        private static ParamDocItalieDocument ConstruireParamDocItalieDocument(DataAccessReaderResult dataReader)
        {
            // DateTraitement is read as a nullable DateTime, so a document with no processing date
            // keeps no date.
            return new ParamDocItalieDocument
            {
                DocumentId = dataReader.GetGuidValue("DocumentId"),
                ActionARealiser = EnumHelper.GetValueOfEnum<ITATypeActionARealiserEnum>(dataReader.GetStringValue("ITATypeActionARealiserId")),
                TypeDocAGenerer = EnumHelper.GetValueOfEnum<ITATypeDocumentAGenererEnum?>(dataReader.GetStringValue("ITATypeDocumentAGenererId")),
                DateTraitement = dataReader.GetNullableValue<DateTime>("DateTraitement"),
                EstAGenerer = dataReader.GetValue<bool>("EstAGenerer")
            };
        }

        /// <summary>
        /// Construire la liste de parametres des mandataires pour DocItalie
        /// </summary>
        /// <param name="dataReader">Le reader</param>
        /// <returns>Un ParamDocItalieMandataire.</returns>
        private static ParamDocItalieMandataire ConstruireParamDocItalieMandataire(DataAccessReaderResult dataReader)
        {
            // Rebuilds the three columns saved by SauverParamDocItalieMandataire: the document
            // key, the agent and its section number.
            return new ParamDocItalieMandataire
            {
                DocumentId = dataReader.GetGuidValue("DocumentId"),
                MandataireId = dataReader.GetGuidValue("MandataireId"),
                NrSection = dataReader.GetStringValue("NrSection")
            };
        }

        /// <summary>
        /// Construire la commande de creation base de la table temporaire..
        /// </summary>
        /// <param name="command">Le datacommand.</param>
        private static void ConstruireCommandCreerTempTableParamSociete(DataAccessCommand command)
        {
            // SELECT INTO with an always-false WHERE copies the column layout of
            // ITAParamDocSociete into a new local temp table without copying rows. SELECT INTO
            // fails if a table of that name already exists in the session, which is why each save
            // ends by dropping it.
            command.CommandText = "SELECT * INTO #tParamSociete FROM GCGestCom.ITAParamDocSociete WHERE 1=0";
        }

        /// <summary>
        /// Construire la commande de creation de la table temporaire.
        /// </summary>
        /// <param name="command">Le dataCommand.</param>
        private static void ConstruireCommandCreerTempTableParamSocieteSociete(DataAccessCommand command)
        {
            // Same empty-copy technique for the company link table, giving a DomaineId,
            // ITAParamDocSocieteId and SocieteId layout to stage into.
            command.CommandText = "SELECT * INTO #tParamSocieteSociete FROM GCGestCom.ITAParamDocSocieteSociete WHERE 1=0";
        }

        /// <summary>
        /// Construire la commande de creation de la table temporaire.
        /// </summary>
        /// <param name="command">Le dataCommand.</param>
        private static void ConstruireCommandCreerTempTableParamSocieteMandataire(DataAccessCommand command)
        {
            // Same empty-copy technique for the client link table; the copied NrSectionDefaut
            // column is left empty by the staged inserts.
            command.CommandText = "SELECT * INTO #tParamSocieteMandataire FROM GCGestCom.ITAParamDocSocieteClient WHERE 1=0";
        }

        /// <summary>
        /// Construire la commande de remplissage de la table temporaire.
        /// </summary>
        /// <param name="command">Le dataCommand.</param>
        /// <param name="paramDocItalieSociete">le paramDocItalieSociete</param>
        /// <param name="paramsDocItalieId">l'id des paramDocItalie.</param>
        private static void ConstruireCommandRemplirTempTableParamSociete(DataAccessCommand command, ParamDocItalieSociete paramDocItalieSociete, Guid paramsDocItalieId)
        {
            // Placeholders follow the column list one for one, and
            // RenseignerParamDocItalieSociete, called next, binds them.
            command.CommandText = @"INSERT INTO #tParamSociete (DomaineId, ITAParamsDocId, Id, ProvinceOfficeRegistre, NrEnregistrementRegistre, ITATypeLiquidationId, ITANombreMembreDirecteurId, ITATypeRegimeFiscalId, UtiliseRepresentantFiscal, EstNonResidenteItalie, EstInscritRegistreSociete, EstConcerneExportDoc) VALUES (@DOMAINEId, @ParamsDocItalieId, @Id, @ProvinceOfficeRegistre, @NrEnregistrementRegistre, @ITATypeLiquidationId, @ITANombreMembreDirecteurId, @ITATypeRegimeFiscalId, @UtiliseRepresentantFiscal, @EstNonResidenteItalie, @EstInscritRegistreSociete, @EstConcerneExportDoc) ";
            RenseignerParamDocItalieSociete(command, paramDocItalieSociete, paramsDocItalieId);
        }

        /// <summary>
        /// Construire la commande de remplissage de la table temporaire.
        /// </summary>
        /// <param name="command">Le dataCommand.</param>
        /// <param name="societeId">le societeId.</param>
        /// <param name="paramDocItalieSocieteId">l'id des paramDocItalie societes.</param>
        private static void ConstruireCommandRemplirTempTableParamSocieteSociete(DataAccessCommand command, Guid societeId, Guid paramDocItalieSocieteId)
        {
            // The SocieteId column is filled from the @TiersId placeholder.
            command.CommandText = "INSERT INTO #tParamSocieteSociete (DomaineId, ITAParamDocSocieteId, SocieteId) VALUES (@DOMAINEId, @ParamDocItalieSocieteId, @TiersId) ";
            RenseignerParamDocItalieSocieteSocieteTiers(command, paramDocItalieSocieteId, societeId);
        }

        /// <summary>
        /// Construire la commande de remplissage de la table temporaire.
        /// </summary>
        /// <param name="command">Le dataCommand.</param>
        /// <param name="clientId">le clientId.</param>
        /// <param name="paramDocItalieSocieteId">l'id des paramDocItalie societes.</param>
        private static void ConstruireCommandRemplirTempTableParamSocieteMandataire(DataAccessCommand command, Guid clientId, Guid paramDocItalieSocieteId)
        {
            // Same shape as the company link insert, but the @TiersId value lands in the ClientId
            // column.
            command.CommandText = "INSERT INTO #tParamSocieteMandataire (DomaineId, ITAParamDocSocieteId, ClientId) VALUES (@DOMAINEId, @ParamDocItalieSocieteId, @TiersId) ";
            RenseignerParamDocItalieSocieteSocieteTiers(command, paramDocItalieSocieteId, clientId);
        }

        /// <summary>
        /// Construire la commande Merge pour la table de paramètres DocItalie avec la table temporaire.
        /// </summary>
        /// <param name="command">La dataCommand.</param>
        private static void ConstruireCommandMergeParamSociete(DataAccessCommand command)
        {
            // The ON clause matches on the full key (DomaineId, ITAParamsDocId, Id), so a staged
            // row whose Id exists under another parameter set is not matched. No parameters are
            // bound; every value comes from the temp table.
            command.CommandText = @"MERGE INTO GCGestCom.ITAParamDocSociete AS Target
                USING #tParamSociete AS Source
                ON Source.DomaineId = Target.DomaineId
                    AND Source.ITAParamsDocId = Target.ITAParamsDocId
                    AND Target.Id = Source.Id
                WHEN MATCHED 
                THEN
                    UPDATE SET
                        Target.ProvinceOfficeRegistre = Source.ProvinceOfficeRegistre,
                        Target.NrEnregistrementRegistre = Source.NrEnregistrementRegistre,
                        Target.ITATypeLiquidationId = Source.ITATypeLiquidationId,
                        Target.ITANombreMembreDirecteurId = Source.ITANombreMembreDirecteurId,
                        Target.ITATypeRegimeFiscalId = Source.ITATypeRegimeFiscalId,
                        Target.UtiliseRepresentantFiscal = Source.UtiliseRepresentantFiscal,
                        Target.EstNonResidenteItalie = Source.EstNonResidenteItalie,
                        Target.EstInscritRegistreSociete = Source.EstInscritRegistreSociete,
                        Target.EstConcerneExportDoc = Source.EstConcerneExportDoc


                WHEN NOT MATCHED BY TARGET 
                THEN 
                    INSERT (DomaineId, ITAParamsDocId, Id, ProvinceOfficeRegistre, NrEnregistrementRegistre, ITATypeLiquidationId,ITANombreMembreDirecteurId, ITATypeRegimeFiscalId, UtiliseRepresentantFiscal, EstNonResidenteItalie, EstInscritRegistreSociete, EstConcerneExportDoc) 
                VALUES (Source.DomaineId, Source.ITAParamsDocId, Source.Id, Source.ProvinceOfficeRegistre, Source.NrEnregistrementRegistre, Source.ITATypeLiquidationId, Source.ITANombreMembreDirecteurId, Source.ITATypeRegimeFiscalId, Source.UtiliseRepresentantFiscal, Source.EstNonResidenteItalie, Source.EstInscritRegistreSociete, Source.EstConcerneExportDoc)
                ;";
        }

        /// <summary>
        /// Construire la commande Merge pour la table de paramètres DocItalie avec la table temporaire.
        /// </summary>
        /// <param name="command">La dataCommand.</param>
        /// <param name="paramsDocItalieId">l'id des paramsDocItalie</param>
        private static void ConstruireCommandMergeParamSocieteSociete(DataAccessCommand command, Guid paramsDocItalieId)
        {
            // The NOT MATCHED BY SOURCE branch is narrowed to this domain and to links whose
            // company row belongs to this parameter set. Links of other parameter sets therefore
            // survive even though they are absent from the temp table. Matched rows fall into no
            // branch and stay as they are.
            command.CommandText = @"MERGE INTO GCGestCom.ITAParamDocSocieteSociete AS Target
                    USING #tParamSocieteSociete AS Source
                    ON Source.DomaineId = Target.DomaineId
                        AND Source.ITAParamDocSocieteId = Target.ITAParamDocSocieteId
                        AND Target.SocieteId = Source.SocieteId
                    WHEN NOT MATCHED BY TARGET 
                    THEN 
                        INSERT (DomaineId, ITAParamDocSocieteId, SocieteId) 
                    VALUES (Source.DomaineId, Source.ITAParamDocSocieteId, Source.SocieteId)

                    WHEN NOT MATCHED BY Source AND Target.DomaineId = @DOMAINEID AND EXISTS (SELECT 1 FROM GCGestCom.ITAParamDocSociete WHERE Id = Target.ITAParamDocSocieteId AND ITAParamsDocId = @ParamsDocItalieId)
                    THEN 
                        DELETE 
                    ;";
            // Bound after the text is set; these supply the @DOMAINEID and @ParamsDocItalieId read
            // by the delete condition.
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
        }

        /// <summary>
        /// Construire la commande Merge pour la table de paramètres DocItalie avec la table temporaire.
        /// </summary>
        /// <param name="command">La dataCommand.</param>
        /// <param name="paramsDocItalieId">l'id des paramsDocItalie</param>
        private static void ConstruireCommandMergeParamSocieteMandataire(DataAccessCommand command, Guid paramsDocItalieId)
        {
            // Mirrors the company link merge on ITAParamDocSocieteClient, with ClientId as the
            // third key column.
            command.CommandText = @"MERGE INTO GCGestCom.ITAParamDocSocieteClient AS Target
                    USING #tParamSocieteMandataire AS Source
                    ON Source.DomaineId = Target.DomaineId
                        AND Source.ITAParamDocSocieteId = Target.ITAParamDocSocieteId
                        AND Target.ClientId = Source.ClientId
                    WHEN NOT MATCHED BY TARGET 
                    THEN 
                        INSERT (DomaineId, ITAParamDocSocieteId, ClientId) 
                    VALUES (Source.DomaineId, Source.ITAParamDocSocieteId, Source.ClientId)

                    WHEN NOT MATCHED BY Source AND Target.DomaineId = @DOMAINEID AND EXISTS (SELECT 1 FROM GCGestCom.ITAParamDocSociete WHERE Id = Target.ITAParamDocSocieteId AND ITAParamsDocId = @ParamsDocItalieId)
                    THEN 
                        DELETE 
                    ;";
            RenseignerParamDocItalieBase(command, paramsDocItalieId);
        }

        /// <summary>
        /// Construire la commande pour détruire la table temporaire.
        /// </summary>
        /// <param name="command">La dataCommande.</param>
        private static void ConstruireCommandDetruireTempTableParamSociete(DataAccessCommand command)
        {
            // Dropped explicitly so the next save can create #tParamSociete again with SELECT
            // INTO.
            command.CommandText = "DROP table #tParamSociete;";
        }

        /// <summary>
        /// Construire la commande pour détruire la table temporaire.
        /// </summary>
        /// <param name="command">La dataCommande.</param>
        private static void ConstruireCommandDetruireTempTableParamSocieteSociete(DataAccessCommand command)
        {
            // Dropped so a later call can recreate #tParamSocieteSociete.
            command.CommandText = "DROP table #tParamSocieteSociete;";
        }

        /// <summary>
        /// Construire la commande pour détruire la table temporaire.
        /// </summary>
        /// <param name="command">La dataCommande.</param>
        private static void ConstruireCommandDetruireTempTableParamSocieteMandataire(DataAccessCommand command)
        {
            // Dropped so a later call can recreate #tParamSocieteMandataire.
            command.CommandText = "DROP table #tParamSocieteMandataire;";
        }
    }
}
