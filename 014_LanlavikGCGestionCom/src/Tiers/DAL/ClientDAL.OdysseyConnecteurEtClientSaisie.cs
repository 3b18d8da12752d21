/*
 * Reads client data for the current domain and turns each row into an object for several
 * consumers: an Odyssey interface list, a connector list, connector document details, entry
 * records keyed by id, and invoicing and excise details keyed by id. Every method follows the same
 * sequence: create a BusinessResult, open a GCDataAccessSession tied to it, build the SQL, bind
 * @DOMAINEID from GCService.RenvoyerDomaine() plus, where needed, a table parameter of Guids, read
 * the rows, and call session.Complete() only when the result reports success. Most queries UNION
 * ALL a company branch with a natural-person branch, so one call returns both kinds of client.
 */
#region NameSpace

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using System.Text;

#endregion NameSpace

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class ClientDAL
    {
        /// <summary>
        /// Charge plusieurs clients pour l'interface Odyssey
        /// </summary>
        /// <param name="listeTiersIds">ClientIds pour lesquels on souhaite obtenir les infos Odyssey</param>
        /// <returns></returns>
        public static BusinessResult<List<TiersCommunOdyssey>> ChargerListeClientsOdysseyAvecListeIdTiers(List<Guid> listeTiersIds)
        {
            // The same result object is handed to the session below, and its IsSuccess flag
            // decides whether the session is completed, so the result must exist before the
            // session is opened.
            BusinessResult<List<TiersCommunOdyssey>> resultat = new BusinessResult<List<TiersCommunOdyssey>>();

            // Complete is reached only when the result is successful; otherwise the using block
            // ends the session without that call.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {
                // The first half returns company clients, using the latest description (ADate =
                // DerniereDescriptionADate) and the head-office address; Nom becomes Denomination
                // when TypeEntreprise is 'SO', else Nom. The second half returns natural persons,
                // with NomUsage as Nom, NULL NomCommercial and '' TypeDenomination. Delivery and
                // billing contacts are LEFT JOINed on ResponsableLivraison/ResponsableFacturation
                // = '1', so a client without such a contact still appears with null contact
                // columns. A client with two flagged contacts or two emails yields two rows. Both
                // halves must keep the same column count and order for UNION ALL.
                string sql = "SELECT C.TiersId, ED.Prenom, A.CodePostal, A.Commune, A.Adresse, "
                            + "Commun.RenvoyerLibelle(CNT.ResourceId,@PaysId,@LangueId) as LibellePays, "
                            + "C.Code, EM.Adresse AS Email, VT.Libelle AS Titre, ED.NomCommercial, TL.Libelle AS TitreLivraison, PPDL.NomUsage AS NomLivraison, PPL.Prenom AS PrenomLivraison, "
                            + "TF.Libelle AS TitreFacturation, PPDF.NomUsage AS NomFacturation, PPF.Prenom AS PrenomFacturation, "
                            + "CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom, ED.TypeEntreprise "
                            + " AS TypeDenomination "
                            + "FROM CFGIP.VueClient AS C "
                            + "INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId "
                            + "AND TIERS.Value = C.TiersId "
                            + "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId "
                            + "INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = T.DomaineId AND E.TiersId = T.Id "
                            + "INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId "
                            + " AND ED.ADate = E.DerniereDescriptionADate "
                            + "INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = ED.DomaineId AND ED.SiegeSocialId = A.Id "
                            + "LEFT JOIN CFGIP.VueTitre VT ON VT.DomaineId = A.DomaineId AND VT.Id = ED.TitreId "
                            + "LEFT JOIN IW.Country CNT ON CNT.Id = A.CountryId "
                            + "LEFT JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = A.DomaineId AND CEM.CoordonneesId = T.CoordonneesId "
                            + "LEFT JOIN Commun.Email AS EM ON EM.DomaineId = CEM.DomaineId AND EM.Id = CEM.EmailId "
                // Récupération des informations du contact livraison
                            + "LEFT JOIN "
                            + "( GCGestCom.ContactTiers CTL "
                            + "INNER JOIN CFGIP.VuePersonnePhysique PPL ON PPL.DomaineId = CTL.DomaineId AND CTL.PersonnePhysiqueTiersId = PPL.TiersId "
                            + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDL ON PPDL.DomaineId = CTL.DomaineId AND CTL.PersonnePhysiqueTiersId = PPDL.PersonnePhysiqueTiersId AND PPDL.ADate = PPL.DerniereDescriptionADate "
                            + "LEFT JOIN CFGIP.VueTitre TL ON TL.DomaineId = PPDL.DomaineId AND TL.Id = PPDL.TitreId ) "
                            + "ON CTL.DomaineId = C.DomaineId AND CTL.TiersId = C.TiersId AND CTL.ResponsableLivraison = '1' "
                // Récupération des informations du contact facturation
                            + "LEFT JOIN "
                            + "( GCGestCom.ContactTiers CTF "
                            + "INNER JOIN CFGIP.VuePersonnePhysique PPF ON PPF.DomaineId = CTF.DomaineId AND CTF.PersonnePhysiqueTiersId = PPF.TiersId "
                            + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDF ON PPDF.DomaineId = PPF.DomaineId AND PPF.TiersId = PPDF.PersonnePhysiqueTiersId AND PPDF.ADate = PPF.DerniereDescriptionADate "
                            + "LEFT JOIN CFGIP.VueTitre TF ON TF.DomaineId = PPDF.DomaineId AND TF.Id = PPDF.TitreId ) "
                            + "ON CTF.DomaineId = C.DomaineId AND CTF.TiersId = C.TiersId AND CTF.ResponsableFacturation = '1' "
                            + "WHERE (C.DomaineId = @DOMAINEID) "
                            + "UNION ALL "
                            + "SELECT C.TiersId, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, "
                            + "Commun.RenvoyerLibelle(CNT.ResourceId,@PaysId,@LangueId) as LibellePays, "
                            + "C.Code, EM.Adresse AS Email, VT.Libelle AS Titre, NULL AS NomCommercial, TL.Libelle AS TitreLivraison, PPDL.NomUsage AS NomLivraison, PPL.Prenom AS PrenomLivraison, "
                            + "TF.Libelle AS TitreFacturation, PPDF.NomUsage AS NomFacturation, PPF.Prenom AS PrenomFacturation, "
                            + "PPD.NomUsage AS Nom, '' AS TypeDenomination "
                            + "FROM CFGIP.VueClient AS C "
                            + "INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId "
                            + "AND TIERS.Value = C.TiersId "
                            + "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId "
                            + "INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.TiersId "
                            + "INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId "
                            + "AND PPD.ADate = PP.DerniereDescriptionADate "
                            + "INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = PPD.DomaineId AND PPD.AdresseId = A.Id "
                            + "LEFT JOIN CFGIP.VueTitre VT ON VT.DomaineId = A.DomaineId AND VT.Id = PPD.TitreId "
                            + "LEFT JOIN IW.Country CNT ON CNT.Id = A.CountryId "
                            + "LEFT JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = T.DomaineId AND CEM.CoordonneesId = T.CoordonneesId "
                            + "LEFT JOIN Commun.Email AS EM ON EM.DomaineId = CEM.DomaineId AND EM.Id = CEM.EmailId "
                // Récupération des informations du contact livraison
                            + "LEFT JOIN "
                            + "( GCGestCom.ContactTiers CTL "
                            + "INNER JOIN CFGIP.VuePersonnePhysique PPL ON PPL.DomaineId = CTL.DomaineId AND CTL.PersonnePhysiqueTiersId = PPL.TiersId "
                            + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDL ON PPDL.DomaineId = CTL.DomaineId AND CTL.PersonnePhysiqueTiersId = PPDL.PersonnePhysiqueTiersId AND PPDL.ADate = PPL.DerniereDescriptionADate "
                            + "LEFT JOIN CFGIP.VueTitre TL ON TL.DomaineId = PPDL.DomaineId AND TL.Id = PPDL.TitreId ) "
                            + "ON CTL.DomaineId = C.DomaineId AND CTL.TiersId = C.TiersId AND CTL.ResponsableLivraison = '1' "
                // Récupération des informations du contact facturation
                            + "LEFT JOIN "
                            + "( GCGestCom.ContactTiers CTF "
                            + "INNER JOIN CFGIP.VuePersonnePhysique PPF ON PPF.DomaineId = CTF.DomaineId AND CTF.PersonnePhysiqueTiersId = PPF.TiersId "
                            + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPDF ON PPDF.DomaineId = PPF.DomaineId AND PPF.TiersId = PPDF.PersonnePhysiqueTiersId AND PPDF.ADate = PPF.DerniereDescriptionADate "
                            + "LEFT JOIN CFGIP.VueTitre TF ON TF.DomaineId = PPDF.DomaineId AND TF.Id = PPDF.TitreId ) "
                            + "ON CTF.DomaineId = C.DomaineId AND CTF.TiersId = C.TiersId AND CTF.ResponsableFacturation = '1' "
                            + "WHERE (C.DomaineId = @DOMAINEID)";

                // The SQL text uses four parameters: @DOMAINEID, @TIERSID, @PaysId and @LangueId.
                // All of them are bound below before the reader runs.
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Both UNION halves filter on this one domain value.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Builds the @TIERSID table parameter from the id list. The query joins it on
                    // DomainId and Value, so only ids present in this table can produce rows.
                    cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeTiersIds, "TIERSID"));
                    // The country and language values are the extra arguments of
                    // Commun.RenvoyerLibelle, which picks the LibellePays text for each address
                    // country.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));

                    // The reader is disposed at the end of this block, before the commit check
                    // below runs.
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // The query has no ORDER BY, so the list order follows whatever order SQL
                        // Server returns the union rows in.
                        List<TiersCommunOdyssey> lstClient = new List<TiersCommunOdyssey>();
                        while (reader.Read())
                        {
                            // Adresse is mapped to Adresse1. TypeTiers is set to Cli for every
                            // row, whether the row came from the company half or the person half.
                            TiersCommunOdyssey client = new TiersCommunOdyssey
                            {
                                Id = reader.GetGuidValue("TiersId"),
                                Code = reader.GetStringValue("Code"),
                                CodePostal = reader.GetStringValue("CodePostal"),
                                Adresse1 = reader.GetStringValue("Adresse"),
                                Commune = reader.GetStringValue("Commune"),
                                Pays = reader.GetStringValue("LibellePays"),
                                Email = reader.GetStringValue("Email"),
                                Nom = reader.GetStringValue("Nom"),
                                Prenom = reader.GetStringValue("Prenom"),
                                Titre = reader.GetStringValue("Titre"),
                                NomLivraison = reader.GetStringValue("NomLivraison"),
                                PrenomLivraison = reader.GetStringValue("PrenomLivraison"),
                                TitreLivraison = reader.GetStringValue("TitreLivraison"),
                                NomFacturation = reader.GetStringValue("NomFacturation"),
                                PrenomFacturation = reader.GetStringValue("PrenomFacturation"),
                                TitreFacturation = reader.GetStringValue("TitreFacturation"),
                                NomCommercial = reader.GetStringValue("NomCommercial"),
                                TypeTiers = TypeTiersEnum.Cli
                            };
                            // No deduplication is done here. A client that produced several rows
                            // in the query appears several times in the list.
                            lstClient.Add(client);
                        }
                        // Value is set only once the loop has read every row.
                        resultat.Value = lstClient;
                    }

                    // The commit depends on the result state after reading, so a failure recorded
                    // on the result during the query prevents Complete.
                    if (resultat.IsSuccess)
                    {
                        // Si toute a bien fonctionné, on valide la transaction
                        session.Complete();
                    }
                }
            }
            // The result is returned after both the command and the session have been disposed.
            return resultat;
        }

        /// <summary>
        /// Méthode qui charge les clients pour la connecteur
        /// </summary>
        /// <returns>list des client Connecteur</returns>
        public static BusinessResult<List<TiersConnecteur>> ChargerListeClientConnecteur()
        {
            // Value is initialised before any query runs, so a domain with no clients gives an
            // empty list rather than a null Value.
            BusinessResult<List<TiersConnecteur>> resultat = new BusinessResult<List<TiersConnecteur>>();
            resultat.Value = new List<TiersConnecteur>();

            // The query inside this session has no id filter and returns every client of the
            // domain, as a company branch plus a natural-person branch. Both branches INNER JOIN
            // VueCoordonnees, so a client without a coordinates record is left out. Companies take
            // Denomination as Nom when TypeEntreprise is 'SO', and persons take NomUsage. Phone
            // numbers and email come from the coordinates row rather than separate email tables.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {
                // construction de la requête
                string sql = "SELECT C.TiersId, C.Code, ED.Prenom, A.CodePostal, A.Commune, CO.TelephoneFixe, CO.TelephonePortable, CO.Email, "
                             + "CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom "
                             + "FROM CFGIP.VueClient C "
                             + "INNER JOIN CFGIP.VueTiers T "
                             + "ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId "
                             + "INNER JOIN CFGIP.VueCoordonnees CO "
                             + "ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId "   // NOSONAR : relative à la casse du mot 'NOM'
                             + "INNER JOIN CFGIP.VueEntreprise E "
                             + "ON E.DomaineId = C.DomaineId AND E.TiersId = C.TiersId "
                             + "INNER JOIN CFGIP.VueEntrepriseDescription ED "
                             + "ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId "
                             + " AND ED.ADate = E.DerniereDescriptionADate "
                             + "INNER JOIN CFGIP.VueAdresse A "
                             + "ON A.DomaineId = ED.DomaineId AND ED.SiegeSocialId = A.Id "
                             +
                             "WHERE (C.DomaineId = @DOMAINEID) "
                             + "UNION ALL "
                             + "SELECT C.TiersId, C.Code, PP.Prenom, A.CodePostal, A.Commune, CO.TelephoneFixe, CO.TelephonePortable, CO.Email, PPD.NomUsage AS Nom "
                             + "FROM CFGIP.VueClient C "
                             + "INNER JOIN CFGIP.VueTiers T "
                             + "ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId "
                             + "INNER JOIN CFGIP.VueCoordonnees CO "
                             + "ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId "
                             + "INNER JOIN CFGIP.VuePersonnePhysique PP "
                             + "ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.TiersId "
                             + "INNER JOIN CFGIP.PersonnePhysiqueDescription PPD "
                             + "ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId "
                             + "AND  PPD.ADate = PP.DerniereDescriptionADate "
                             + "INNER JOIN CFGIP.VueAdresse A "
                             + "ON A.DomaineId = PPD.DomaineId AND PPD.AdresseId = A.Id "
                             +
                             "WHERE (C.DomaineId = @DOMAINEID)";

                // création de la commande
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // DOMAINEID is the only parameter; it restricts both UNION branches.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // on execute
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Rows are appended in reader order straight onto the list created before
                        // the session.
                        while (reader.Read())
                        {
                            // The helper receives the reader positioned on the current row and
                            // builds one connector object from the columns selected above.
                            resultat.Value.Add(CreerTiersConnecteurDepuisDataReader(reader));
                        }
                    }
                    // Complete runs only if nothing has marked the result as failed.
                    if (resultat.IsSuccess)
                    {
                        // Si toute a bien fonctionné, on valide la transaction
                        session.Complete();
                    }
                }
            }
            // On a failure the list may still hold rows added before the failure.
            return resultat;
        }

        /// <summary>
        /// Méthode qui charge les informations du client nécessaire pour le document connecteur
        /// </summary>
        /// <returns>list des client Connecteur</returns>
        public static BusinessResult<List<InfosClientDocumentConnecteur>> ChargerListesInfosClientDocumentConnecteurParListeId(List<Guid> listeTiersId)
        {
            // A null list is rejected immediately. An empty list is allowed and simply matches
            // nothing in the @TIERSCODE join.
            Requires.NotNull(listeTiersId, "listeTiersId");

            // The rows are gathered in a local list, and that list is placed on the result only
            // after the session block ends.
            BusinessResult<List<InfosClientDocumentConnecteur>> resultat = new BusinessResult<List<InfosClientDocumentConnecteur>>();
            List<InfosClientDocumentConnecteur> infosClient = new List<InfosClientDocumentConnecteur>();

            // The query inside this session reads the invoicing fields (SituationTva,
            // ModeReglement, CategorieTarifaire) from GCGestCom.Client and the client code from
            // CFGIP.Client. It unions a natural-person branch (NomUsage and Prenom) with a company
            // branch (Denomination for 'SO', otherwise Nom, plus the description's Prenom).
            // @TIERSCODE is joined on Value alone, and the domain restriction comes from the WHERE
            // clause.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {
                string sql = "SELECT C.Id AS Identifiant, CC.Code AS CodeClient, C.SituationTva, C.ModeReglement, C.CategorieTarifaire, PPD.NomUsage AS NomTiers, PP.Prenom AS PrenomTiers "
                             + "FROM GCGestCom.Client C "
                             + "INNER JOIN CFGIP.Client CC "
                             + "ON CC.TiersId = C.Id AND CC.DomaineId = C.DomaineId "
                             + "INNER JOIN @TIERSCODE TIERS "
                             + "ON TIERS.Value = CC.TiersId "
                             + "INNER JOIN CFGIP.VuePersonnePhysique PP "
                             + "ON C.DomaineId = PP.DomaineId AND C.Id = PP.TiersId "
                             + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD "
                             + "ON PP.DomaineId = PPD.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate "
                             + "WHERE C.DomaineId = @DOMAINEID "
                             + "UNION ALL "
                             + "SELECT C.Id AS Identifiant, CC.Code AS CodeClient, C.SituationTva, C.ModeReglement, C.CategorieTarifaire, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS NomTiers, ED.Prenom AS PrenomTiers "
                             + "FROM GCGestCom.Client C "
                             + "INNER JOIN CFGIP.Client CC "
                             + "ON CC.TiersId = C.Id AND CC.DomaineId = C.DomaineId "
                             + "INNER JOIN @TIERSCODE TIERS "
                             + "ON TIERS.Value = CC.TiersId "
                             + "INNER JOIN CFGIP.VueEntreprise E "
                             + "ON C.DomaineId = E.DomaineId AND C.Id = E.TiersId "
                             + "INNER JOIN CFGIP.VueEntrepriseDescription ED "
                             + "ON E.DomaineId = ED.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND "
                             +
                             " ED.ADate = E.DerniereDescriptionADate "
                             + "WHERE C.DomaineId = @DOMAINEID";

                // The SQL declares @TIERSCODE and @DOMAINEID, and both must be bound before
                // ExecuteReader.
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // This domain value is compared with C.DomaineId in both branches.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // This helper adds the table parameter directly onto the command under the
                    // name "@TIERSCODE", which must match the name used in the SQL text.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSCODE", cmd);

                    // on execute
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Each row becomes one entry. A client found in both branches would appear
                        // twice.
                        while (reader.Read())
                        {
                            // The helper reads the aliased columns Identifiant, CodeClient,
                            // NomTiers, PrenomTiers and the invoicing fields from the current row.
                            InfosClientDocumentConnecteur clientInfos = CreationInfosClientDocumentConnecteurAPartirDataReader(reader);
                            infosClient.Add(clientInfos);
                        }
                    }

                    // Complete is reached only while the result is still successful.
                    if (resultat.IsSuccess)
                    {
                        // Si toute a bien fonctionné, on valide la transaction
                        session.Complete();
                    }
                }
            }

            // Value is assigned here, after the session is disposed, so it holds whatever rows
            // were read, even when the session was not completed.
            resultat.Value = infosClient;
            return resultat;
        }

        /// <summary>
        /// Charger les ClientDetail correspondant au filtre renseigné
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <returns>Résultat</returns>
        public static BusinessResult<Dictionary<Guid, ClientSaisie>> ChargerListeClientSaisie(ClientFournisseurFiltre filtre)
        {
            // The filter object itself is required, but each of its three criteria is optional and
            // only adds SQL when it is set.
            Requires.NotNull(filtre, nameof(filtre));
            // The result will hold a dictionary keyed by client id, filled from the reader below.
            BusinessResult<Dictionary<Guid, ClientSaisie>> resultat = new BusinessResult<Dictionary<Guid, ClientSaisie>>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {
                // The SQL is assembled step by step so that the id join and the Actif/Visible
                // conditions appear only when the matching filter value is provided.
                StringBuilder sql = new StringBuilder();
                sql.Append("SELECT ");
                // ParrainId and ComiteEntrepriseId come from LEFT JOINs and are null when a client
                // has no such link. A client with several parrain or CE rows is returned once per
                // combination.
                sql.Append("Client.Actif, CFGIPClient.Code, Client.DomaineId, Client.Id, Client.FamilleTiersId, CFGIPClient.VisibleDansLesListes, Parrain.ParrainId AS ParrainId, CE.CEId AS ComiteEntrepriseId, ");
                sql.Append("Client.LivrerAAdrFac, Client.ValeursExpedToutesAdrLiv, Client.ConsignesToutesAdrLiv, Client.RemarquesToutesAdrLiv ");

                sql.Append("FROM GCGestCom.Client Client ");
                //si filtrage de la méthode => jointure
                if (!EnumerableHelper.IsNullOrEmpty(filtre.ListeTiersId))
                {
                    sql.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = Client.DomaineId AND TIERS.Value = Client.Id ");
                }

                // The INNER JOIN to VueClient drops any GCGestCom.Client row that has no matching
                // CFGIP client. It also supplies Code and VisibleDansLesListes.
                sql.Append("INNER JOIN CFGIP.VueClient CFGIPClient ON Client.DomaineId = CFGIPClient.DomaineId AND Client.Id = CFGIPClient.TiersId ");
                sql.Append("LEFT JOIN GCGestCom.ClientParrain Parrain ON Client.DomaineId = Parrain.DomaineId AND Client.Id = Parrain.ClientId ");
                sql.Append("LEFT JOIN GCGestCom.ClientCE CE ON Client.DomaineId = CE.DomaineId AND Client.Id = CE.ClientId ");

                // Every optional condition appended after this starts with " AND", which relies on
                // this WHERE always being present.
                sql.Append("WHERE Client.DomaineId = @DOMAINEID");

                // EstUtilisable is nullable. Null means active and inactive clients are both
                // returned, while true or false restricts the query to that Actif value.
                if (filtre.EstUtilisable != null)
                {
                    sql.Append(" AND Client.Actif = @ACTIF");
                }
                // EstVisible works the same way on VisibleDansLesListes, and a null value adds no
                // condition.
                if (filtre.EstVisible != null)
                {
                    sql.Append(" AND CFGIPClient.VisibleDansLesListes = @VISIBLE");
                }

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // This test must stay identical to the one guarding the join, so the table
                    // parameter is bound exactly when the SQL refers to @TIERSID.
                    if (!EnumerableHelper.IsNullOrEmpty(filtre.ListeTiersId))
                    {
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(filtre.ListeTiersId, "@TIERSID", cmd);
                    }

                    // Parameters are bound under the same null checks used when the SQL was built.
                    if (filtre.EstUtilisable != null)
                    {
                        cmd.SetParam("ACTIF", filtre.EstUtilisable);
                    }
                    if (filtre.EstVisible != null)
                    {
                        cmd.SetParam("VISIBLE", filtre.EstVisible);
                    }

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Rows are stored through the indexer rather than Add, so a client
                        // returned several times overwrites itself and the last row read wins,
                        // with no exception. For example, two parrain rows for one client leave a
                        // single entry carrying the second ParrainId.
                        Dictionary<Guid, ClientSaisie> retour = new Dictionary<Guid, ClientSaisie>();
                        while (reader.Read())
                        {
                            // The helper maps the current row, including the Id used as the key
                            // just below.
                            ClientSaisie client = CreationClientAPartirdeReader(reader);
                            retour[client.Id] = client;
                        }
                        // The dictionary becomes Value only after every row has been read.
                        resultat.Value = retour;
                    }

                    // Complete is called only when the result reports success.
                    if (resultat.IsSuccess)
                    {
                        // Si toute a bien fonctionné, on valide la transaction
                        session.Complete();
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Charge les entités idoines nécessaires à la bonne facturation d'un client
        /// </summary>
        /// <param name="listeClientIds">Liste des clients dont l'on souhaite obtenir les informations de facturation</param>
        /// <returns></returns>
        public static BusinessResult<Dictionary<Guid, InformationsFacturation>> ChargerInformationsFacturationParClientIds(List<Guid> listeClientIds)
        {
            // Unlike the entry method, this query always joins the table parameter, so only the
            // listed clients are returned.
            BusinessResult<Dictionary<Guid, InformationsFacturation>> resultat = new BusinessResult<Dictionary<Guid, InformationsFacturation>>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {

                // The selected columns are unqualified except C.Id, which works here because TIERS
                // only exposes DomainId and Value.
                StringBuilder sql = new StringBuilder();
                sql.Append("SELECT C.Id, TypeFacturationId, PaysTaxationId, DepotId, RepresentantId, RemisePied, RemiseLigne,");
                sql.Append("SituationTva, ModeReglement, DelaiReglement, CategorieTarifaire, EncoursAutorise, Taux ");
                sql.Append("FROM GCGestCom.Client C ");
                // The join on both DomainId and Value, together with the WHERE, limits the rows to
                // the given ids in the current domain.
                sql.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id ");
                sql.Append("WHERE C.DomaineId = @DOMAINEID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    // The domain parameter is used by the WHERE clause.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // The id list becomes the @TIERSID table that the INNER JOIN filters on.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        Dictionary<Guid, InformationsFacturation> retour = new Dictionary<Guid, InformationsFacturation>();
                        // Each row of GCGestCom.Client maps to one invoicing entry.
                        while (reader.Read())
                        {
                            InformationsFacturation client = CreationInformationFacturationAPartirdeReader(reader);
                            // The key is read directly from the Id column of the current row, not
                            // from the built object. Indexer assignment means a repeated id keeps
                            // the last row.
                            retour[DataReaderHelper.GetValue<Guid>(reader, "Id")] = client;
                        }
                        // Ids with no GCGestCom.Client row in the domain are simply absent from
                        // the dictionary.
                        resultat.Value = retour;
                    }

                    // Complete runs only while the result is successful.
                    if (resultat.IsSuccess)
                    {
                        // Si toute a bien fonctionné, on valide la transaction
                        session.Complete();
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Charge les entités idoines nécessaires à la tenue d'un mouvement d'accises pour un client
        /// </summary>
        /// <param name="listeClientIds">Liste des clients dont l'on souhaite obtenir les informations d'accises</param>
        /// <returns></returns>
        public static BusinessResult<Dictionary<Guid, InformationsAccises>> ChargerInformationsAccisesParClientIds(List<Guid> listeClientIds)
        {
            // This method follows the same shape as the invoicing loader but selects the excise
            // fields of GCGestCom.Client.
            BusinessResult<Dictionary<Guid, InformationsAccises>> resultat = new BusinessResult<Dictionary<Guid, InformationsAccises>>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {

                StringBuilder sql = new StringBuilder();
                // The excise columns are EstDebitantBoissons, the excise numbers, NrCVIEVV,
                // EstSoumisDSAExo, NrUT, NrEORI and TypeStatutMvtAcciseId, read straight from the
                // client row.
                sql.Append("SELECT C.Id, EstDebitantBoissons, NrAcciseDeclarant, NrAcciseEntrepot, NrCVIEVV, EstSoumisDSAExo, NrUT,NrEORI, TypeStatutMvtAcciseId ");
                sql.Append("FROM GCGestCom.Client C ");
                // Only ids present in the @TIERSID table, within the current domain, produce rows.
                sql.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id ");
                sql.Append("WHERE C.DomaineId = @DOMAINEID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    // The domain value is bound as in every other method of this class.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // This fills the same @TIERSID table-parameter shape as the invoicing loader.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        Dictionary<Guid, InformationsAccises> retour = new Dictionary<Guid, InformationsAccises>();
                        // Each matching client row is read once and turned into one excise entry.
                        while (reader.Read())
                        {
                            InformationsAccises accises = CreationInformationsAccisesAPartirdeReader(reader);
                            // Entries are keyed by the Id column read from the reader, and a
                            // repeated id keeps the last row read.
                            retour[DataReaderHelper.GetValue<Guid>(reader, "Id")] = accises;
                        }
                        // Callers should expect ids with no matching client row to be missing from
                        // this dictionary.
                        resultat.Value = retour;
                    }

                    // Complete runs only when the result is still marked successful.
                    if (resultat.IsSuccess)
                    {
                        // Si toute a bien fonctionné, on valide la transaction
                        session.Complete();
                    }
                }
            }
            // The dictionary, which may be empty, is returned along with the result's success
            // state.
            return resultat;
        }
    }
}
