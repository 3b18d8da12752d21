/*
 * Loads several kinds of client data for a list of client ids in the current domain, with one
 * batched query per kind, and returns each kind as a BusinessResult holding a dictionary keyed by
 * client id. Every public loader follows the same steps: create the result, open a
 * GCDataAccessSession tied to that result, build the SQL text, bind @DOMAINEID from
 * GCService.RenvoyerDomaine and the id list as the table parameter @TIERSID, map each row through
 * a private ...APartirdeReader method, store the dictionary, and complete the session only if the
 * result still reports success. A client with no matching row is absent from a dictionary rather
 * than present with an empty value, so callers should look up ids with TryGetValue or ContainsKey.
 * The private Ajouter... and Construire... helpers only write SQL fragments (column assignments
 * and a free-field insert target) into a caller's StringBuilder and execute nothing themselves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Data.SqlClient;
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Tiers.Services;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Tiers.Contracts;
using Lanlavik.GC.ComptaMat.Contracts;
using Tools.Transac.GC;
using Lanlavik.GC.Patrimoine.IPP.GC;
using Lanlavik.GC.GestionCom.Entities;
using System.Linq;
using Lanlavik.Services;
using Lanlavik.Gamma.GC.GC;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.ComptaMat.Services.DAL;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Cuverie.Contracts;
using Lanlavik.GC.Cuverie.Tools;
using Lanlavik.GC.GestionCom.Services;
using Lanlavik.GC.Quotas.Contracts;
using Lanlavik.CFGIP.Administration.Contracts;
using Lanlavik.GC.Gamma.Services;
using Lanlavik.Licensing;
using IW.Authentification.Contracts;
using IW.Contracts;
using IW.Contracts.GC;
using IW.Licensing;
using IW.Logging;
using IW.Services;
using IW;
using Lanlavik.CFGIP.Common.Contracts;
using Lanlavik.CFGIP.General.Contracts;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.GC.Quotas.Services;
using Lanlavik.CFGIP.Common.Services;
using Lanlavik.GC.Common.Rules;
using Lanlavik.CFGIP.Paiement.Entities;
using Lanlavik.CFGIP.Common.Rules;
using Lanlavik.CFGIP.General.Rules;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Cuverie.DAL;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Entities.Enums;
using Lanlavik.GC.Cuverie.Rules;
using Lanlavik.CFGIP.Paiement.Contrats;
using Lanlavik.GC.Prestation.Contrats;
using Lanlavik.GC.Affaires.Contracts;
using Lanlavik.GC.Vigne.Contracts;
using Lanlavik.GC.ComptaMat.Services.IpeaDAL;
using Lanlavik.CFGIP.Master.Contrats;
using Lanlavik.GC.Suivi.Contrats;
using Lanlavik.GC.Vigne.Entities;
using Lanlavik.GC.Suivi.Entities;
using Lanlavik.GC.ComptaMat.Entities.Enum;
using Lanlavik.GC.Common.Entities.GmaoGC;
using Lanlavik.GC.GestionCom.Tiers.Rules;
using Tools.IW.GC;
using Lanlavik.GC.ComptaMat.Contracts.Operation;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe représentant le DAL des clients.
    /// </summary>
    public static partial class ClientDAL
    {
        /// <summary>
        /// Returns EDI and label settings per client, read from Client and its default delivery
        /// address. Ids in listeClientIds that are not clients of the current domain produce no row
        /// and so no key. Example: asking for ids A and B where only A exists yields a dictionary
        /// with one entry, for A.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, InformationsEDI>> ChargerInformationsEDIsParClientIds(List<Guid> listeClientIds)
        {
            // The result is created before the session and passed to it. It is this same object
            // whose IsSuccess is checked before Complete and which is returned at the end.
            var transactionResult = new BusinessResult<Dictionary<Guid, InformationsEDI>>();

            // The session, the command and the reader each sit in a using block, so they are
            // disposed innermost first, including when an exception leaves the method.
            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                // Each appended fragment ends with a space so that the clauses stay apart once
                // joined.
                StringBuilder requete = new StringBuilder();

                requete.Append("SELECT C.Id, AL.GLNLivraison, C.DematFactures, C.GLNFacturation, C.GLNCommande, C.FormePapierEtiqPalette, C.NbExemplairesEtiqPalette, C.FormePapierEtiqColis, C.NbExemplairesEtiqColis ");
                requete.Append("FROM GCGestCom.Client C ");
                // Joining on the table parameter limits the rows to the requested ids. Because the
                // join matches on both DomainId and Value, an id listed under a domain other than
                // @DOMAINEID finds nothing. If @TIERSID holds no rows, the query returns nothing
                // and the dictionary comes back empty.
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id ");
                // This LEFT JOIN keeps only the default delivery address, so GLNLivraison comes
                // from it. A client with no default address still gets a row, with a null
                // GLNLivraison.
                requete.Append("LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON C.DomaineId = CAL.DomaineId AND C.Id = CAL.ClientId AND CAL.AdresseParDefaut = 'true' ");
                // The address is reached through the link row CAL. When no default address was
                // found, CAL.AdresseLivraisonId is null, this join matches nothing, and
                // AL.GLNLivraison stays null.
                requete.Append("LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId = AL.AdresseId ");
                // The WHERE clause also filters Client itself on the domain returned by
                // GCService.RenvoyerDomaine.
                requete.Append("WHERE C.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    // Both parameters must be bound before ExecuteReader, under names that match
                    // the placeholders in the text above.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // SQLHelperGC fills the @TIERSID table parameter from the id list. The query
                    // reads that parameter's DomainId and Value columns.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    // The query runs once for the whole id list, not once per client.
                    using (var dr = cmd.ExecuteReader())
                    {
                        // If reading throws, the assignment to transactionResult.Value below is
                        // never reached.
                        var dicoInfosEDIsClient = new Dictionary<Guid, InformationsEDI>();
                        while (dr.Read())
                        {
                            // The mapper reads columns by name, so the names in the SELECT, such
                            // as GLNLivraison from AL, must be kept as they are.
                            var informationsEDI = CreationInformationsEDIAPartirdeReader(dr);
                            // The indexer is used rather than Add so that repeated rows for one
                            // client overwrite instead of throwing.
                            dicoInfosEDIsClient[DataReaderHelper.GetValue<Guid>(dr, "Id")] = informationsEDI;
                        }

                        transactionResult.Value = dicoInfosEDIsClient;
                    }

                    // Complete is called only while transactionResult reports success. If anything
                    // has set it to failure, the session is left uncompleted.
                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            // The result is returned on failure as well, so callers must check IsSuccess before
            // using Value.
            return transactionResult;
        }

        /// <summary>
        /// Returns the three document grouping types per client, read from Client with no further
        /// join. Like the other loaders, it holds at most one key per client id.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> ChargerRegroupementsTransfertsDocumentsParClientIds(List<Guid> listeClientIds)
        {
            var transactionResult = new BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>>();

            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();

                // The three ...Id columns are mapped to string properties, so the stored values
                // are returned with no lookup of what they refer to.
                requete.Append("SELECT  C.Id, C.TypeRegroupementRSId, C.TypeRegroupementBLId, C.TypeRegroupementCMId ");
                requete.Append("FROM GCGestCom.Client C ");
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id ");
                requete.Append("WHERE C.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (var dr = cmd.ExecuteReader())
                    {
                        var dicoInfosEDIsClient = new Dictionary<Guid, RegroupementsTransfertsDocuments>();
                        while (dr.Read())
                        {
                            var informationsEDI = CreationInformationsRegroupementsTransfertsDocumentsAPartirdeReader(dr);
                            // As in the EDI loader, the indexer lets a repeated row for one client
                            // overwrite the earlier one.
                            dicoInfosEDIsClient[DataReaderHelper.GetValue<Guid>(dr, "Id")] = informationsEDI;
                        }
                        transactionResult.Value = dicoInfosEDIsClient;
                    }

                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }
            return transactionResult;
        }  
        
        /// <summary>
        /// Returns accounting data per client: the two centralising accounts from Client and the
        /// account number from the view CFGIP.VueClientCompte.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, InformationsComptables>> ChargerInformationsComptablesParClientIds(List<Guid> listeClientIds)
        {
            var transactionResult = new BusinessResult<Dictionary<Guid, InformationsComptables>>();

            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();

                requete.Append("SELECT C.Id, CompteCentralisateurPrimeur, CFGIPClient.NumeroCompte, CompteCentralisateur ");
                requete.Append("FROM GCGestCom.Client C ");
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id ");
                // This is an inner join, so a client with no row in CFGIP.VueClientCompte is left
                // out of the dictionary even though it exists in Client. If the view holds several
                // rows for one client, the indexer keeps whichever row is read last, and with no
                // ORDER BY that order is not fixed.
                requete.Append("INNER JOIN CFGIP.VueClientCompte CFGIPClient ON C.DomaineId = CFGIPClient.DomaineId AND C.Id = CFGIPClient.ClientTiersId ");
                requete.Append("WHERE C.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (var dr = cmd.ExecuteReader())
                    {
                        var dicoInfosComptablesClient = new Dictionary<Guid, InformationsComptables>();
                        while (dr.Read())
                        {
                            var informationsComptables = CreationInformationsComptablesAPartirdeReader(dr);
                            dicoInfosComptablesClient[DataReaderHelper.GetValue<Guid>(dr, "Id")] = informationsComptables;
                        }

                        transactionResult.Value = dicoInfosComptablesClient;
                    }

                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            return transactionResult;
        }  
        
        /// <summary>
        /// Returns customer relationship data per client, including the date of the last invoice,
        /// which is looked up in GCGestCom.Document.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, InformationsGRC>> ChargerInformationsGRCParClientIds(List<Guid> listeClientIds)
        {
            var transactionResult = new BusinessResult<Dictionary<Guid, InformationsGRC>>();

            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();

                requete.Append("SELECT C.Id, C.ProfilCommercialId, C.AccepteContactsComm, C.DtCreation, C.MoyenContactPreferentiel, ");
                // D.Dt is given the alias DtDerniereFacture because the mapper reads the value
                // under that name.
                requete.Append("C.DtDernierDocument, C.NrDernierDocument, C.DerniereFactEntrepriseId, C.DernierDocEntrepriseId, C.DerniereFactTypeDocument, C.DtSystemeModification, C.EnvoyerMailDocTPV, D.Dt AS DtDerniereFacture ");
                requete.Append("FROM GCGestCom.Client C ");
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id ");
                // The document is matched on the company and type stored for the last invoice and
                // on NrDernierDocument. When any of these is null, or no document matches, the
                // client row is still returned with a null DtDerniereFacture.
                requete.Append("LEFT OUTER JOIN GCGestCom.Document D ON D.DomaineId=C.DomaineId AND D.SocieteId=C.DerniereFactEntrepriseId AND D.TypeDocument=C.DerniereFactTypeDocument AND D.NrDocument=C.NrDernierDocument ");
                requete.Append("WHERE C.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (var dr = cmd.ExecuteReader())
                    {
                        var dicoInfosGRCClient = new Dictionary<Guid, InformationsGRC>();
                        while (dr.Read())
                        {
                            var informationsGRC = CreationInformationsGRCAPartirdeReader(dr);
                            dicoInfosGRCClient[DataReaderHelper.GetValue<Guid>(dr, "Id")] = informationsGRC;
                        }

                        transactionResult.Value = dicoInfosGRCClient;
                    }

                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            return transactionResult;
        }

        /// <summary>
        /// Returns, per client, the ids of the fairs and shows linked in
        /// GCGestCom.ClientFoireSalon. A client with no link rows gets no key at all, not an empty
        /// list.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> ChargerListeFoireSalonParClientIds(List<Guid> listeClientIds)
        {
            var transactionResult = new BusinessResult<Dictionary<Guid, List<Guid>>>();

            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();

                requete.Append("SELECT CFS.ClientId, CFS.FoireSalonId ");
                requete.Append("FROM GCGestCom.ClientFoireSalon CFS ");
                // Here the table parameter is joined to the link table rather than to Client, so
                // one row comes back per link, and the query does not check that the client exists
                // in Client.
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CFS.DomaineId AND TIERS.Value = CFS.ClientId ");
                requete.Append("WHERE CFS.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (var dr = cmd.ExecuteReader())
                    {
                        var dicoInfosFoiresSalonClient = new Dictionary<Guid, List<Guid>>();
                        while (dr.Read())
                        {
                            var foireSalonId = DataReaderHelper.GetGuidValue(dr, "FoireSalonId");
                            var clientId = DataReaderHelper.GetValue<Guid>(dr, "ClientId");

                            // Rows are grouped by ClientId: the first row for a client creates its
                            // list and later rows append to it. Example: rows (A,F1), (B,F2),
                            // (A,F3) give A → [F1, F3] and B → [F2]. With no ORDER BY, the order
                            // inside each list follows whatever order the server returns. If
                            // @TIERSID holds the same id twice, the join repeats each link row, so
                            // each fair id is added twice.
                            if (dicoInfosFoiresSalonClient.ContainsKey(clientId))
                            {
                                dicoInfosFoiresSalonClient[clientId].Add(foireSalonId);
                            }
                            else
                            {
                                dicoInfosFoiresSalonClient[clientId] = new List<Guid>() { foireSalonId };
                            }
                        }

                        transactionResult.Value = dicoInfosFoiresSalonClient;
                    }

                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            return transactionResult;
        }

        /// <summary>
        /// Returns, per client, the list of document forms from GCGestCom.FormeDocumentClient. Each
        /// entry also carries the client's LanguageId and its EstDocCompatibleEDI flag, both taken
        /// from Client.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, ListeFormesDocuments>> ChargerListeFormesDocumentsParClientIds(List<Guid> listeClientIds)
        {
            var transactionResult = new BusinessResult<Dictionary<Guid, ListeFormesDocuments>>();

            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();

                requete.Append("SELECT FDC.TypeFormeDocumentId, FDC.ClientId, FDC.DomaineId, FDC.FormePapier, FDC.NbExemplaires, FDC.FormeMail, FDC.FormeModeleMailId, C.LanguageId, C.EstDocCompatibleEDI ");
                requete.Append("FROM GCGestCom.FormeDocumentClient FDC ");
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = FDC.DomaineId AND TIERS.Value = FDC.ClientId ");
                // This inner join supplies LanguageId and EstDocCompatibleEDI. A form row whose
                // client is missing from Client is dropped.
                requete.Append("INNER JOIN GCGestCom.Client C ON C.DomaineId = FDC.DomaineId AND C.Id = FDC.ClientId ");
                requete.Append("WHERE FDC.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (var dr = cmd.ExecuteReader())
                    {
                        var dicoInfosFormesDocuments = new Dictionary<Guid, ListeFormesDocuments>();
                        while (dr.Read())
                        {
                            var tiersId = DataReaderHelper.GetValue<Guid>(dr, "ClientId");
                            var langageId = DataReaderHelper.GetStringValue(dr, "LanguageId");
                            var estDocCompatibleEDI = DataReaderHelper.GetValue<bool>(dr, "EstDocCompatibleEDI");

                            // Both branches end with the same call. The else branch first creates
                            // the ListeFormesDocuments because RenseignerInfosPourFormesDocument
                            // reads the entry by key and would throw KeyNotFoundException if it
                            // were absent.
                            if (dicoInfosFormesDocuments.ContainsKey(tiersId))
                            {
                                RenseignerInfosPourFormesDocument(dicoInfosFormesDocuments, tiersId, langageId, estDocCompatibleEDI, dr);
                            }
                            else
                            {
                                dicoInfosFormesDocuments[tiersId] = new ListeFormesDocuments();
                                RenseignerInfosPourFormesDocument(dicoInfosFormesDocuments, tiersId, langageId, estDocCompatibleEDI, dr);
                            }
                        }

                        transactionResult.Value = dicoInfosFormesDocuments;
                    }

                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            return transactionResult;
        }

        /// <summary>
        /// Adds one form, built from the current reader row, to the client's entry and rewrites
        /// that entry's language and EDI flag. These two values come from the same Client row for
        /// every form of a client, so rewriting them on each call leaves them unchanged. The method
        /// requires that tiersId is already a key and that the entry's FormesDocuments collection
        /// exists.
        /// </summary>
        private static void RenseignerInfosPourFormesDocument(Dictionary<Guid, ListeFormesDocuments> dicoListeFormesDocuments, Guid tiersId, string langageId, bool estDocCompatibleEDI, DataAccessReaderResult dataReader)
        {
            // The reader must still be on the row being processed, which is why this runs inside
            // the read loop, before the next Read.
            dicoListeFormesDocuments[tiersId].FormesDocuments.Add(CreationListeFormeDocumentsAPartirdeReader(dataReader));
            dicoListeFormesDocuments[tiersId].LangageId = langageId;
            dicoListeFormesDocuments[tiersId].EstDocCompatibleEDI = estDocCompatibleEDI;
        }

        /// <summary>
        /// Returns, per client, the tax codes listed in GCGestCom.ClientTaxe, grouped like the
        /// fairs and shows: one list per client, no key for a client with no tax row, and no fixed
        /// order within a list.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<string>>> ChargerListeCodesTaxeParClientIds(List<Guid> listeClientIds)
        {
            var transactionResult = new BusinessResult<Dictionary<Guid, List<string>>>();

            using (var gcDataAccessSession = new GCDataAccessSession(transactionResult, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();

                requete.Append("SELECT CT.Taxe, CT.ClientId ");
                requete.Append("FROM GCGestCom.ClientTaxe CT ");
                requete.Append("INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CT.DomaineId AND TIERS.Value = CT.ClientId ");
                requete.Append("WHERE CT.DomaineId = @DOMAINEID");

                using (var cmd = gcDataAccessSession.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeClientIds, "@TIERSID", cmd);

                    using (var dr = cmd.ExecuteReader())
                    {
                        var dicoInfosTaxeClient = new Dictionary<Guid, List<string>>();
                        while (dr.Read())
                        {
                            var codeTaxe = DataReaderHelper.GetStringValue(dr, "Taxe");
                            var clientId = DataReaderHelper.GetValue<Guid>(dr, "ClientId");

                            if (dicoInfosTaxeClient.ContainsKey(clientId))
                            {
                                dicoInfosTaxeClient[clientId].Add(codeTaxe);
                            }
                            else
                            {
                                dicoInfosTaxeClient[clientId] = new List<string>() { codeTaxe };
                            }
                        }

                        transactionResult.Value = dicoInfosTaxeClient;
                    }

                    if (transactionResult.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            return transactionResult;
        }
        #region Methode(s) privée(s)

        /// <summary>
        /// Writes the assignments for the EDI columns that ChargerInformationsEDIsParClientIds
        /// reads, except GLNLivraison, which belongs to the delivery address. Every fragment ends
        /// with a comma, so the caller must append at least one more assignment after this and must
        /// bind each @ parameter named here on its command.
        /// </summary>
        private static void AjouterModificationInformationsEDI(StringBuilder requete)
        {
            requete.Append("DematFactures = @DEMATFACTURES,");
            requete.Append("GLNFacturation = @GLNFACTURATION,");
            requete.Append("GLNCommande = @GLNCOMMANDE, ");
            requete.Append("FormePapierEtiqPalette = @FORMEPAPIERETIQPALETTE,");
            requete.Append("NbExemplairesEtiqPalette = @NBEXEMPLAIRESETIQPALETTE, ");
            requete.Append("FormePapierEtiqColis = @FORMEPAPIERETIQCOLIS,");
            requete.Append("NbExemplairesEtiqColis = @NBEXEMPLAIRESETIQCOLIS, ");
        }

        /// <summary>
        /// Writes the assignments for the two centralising accounts. The account number read
        /// through CFGIP.VueClientCompte has no assignment here.
        /// </summary>
        private static void AjouterModificationInformationsComptable(StringBuilder requete)
        {
            requete.Append("CompteCentralisateur = @COMPTECENTRALISATEUR,");
            requete.Append("CompteCentralisateurPrimeur = @COMPTECENTRALISATEURPRIMEUR,");
        }

        private static void AjouterModificationInformationsAccises(StringBuilder requete)
        {
            requete.Append("EstDebitantBoissons = @ESTDEANTBOISSONS, ");
            requete.Append("NrAcciseDeclarant = @NRACCISEDECLARANT,");
            requete.Append(" NrAcciseEntrepot =@NRACCISEENTREPOT,");
            requete.Append("NrCVIEVV =@NRCVIEVV,");
            requete.Append("EstSoumisDSAExo = @ESTSOUMISDSAEXO,");
            requete.Append("NrUT = @NRUT,");
            requete.Append("NrEORI = @NREORI,");
            requete.Append("TypeStatutMvtAcciseId = @TYPESTATUTMVTACCISEID,");
        }

        private static void AjouterModificationInformationsGRC(StringBuilder requete)
        {
            requete.Append("ProfilCommercialId = @PROFILCOMMERCIALID,");
            requete.Append("AccepteContactsComm = @ACCEPTECONTACTSCOMM,");
            requete.Append("DtCreation = @DTCREATIONGRC,");
            requete.Append("MoyenContactPreferentiel = @MOYENCONTACTPREFERENTIEL,");
            requete.Append("EnvoyerMailDocTPV = @ENVOYERMAILDOCTPV,");
        }

        /// <summary>
        /// Writes the billing assignments: twelve columns, each bound to a parameter named with the
        /// column name in upper case.
        /// </summary>
        private static void AjouterModificationInformationsFacturation(StringBuilder requete)
        {
            requete.Append("TypeFacturationId = @TYPEFACTURATIONID,");
            requete.Append("PaysTaxationId = @PAYSTAXATIONID,");
            requete.Append("DepotId = @DEPOTID,");
            requete.Append("RemisePied = @REMISEPIED,");
            requete.Append("RemiseLigne = @REMISELIGNE,");
            requete.Append("SituationTva = @SITUATIONTVA,");
            requete.Append("ModeReglement = @MODEREGLEMENT,");
            requete.Append("DelaiReglement = @DELAIREGLEMENT,");
            requete.Append("EncoursAutorise = @ENCOURSAUTORISE,");
            requete.Append("Taux = @TAUX, ");
            requete.Append("RepresentantId = @REPRESENTANTID, ");
            requete.Append("CategorieTarifaire = @CATEGORIETARIFAIRE, ");
        }

        /// <summary>
        /// Writes the three grouping-type assignments that
        /// ChargerRegroupementsTransfertsDocumentsParClientIds reads back. The missing spaces
        /// around = in the BL line make no difference to SQL.
        /// </summary>
        private static void AjouterModificationRegroupementsTransfertDocument(StringBuilder requete)
        {
            requete.Append("TypeRegroupementRSId = @TYPEREGROUPEMENTRSID,");
            requete.Append("TypeRegroupementBLId=@TYPEREGROUPEMENTBLID,");
            requete.Append("TypeRegroupementCMId = @TYPEREGROUPEMENTCMID,");
        }

        /// <summary>
        /// Writes the target table, column list and VALUES clause for one free-field value. The
        /// caller must already have written the statement keyword before it, and the leading space
        /// keeps the table name apart from that text.
        /// </summary>
        private static void ConstruireRequeteSuivantTypeZoneLibre(ValeurZoneLibreTiers zoneLibreTiers, StringBuilder requete)
        {
            // Each type has its own table. A list value is stored by ValeurId and needs @VALEURID,
            // while text, numeric and date values go in Valeur and need @VALEUR. All four also
            // need @DOMAINEID, @CLIENTID and @TIERSZONELIBREID. A TypeZoneLibre outside these four
            // cases leaves requete unchanged, since there is no default.
            switch (zoneLibreTiers.TypeZoneLibre)
            {
                case TypeZoneLibreTiersEnum.Liste:
                    requete.Append(" GCGestCom.ClientZoneLibreListe ");
                    requete.Append("( DomaineId, ClientId, TiersZoneLibreId, ValeurId) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @CLIENTID, @TIERSZONELIBREID, @VALEURID) ");
                    break;
                case TypeZoneLibreTiersEnum.Alpha:
                    requete.Append(" GCGestCom.ClientZoneLibreTexte ");
                    requete.Append("( DomaineId, ClientId, TiersZoneLibreId, Valeur) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @CLIENTID, @TIERSZONELIBREID, @VALEUR) ");
                    break;
                case TypeZoneLibreTiersEnum.Num:
                    requete.Append(" GCGestCom.ClientZoneLibreNumerique ");
                    requete.Append("( DomaineId, ClientId, TiersZoneLibreId, Valeur) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @CLIENTID, @TIERSZONELIBREID, @VALEUR) ");
                    break;
                case TypeZoneLibreTiersEnum.Date:
                    requete.Append(" GCGestCom.ClientZoneLibreDate ");
                    requete.Append("( DomaineId, ClientId, TiersZoneLibreId, Valeur) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @CLIENTID, @TIERSZONELIBREID, @VALEUR) ");
                    break;
            }
        }

        /// <summary>
        /// Maps one accounting row: CompteComptable is filled from the view's NumeroCompte, and the
        /// other two properties from columns of the same name.
        /// </summary>
        private static InformationsComptables CreationInformationsComptablesAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new InformationsComptables()
            {
                CompteCentralisateurPrimeur = DataReaderHelper.GetStringValue(dataReader, "CompteCentralisateurPrimeur"),
                CompteComptable = DataReaderHelper.GetStringValue(dataReader, "NumeroCompte"),
                CompteCentralisateur = DataReaderHelper.GetStringValue(dataReader, "CompteCentralisateur"),
            };
        }

        /// <summary>
        /// Maps one relationship row. Profile, both company ids, the last document date and
        /// DtDerniereFacture are read with GetNullableValue. DtCreation, DtSystemeModification and
        /// the two flags are read as non-nullable types. AccepteContactsComm fills
        /// AccepteContactsCommerciaux, and DtSystemeModification fills DtModification.
        /// </summary>
        private static InformationsGRC CreationInformationsGRCAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new InformationsGRC()
            {
                ProfilCommercialId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProfilCommercialId"),
                AccepteContactsCommerciaux = DataReaderHelper.GetValue<bool>(dataReader, "AccepteContactsComm"),
                DtCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation"),
                MoyenContactPreferentiel = DataReaderHelper.GetStringValue(dataReader, "MoyenContactPreferentiel"),
                DernierDocEntrepriseId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DernierDocEntrepriseId"),
                DerniereFactEntrepriseId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DerniereFactEntrepriseId"),
                DtDernierDocument = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDernierDocument"),
                DerniereFactTypeDocument = DataReaderHelper.GetStringValue(dataReader, "DerniereFactTypeDocument"),
                NrDernierDocument = DataReaderHelper.GetStringValue(dataReader, "NrDernierDocument"),
                DtModification = DataReaderHelper.GetValue<DateTime>(dataReader, "DtSystemeModification"),
                EnvoyerMailDocTPV = DataReaderHelper.GetValue<bool>(dataReader, "EnvoyerMailDocTPV"),
                DtDerniereFacture = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDerniereFacture")
            };
        }

        /// <summary>
        /// Maps the three grouping columns to properties without the Id suffix, keeping the values
        /// as strings.
        /// </summary>
        private static RegroupementsTransfertsDocuments CreationInformationsRegroupementsTransfertsDocumentsAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new RegroupementsTransfertsDocuments()
            {
                TypeRegroupementRS = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementRSId"),
                TypeRegroupementBL = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementBLId"),
                TypeRegroupementCM = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementCMId")
            };
        }

        /// <summary>
        /// Maps one EDI row. GLNLivraison comes from the left-joined delivery address, and
        /// DematFactures fills DematerialisationFactures. The two copy counts are read as int with
        /// an extra argument of 0, which the other GetValue calls in this class don't pass.
        /// </summary>
        private static InformationsEDI CreationInformationsEDIAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new InformationsEDI()
            {
                DematerialisationFactures = DataReaderHelper.GetValue<bool>(dataReader, "DematFactures"),
                GLNFacturation = DataReaderHelper.GetStringValue(dataReader, "GLNFacturation"),
                GLNLivraison = DataReaderHelper.GetStringValue(dataReader, "GLNLivraison"),
                GLNCommande = DataReaderHelper.GetStringValue(dataReader, "GLNCommande"),
                FormeEtiquettePalette = DataReaderHelper.GetStringValue(dataReader, "FormePapierEtiqPalette"),
                NbExemplairesEtiquettePalette = DataReaderHelper.GetValue<int>(dataReader, "NbExemplairesEtiqPalette", 0),
                FormeEtiquetteColis = DataReaderHelper.GetStringValue(dataReader, "FormePapierEtiqColis"),
                NbExemplairesEtiquetteColis = DataReaderHelper.GetValue<int>(dataReader, "NbExemplairesEtiqColis", 0)
            };
        }
        #endregion
    }
}
