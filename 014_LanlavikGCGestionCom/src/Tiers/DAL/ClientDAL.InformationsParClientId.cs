/*
 * Reads and writes client data for commercial management through static methods that all follow
 * one pattern. Each builds a parameterized SQL statement and opens a GCDataAccessSession tied to a
 * BusinessResult. It binds the current domain from GCService.RenvoyerDomaine with the client key,
 * runs the command, maps rows, and calls Complete on the session only while the result still
 * reports success. Single-record loads leave the value null, or Guid.Empty for id lookups, when no
 * row matches, while the list loads return empty, non-null collections. Two methods write: one
 * inserts a free-zone value, the other updates the language and EDI flag. The GRC load also pulls
 * fair/show ids through a private helper, and the primeur-account load first reads the accounting
 * parameters to get its account prefix.
 */
using Lanlavik.CFGIP.Common;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Transactions;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe DAL des clients
    /// /!\ Les méthodes de cette classe doivent rester statiques
    /// </summary>
    public static partial class ClientDAL
    {
        /// <summary>
        /// Inserts one free-zone value for a client: the statement text depends on the zone's type,
        /// and then exactly one value parameter matching that type is bound alongside the domain,
        /// client and zone ids.
        /// </summary>
        public static BusinessResult AjoutValeurZoneLibre(Guid tiersId, ValeurZoneLibreTiers zoneLibreTiers)
        {
            // Only zoneLibreTiers is checked, and it must be non-null because its type drives both
            // the statement text and the choice of value parameter; tiersId is bound as given,
            // even Guid.Empty.
            Requires.NotNull(zoneLibreTiers, "zoneLibreTiers");

            BusinessResult result = new BusinessResult();

            StringBuilder requete = new StringBuilder();
            requete.Append("INSERT INTO ");

            // ConstruireRequeteSuivantTypeZoneLibre completes the text after "INSERT INTO " from
            // the zone itself, so the parameter names bound below have to match the placeholders
            // it writes for each zone type.
            ConstruireRequeteSuivantTypeZoneLibre(zoneLibreTiers, requete);

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    // The row is written under the domain returned by GCService.RenvoyerDomaine,
                    // the same value every read in this class filters on.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CLIENTID", tiersId);
                    cmd.SetParam("TIERSZONELIBREID", zoneLibreTiers.ZoneLibreId);
                    // A list zone stores the chosen item id under VALEURID, while text, numeric
                    // and date zones share the name VALEUR with values of different types.
                    // Example: a Num zone holding 12.5 binds VALEUR = 12.5 and no VALEURID.
                    switch (zoneLibreTiers.TypeZoneLibre)
                    {
                        case TypeZoneLibreTiersEnum.Liste:
                            cmd.SetParam("VALEURID", zoneLibreTiers.ValeurListeId);
                            break;
                        case TypeZoneLibreTiersEnum.Alpha:
                            cmd.SetParam("VALEUR", zoneLibreTiers.ValeurTexte);
                            break;
                        case TypeZoneLibreTiersEnum.Num:
                            cmd.SetParam("VALEUR", zoneLibreTiers.ValeurNumerique);
                            break;
                        case TypeZoneLibreTiersEnum.Date:
                            cmd.SetParam("VALEUR", zoneLibreTiers.ValeurDate);
                            break;
                        // None binds no value parameter, so only DOMAINEID, CLIENTID and
                        // TIERSZONELIBREID are available to the statement built for that type.
                        case TypeZoneLibreTiersEnum.None:
                            break;
                    }

                    cmd.ExecuteNonQuery();
                }

                // Complete is reached only while the result reports success; if the result is
                // marked failed, disposing the session at the end of the using block leaves it
                // uncompleted.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Writes the two columns that ChargerInfosComplementairesFormesDocumentParClientId reads
        /// back. The row count from ExecuteNonQuery is not inspected, so a client id with no row in
        /// the current domain updates nothing, and this method adds no error of its own for it.
        /// </summary>
        public static BusinessResult SauverInfosComplementairesFormesDocument(Guid clientId, string langageId,
            bool estDocCompatibleEDI)
        {
            BusinessResult result = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("UPDATE GCGestCom.Client ");
            requete.Append("SET LanguageId = @LANGUE, ");
            requete.Append("EstDocCompatibleEDI = @ESTDOCCOMPATIBLEEDI ");
            requete.Append("WHERE DOMAINEID = @DOMAINEID AND Id = @CLIENTID ");

            using (GCDataAccessSession sessionSql = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var cmd = sessionSql.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CLIENTID", clientId);
                    // langageId is written exactly as passed; no check against known languages is
                    // made in this method.
                    cmd.SetParam("LANGUE", langageId);
                    cmd.SetParam("ESTDOCCOMPATIBLEEDI", estDocCompatibleEDI);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    sessionSql.Complete();
            }
            return result;
        }

        /// <summary>Charger le client via son id.</summary>
        /// <param name="clientId">Id du client.</param>
        /// <returns>
        /// les informations d'identification du client.
        /// </returns>
        public static BusinessResult<ClientSaisie> ChargerClientParId(Guid clientId)
        {
            BusinessResult<ClientSaisie> result = new BusinessResult<ClientSaisie>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT ");
                requete.Append("Client.Actif, CFGIPClient.Code, Client.DomaineId, Id, FamilleTiersId, CFGIPClient.VisibleDansLesListes, Parrain.ParrainId AS ParrainId, CE.CEId AS ComiteEntrepriseId, ");
                requete.Append("Client.LivrerAAdrFac, Client.ValeursExpedToutesAdrLiv, Client.ConsignesToutesAdrLiv, Client.RemarquesToutesAdrLiv ");
                requete.Append("FROM GCGestCom.Client Client ");
                // The inner join on VueClient means that a client present in GCGestCom.Client but
                // missing from that view returns no row at all, and the method then hands back a
                // null Value.
                requete.Append("INNER JOIN CFGIP.VueClient CFGIPClient ON Client.DomaineId = CFGIPClient.DomaineId AND Client.Id = CFGIPClient.TiersId ");
                // The sponsor and works-council tables are left-joined, so a client with neither
                // still comes back, with ParrainId and ComiteEntrepriseId null; only the first
                // returned row is ever mapped below.
                requete.Append("LEFT JOIN GCGestCom.ClientParrain Parrain ON Client.DomaineId = Parrain.DomaineId AND Client.Id = Parrain.ClientId ");
                requete.Append("LEFT JOIN GCGestCom.ClientCE CE ON Client.DomaineId = CE.DomaineId AND Client.Id = CE.ClientId ");
                requete.Append("WHERE Client.DomaineId = @DOMAINEID AND Client.Id = @ID");

                ClientSaisie valeur = null;
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // CreationClientAPartirdeReader maps the current row; the aliases
                            // ParrainId and ComiteEntrepriseId in the select list are the column
                            // names it receives.
                            valeur = CreationClientAPartirdeReader(reader);
                        }
                    }

                    // Value is null when no row matched, and it is assigned before the success
                    // test, so a caller gets whatever was read even if the session is not
                    // completed.
                    result.Value = valeur;
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>Charger les comptes de type primeur.</summary>
        /// <param name="tiersId">Id du tiers.</param>
        /// <returns>Résultat avec la liste des comptes primeur.</returns>
        public static BusinessResult<List<string>> ChargerListeComptePrimeur(Guid tiersId)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();
            // The list exists before anything runs, so the caller gets an empty list, not null,
            // when the accounting parameters fail to load, come back null, or define no primeur
            // prefix; in those cases no query is run.
            result.Value = new List<string>();

            // Charger le masque des comptes clients primeurs
            ParamGenComptaService paramGenComptaService = new ParamGenComptaService();
            BusinessResult<ParamGenCompta> resultParamGenCompta = paramGenComptaService.ChargerParamGenCompta();
            // Merging carries any failure from loading the accounting parameters into this result,
            // and the IsSuccess test below then skips the account query.
            result.Merge(resultParamGenCompta);

            // Charger la liste des comptes du client qui correspondent au masque
            if (result.IsSuccess && resultParamGenCompta.Value != null && !string.IsNullOrEmpty(resultParamGenCompta.Value.RadicalComptesClientsPrimeurs))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
                {
                    using (var cmd = session.CreateSqlCommand(""))
                    {
                        cmd.CommandText = "SELECT NumeroCompte FROM CFGIP.VueClientCompte WHERE DomaineId=@DOMAINEID AND ClientTiersId=@TIERSID AND NumeroCompte LIKE @MASQUEPRIMEUR";

                        cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.SetParam("@TIERSID", tiersId);
                        // Appending "%" turns the configured prefix into a starts-with LIKE
                        // pattern. For example, a prefix of 411P becomes 411P%, which matches
                        // account 411P0001 but not 4110001.
                        cmd.SetParam("@MASQUEPRIMEUR", resultParamGenCompta.Value.RadicalComptesClientsPrimeurs + "%");

                        using (var valeurDonnee = cmd.ExecuteReader())
                        {
                            while (valeurDonnee.Read())
                            {
                                // Account numbers are added in reader order; the query has no
                                // ORDER BY, so the list order is whatever the server returns.
                                result.Value.Add(DataReaderHelper.GetStringValue(valeurDonnee, "NumeroCompte"));
                            }
                        }
                    }

                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>Charger l'id via le code du tiers.</summary>
        /// <param name="code">La référence du tiers.</param>
        /// <returns>L'id du tiers de la référence.</returns>
        public static BusinessResult<Guid> ChargerIdClientParCode(String code)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT V.TiersId ");
                requete.Append("FROM CFGIP.VueClient V ");
                // The join on VuePerimetre, filtered below to TypePerimetre.Tiers, keeps only
                // codes belonging to a perimeter of that type; the same code under a perimeter of
                // another type is ignored.
                requete.Append("INNER JOIN CFGIP.VuePerimetre p ON V.DomaineId = p.DomaineId AND V.PerimetreId = P.Id ");
                requete.Append("WHERE V.DomaineId = @DOMAINEID AND V.Code = @CODE  AND p.TypePerimetreId = @PERIMETREID ");

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("PERIMETREID", TypePerimetre.Tiers);
                    cmd.SetParam("CODE", code);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, so if one code exists under several
                        // Tiers-type perimeters, the id returned depends on the server's row
                        // order.
                        if (reader.Read())
                        {
                            result.Value = DataReaderHelper.GetGuidValue(reader, "TiersId");
                        }
                    }
                    if (result.IsSuccess)
                        session.Complete();
                }
            }
            return result;
        }

        /// <summary>Charger l'id du client via l'id du document.</summary>
        /// <param name="documentId">Id du document.</param>
        /// <returns>L'id du client du document.</returns>
        public static BusinessResult<Guid> ChargerClientIdParDocumentId(Guid documentId)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT TiersId ");
                requete.Append("FROM GCGestCom.Document ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", documentId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result.Value = DataReaderHelper.GetGuidValue(reader, "TiersId");
                        }
                    }
                    if (result.IsSuccess)
                        session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charger les informations concernant la facturation du client
        /// via son identifiant.
        /// </summary>
        /// <remarks>
        /// Cette méthode ne retourne que les informations facturation sans celles du (tiers) destinataire
        /// </remarks>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations concernant la facturation du client.</returns>
        public static BusinessResult<InformationsFacturation> ChargerInformationsFacturationParClientId(Guid clientId)
        {
            BusinessResult<InformationsFacturation> result = new BusinessResult<InformationsFacturation>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT TypeFacturationId, PaysTaxationId, DepotId, RepresentantId, RemisePied, RemiseLigne,");
                requete.Append("SituationTva, ModeReglement, DelaiReglement, CategorieTarifaire, EncoursAutorise, Taux ");
                requete.Append("FROM GCGestCom.Client ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");
                InformationsFacturation valeur = null;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The mapper receives only the twelve billing columns selected above,
                            // so a new billing field needs both a column in the select list and a
                            // read in CreationInformationFacturationAPartirdeReader.
                            valeur = CreationInformationFacturationAPartirdeReader(reader);
                        }
                    }

                    // Null Value here means no client row with this id exists in the current
                    // domain.
                    result.Value = valeur;
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les informations concernant les accises du client
        /// via son identifiant.
        /// </summary>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations concernant les accises du client.</returns>
        public static BusinessResult<InformationsAccises> ChargerInformationsAccisesParClientId(Guid clientId)
        {
            BusinessResult<InformationsAccises> result = new BusinessResult<InformationsAccises>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT EstDebitantBoissons, NrAcciseDeclarant, NrAcciseEntrepot, NrCVIEVV, EstSoumisDSAExo, NrUT,NrEORI, TypeStatutMvtAcciseId ");
                requete.Append("FROM GCGestCom.Client ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");
                InformationsAccises valeur = null;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Maps the eight excise columns selected above from the single client
                            // row; Value stays null when the client is not found.
                            valeur = CreationInformationsAccisesAPartirdeReader(reader);
                        }
                    }

                    result.Value = valeur;
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les informations concernant l'edi du client
        /// via son identifiant.
        /// </summary>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations concernant l'EDI du client.</returns>
        public static BusinessResult<InformationsEDI> ChargerInformationsEDIParClientId(Guid clientId)
        {
            // The default delivery address is left-joined, so a client without one is still
            // returned with a null GLNLivraison.
            BusinessResult<InformationsEDI> result = new BusinessResult<InformationsEDI>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT AL.GLNLivraison, C.DematFactures, C.GLNFacturation, C.GLNCommande, C.FormePapierEtiqPalette, C.NbExemplairesEtiqPalette, C.FormePapierEtiqColis, C.NbExemplairesEtiqColis ");
                requete.Append("FROM GCGestCom.Client C ");
                // The default-address test sits in the join condition rather than in the WHERE
                // clause, which keeps the client row even when no address carries that flag. If
                // several addresses were flagged as default, several rows would return and only
                // the first would be mapped.
                requete.Append("LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON C.DomaineId = CAL.DomaineId AND C.Id = CAL.ClientId AND CAL.AdresseParDefaut = 'true' ");
                // This join is chained on CAL, so when no default address link exists, AL's
                // columns are null as well and GLNLivraison reaches the mapper as null.
                requete.Append("LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId = AL.AdresseId ");
                requete.Append("WHERE C.DomaineId = @DOMAINEID AND C.Id = @ID");

                InformationsEDI valeur = null;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // GLNLivraison comes from the client's default delivery address.
                        if (reader.Read())
                        {
                            valeur = CreationInformationsEDIAPartirdeReader(reader);
                        }
                    }

                    // Value is null only when the client itself is missing; a missing delivery
                    // address does not make it null.
                    result.Value = valeur;
                    if (result.IsSuccess)
                        session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charger les informations sur les listes de regroupements ou transferts des documents du client
        /// via son identifiant.
        /// </summary>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations sur les listes de regroupements du client.</returns>
        public static BusinessResult<RegroupementsTransfertsDocuments> ChargerInformationsRegroupementTransfertParClientId(Guid clientId)
        {
            BusinessResult<RegroupementsTransfertsDocuments> result = new BusinessResult<RegroupementsTransfertsDocuments>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT TypeRegroupementRSId, TypeRegroupementBLId, TypeRegroupementCMId ");
                requete.Append("FROM GCGestCom.Client ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");
                RegroupementsTransfertsDocuments valeur = null;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The three grouping type ids come from the client row itself; the
                            // mapper turns them into the returned object, and Value stays null if
                            // the client is not found.
                            valeur = CreationInformationsRegroupementsTransfertsDocumentsAPartirdeReader(reader);
                        }
                    }

                    result.Value = valeur;
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger  les informations GRC du client
        /// via son identifiant.
        /// </summary>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations GRC du client.</returns>
        public static BusinessResult<InformationsGRC> ChargerInformationsGRCParClientId(Guid clientId)
        {
            BusinessResult<InformationsGRC> result = new BusinessResult<InformationsGRC>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT c.ProfilCommercialId, c.AccepteContactsComm, c.DtCreation, c.MoyenContactPreferentiel, ");
                requete.Append("c.DtDernierDocument, c.NrDernierDocument, c.DerniereFactEntrepriseId, c.DernierDocEntrepriseId, c.DerniereFactTypeDocument, c.DtSystemeModification, c.EnvoyerMailDocTPV, d.Dt AS DtDerniereFacture ");
                requete.Append("FROM GCGestCom.Client c ");
                // The left join finds the client's last invoice from the stored company, document
                // type and number to supply DtDerniereFacture. When no document matches, the
                // client row is still returned, with that date null.
                requete.Append("LEFT OUTER JOIN GCGestCom.Document d ON d.DomaineId=c.DomaineId AND d.SocieteId=c.DerniereFactEntrepriseId AND d.TypeDocument=c.DerniereFactTypeDocument AND d.NrDocument=c.NrDernierDocument ");
                requete.Append("WHERE c.DomaineId = @DOMAINEID AND c.Id = @ID");
                InformationsGRC valeur = null;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            valeur = CreationInformationsGRCAPartirdeReader(reader);
                        }
                    }

                    result.Value = valeur;

                    // A failure in the first query returns at once, skipping the fair/show query
                    // and Complete.
                    if(!result.IsSuccess)
                    {
                        return result;
                    }
                }

                // The helper's list starts empty, so a client with no fair/show rows merges in
                // successfully with nothing to add.
                BusinessResult<List<Guid>> listeFoiresSalon = ChargerListeClientFoireSalon(clientId);
                result.Merge(listeFoiresSalon);

                if (!result.IsSuccess)
                {
                    return result;
                }

                // When the client row was not found, Value is null. The fair/show ids just loaded
                // are then dropped, and the session is still completed.
                if(result.Value != null)
                {
                    // Ids are appended after whatever the mapper already placed in FoiresSalon.
                    result.Value.FoiresSalon.AddRange(listeFoiresSalon.Value);
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger la liste des foires salon avec l'id du client
        /// </summary>
        private static BusinessResult<List<Guid>> ChargerListeClientFoireSalon(Guid clientId)
        {
            // Value starts as an empty list, so a client with no ClientFoireSalon rows yields an
            // empty, non-null list. Ids follow the server's row order, since the query has no
            // ORDER BY.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>> { Value = new List<Guid>()};

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT FoireSalonId ");
                requete.Append("FROM GCGestCom.ClientFoireSalon ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Value.Add(DataReaderHelper.GetGuidValue(reader, "FoireSalonId"));
                        }
                    }

                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les informations concernant la comptabilité du client
        /// via son identifiant.
        /// </summary>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations concernant la compta du client.</returns>
        public static BusinessResult<InformationsComptables> ChargerInformationsComptablesParClientId(Guid clientId)
        {
            BusinessResult<InformationsComptables> result = new BusinessResult<InformationsComptables>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT CompteCentralisateurPrimeur, CFGIPClient.NumeroCompte, CompteCentralisateur ");
                requete.Append("FROM GCGestCom.Client Client ");
                // The inner join on VueClientCompte means a client with no account row yields a
                // null Value. A client with several accounts returns several rows, and only the
                // first is mapped, so NumeroCompte then depends on the server's row order.
                requete.Append("INNER JOIN CFGIP.VueClientCompte CFGIPClient ON Client.DomaineId = CFGIPClient.DomaineId AND Client.Id = CFGIPClient.ClientTiersId ");
                requete.Append("WHERE Client.DomaineId = @DOMAINEID AND Client.Id = @ID");
                InformationsComptables valeur = null;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            valeur = CreationInformationsComptablesAPartirdeReader(reader);
                        }
                    }

                    result.Value = valeur;
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les informations concernant les formes de document du client
        /// via son identifiant.
        /// </summary>
        /// <param name="clientId">L'identifiant du client.</param>
        /// <returns>Les informations concernant les formes de documents du client.</returns>
        public static BusinessResult<ListeFormesDocuments> ChargerListeFormesDocumentsParClientId(Guid clientId)
        {
            BusinessResult<ListeFormesDocuments> result = new BusinessResult<ListeFormesDocuments>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT TypeFormeDocumentId, ClientId, DomaineId, FormePapier, NbExemplaires, FormeMail, FormeModeleMailId ");
                requete.Append("FROM GCGestCom.FormeDocumentClient ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The container is created before the first Read, so a client without
                        // document forms gets an empty FormesDocuments list rather than a null
                        // Value.
                        result.Value = new ListeFormesDocuments();
                        while (reader.Read())
                        {
                            // One entry is added per FormeDocumentClient row, in the order the
                            // server returns them.
                            result.Value.FormesDocuments.Add(CreationListeFormeDocumentsAPartirdeReader(reader));
                        }
                    }

                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupérer les informations compplémentaires liées aux formes de documents du client
        /// </summary>
        /// <param name="clientId">id du client</param>
        /// <returns>Une BR avec les informations liées aux formes de documents du client</returns>
        public static BusinessResult<InfosComplementairesFormesDocument> ChargerInfosComplementairesFormesDocumentParClientId(Guid clientId)
        {
            BusinessResult<InfosComplementairesFormesDocument> result = new BusinessResult<InfosComplementairesFormesDocument>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT LanguageId, EstDocCompatibleEDI ");
                requete.Append("FROM GCGestCom.Client ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // LanguageId is read into LangageId; these are the two columns
                            // SauverInfosComplementairesFormesDocument writes. With no matching
                            // row, Value stays null.
                            result.Value = new InfosComplementairesFormesDocument()
                            {
                                LangageId = DataReaderHelper.GetStringValue(reader, "LanguageId"),
                                EstDocCompatibleEDI = DataReaderHelper.GetValue<bool>(reader, "EstDocCompatibleEDI")
                            };
                        }
                    }

                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the client's tax codes from ClientTaxe in the current domain. The list is
        /// created before reading, so a client with no taxes gets an empty list, ordered as the
        /// server returns rows.
        /// </summary>
        public static BusinessResult<List<string>> ChargerTaxesParClientId(Guid clientId)
        {
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT Taxe ");
                requete.Append("FROM GCGestCom.ClientTaxe ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND ClientId = @ID");

                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", clientId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        result.Value = new List<string>();
                        while (reader.Read())
                        {
                            result.Value.Add(DataReaderHelper.GetStringValue(reader, "Taxe"));
                        }
                    }

                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }
    }
}
