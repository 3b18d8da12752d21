/*
 * Loads client data from SQL for a batch of tiers ids or email addresses, always within the
 * current domain returned by GCService.RenvoyerDomaine(). Every method follows the same sequence:
 * create a BusinessResult, open a GCDataAccessSession bound to it, build the SQL text, set
 * @DOMAINEID, pass the input list as a table-valued parameter, read every row into a dictionary or
 * list, store it in Value and call Complete only while the result reports success. The id-based
 * loaders return dictionaries keyed by tiers id, so an id with no matching row gets no key. The
 * two email loaders return flat lists with one entry per matching row.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
  public static partial class ClientDAL
  {
    #region "Méthodes publiques - Services"

    /// <summary>
    /// Méthode permettant de récupérer les listes des coordonnées bancaires des tiers clients souhaités
    /// <param name="listeTiersId">Une liste des identifiants des tiers</param>
    /// </summary>
    /// <returns>Dictionnaire contenant objet de type ClientFournisseurListeCoordonneesBancaires</returns>
    public static BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires>> ChargerClientFournisseurListesCoordonneesBancairesParIds(List<Guid> listeTiersId)
    {
      // The session below receives this result object, so anything it records there can change
      // IsSuccess before the check at the end of the method.
      BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires>> uneBusinessResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires>>();

      // The session wraps the command and reader created inside it, and is disposed after both of
      // them whether or not Complete was reached.
      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // The inner join on @TIERSID keeps only the requested ids that exist in Tiers for this
        // domain. The left join keeps a row even when the tiers has no default bank account, in
        // which case Iban and CodeBic come back as database nulls but the key is still produced.
        string requeteParamClientCoordBancaire = "SELECT T.Id, CB.Iban, CB.CodeBic FROM GCGestCom.Tiers T " +
                                                 "INNER JOIN @TIERSID TIERS " +
                                                 "ON TIERS.DomainId = T.DomaineId AND TIERS.Value = T.Id " +
                                                 " LEFT JOIN CFGIP.VueCompteBancaire CB " +
                                                 "ON CB.DomaineId = T.DomaineId AND CB.TiersId = T.Id " +
                                                 "AND EstDefaut = 'true' " +
                                                 "WHERE T.DomaineId = @DOMAINEID";

        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamClientCoordBancaire))
        {
          // The domain filters the WHERE clause and, through the join conditions, every joined
          // table, so rows of other domains are never returned even for a matching id.
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

          // The helper attaches the id list to the command under the name @TIERSID that the query
          // joins on, pairing each Guid with a domain to match the TIERS.DomainId condition. It
          // must run before ExecuteReader.
          SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", uneCommande);

          // Both parameters are in place at this point; the reader is disposed before the
          // IsSuccess check below.
          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            // The dictionary is created inside the reader block, so Value is only assigned once
            // every row has been read.
            Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires> dicoFournisseurListeCoordonneesBancaires = new Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires>();
            //On remplit chaque liste
            while (uneListeDeResultats.Read())
            {
              // The helper builds the bank details object from the Iban and CodeBic columns of the
              // current row.
              ClientFournisseurListeCoordonneesBancaires unClientCoordonneeBancaire = CreationClientFournisseurListeCoordonneesBancairesAPartirDataReader(uneListeDeResultats);
              // Assignment through the indexer rather than Add means a second row for the same
              // tiers replaces the first instead of throwing. For example, if a tiers has two
              // accounts flagged EstDefaut, only the one read last is kept.
              dicoFournisseurListeCoordonneesBancaires[uneListeDeResultats.GetGuidValue("Id")] = unClientCoordonneeBancaire;
            }

            // Value is set even when the reader returned no row, giving an empty dictionary
            // instead of null.
            uneBusinessResult.Value = dicoFournisseurListeCoordonneesBancaires;
          }

          // Complete is skipped when the session has flagged the result as failed, so only a
          // successful read reaches it.
          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      // The caller must test IsSuccess before trusting Value.
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de récupérer les infos des regroupements des transferts des documents des clients souhaités
    /// <param name="listeTiersId">Une liste des identifiants des tiers</param>
    /// </summary>
    /// <returns>Dictionnaire contenant objet de type RegroupementsTransfertsDocuments</returns>
    public static BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> ChargerClientListesRegroupementsTransfertsDocumentsParIds(List<Guid> listeTiersId)
    {
      // Same sequence as the bank details loader, but reading the three grouping type ids of each
      // client instead of bank data.
      BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> uneBusinessResult = new BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>>();

      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // Only the Client table is joined with the id list, so one key is produced per requested
        // id present in Client for this domain. Ids of tiers that are not clients are absent.
        string requeteParamClientInformationsComptables = "SELECT C.Id, C.TypeRegroupementRSId, C.TypeRegroupementBLId, C.TypeRegroupementCMId FROM GCGestCom.Client C " +
                                                          "INNER JOIN @TIERSID TIERS " +
                                                          "ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id " +
                                                          "WHERE C.DomaineId = @DOMAINEID";

        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamClientInformationsComptables))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

          SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", uneCommande);

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            // Keys are client ids, which the join equates with the requested tiers ids.
            Dictionary<Guid, RegroupementsTransfertsDocuments> dicoClientListesRegroupementsTransfertsDocuments = new Dictionary<Guid, RegroupementsTransfertsDocuments>();
            while (uneListeDeResultats.Read())
            {
              // The helper maps the TypeRegroupementRSId, TypeRegroupementBLId and
              // TypeRegroupementCMId columns of the current row.
              RegroupementsTransfertsDocuments unClientListeRegroupementsTransfertsDocuments = CreationClientListesRegroupementsTransfertsDocumentsAPartirDataReader(uneListeDeResultats);

              // Later rows for the same id overwrite earlier ones, as in the other dictionary
              // loaders.
              dicoClientListesRegroupementsTransfertsDocuments[uneListeDeResultats.GetGuidValue("Id")] = unClientListeRegroupementsTransfertsDocuments;
            }

            uneBusinessResult.Value = dicoClientListesRegroupementsTransfertsDocuments;
          }

          // Same completion rule as above: the session is only completed on success.
          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de récupérer les infos des informations comptables des clients souhaités
    /// <param name="listeTiersId">Une liste des identifiants des tiers</param>
    /// </summary>
    /// <returns>Dictionnaire contenant objet de type InformationsComptables</returns>
    public static BusinessResult<Dictionary<Guid, InformationsComptables>> ChargerClientListesInformationsComptablesParIds(List<Guid> listeTiersId)
    {
      // Loads both centralising account numbers of each client and the account number found in
      // VueClientCompte.
      BusinessResult<Dictionary<Guid, InformationsComptables>> uneBusinessResult = new BusinessResult<Dictionary<Guid, InformationsComptables>>();

      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // The left join keeps clients that have no row in VueClientCompte, leaving NumeroCompte
        // null. A client with several rows there produces several result rows for the same id.
        string requeteParamClientInformationsComptables = "SELECT C.Id, C.CompteCentralisateur, C.CompteCentralisateurPrimeur, VCC.NumeroCompte FROM GCGestCom.Client C " +
                                                          "INNER JOIN @TIERSID TIERS " +
                                                          "ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id " +
                                                          "LEFT JOIN CFGIP.VueClientCompte VCC " +
                                                          "ON VCC.DomaineId = C.DomaineId " +
                                                          " AND VCC.ClientTiersId = C.Id " +
                                                          "WHERE C.DomaineId = @DOMAINEID";

        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamClientInformationsComptables))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

          SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", uneCommande);

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            Dictionary<Guid, InformationsComptables> dicoClientListesInformationsComptables = new Dictionary<Guid, InformationsComptables>();
            while (uneListeDeResultats.Read())
            {
              // The helper reads CompteCentralisateur, CompteCentralisateurPrimeur and
              // NumeroCompte from the current row.
              InformationsComptables unClientListeInformationsComptables = CreationClientListesInformationsComptablesAPartirDataReader(uneListeDeResultats);

              // When several account rows exist for one client, the indexer keeps only the last
              // row read; which one that is depends on the order SQL Server returns, since the
              // query has no ORDER BY.
              dicoClientListesInformationsComptables[uneListeDeResultats.GetGuidValue("Id")] = unClientListeInformationsComptables;
            }

            uneBusinessResult.Value = dicoClientListesInformationsComptables;
          }

          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de récupérer les infos des informations accises des clients souhaités
    /// <param name="listeTiersId">Une liste des identifiants des tiers</param>
    /// </summary>
    /// <returns>Dictionnaire contenant objet de type InformationsAccises</returns>
    public static BusinessResult<Dictionary<Guid, InformationsAccises>> ChargerClientListesInformationsAccisesParIds(List<Guid> listeTiersId)
    {
      // Loads the excise and customs identifiers of each client together with its drink-retailer
      // and DSA exemption flags and its excise movement status type.
      BusinessResult<Dictionary<Guid, InformationsAccises>> uneBusinessResult = new BusinessResult<Dictionary<Guid, InformationsAccises>>();

      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // Verbatim string spanning several lines; the line breaks and indentation become part of
        // the SQL text, which SQL Server ignores as whitespace. No left join is involved, so each
        // returned row comes straight from Client.
        string requeteParamClientInformationsComptables = @"SELECT C.Id, C.NrAcciseDeclarant, C.NrAcciseEntrepot, C.NrCVIEVV, C.NrUT,C.NrEORI, C.EstDebitantBoissons,
C.TypeStatutMvtAcciseId, C.EstSoumisDSAExo FROM GCGestCom.Client C
                                                          INNER JOIN @TIERSID TIERS
                                                          ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id
                                                          WHERE C.DomaineId = @DOMAINEID";

        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamClientInformationsComptables))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

          SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", uneCommande);

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            Dictionary<Guid, InformationsAccises> dicoClientListesInformationsAccises = new Dictionary<Guid, InformationsAccises>();
            while (uneListeDeResultats.Read())
            {
              // The helper maps the nine selected Client columns of the current row into one
              // object.
              InformationsAccises unClientListeInformationsAccises = CreationClientListesInformationsAccisesAPartirDataReader(uneListeDeResultats);

              // Keyed by client id; requested ids without a Client row in this domain are missing.
              dicoClientListesInformationsAccises[uneListeDeResultats.GetGuidValue("Id")] = unClientListeInformationsAccises;
            }

            uneBusinessResult.Value = dicoClientListesInformationsAccises;
          }

          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de récupérer les blocs notes des tiers clients souhaités
    /// <param name="listeTiersId">Une liste des identifiants des tiers</param>
    /// </summary>
    /// <returns>Dictionnaire contenant le contenu du bloc notes de chaque client</returns>
    public static BusinessResult<Dictionary<Guid, string>> ChargerClientListesBlocNotesParIds(List<Guid> listeTiersId)
    {
      // Returns the raw note text of each client rather than a dedicated object.
      BusinessResult<Dictionary<Guid, string>> uneBusinessResult = new BusinessResult<Dictionary<Guid, string>>();

      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // The left join keeps clients that have no ClientCommentaire row, so their key still
        // exists, carrying whatever GetStringValue returns for a null Contenu.
        string requeteParamClientInformationsComptables = "SELECT C.Id, CC.Contenu FROM GCGestCom.Client C " +
                                                          "INNER JOIN @TIERSID TIERS " +
                                                          "ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id " +
                                                          "LEFT JOIN GCGestCom.ClientCommentaire CC " +
                                                          "ON CC.DomaineId = C.DomaineId " +
                                                          " AND CC.ClientId = C.Id " +
                                                          "WHERE C.DomaineId = @DOMAINEID";

        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamClientInformationsComptables))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

          SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", uneCommande);

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            Dictionary<Guid, string> dicoClientListesBlocsNotes = new Dictionary<Guid, string>();
            while (uneListeDeResultats.Read())
            {
              // The note is read directly from the reader; no helper is involved.
              string unClientListeBlocNote = uneListeDeResultats.GetStringValue("Contenu");

              // If a client has several ClientCommentaire rows, the one read last is kept.
              dicoClientListesBlocsNotes[uneListeDeResultats.GetGuidValue("Id")] = unClientListeBlocNote;
            }

            uneBusinessResult.Value = dicoClientListesBlocsNotes;
          }

          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de récupérer les noms des contacts des tiers souhaités
    /// <param name="listeTiersId">Une liste des identifiants des tiers</param>
    /// </summary>
    /// <returns>Dictionnaire contenant la liste des noms des contacts de chaque tiers</returns>
    public static BusinessResult<Dictionary<Guid, List<string>>> ChargerClientFournisseurListesInfosContactsParIds(List<Guid> listeTiersId)
    {
      // Groups contact names by tiers: each key receives a list holding one entry per contact row
      // returned.
      BusinessResult<Dictionary<Guid, List<string>>> uneBusinessResult = new BusinessResult<Dictionary<Guid, List<string>>>();

      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // The joins are INNER, so a tiers without any contact, or whose contact has no
        // description row, gets no key at all. Callers must expect ids of the input list to be
        // missing from the dictionary. Only the contact's latest description is read.
        string requeteParamCoordonneesBancaires = @"SELECT CT.TiersId, PPD.NomUsage AS NomContact FROM CFGIP.VueContactTiers CT
                                                    INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CT.DomaineId AND TIERS.Value = CT.TiersId
                                                    INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = CT.DomaineId AND PP.TiersId = CT.PersonnePhysiqueTiersId
                                                    INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD
                                                        ON CT.DomaineId = PPD.DomaineId AND CT.PersonnePhysiqueTiersId = PPD.PersonnePhysiqueTiersId AND PPD.ADate = PP.DerniereDescriptionADate
                                                    WHERE PPD.DomaineId = @DOMAINEID";

        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamCoordonneesBancaires))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

          SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", uneCommande);

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            // Unlike the other loaders, a key maps to a list that grows while rows are read.
            Dictionary<Guid, List<string>> dicoClientListeInfosContacts = new Dictionary<Guid, List<string>>();

            //On remplit chaque liste
            while (uneListeDeResultats.Read())
            {
              // The first row of a tiers creates its list; the following rows append to it. For
              // example, rows (A, "X"), (B, "Z"), (A, "Y") give A → ["X", "Y"] and B → ["Z"].
              if (!dicoClientListeInfosContacts.ContainsKey(uneListeDeResultats.GetGuidValue("TiersId")))
              {
                // The list is created already holding the first contact name, so no list in the
                // dictionary is ever empty.
                dicoClientListeInfosContacts[uneListeDeResultats.GetGuidValue("TiersId")] = new List<string> { uneListeDeResultats.GetStringValue("NomContact") };
              }
              else
              {
                // Identical names are not merged: two contacts with the same NomUsage appear twice
                // in the list.
                dicoClientListeInfosContacts[uneListeDeResultats.GetGuidValue("TiersId")].Add(uneListeDeResultats.GetStringValue("NomContact"));
              }
            }

            // The order of names inside a list follows the reader's row order, which the query
            // does not fix.
            uneBusinessResult.Value = dicoClientListeInfosContacts;
          }

          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de récupérer les clients correspondant aux emails
    /// <param name="listeEmails">Liste des emails recherchés</param>
    /// </summary>
    /// <returns>Liste de type ClientListe</returns>
    public static BusinessResult<List<ClientListe>> ChargerListeClientsAvecEmails(List<string> listeEmails)
    {
      // Finds clients whose contact email is one of the requested addresses; the result is a list,
      // not a dictionary.
      BusinessResult<List<ClientListe>> uneBusinessResult = new BusinessResult<List<ClientListe>>();

      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // The inner join on VueCoordonnees uses T columns, so a client with no VueTiers row is
        // dropped despite the left join above it. Matching is a plain equality between CO.Email
        // and the values of @EMAILS.
        string requeteParamCoordonneesBancaires = @"SELECT C.TiersId, C.Code, CO.Email FROM CFGIP.VueClient C
                                                    LEFT JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId
                                                    INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId
                                                    INNER JOIN @EMAILS EMAILS ON EMAILS.DomainId = CO.DomaineId AND EMAILS.Value = CO.Email
                                                    WHERE C.DomaineId = @DOMAINEID";
        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteParamCoordonneesBancaires))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
          // Here the helper builds a parameter object named "EMAILS", which SetParam attaches to
          // the command; it pairs each address with a domain to satisfy EMAILS.DomainId.
          uneCommande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeEmails, "EMAILS"));

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            // Rows are added as read, with no grouping: if the same address is passed twice, or
            // several clients share one address, the list contains one entry per matching row.
            List<ClientListe> lstClientListe = new List<ClientListe>();

            //On remplit chaque liste
            while (uneListeDeResultats.Read())
            {
              // Id takes the client's TiersId, and Email is the stored address read back from the
              // row.
              ClientListe uneClientListe = new ClientListe()
              {
                Id = uneListeDeResultats.GetGuidValue("TiersId"),
                Code = uneListeDeResultats.GetStringValue("Code"),
                Email = uneListeDeResultats.GetStringValue("Email"),
              };

              // No duplicate check is done before adding.
              lstClientListe.Add(uneClientListe);
            }

            uneBusinessResult.Value = lstClientListe;
          }

          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      return uneBusinessResult;
    }

    /// <summary>
    /// Méthode permettant de charger les clients avec leurs emails
    /// </summary>
    /// <returns>Une business result correspondant à la liste des tiers</returns>
    public static BusinessResult<List<TiersCommunOdyssey>> ChargerListeClientsADesabonnerAvecEmails(List<string> listeEmails)
    {
      // Returns the clients matching the given emails that accept commercial contacts, with a
      // display name, for unsubscribing.
      BusinessResult<List<TiersCommunOdyssey>> uneBusinessResult = new BusinessResult<List<TiersCommunOdyssey>>();
      using (GCDataAccessSession uneSession = new GCDataAccessSession(uneBusinessResult, typeof(ClientDAL)))
      {
        // Both branches only keep clients whose Client row has AccepteContactsComm = 1. The first
        // branch takes the name of a natural person from its latest description; the second takes
        // a company name, Denomination when TypeEntreprise is 'SO' and Nom otherwise. UNION ALL
        // does not remove duplicates, so a client matching both branches appears twice, and a
        // client matching neither is absent.
        String requeteSQL = @"SELECT C.TiersId, C.Code, CO.Email, PPD.NomUsage AS Nom FROM CFGIP.VueClient C
	                                                                INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId
	                                                                INNER JOIN GCGestCom.Client CC ON CC.DomaineId = C.DomaineId AND CC.Id = C.TiersId AND CC.AccepteContactsComm=1
	                                                                INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId
	                                                                INNER JOIN @EMAILS EMAILS ON EMAILS.DomainId = CO.DomaineId AND EMAILS.Value = CO.Email
	                                                                INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.TiersId
	                                                                INNER JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate 
                                                                WHERE C.DomaineId = @DOMAINEID
                                                                UNION ALL SELECT C.TiersId, C.Code, CO.Email, CASE ED.TypeEntreprise WHEN 'SO' THEN ED.Denomination ELSE ED.Nom END AS Nom FROM CFGIP.VueClient C
	                                                                        INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId
	                                                                        INNER JOIN GCGestCom.Client CC ON CC.DomaineId = C.DomaineId AND CC.Id = C.TiersId AND CC.AccepteContactsComm=1
	                                                                        INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId
	                                                                        INNER JOIN @EMAILS EMAILS ON EMAILS.DomainId = CO.DomaineId AND EMAILS.Value = CO.Email
	                                                                        INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = C.DomaineId AND E.TiersId = C.TiersId
	                                                                        INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId 
                                                                            AND ED.ADate = E.DerniereDescriptionADate
                                                                WHERE C.DomaineId = @DOMAINEID";
        using (DataAccessCommand uneCommande = uneSession.CreateSqlCommand(requeteSQL))
        {
          uneCommande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
          // Same email table parameter as in ChargerListeClientsAvecEmails, joined in both
          // branches of the union.
          uneCommande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeEmails, "EMAILS"));

          using (DataAccessReaderResult uneListeDeResultats = uneCommande.ExecuteReader())
          {
            List<TiersCommunOdyssey> lstTiersCommunOdyssey = new List<TiersCommunOdyssey>();
            //On remplit chaque liste
            while (uneListeDeResultats.Read())
            {
              // TypeTiers is set to Cli for every entry, since both branches start from VueClient;
              // Nom comes from whichever branch produced the row.
              TiersCommunOdyssey unTiersCommun = new TiersCommunOdyssey()
              {
                Id = uneListeDeResultats.GetGuidValue("TiersId"),
                Code = uneListeDeResultats.GetStringValue("Code"),
                Email = uneListeDeResultats.GetStringValue("Email"),
                Nom = uneListeDeResultats.GetStringValue("Nom"),
                TypeTiers = TypeTiersEnum.Cli
              };

              // One entry per row of either branch, in the reader's order.
              lstTiersCommunOdyssey.Add(unTiersCommun);
            }

            uneBusinessResult.Value = lstTiersCommunOdyssey;
          }

          // As in the other loaders, the session is only completed when no failure was recorded.
          if (uneBusinessResult.IsSuccess)
          {
            uneSession.Complete();
          }
        }
      }
      // On failure Value may still hold the rows read before the error, so IsSuccess must be
      // tested first.
      return uneBusinessResult;
    }

    #endregion
  }
}
