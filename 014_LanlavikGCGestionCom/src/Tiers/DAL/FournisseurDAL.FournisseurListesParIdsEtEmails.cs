/*
 * Batch loaders that read supplier data for the current domain, one query per topic: free fields,
 * document forms, default delivery transport, grouping types, accounting, excise, notes, and a
 * lookup by email. Each method opens a GCDataAccessSession tied to its BusinessResult and binds
 * @DOMAINEID from GCService.RenvoyerDomaine(). It passes the requested ids (or emails) as a
 * table-valued parameter that the SQL inner-joins, so only listed suppliers come back. It maps
 * each row, usually through a CreationFournisseur…APartirDataReader method of this class, stores
 * the collection in result.Value, and calls Complete only when result.IsSuccess holds.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data.Sql.Type;
using Lanlavik.GC.Common.Contract;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class FournisseurDAL
    {
        #region Zones libres

        /// <summary>
        /// Returns the text, list, date and numeric free fields of each requested supplier, keyed
        /// by supplier Id. Ids not found among the domain's suppliers get no entry. Suppliers with
        /// no free fields at all still get an entry, because every free-field source is LEFT
        /// JOINed.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> ChargerFournisseurListesZonesLibresParIds(List<Guid> listeTiersId)
        {
            // The same result instance is handed to the session and tested through IsSuccess
            // before Complete, so the session and the returned value share one success state.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> result = new BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // Each CTE pivots one kind of supplier ('FOUR') free field: ALPHA and LISTE into
                // six columns, DATE into two and NUM into four, using the field's Ordre as the
                // column. A value whose Ordre lies outside the IN list never reaches a column. MIN
                // keeps a single value when several rows share a supplier and Ordre. PIVOT groups
                // on the remaining columns, FournisseurId and DomaineId, giving one row per
                // supplier. Example: text rows Ordre 2 = 'A' and Ordre 5 = 'B' give ZlAlpha2 =
                // 'A', ZlAlpha5 = 'B' and NULL in the other four.
                const string sqlCommandText =
                    //Zones libres Texte
                    @"WITH CTE_ZoneLibreTexte ( FournisseurId, DomaineId, ZlAlpha1, ZlAlpha2, ZlAlpha3, ZlAlpha4, ZlAlpha5, ZlAlpha6 )
												AS ( SELECT FournisseurId,DomaineId,pvt.[1] AS ZlAlpha1,
															pvt.[2] AS ZlAlpha2,
															pvt.[3] AS ZlAlpha3,
															pvt.[4] AS ZlAlpha4, 
															pvt.[5] AS ZlAlpha5, 
															pvt.[6] AS ZlAlpha6
													 FROM (SELECT czlt.FournisseurId,czlt.DomaineId,czlt.Valeur,tzl.Ordre
																FROM GCGestCom.TiersZoneLibre tzl 
															INNER JOIN GCGestCom.FournisseurZoneLibreTexte czlt 
																ON tzl.Id = czlt.TiersZoneLibreId
																AND tzl.DomaineId = czlt.DomaineId
																WHERE czlt.DomaineId= @DOMAINEID
																AND tzl.TypeZoneLibreTiersId = 'ALPHA'
																AND tzl.TypeTiersId = 'FOUR'
														) test 
												PIVOT 
												(MIN(Valeur) FOR Ordre IN ([1],[2],[3],[4],[5],[6]))
												 pvt ),
											CTE_ZoneLibreListe ( FournisseurId,DomaineId,ZlListe1,ZlListe2,ZlListe3,ZlListe4,ZlListe5,ZlListe6 )
												AS ( SELECT FournisseurId,DomaineId,
																	pvt.[1] AS ZlListe1,
																	pvt.[2] AS ZlListe2,
																	pvt.[3] AS ZlListe3,
																	pvt.[4] AS ZlListe4, 
																	pvt.[5] AS ZlListe5, 
																	pvt.[6] AS ZlListe6
													 FROM (SELECT czlt.FournisseurId,czlt.DomaineId,tzl.Ordre,ZLLV.Libelle
																FROM GCGestCom.TiersZoneLibre tzl 
															INNER JOIN GCGestCom.FournisseurZoneLibreListe czlt 
																ON tzl.Id = czlt.TiersZoneLibreId
																AND tzl.DomaineId = czlt.DomaineId
															INNER JOIN GCGestCom.TiersZoneLibreListeValeur ZLLV on ZLLV.DomaineId = czlt.DomaineId and ZLLV.Id = czlt.ValeurId
																WHERE czlt.DomaineId= @DOMAINEID
																AND tzl.TypeZoneLibreTiersId = 'LISTE'
																AND tzl.TypeTiersId = 'FOUR'
														) test 
												PIVOT 
												(MIN(Libelle) FOR Ordre IN ([1],[2],[3],[4],[5],[6]))
												 pvt ),
											CTE_ZoneLibreDate ( FournisseurId,DomaineId,ZlDate1,ZlDate2 )
												AS ( SELECT FournisseurId,DomaineId,
																	pvt.[1] AS ZlDate1,
																	pvt.[2] AS ZlDate2
													 FROM (SELECT czlt.FournisseurId,czlt.DomaineId,czlt.Valeur,tzl.Ordre
																FROM GCGestCom.TiersZoneLibre tzl 
															INNER JOIN GCGestCom.FournisseurZoneLibreDate czlt 
																ON tzl.Id = czlt.TiersZoneLibreId
																AND tzl.DomaineId = czlt.DomaineId
																WHERE czlt.DomaineId= @DOMAINEID
																AND tzl.TypeZoneLibreTiersId = 'DATE'
																AND tzl.TypeTiersId = 'FOUR'
														) test 
												PIVOT 
												(MIN(Valeur) 
												 FOR Ordre IN ([1],[2]))
												 pvt ),
											CTE_ZoneLibreNumerique ( FournisseurId,DomaineId,ZlNumerique1,ZlNumerique2,ZlNumerique3,ZlNumerique4 )
												AS ( SELECT FournisseurId,DomaineId,
																	pvt.[1] AS ZlNumerique1,
																	pvt.[2] AS ZlNumerique2,
																	pvt.[3] AS ZlNumerique3,
																	pvt.[4] AS ZlNumerique4
													 FROM (SELECT czlt.FournisseurId,czlt.DomaineId,czlt.Valeur,tzl.Ordre
																FROM GCGestCom.TiersZoneLibre tzl 
															INNER JOIN GCGestCom.FournisseurZoneLibreNumerique czlt 
																ON tzl.Id = czlt.TiersZoneLibreId
																AND tzl.DomaineId = czlt.DomaineId
																WHERE czlt.DomaineId= @DOMAINEID
																AND tzl.TypeZoneLibreTiersId = 'NUM'
																AND tzl.TypeTiersId = 'FOUR'
														) test 
												PIVOT 
												(MIN(Valeur) FOR Ordre IN ([1],[2],[3],[4]))
												 pvt )

										SELECT F.Id, ZlAlpha1, ZlAlpha2, ZlAlpha3, ZlAlpha4, ZlAlpha5, ZlAlpha6,
															ZlListe1, ZlListe2, ZlListe3, ZlListe4, ZlListe5, ZlListe6,
															ZlDate1, ZlDate2,
															ZlNumerique1, ZlNumerique2, ZlNumerique3, ZlNumerique4
										  FROM GCGestCom.Fournisseur F 
											 INNER JOIN @TIERSID TIERS on TIERS.Id = F.Id
											LEFT JOIN CTE_ZoneLibreTexte ON CTE_ZoneLibreTexte.FournisseurId = F.Id AND CTE_ZoneLibreTexte.DomaineId = F.DomaineId
											LEFT JOIN CTE_ZoneLibreListe ON CTE_ZoneLibreListe.FournisseurId = F.Id AND CTE_ZoneLibreListe.DomaineId = F.DomaineId
											LEFT JOIN CTE_ZoneLibreDate ON CTE_ZoneLibreDate.FournisseurId = F.Id AND CTE_ZoneLibreDate.DomaineId = F.DomaineId
											LEFT JOIN CTE_ZoneLibreNumerique ON CTE_ZoneLibreNumerique.FournisseurId = F.Id AND CTE_ZoneLibreNumerique.DomaineId = F.DomaineId
										 WHERE F.DomaineId = @DOMAINEID";


                #endregion

                // The command is created from the session, so it runs inside the session opened
                // above and is disposed before the session.
                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    // @DOMAINEID is used both inside every CTE and in the final WHERE, so rows
                    // from other domains are excluded on both sides of the LEFT JOINs.
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Fills @TIERSID from the id list; the INNER JOIN on it is what limits the
                    // query to the requested suppliers. A duplicated id produces duplicated rows,
                    // which the dictionary indexer below collapses into one entry.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeTiersId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        // Built inside the reader block and assigned only after the loop, so
                        // result.Value never holds a partly filled dictionary. No matching rows
                        // gives an empty dictionary, not null.
                        Dictionary<Guid, ClientFournisseurListeZonesLibres> listefournisseurlisteZonesLibres = new Dictionary<Guid, ClientFournisseurListeZonesLibres>();
                        while (drr.Read())
                        {
                            ClientFournisseurListeZonesLibres fournisseurListeZonesLibres = CreationFournisseurListeZonesLibresAPartirDataReader(drr);
                            // The indexer is used instead of Add, so a repeated Id overwrites the
                            // earlier entry instead of throwing.
                            listefournisseurlisteZonesLibres[drr.GetGuidValue("Id")] = fournisseurListeZonesLibres;
                        }
                        result.Value = listefournisseurlisteZonesLibres;
                    }
                    // Complete is skipped when the result is not a success, leaving the session to
                    // be disposed without it.
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }
        #endregion

        #region Formes documents
        /// <summary>
        /// Returns, per requested supplier Id, the paper form, mail form and number of copies for
        /// the BL, CM and FA document types, together with the supplier's LanguageId.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>> ChargerFournisseurListesDocumentsParIds(List<Guid> listeTiersId)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>> result = new BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // Each LEFT JOIN wraps an inner join of FormeDocumentFournisseur with
                // TypeFormeDocument limited to one type code. A supplier missing a form for one
                // type still appears, with NULL in that type's three columns. The BL, CM and FA
                // suffixes keep the three sets of columns apart for the row mapper. If a supplier
                // has two forms of the same type, it yields several rows and the last one read
                // wins in the dictionary.
                const string sqlCommandText =
                    // Formes documents
                  @" SELECT F.Id,
                            FDBL.FormePapier AS FormePapierBL, FDBL.FormeMail AS FormeMailBL, FDBL.NbExemplaires AS NbExemplairesBL,
                            FDCM.FormePapier AS FormePapierCM, FDCM.FormeMail AS FormeMailCM, FDCM.NbExemplaires AS NbExemplairesCM,
                            FDFA.FormePapier AS FormePapierFA, FDFA.FormeMail AS FormeMailFA, FDFA.NbExemplaires AS NbExemplairesFA,
                            F.LanguageId
 
                     FROM GCGestCom.Fournisseur F INNER JOIN @TIERSID TIERS on TIERS.Id = F.Id
	                          LEFT JOIN ( GCGestCom.FormeDocumentFournisseur FDBL 
                                INNER JOIN GCGestCom.TypeFormeDocument TFDBL ON TFDBL.Id = FDBL.TypeFormeDocumentId AND TFDBL.Id = 'BL')
			                            ON FDBL.DomaineId = F.DomaineId AND FDBL.FournisseurId = F.Id
                          LEFT JOIN ( GCGestCom.FormeDocumentFournisseur FDCM 
                                INNER JOIN GCGestCom.TypeFormeDocument TFDCM ON TFDCM.Id = FDCM.TypeFormeDocumentId AND TFDCM.Id = 'CM')
                                ON FDCM.DomaineId = F.DomaineId AND FDCM.FournisseurId = F.Id	
                         LEFT JOIN ( GCGestCom.FormeDocumentFournisseur FDFA 
                                INNER JOIN GCGestCom.TypeFormeDocument TFDFA ON TFDFA.Id = FDFA.TypeFormeDocumentId AND TFDFA.Id = 'FA')
                                ON FDFA.DomaineId = F.DomaineId AND FDFA.FournisseurId = F.Id				

                     WHERE F.DomaineId = @DOMAINEID";


                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    // The domain filter applies to the supplier table, and the form joins match on
                    // F.DomaineId, so forms are only taken from the same domain.
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeTiersId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeDocuments> listefournisseurlisteFormesDocuments = new Dictionary<Guid, ClientFournisseurListeDocuments>();
                        while (drr.Read())
                        {
                            ClientFournisseurListeDocuments fournisseuFormesDocuments = CreationFournisseurListeDocumentsAPartirDataReader(drr);
                            // Keyed by supplier Id with the indexer, so repeated rows for one
                            // supplier keep only the last mapped object.
                            listefournisseurlisteFormesDocuments[drr.GetGuidValue("Id")] = fournisseuFormesDocuments;
                        }
                        result.Value = listefournisseurlisteFormesDocuments;
                    }
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Adresses livraison

        /// <summary>
        /// Returns transport settings taken from each requested supplier's default delivery
        /// address: carrier, freight billing type, default packaging, preparation instructions,
        /// delivery remarks and the delivery weekdays. The result is keyed by FournisseurId.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>> ChargerFournisseurListesInfosTransportParIds(List<Guid> listeTiersId)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>> result = new BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // The CTE pivots weekday rows per address. JourSemaineId values 1 to 6 land in
                // Jour1 to Jour6 and value 0 lands in Jour7. Each column holds the day id itself,
                // or NULL when that day is absent, so a day is set exactly when its column is not
                // NULL. Example: rows 1 and 0 give Jour1 = 1 and Jour7 = 0, with the rest NULL;
                // Jour7 set to 0 is a selected day. Only addresses flagged AdresseParDefaut are
                // kept. A supplier without such an address gets no row.
                const string sqlCommandText =
                    // JourLivraison
                  @"WITH CTE_JourLivraison (AdresseLivraisonId, DomaineId, Jour1, Jour2, Jour3, Jour4, Jour5, Jour6, Jour7) 
												AS (SELECT AdresseLivraisonId, DomaineId, 
                                                            pvt.[1] AS Jour1,
                                                            pvt.[2] AS Jour2,
                                                            pvt.[3] AS Jour3,
                                                            pvt.[4] AS Jour4,
                                                            pvt.[5] AS Jour5,
                                                            pvt.[6] AS Jour6,
                                                            pvt.[0] AS Jour7
                                                 FROM (SELECT aljs.AdresseLivraisonId, aljs.DomaineId, aljs.JourSemaineId FROM GCGestCom.AdresseLivraisonJourSemaine aljs 
                                                     ) Jour 
                                              PIVOT
                                              (MIN(JourSemaineId) FOR JourSemaineId IN([1],[2],[3],[4],[5],[6],[0])) pvt )

										      SELECT 
													FA.FournisseurId,
													AL.TransporteurId, 
                                                    AL.TypeFacturationPortId,
                                                    AL.EmballageParDefautId,
                                                    ALC.Contenu AS ConsignesPreparation,
                                                    ALR.Contenu AS RemarquesLivraison,
                                                    Jour1, Jour2, Jour3, Jour4, Jour5, Jour6, Jour7
										      FROM GCGestCom.FournisseurAdresseLivraison FA
											 INNER JOIN GCGestCom.AdresseLivraison AL ON AL.DomaineId = FA.DomaineId AND FA.AdresseLivraisonId = AL.AdresseId
											 INNER JOIN @TIERSID TIERS on TIERS.Id = FA.FournisseurId
											LEFT JOIN CTE_JourLivraison ON CTE_JourLivraison.AdresseLivraisonId = FA.AdresseLivraisonId AND CTE_JourLivraison.DomaineId = FA.DomaineId
                                            LEFT JOIN GCGestCom.AdresseLivraisonConsignes ALC ON ALC.DomaineId = AL.DomaineId AND ALC.AdresseLivraisonId = FA.AdresseLivraisonId
                                            LEFT JOIN GCGestCom.AdresseLivraisonRemarque ALR ON ALR.DomaineId = FA.DomaineId AND ALR.AdresseLivraisonId = FA.AdresseLivraisonId
										     WHERE FA.AdresseParDefaut = 'true'
				                               AND FA.DomaineId = @DOMAINEID";


                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Here the id list is joined against FA.FournisseurId rather than a supplier
                    // table, so an id with no default delivery address produces no row.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeTiersId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeTransport> listefournisseurListeInfosTransport = new Dictionary<Guid, ClientFournisseurListeTransport>();
                        while (drr.Read())
                        {
                            ClientFournisseurListeTransport fournisseurListeInfosTransport = CreationFournisseurListeInfosTransportAPartirDataReader(drr);
                            // Keyed by FournisseurId rather than Id. If a supplier has more than
                            // one address flagged as default, or several consignes or remarks
                            // rows, the last row read replaces the earlier ones.
                            listefournisseurListeInfosTransport[drr.GetGuidValue("FournisseurId")] = fournisseurListeInfosTransport;
                        }
                        result.Value = listefournisseurListeInfosTransport;
                    }
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Moyens de transfert des documents

        /// <summary>
        /// Returns, per requested supplier Id, the grouping types stored on the supplier for BL and
        /// CM documents.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> ChargerFournisseurListesRegroupementsTransfertsDocumentsParIds(List<Guid> listeTiersId)
        {
            BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> result = new BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                const string sqlCommandText =
                    // Transfert document
                  @"SELECT F.Id, F.TypeRegroupementBLId, F.TypeRegroupementCMId
                     FROM GCGestCom.Fournisseur F INNER JOIN @TIERSID TIERS on TIERS.Id = F.Id
                     WHERE F.DomaineId = @DOMAINEID";

                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The INNER JOIN on @TIERSID means ids not present in the domain's Fournisseur
                    // table get no dictionary entry.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeTiersId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        Dictionary<Guid, RegroupementsTransfertsDocuments> listefournisseurRegroupementsTransfertsDocuments = new Dictionary<Guid, RegroupementsTransfertsDocuments>();
                        while (drr.Read())
                        {
                            RegroupementsTransfertsDocuments ClientRegroupementsTransfertsDocuments = CreationFournisseurListesRegroupementsTransfertsDocumentsAPartirDataReader(drr);
                            // The indexer assignment makes a duplicated id in the input harmless:
                            // the same supplier row is simply written twice.
                            listefournisseurRegroupementsTransfertsDocuments[drr.GetGuidValue("Id")] = ClientRegroupementsTransfertsDocuments;
                        }
                        result.Value = listefournisseurRegroupementsTransfertsDocuments;
                    }
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Informations comptables

        /// <summary>
        /// Returns, per requested supplier Id, the centralising account flag or value stored on the
        /// supplier and the account number read from CFGIP.VueClientCompte. That view is matched on
        /// ClientTiersId equal to the supplier Id.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, InformationsComptables>> ChargerFournisseurListesInformationsComptablesParIds(List<Guid> listeFournisseursId)
        {
            BusinessResult<Dictionary<Guid, InformationsComptables>> result = new BusinessResult<Dictionary<Guid, InformationsComptables>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // The LEFT JOIN keeps suppliers with no account in the view, with NumeroCompte
                // NULL. A supplier matching several view rows yields several rows, and the last
                // one read wins below.
                const string sqlCommandText =
                    // Informations comptable
                  @"SELECT F.Id, F.CompteCentralisateur, VCC.NumeroCompte 
                     FROM GCGestCom.Fournisseur F 
                        INNER JOIN @TIERSID TIERS on TIERS.Id = F.Id 
                          LEFT JOIN CFGIP.VueClientCompte VCC ON VCC.DomaineId = F.DomaineId 
                                                                  AND VCC.ClientTiersId = F.Id
                     WHERE F.DomaineId = @DOMAINEID";

                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeFournisseursId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        Dictionary<Guid, InformationsComptables> listeFournisseurInformationsComptables = new Dictionary<Guid, InformationsComptables>();
                        while (drr.Read())
                        {
                            InformationsComptables FournisseurFiltreSecurises = CreationFournisseurListesInformationsComptablesAPartirDataReader(drr);
                            // Indexer assignment: one entry per supplier Id, with later rows
                            // replacing earlier ones.
                            listeFournisseurInformationsComptables[drr.GetGuidValue("Id")] = FournisseurFiltreSecurises;
                        }
                        result.Value = listeFournisseurInformationsComptables;
                    }
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }
        #endregion

        #region Informations Accises

        /// <summary>
        /// Returns, per requested supplier Id, the excise numbers, the CVI/EVV number, the beverage
        /// retailer flag and the excise movement status type stored directly on the supplier row.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, InformationsAccises>> ChargerFournisseurListesInformationsAccisesParIds(List<Guid> listeFournisseursId)
        {
            BusinessResult<Dictionary<Guid, InformationsAccises>> result = new BusinessResult<Dictionary<Guid, InformationsAccises>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // Only the Fournisseur table is read, so each listed supplier in the domain yields
                // at most one row and a duplicated input id yields a repeated row.
                const string sqlCommandText =
                    // Informations accises
                   @"SELECT F.Id, F.NrAcciseDeclarant, F.NrAcciseEntrepot, F.NrCVIEVV, F.EstDebitantBoissons, F.TypeStatutMvtAcciseId
                     FROM GCGestCom.Fournisseur F 
                        INNER JOIN @TIERSID TIERS on TIERS.Id = F.Id 
                     WHERE F.DomaineId = @DOMAINEID";

                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeFournisseursId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        var listeFournisseurInformationsAccises = new Dictionary<Guid, InformationsAccises>();
                        while (drr.Read())
                        {
                            InformationsAccises informationsAccises = CreationFournisseurListesInformationsAccisesAPartirDataReader(drr);
                            listeFournisseurInformationsAccises[drr.GetGuidValue("Id")] = informationsAccises;
                        }
                        result.Value = listeFournisseurInformationsAccises;
                    }
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }
        #endregion

        #region Bloc notes

        /// <summary>
        /// Returns, per requested supplier Id, the content of its comment record, with no separate
        /// mapper. The string is read directly from the Contenu column.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, string>> ChargerFournisseurListesBlocNotesParIds(List<Guid> listeFournisseursId)
        {
            BusinessResult<Dictionary<Guid, string>> result = new BusinessResult<Dictionary<Guid, string>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // The LEFT JOIN keeps suppliers without a comment row, so they still receive an
                // entry. Several comment rows for one supplier produce several rows, and only the
                // last one read is kept.
                const string sqlCommandText =
                    // Bloc notes
                    @"SELECT F.Id, FC.Contenu 
                        FROM GCGestCom.Fournisseur F 
                        INNER JOIN @TIERSID TIERS on TIERS.Id = F.Id 
                            LEFT JOIN GCGestCom.FournisseurCommentaire FC ON FC.DomaineId = F.DomaineId 
                                                            AND FC.FournisseurId = F.Id
                        WHERE F.DomaineId = @DOMAINEID";

                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeFournisseursId, sqlCommand, "@TIERSID", false);
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        Dictionary<Guid, string> listeFournisseurBlocNotes = new Dictionary<Guid, string>();
                        while (drr.Read())
                        {
                            // Contenu is read whether or not the LEFT JOIN found a comment, so the
                            // value stored for a supplier without notes is whatever GetStringValue
                            // returns for a NULL column.
                            String blocNotes = drr.GetStringValue("Contenu");
                            listeFournisseurBlocNotes[drr.GetGuidValue("Id")] = blocNotes;
                        }
                        result.Value = listeFournisseurBlocNotes;
                    }
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }
        #endregion

        #region Charger les fournisseurs à partir de leurs Email

        /// <summary>
        /// Finds suppliers whose coordinates email equals one of the given addresses. It returns a
        /// flat list of Id, Code and Email rather than a dictionary, so no deduplication happens.
        /// </summary>
        public static BusinessResult<List<FournisseurListe>> ChargerListeFournisseursAvecEmails(List<string> listeEmails)
        {
            BusinessResult<List<FournisseurListe>> result = new BusinessResult<List<FournisseurListe>>();
            using (GCDataAccessSession mySession = new GCDataAccessSession(result, typeof(FournisseurDAL)))
            {
                #region Fournisseur charger

                // The INNER JOIN to VueCoordonnees compares T's columns, so a supplier without a
                // matching VueTiers row is dropped even though VueTiers is LEFT JOINed. Emails are
                // matched with SQL equality, under the column's collation. The @EMAILS table
                // carries a DomainId column that must equal the coordinates' domain.
                const string sqlCommandText =

                    @"SELECT F.TiersId, F.Code, CO.Email
                        FROM CFGIP.VueFournisseur F 
                            LEFT JOIN CFGIP.VueTiers T ON T.DomaineId = F.DomaineId AND T.Id = F.TiersId
                            INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId
                            INNER JOIN @EMAILS EMAILS ON EMAILS.DomainId = CO.DomaineId AND EMAILS.Value = CO.Email
                        WHERE F.DomaineId = @DOMAINEID";

                #endregion

                using (DataAccessCommand sqlCommand = mySession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The helper returns a complete table-valued parameter named EMAILS, holding
                    // both Value and DomainId columns as the SQL expects. It is passed to SetParam
                    // as a parameter object, unlike the Guid lists above, which are filled into
                    // the command directly.
                    sqlCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeEmails, "EMAILS"));
                    using (DataAccessReaderResult drr = sqlCommand.ExecuteReader())
                    {
                        // Each matching row is appended, so an email listed twice or shared by
                        // several suppliers produces several entries. An empty email list yields
                        // an empty list.
                        List<FournisseurListe> result1 = new List<FournisseurListe>();
                        while (drr.Read())
                        {
                            FournisseurListe fournisseurListe1 = new FournisseurListe
                            {
                                Id = drr.GetGuidValue("TiersId"),
                                Code = drr.GetStringValue("Code"),
                                Email = drr.GetStringValue("Email"),
                            };
                            result1.Add(fournisseurListe1);
                        }
                        result.Value = result1;
                    }
                    // As in the other loaders, Complete follows only a successful result, after
                    // the reader has been disposed.
                    if (result.IsSuccess)
                    {
                        mySession.Complete();
                    }
                }
            }
            return result;
        }

        #endregion
    }

}
