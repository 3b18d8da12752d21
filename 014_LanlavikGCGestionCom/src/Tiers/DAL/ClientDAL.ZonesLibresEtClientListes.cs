/*
 * Reads client data for commercial management, always scoped to the domain returned by
 * GCService.RenvoyerDomaine(): free-zone values by type, client ids found from codes, payment
 * details, client list rows and default delivery addresses. Every method follows the same pattern.
 * It creates a BusinessResult, opens a GCDataAccessSession bound to that result, runs a
 * parameterized command, maps the rows, and calls session.Complete only when the result reports
 * success. DonnerRequeteClientListe supplies the shared company-plus-person query text for two of
 * the list loaders. CreationClientListeAPartirDataReader maps the rows for all three list loaders.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.Common.DAL;
using System.Globalization;
#endregion

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe DAL pour ClientDAL.cs
    /// </summary>
    public static partial class ClientDAL
    {
        /// <summary>
        /// Loads the list-type free-zone values of one client in the current domain. Unlike the
        /// numeric, text and date loaders, it selects ValeurId instead of Valeur. It tags each row
        /// with TypeZoneLibreTiersEnum.Liste so that the shared row builder knows which kind of
        /// zone the row belongs to.
        /// </summary>
        public static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresListeParClientId(Guid clientId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> res = new BusinessResult<List<ValeurZoneLibreTiers>>();
            // The session is given res. The only success test in this method is res.IsSuccess
            // after the reader is disposed, and Complete is skipped when it is false.
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                StringBuilder sSqlQuery = new StringBuilder();
                sSqlQuery.Append("SELECT ValeurId, TiersZoneLibreId ");
                sSqlQuery.Append("FROM GCGestCom.ClientZoneLibreListe ");
                sSqlQuery.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");
                using (DataAccessCommand command = session.CreateSqlCommand(sSqlQuery.ToString()))
                {
                    // Both the domain and the client id filter the rows, so a client id that
                    // belongs to another domain returns no rows.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The list is created once ExecuteReader has returned, so a query with
                        // zero matching rows yields an empty list rather than a null Value.
                        res.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            res.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Liste));
                        }
                    }
                    // Complete runs only when the result reports success. Otherwise the session is
                    // disposed without it, and the caller receives res as it stands.
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Loads the numeric free-zone values of one client from ClientZoneLibreNumerique, reading
        /// the Valeur column and tagging each row with TypeZoneLibreTiersEnum.Num.
        /// </summary>
        public static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresNumeriqueParClientId(Guid clientId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> res = new BusinessResult<List<ValeurZoneLibreTiers>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                StringBuilder sSqlQuery = new StringBuilder();
                sSqlQuery.Append("SELECT Valeur, TiersZoneLibreId ");
                sSqlQuery.Append("FROM GCGestCom.ClientZoneLibreNumerique ");
                sSqlQuery.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");
                using (DataAccessCommand command = session.CreateSqlCommand(sSqlQuery.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        res.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            res.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Num));
                        }
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Loads the text free-zone values of one client from ClientZoneLibreTexte, reading the
        /// Valeur column and tagging each row with TypeZoneLibreTiersEnum.Alpha.
        /// </summary>
        public static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresAlphanumeriqueParClientId(Guid clientId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> res = new BusinessResult<List<ValeurZoneLibreTiers>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                StringBuilder sSqlQuery = new StringBuilder();
                sSqlQuery.Append("SELECT Valeur, TiersZoneLibreId ");
                sSqlQuery.Append("FROM GCGestCom.ClientZoneLibreTexte ");
                sSqlQuery.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");
                using (DataAccessCommand command = session.CreateSqlCommand(sSqlQuery.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        res.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            res.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Alpha));
                        }
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Maps tiers codes to client tiers ids in the current domain. When connecteurId has a
        /// value, the codes are also matched against the external codes recorded for that connector
        /// in CorrespondanceTiersConnecteur, and the ids from both matches are combined. Codes that
        /// match nothing simply contribute no id.
        /// </summary>
        public static BusinessResult<List<Guid>> ChargerListeClientIdParListeCodeTiersEtConnecteur(IEnumerable<string> listeCodeTiers, Guid? connecteurId)
        {
            BusinessResult<List<Guid>> res = new BusinessResult<List<Guid>>();
            List<Guid> listeTiersId = new List<Guid>();
            // This SELECT ends with UNION ALL so that it can be placed in front of the client-code
            // query. Its rows are not grouped, so the same id may come back several times.
            const string AJOUT_SI_CONNECTEUR = " SELECT CTC.TiersId  "
                                                                    + "FROM @ListeCodeClient LC  "
                                                                    + "INNER JOIN GCGestCom.CorrespondanceTiersConnecteur CTC ON LC.DomainId = ctc.DomaineId  "
                                                                    + "AND CTC.CodeExterne = LC.Value WHERE CTC.ConnecteurId = @CONNECTEURID AND CTC.DomaineId = @DOMAINEID  UNION ALL ";
            // Concatenating null with a string in C# yields the string alone, so without a
            // connector the SQL is only the client-code query. Its GROUP BY TiersId applies to
            // that last SELECT only, not to the union.
            string sql = (connecteurId.HasValue ? AJOUT_SI_CONNECTEUR : null)
                             + " SELECT VC.TiersId  FROM @ListeCodeClient LC  INNER JOIN CFGIP.VueClient VC ON VC.DomaineId = LC.DomainId AND VC.Code = LC.Value  WHERE VC.DomaineId = @DOMAINEID  GROUP BY TiersId";
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // The codes travel as the table-valued parameter @ListeCodeClient. Both
                    // branches join on its DomainId and Value columns, matching DomainId against
                    // the domain column of the joined table in addition to the @DOMAINEID filter.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeCodeTiers, "@ListeCodeClient"));
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    if (connecteurId.HasValue)
                    {
                        // @CONNECTEURID is added only when the connector branch is part of the
                        // SQL, so the parameters always match the query text.
                        command.SetParam("@CONNECTEURID", connecteurId);
                    }
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeTiersId.Add(DataReaderHelper.GetGuidValue(reader, "TiersId"));
                        }
                    }
                    if (res.IsSuccess)
                    {
                        // Distinct removes ids returned by both branches, which UNION ALL keeps.
                        // Example: with codes "C1" and "X9", where "C1" is the client code of
                        // tiers T and "X9" maps to T for the connector, the reader yields T twice
                        // and Value holds it once. On failure this method leaves Value unassigned.
                        res.Value = listeTiersId.Distinct().ToList();
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Loads the date free-zone values of one client from ClientZoneLibreDate, reading the
        /// Valeur column and tagging each row with TypeZoneLibreTiersEnum.Date.
        /// </summary>
        public static BusinessResult<List<ValeurZoneLibreTiers>> ChargerListeValeursZonesLibresDateParClientId(Guid clientId)
        {
            BusinessResult<List<ValeurZoneLibreTiers>> res = new BusinessResult<List<ValeurZoneLibreTiers>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                StringBuilder sSqlQuery = new StringBuilder();
                sSqlQuery.Append("SELECT Valeur, TiersZoneLibreId ");
                sSqlQuery.Append("FROM GCGestCom.ClientZoneLibreDate ");
                sSqlQuery.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");
                using (DataAccessCommand command = session.CreateSqlCommand(sSqlQuery.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        res.Value = new List<ValeurZoneLibreTiers>();
                        while (reader.Read())
                        {
                            res.Value.Add(CreationZoneLibreAPartirDataReader(reader, TypeZoneLibreTiersEnum.Date));
                        }
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Reads the payment mode and payment delay of one client, both as strings. Value is
        /// created before the query runs. An unknown client id therefore returns an object whose
        /// two properties were never assigned, not a null Value.
        /// </summary>
        public static BusinessResult<InformationsRetourClientFournisseur> ChargerInformationsRetourCient(Guid clientId)
        {
            BusinessResult<InformationsRetourClientFournisseur> res = new BusinessResult<InformationsRetourClientFournisseur>();
            res.Value = new InformationsRetourClientFournisseur();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                StringBuilder sSqlQuery = new StringBuilder();
                sSqlQuery.Append("SELECT ModeReglement, DelaiReglement ");
                sSqlQuery.Append("FROM GCGestCom.Client ");
                sSqlQuery.Append("WHERE DomaineId = @DOMAINEID AND Id = @CLIENTID ");
                using (DataAccessCommand command = session.CreateSqlCommand(sSqlQuery.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CLIENTID", clientId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read, and any further row is ignored.
                        if (reader.Read())
                        {
                            res.Value.ModeReglement = DataReaderHelper.GetStringValue(reader, "ModeReglement");
                            res.Value.DelaiReglement = DataReaderHelper.GetStringValue(reader, "DelaiReglement");
                        }
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        private static string DonnerRequeteClientListe(string nomJointure, string nomChampDomaineId, string nomChampId, bool estFiltreParId)
        {
            // The first SELECT covers company clients. It takes the description whose ADate equals
            // DerniereDescriptionADate and the head-office address, and shows Denomination as Nom
            // when TypeEntreprise is 'SO', or Nom otherwise. The second SELECT covers natural
            // persons, using their latest description, its address, NomUsage and an empty
            // TypeDenomination. Both column lists must keep the same count and order for UNION
            // ALL. Inner joins drop clients lacking a family, coordinates, description or address.
            // Department, export number, title and commercial profile are optional.
            string REQUETE = " SELECT C.TiersId, CL.FamilleTiersId, CL.Actif, FT.Libelle AS LibelleFamille, ED.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, D.Id, C.Code, "
                                                              + " C.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, ED.TitreId, PC.Couleur, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom, ED.TypeEntreprise  AS TypeDenomination, "
                                                              + "TEX.NumeroIdentification FROM {0} filtre" + (estFiltreParId ? " INNER JOIN CFGIP.VueClient C ON filtre.{1} = C.DomaineId AND filtre.{2} = C.TiersId" : " INNER JOIN CFGIP.VueClient C ON filtre.{1} = C.DomaineId AND filtre.{2} = C.Code")
                                                              + " INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId"
                                                              + " INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = T.Id INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = C.DomaineId AND FT.Id = CL.FamilleTiersId INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId"
                                                              + " INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = C.DomaineId AND E.TiersId = C.TiersId INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId "
                                                              + " AND ED.ADate = E.DerniereDescriptionADate INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = C.DomaineId AND ED.SiegeSocialId = A.Id LEFT JOIN CFGIP.VueDepartement D ON D.Nom = A.DepartementId LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = C.DomaineId AND TEX.TiersId = C.TiersId"
                                                              + " LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = C.DomaineId AND ED.TitreId = TI.Id LEFT JOIN GCGestCom.ProfilCommercial PC ON PC.DomaineId = C.DomaineId AND PC.Id = CL.ProfilCommercialId WHERE filtre.{1} = @DOMAINEID "
                                                              + " UNION ALL SELECT C.TiersId, CL.FamilleTiersId, CL.Actif, FT.Libelle as LibelleFamille, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, D.Id, C.Code, "
                                                              + " C.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, PPD.TitreId, PC.Couleur, PPD.NomUsage AS Nom, '' AS TypeDenomination, TEX.NumeroIdentification FROM {0} filtre" + (estFiltreParId ? " INNER JOIN CFGIP.VueClient C ON filtre.{1} = C.DomaineId AND filtre.{2} = C.TiersId" : " INNER JOIN CFGIP.VueClient C ON filtre.{1} = C.DomaineId AND filtre.{2} = C.Code")
                                                              + " INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = T.Id INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = C.DomaineId AND FT.Id = CL.FamilleTiersId"
                                                              + " INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.TiersId INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId"
                                                              + " AND  PPD.ADate = PP.DerniereDescriptionADate INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = C.DomaineId AND PPD.AdresseId = A.Id"
                                                              + " LEFT JOIN CFGIP.VueDepartement D ON D.Nom = A.DepartementId LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = C.DomaineId AND PPD.TitreId = TI.Id LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = C.DomaineId AND TEX.TiersId = C.TiersId"
                                                              + " LEFT JOIN GCGestCom.ProfilCommercial PC ON PC.DomaineId = C.DomaineId AND PC.Id = CL.ProfilCommercialId WHERE filtre.{1} = @DOMAINEID";
            // String.Format treats every brace as a placeholder marker, so any literal brace added
            // to REQUETE must be doubled. {1} appears in the joins and in both WHERE clauses, so
            // one domain column is used throughout.
            return String.Format(CultureInfo.InvariantCulture, REQUETE, nomJointure, nomChampDomaineId, nomChampId);
        }

        public static BusinessResult<Dictionary<Guid, ClientListe>> ChargerClientListesBase(ClientFournisseurLookupFilter filtre)
        {
            BusinessResult<Dictionary<Guid, ClientListe>> res = new BusinessResult<Dictionary<Guid, ClientListe>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                // The clause is inserted three times, right after the domain condition: in the
                // prefilter and in each branch. It must therefore be empty or begin with a
                // connector such as AND. It may only rely on the aliases C and CL, the only ones
                // present in all three statements. C is CFGIP.Client in the first statement and
                // CFGIP.VueClient in the other two.
                const string sSQL = "DECLARE @filtrePerf IP.TypeTableDomain_Guid "
                                                                            + "INSERT INTO @filtrePerf (DomainId, Value) "
                                                                            + "SELECT C.DomaineId, C.TiersId "
                                                                            + "FROM CFGIP.Client C "
                                                                            + "INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = C.TiersId "
                                                                            + "WHERE C.DomaineId = @DOMAINEID {0}"
                                                                            + ";SELECT C.TiersId, CL.FamilleTiersId, CL.Actif, FT.Libelle AS LibelleFamille, ED.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, D.Id, C.Code, "
                                                                            + " C.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, ED.TitreId, PC.Couleur, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom, ED.TypeEntreprise  AS TypeDenomination, "
                                                                            + "TEX.NumeroIdentification FROM CFGIP.VueClient C INNER JOIN @filtrePerf FP ON FP.DomainId = C.DomaineId AND FP.Value = C.TiersId "
                                                                            + " INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId"
                                                                            + " INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = T.Id INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = C.DomaineId AND FT.Id = CL.FamilleTiersId INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId"
                                                                            + " INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = C.DomaineId AND E.TiersId = C.TiersId INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId "
                                                                            + " AND ED.ADate = E.DerniereDescriptionADate INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = C.DomaineId AND ED.SiegeSocialId = A.Id LEFT JOIN CFGIP.VueDepartement D ON D.Nom = A.DepartementId LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = C.DomaineId AND TEX.TiersId = C.TiersId"
                                                                            + " LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = C.DomaineId AND ED.TitreId = TI.Id LEFT JOIN GCGestCom.ProfilCommercial PC ON PC.DomaineId = C.DomaineId AND PC.Id = CL.ProfilCommercialId WHERE (C.DomaineId = @DOMAINEID) {0}"
                                                                            + " UNION ALL SELECT C.TiersId, CL.FamilleTiersId, CL.Actif, FT.Libelle as LibelleFamille, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, A.Complement, A.CountryId, D.Id, C.Code, "
                                                                            + " C.VisibleDansLesListes, CO.TelephoneFixe, CO.Email, TI.Libelle AS LibelleTitre, PPD.TitreId, PC.Couleur, PPD.NomUsage AS Nom, '' AS TypeDenomination, TEX.NumeroIdentification"
                                                                            + " FROM CFGIP.VueClient C"
                                                                            + " INNER JOIN @filtrePerf FP ON FP.DomainId = C.DomaineId AND FP.Value = C.TiersId "
                                                                            + " INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId"
                                                                            + " INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = T.Id INNER JOIN GCGestCom.FamilleTiers FT ON FT.DomaineId = C.DomaineId AND FT.Id = CL.FamilleTiersId INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId"
                                                                            + " INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.TiersId INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId"
                                                                            + " AND  PPD.ADate = PP.DerniereDescriptionADate INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = C.DomaineId AND PPD.AdresseId = A.Id"
                                                                            + " LEFT JOIN CFGIP.VueDepartement D ON D.Nom = A.DepartementId LEFT JOIN CFGIP.VueTiersExport TEX ON TEX.DomaineId = C.DomaineId AND TEX.TiersId = C.TiersId LEFT JOIN CFGIP.VueTitre TI ON TI.DomaineId = C.DomaineId AND PPD.TitreId = TI.Id "
                                                                            + "LEFT JOIN GCGestCom.ProfilCommercial PC ON PC.DomaineId = C.DomaineId AND PC.Id = CL.ProfilCommercialId WHERE (C.DomaineId = @DOMAINEID) {0}";
                List<SqlParameter> listeSqlParam = new List<SqlParameter>();
                // The clause text and the parameter list come from the same call. The parameters
                // collected in listeSqlParam are added to the command below, alongside DOMAINEID.
                StringBuilder sClauseSupplementaires = ConstruireClauseWhereClientFournisseurListe(filtre, listeSqlParam);
                using (DataAccessCommand command = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, sSQL, sClauseSupplementaires)))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    foreach (SqlParameter sqlPar in listeSqlParam.ToArray())
                    {
                        command.Parameters.Add(sqlPar);
                    }
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        Dictionary<Guid, ClientListe> dicResRequete = new Dictionary<Guid, ClientListe>();
                        while (reader.Read())
                        {
                            var clientListe = CreationClientListeAPartirDataReader(reader);
                            // Indexer assignment is used instead of Add. If the same tiers id
                            // comes back in more than one row, the last row read replaces the
                            // earlier one instead of throwing.
                            dicResRequete[clientListe.Id] = clientListe;
                        }
                        res.Value = dicResRequete;
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        public static BusinessResult<Dictionary<Guid, ClientListe>> ChargerListeClientListeAvecListeId(IEnumerable<Guid> listeId)
        {
            BusinessResult<Dictionary<Guid, ClientListe>> res = new BusinessResult<Dictionary<Guid, ClientListe>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {                
                using (DataAccessCommand command = session.CreateSqlCommand(DonnerRequeteClientListe("@tClientId", "DomainId", "Value", true)))
                {
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeId, "@tClientId"));
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        Dictionary<Guid, ClientListe> dicResRequete = new Dictionary<Guid, ClientListe>();
                        while (reader.Read())
                        {
                            var clientListe = CreationClientListeAPartirDataReader(reader);
                            dicResRequete[clientListe.Id] = clientListe;
                        }
                        res.Value = dicResRequete;
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Loads the same list rows, but selects the clients from a TravauxClientFournisseurFiltre.
        /// The command is created with empty text. The converter receives the command and the key
        /// column name "Id", converts filtre, and sets up the temporary table #tFiltreClient.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientListe>> ChargerClientListesBaseDepuisFiltreTravaux(TravauxClientFournisseurFiltre filtre)
        {
            BusinessResult<Dictionary<Guid, ClientListe>> res = new BusinessResult<Dictionary<Guid, ClientListe>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    BDDConvertisseurEntiteFiltre<TravauxClientFournisseurFiltre> convertisseur = new BDDConvertisseurTravauxClientFournisseurFiltre(command, new string[] { "Id" });
                    convertisseur.ConvertirEntite(filtre);
                    convertisseur.CreerTableTemporaire("#tFiltreClient");
                    // This line must run after the converter, because it reads the current
                    // CommandText. Whatever text the converter left on the command runs first in
                    // the same batch, and the list query then joins #tFiltreClient on its
                    // DomaineId and Id columns.
                    command.CommandText = String.Format(CultureInfo.InvariantCulture, "{0} {1}", command.CommandText, DonnerRequeteClientListe("#tFiltreClient", "DomaineId", "Id", true));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        Dictionary<Guid, ClientListe> dicResRequete = new Dictionary<Guid, ClientListe>();
                        while (reader.Read())
                        {
                            var clientListe = CreationClientListeAPartirDataReader(reader);
                            dicResRequete[clientListe.Id] = clientListe;
                        }
                        res.Value = dicResRequete;
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;
        }        

        /// <summary>
        /// Loads the default delivery address of each given client: contact name, first name and
        /// title, country, address, phone numbers and email. Only rows with AdresseParDefaut true
        /// are read, and the inner joins require both an address and coordinates. A client lacking
        /// any of these is absent from the dictionary.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>> ChargerClientListesCoordonneesLivraisonParIds(List<Guid> listeTiersId)
        {
            const string sSQL = "SELECT CA.ClientId, AL.Nom, AL.Prenom, AL.TitreId, VA.CountryId ,VA.Adresse, VA.CodePostal, VA.Commune, VCO.TelephoneFixe, VCO.TelephonePortable, VCO.TelephoneFax, VCO.Email "
                                                + "FROM GCGestCom.ClientAdresseLivraison CA INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CA.DomaineId AND TIERS.Value = CA.ClientId "
                                                + " INNER JOIN GCGestCom.AdresseLivraison AL ON AL.DomaineId = CA.DomaineId AND CA.AdresseLivraisonId = AL.AdresseId INNER JOIN CFGIP.VueAdresse VA ON VA.DomaineID = CA.DomaineId AND VA.Id = AL.AdresseId INNER JOIN CFGIP.VueCoordonnees VCO ON VCO.DomaineId = CA.DomaineId AND VCO.Id = AL.CoordonneesId WHERE CA.DomaineId = @DOMAINEID AND CA.AdresseParDefaut = 'true'";
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>> res = new BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>>();
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(ClientDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Unlike the other table-valued helpers in this class, this one receives the
                    // command and attaches @TIERSID itself, instead of returning a parameter for
                    // SetParam.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison> dicResRequete = new Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>();
                        while (reader.Read())
                        {
                            ClientFournisseurListeCoordonneesLivraison info = CreationClientListeCoordonneesLivraisonAPartirDataReader(reader);
                            // The key is the ClientId column, read separately from the mapped
                            // info. If a client has more than one default delivery address, the
                            // last row read replaces the earlier ones.
                            dicResRequete[DataReaderHelper.GetGuidValue(reader, "ClientId")] = info;
                        }
                        res.Value = dicResRequete;
                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return res;            
        }
    }
}
