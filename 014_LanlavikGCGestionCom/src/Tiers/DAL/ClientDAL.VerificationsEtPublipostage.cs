/*
 * Checks whether clients exist, and updates client fields, in the current domain; it also loads
 * mail-merge data for a set of clients. Each method creates a BusinessResult and opens a
 * GCDataAccessSession bound to that result. It then runs one parameterised SQL command filtered on
 * the domain returned by GCService.RenvoyerDomaine. The session's Complete is called only when the
 * result still reports success. The checks set a boolean from whether the reader returns a first
 * row, and the updates ignore the affected-row count. The mail-merge loader passes each row to
 * CreationClientPublipostageAPartirdeReader, which maps the SQL column aliases onto a
 * TiersPublipostage.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.GRC;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.GRC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class ClientDAL
    {
        #region Transactionnel
        /// <summary>
        /// Vérification que le client existe par rapport à son id
        /// </summary>
        /// <param name="id">identifie un Client</param>
        /// <returns>BusinessResult indiquant si le client existe ou non</returns>
        public static BusinessResult<bool> VerifierExistanceId(Guid id)
        {
            // The result is passed to the session constructor, so the session and the IsSuccess
            // test below work on the same object that is finally returned to the caller.
            BusinessResult<bool> result = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                // The filter uses the domain as well as the Id, so a client that exists only in
                // another domain gives false here.
                using (var dataAccessCommand = session.CreateSqlCommand("SELECT Id FROM GCGestCom.Client WHERE DOMAINEID = @DomaineId AND Id = @ID"))
                {
                    dataAccessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("@ID", id);
                    using (var reader = dataAccessCommand.ExecuteReader())
                    {
                        // Read returns true when at least one row comes back, so Value is true for
                        // an existing client and false otherwise; no column value is read.
                        result.Value = reader.Read();
                    }
                }
                // Complete is reached only while IsSuccess holds; if the result has been marked as
                // failed, the session is disposed without it.
                if(result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }



        /// <summary>
        /// Vérification que le client existe par rapport à son code
        /// </summary>
        /// <param name="code">Code du client recherché</param>
        /// <returns>Si l'opération a réussi ou non</returns>
        public static BusinessResult<bool> VerifierExistanceCode(string code)
        {
            // This follows the same pattern as VerifierExistanceId, but looks the client up by
            // Code in the CFGIP.VueClient view rather than by Id in the GCGestCom.Client table.
            BusinessResult<bool> result = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var dataAccessCommand = session.CreateSqlCommand("SELECT TiersId FROM CFGIP.VueClient WHERE DOMAINEID = @DomaineId AND Code = @CODE"))
                {
                    dataAccessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("@CODE", code);
                    using (var reader = dataAccessCommand.ExecuteReader())
                    {
                        // If several clients in the domain share the code, Value is still just
                        // true, because only the presence of a first row is tested.
                        result.Value = reader.Read();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        internal static BusinessResult<bool> VerifierSiCompteComptableDejaUtilise(string compteComptable, Guid clientId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            // The two Append calls are joined with no separator, so the trailing space after the
            // view name is what keeps it apart from WHERE.
            var script = new StringBuilder();
            script.Append("SELECT NumeroCompte FROM CFGIP.VueClientCompte ");
            script.Append("WHERE DomaineId = @DOMAINEID AND NumeroCompte = @COMPTE AND ClientTiersId <> @CLIENTID");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var dataAccessCommand = session.CreateSqlCommand(script.ToString()))
                {
                    dataAccessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("@CLIENTID", clientId);
                    dataAccessCommand.SetParam("@COMPTE", compteComptable);
                    using (var reader = dataAccessCommand.ExecuteReader())
                    {
                        // One row from another client is enough to give true; only when no other
                        // client in the domain holds the number is Value false.
                        if (reader.Read())
                        {
                            result.Value = true;
                        }
                        else
                        {
                            result.Value = false;
                        }
                    }
                }
                // As in the other checks, the session is completed only on success, and the result
                // is returned either way.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Verifie la presence de tiers(Client)  rattache au tiers <paramref name="code"/>.
        /// </summary>
        /// <param name="code">Code tiers</param>
        /// <returns> True si le tiers existe 
        /// <para> False si le tiers n'existe pas ou un erreur technique </para></returns>
        public static BusinessResult<bool> VerifierPresenceTiersEnCompta(string code)
        {
            // Only clients whose perimeter, joined on both domain and PerimetreId, has
            // TypePerimetreId 2 are counted. A client with the same code under another perimeter
            // type gives false.
            BusinessResult<bool> BResult = new BusinessResult<bool>();

            StringBuilder script = new StringBuilder();
            // TOP 1 keeps at most one row, since the caller only needs to know whether one exists;
            // the column read is never used.
            script.Append("SELECT TOP 1(C.Code) FROM CFGIP.VueClient c ");
            script.Append("INNER JOIN CFGIP.VuePerimetre p ON c.DomaineId = p.DomaineId AND C.PerimetreId = P.Id ");
            script.Append("WHERE C.DomaineId = @DOMAINEID AND C.Code = @CODECLIENT AND p.TypePerimetreId =2 ");

            using (GCDataAccessSession session = new GCDataAccessSession(BResult, typeof(ClientDAL)))
            {
                using (var dataAccessCommand = session.CreateSqlCommand(script.ToString()))
                {
                    dataAccessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("@CODECLIENT", code);
                    using (var Lreader = dataAccessCommand.ExecuteReader())
                    {
                        // Value is set on both branches, so a call that completes its read carries
                        // an explicit true or false.
                        if (Lreader.Read())
                        {
                            BResult.Value = true;
                        }
                        else
                        {
                            BResult.Value = false;
                        }
                    }
                }
                if (BResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return BResult;
        }

        /// <summary>
        /// Sets the same Taux on every client linked to the given representative in the current
        /// domain. The count returned by ExecuteNonQuery is dropped, so a representative with no
        /// clients still gives a successful result.
        /// </summary>
        internal static BusinessResult MettreAJourTauxClientsAssociesARepresentant(Guid representantId, decimal taux)
        {
            BusinessResult businessResult = new BusinessResult();

            using (var session = new GCDataAccessSession(businessResult, typeof(RepresentantDAL)))
            {
                // The command comes from the private builder below; this using owns it and
                // disposes it once the update has run.
                using (DataAccessCommand dataAccessCommand = ObtenirCommandMettreAJourTauxClientsAssociesARepresentant(session, representantId, taux))
                {
                    dataAccessCommand.ExecuteNonQuery();
                }

                // The update and Complete run in the same session, so the new rate and the success
                // check cover the same unit of work.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Builds the update on the given session's command and binds its three parameters, but
        /// neither runs nor disposes it; the caller owns the returned command.
        /// </summary>
        private static DataAccessCommand ObtenirCommandMettreAJourTauxClientsAssociesARepresentant(GCDataAccessSession session, Guid representantId, decimal taux)
        {
            var dataAccessCommand = session.CreateSqlCommand("UPDATE GCGestCom.Client SET Taux = @Taux WHERE DomaineId = @DomaineId AND RepresentantId = @RepresentantId ");
            dataAccessCommand.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            dataAccessCommand.SetParam("@RepresentantId", representantId);
            dataAccessCommand.SetParam("@Taux", taux);
            return dataAccessCommand;
        }

        /// <summary>
        /// Sets AccepteContactsComm to the given flag for every listed client in the current
        /// domain. It does this in one UPDATE joined to a table-valued parameter rather than one
        /// statement per id.
        /// </summary>
        public static BusinessResult ModifierAccepteContactComListeIdsClient(IEnumerable<Guid> listeIdsClient, bool accepteContactsCommerciaux)
        {
            BusinessResult businessResult = new BusinessResult();

            // The join matches on both the DomainId and Value columns of @TIERSID, so a client is
            // updated only when its id is listed with its own domain. Unlisted ids, ids in another
            // domain, or an empty list update nothing. An id listed twice matches the same client
            // twice, but the value assigned is the same either way.
            string script =
            "UPDATE C " +
            "SET C.AccepteContactsComm = @ACCEPTECONTACTSCOMMERCIAUX " +
            "FROM GCGestCom.Client AS C " +
            "INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id " +
            "WHERE C.DomaineId = @DOMAINEID";

            using (var session = new GCDataAccessSession(businessResult, typeof(ClientDAL)))
            {
                using (var dataAccessCommand = session.CreateSqlCommand(script))
                {
                    dataAccessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("@ACCEPTECONTACTSCOMMERCIAUX", accepteContactsCommerciaux);
                    // SQLHelperGC builds the table parameter from the id list under the name
                    // TIERSID, which has to match @TIERSID in the script.
                    dataAccessCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIdsClient, "TIERSID"));

                    // The affected-row count is not checked, so listing ids that match no client
                    // still leaves the result successful.
                    dataAccessCommand.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
        #endregion
        #region Fonctionnel

        /// <summary>
        /// Charge la liste des Client pour la publipostage
        /// </summary>
        /// <param name="listeClientId">Id des clients à obtenir</param>
        /// <returns>Liste des Client pour le publipostage</returns>
        public static BusinessResult<IEnumerable<TiersPublipostage>> ChargerListeClientPublipostageAvecListeId(IEnumerable<Guid> listeClientId)
        {
            // A null list is rejected up front. An empty list is accepted and gives an empty
            // Value, because the INNER JOIN on @LISTEID then matches nothing.
            Requires.NotNull(listeClientId, "listeClientId");
            BusinessResult<IEnumerable<TiersPublipostage>> result = new BusinessResult<IEnumerable<TiersPublipostage>>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                // The script is two SELECTs joined by UNION ALL. The first covers clients that are
                // natural persons, using the description whose ADate equals
                // DerniereDescriptionADate and an empty NomCommercial. The second covers
                // companies, using the latest company description and its SiegeSocialId address.
                // NomTiers comes from Denomination when TypeEntreprise is 'SO' and from Nom
                // otherwise. Both halves must keep the same column count and order for UNION ALL
                // to line them up.
                const string script = @"SELECT C.TiersId, C.Code AS CodeTiers, T.Libelle AS TitreTiers, '' AS NomCommercial, PPD.NomUsage AS NomTiers, PP.Prenom AS PrenomTiers, 
		                                A.Adresse AS AdresseTiers,A.Complement AS ComplementTiers, A.CodePostal AS CPTiers, A.Commune AS CommuneTiers, 
		                                RCNA.Text AS PaysTiers, CO.TelephoneFixe AS TelTiers, CO.TelephoneFax AS FaxTiers, 
		                                A.CodePostalBureauDistrib AS CPDistribTiers, A.CommuneBureauDistrib AS CommuneDistribTiers,
		                                A.BoitePostale AS BPTiers, A.Cedex AS CedexTiers,
		                                TLIV.Libelle AS TitreTiersLiv, AL.Nom AS NomTiersLiv, AL.Prenom AS PrenomTiersLiv, 
		                                ALIV.Adresse AS AdresseTiersLiv,ALIV.Complement AS ComplementTiersLiv, ALIV.CodePostal AS CPTiersLiv, ALIV.Commune AS CommuneTiersLiv,
		                                RCNLIV.Text AS PaysTiersLiv, 
		                                ALIV.CodePostalBureauDistrib AS CPDistribTiersLiv, ALIV.CommuneBureauDistrib AS CommuneDistribTiersLiv,
		                                ALIV.BoitePostale AS BPTiersLiv, ALIV.Cedex AS CedexTiersLiv,
		                                CO.Email AS EmailTiers, 
		                                VTCRF.Libelle AS TitreContactRF, PPDCRF.NomUsage AS NomContactRF, PPCRF.Prenom AS PrenomContactRF,
		                                ACRF.Complement AS ComplementContactRF, ACRF.Adresse AS AdresseContactRF, ACRF.CodePostal AS CPContactRF,
		                                ACRF.CodeInseeCommune AS InseeContactRF, ACRF.Commune AS CommuneContactRF,
		                                VTCRL.Libelle AS TitreContactRL, PPDCRL.NomUsage AS NomContactRL, PPCRL.Prenom AS PrenomContactRL
                                FROM CFGIP.VueClient C
                                INNER JOIN @LISTEID L ON L.Value = C.TiersId
                                INNER JOIN CFGIP.VuePersonnePhysique PP ON C.DomaineId = PP.DomaineId AND C.TiersId = PP.TiersId
                                INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PP.DomaineId = PPD.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND  PPD.ADate = PP.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre T ON T.DomaineId = PPD.DomaineId  AND PPD.TitreId = T.Id
                                INNER JOIN CFGIP.VueAdresse A ON PPD.DomaineId = A.DomaineId AND PPD.AdresseId = A.Id
                                LEFT JOIN (
                                    IW.Country CNTA
                                    INNER JOIN IW.ResourceString RCNA ON RCNA.ResourceId = CNTA.ResourceId
                                ) ON CNTA.Id = A.CountryId
                                INNER JOIN CFGIP.VueTiers TI ON C.DomaineId = TI.DomaineId AND TI.Id = C.TiersId
                                INNER JOIN CFGIP.VueCoordonnees CO ON TI.DomaineId = CO.DomaineId AND CO.Id = TI.CoordonneesId
                                LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON C.DomaineId = CAL.DomaineId AND CAL.ClientId = C.TiersId
                                LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId=AL.AdresseId
                                LEFT JOIN CFGIP.VueTitre TLIV ON AL.DomaineId = TLIV.DomaineId  AND AL.TitreId = TLIV.Id
                                LEFT JOIN CFGIP.VueAdresse ALIV ON AL.DomaineId = ALIV.DomaineId AND AL.AdresseId = ALIV.Id
                                LEFT JOIN (
                                    IW.Country CNTLIV
                                    INNER JOIN IW.ResourceString RCNLIV ON RCNLIV.ResourceId = CNTLIV.ResourceId
                                ) ON CNTLIV.Id = ALIV.CountryId
                                LEFT JOIN GCGestCom.ContactTiers CTRF ON CTRF.DomaineId = C.DomaineId AND CTRF.TiersId = C.TiersId AND CTRF.ResponsableFacturation = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRF ON CTRF.DomaineId = PPCRF.DomaineId AND PPCRF.TiersId = CTRF.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRF ON PPDCRF.DomaineId = PPCRF.DomaineId AND PPDCRF.PersonnePhysiqueTiersId = PPCRF.TiersId AND PPDCRF.ADate = PPCRF.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRF ON PPDCRF.DomaineId = VTCRF.DomaineId AND VTCRF.Id = PPDCRF.TitreId
                                LEFT JOIN CFGIP.VueAdresse ACRF ON PPDCRF.DomaineId = ACRF.DomaineId AND PPDCRF.AdresseId = ACRF.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRL ON CTRL.DomaineId = C.DomaineId AND CTRL.TiersId = C.TiersId AND CTRL.ResponsableLivraison = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRL ON CTRL.DomaineId = PPCRL.DomaineId AND PPCRL.TiersId = CTRL.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRL ON PPDCRL.DomaineId = PPCRL.DomaineId AND PPDCRL.PersonnePhysiqueTiersId = PPCRL.TiersId AND PPDCRL.ADate = PPCRL.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRL ON PPDCRL.DomaineId = VTCRL.DomaineId AND VTCRL.Id = PPDCRL.TitreId
                                WHERE C.DomaineId = @DOMAINEID

                                UNION ALL

                                SELECT C.TiersId, C.Code AS CodeTiers, T.Libelle AS TitreTiers, ED.NomCommercial AS NomCommercial, 
		                                CASE ED.TypeEntreprise 
		                                WHEN 'SO' THEN ED.Denomination
		                                ELSE ED.Nom
		                                END AS NomTiers,
		                                ED.Prenom AS PrenomTiers, 
		                                A.Adresse AS AdresseTiers,A.Complement AS ComplementTiers, A.CodePostal AS CPTiers, A.Commune AS CommuneTiers, 
		                                RCNA.Text AS PaysTiers, CO.TelephoneFixe AS TelTiers, CO.TelephoneFax AS FaxTiers, 
		                                A.CodePostalBureauDistrib AS CPDistribTiers, A.CommuneBureauDistrib AS CommuneDistribTiers,
		                                A.BoitePostale AS BPTiers, A.Cedex AS CedexTiers,
		                                TLIV.Libelle AS TitreTiersLiv, AL.Nom AS NomTiersLiv, AL.Prenom AS PrenomTiersLiv, 
		                                ALIV.Adresse AS AdresseTiersLiv,ALIV.Complement AS ComplementTiersLiv, ALIV.CodePostal AS CPTiersLiv, ALIV.Commune AS CommuneTiersLiv,
		                                RCNLIV.Text AS PaysTiersLiv, 
		                                ALIV.CodePostalBureauDistrib AS CPDistribTiersLiv, ALIV.CommuneBureauDistrib AS CommuneDistribTiersLiv,
		                                ALIV.BoitePostale AS BPTiersLiv, ALIV.Cedex AS CedexTiersLiv,
		                                CO.Email AS EmailTiers, 
		                                VTCRF.Libelle AS TitreContactRF, PPDCRF.NomUsage AS NomContactRF, PPCRF.Prenom AS PrenomContactRF,
		                                ACRF.Complement AS ComplementContactRF, ACRF.Adresse AS AdresseContactRF, ACRF.CodePostal AS CPContactRF,
		                                ACRF.CodeInseeCommune AS InseeContactRF, ACRF.Commune AS CommuneContactRF,
		                                VTCRL.Libelle AS TitreContactRL, PPDCRL.NomUsage AS NomContactRL, PPCRL.Prenom AS PrenomContactRL
                                FROM CFGIP.VueClient C
                                INNER JOIN @LISTEID L ON L.Value = C.TiersId
                                INNER JOIN CFGIP.VueEntreprise E ON C.DomaineId = E.DomaineId AND C.TiersId = E.TiersId
                                INNER JOIN CFGIP.VueEntrepriseDescription ED ON E.DomaineId = ED.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND  ED.ADate = E.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre T ON ED.DomaineId = T.DomaineId  AND ED.TitreId = T.Id
                                INNER JOIN CFGIP.VueAdresse A ON ED.DomaineId = A.DomaineId AND ED.SiegeSocialId = A.Id
                                LEFT JOIN (
                                    IW.Country CNTA
                                    INNER JOIN IW.ResourceString RCNA ON RCNA.ResourceId = CNTA.ResourceId
                                ) ON CNTA.Id = A.CountryId
                                INNER JOIN CFGIP.VueTiers TI ON C.DomaineId = TI.DomaineId AND TI.Id = C.TiersId
                                INNER JOIN CFGIP.VueCoordonnees CO ON TI.DomaineId = CO.DomaineId AND CO.Id = TI.CoordonneesId
                                LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON C.DomaineId = CAL.DomaineId AND CAL.ClientId = C.TiersId
                                LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId = AL.AdresseId
                                LEFT JOIN CFGIP.VueTitre TLIV ON AL.DomaineId = TLIV.DomaineId  AND AL.TitreId = TLIV.Id
                                LEFT JOIN CFGIP.VueAdresse ALIV ON AL.DomaineId = ALIV.DomaineId AND AL.AdresseId = ALIV.Id
                                LEFT JOIN (
                                    IW.Country CNTLIV
                                    INNER JOIN IW.ResourceString RCNLIV ON RCNLIV.ResourceId = CNTLIV.ResourceId
                                ) ON CNTLIV.Id = ALIV.CountryId
                                LEFT JOIN GCGestCom.ContactTiers CTRF ON CTRF.DomaineId = C.DomaineId AND CTRF.TiersId = C.TiersId AND CTRF.ResponsableFacturation = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRF ON CTRF.DomaineId = PPCRF.DomaineId AND PPCRF.TiersId = CTRF.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRF ON PPDCRF.DomaineId = PPCRF.DomaineId AND PPDCRF.PersonnePhysiqueTiersId = PPCRF.TiersId AND PPDCRF.ADate = PPCRF.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRF ON PPDCRF.DomaineId = VTCRF.DomaineId AND VTCRF.Id = PPDCRF.TitreId
                                LEFT JOIN CFGIP.VueAdresse ACRF ON PPDCRF.DomaineId = ACRF.DomaineId AND PPDCRF.AdresseId = ACRF.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRL ON CTRL.DomaineId = C.DomaineId AND CTRL.TiersId = C.TiersId AND CTRL.ResponsableLivraison = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRL ON CTRL.DomaineId = PPCRL.DomaineId AND PPCRL.TiersId = CTRL.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRL ON PPDCRL.DomaineId = PPCRL.DomaineId AND PPDCRL.PersonnePhysiqueTiersId = PPCRL.TiersId AND PPDCRL.ADate = PPCRL.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRL ON PPDCRL.DomaineId = VTCRL.DomaineId AND VTCRL.Id = PPDCRL.TitreId
                                WHERE C.DomaineId = @DOMAINEID";

                // In each half, the INNER JOINs on the main address, VueTiers and VueCoordonnees
                // drop any client missing one of them. The joins for the delivery address, titles,
                // country texts and the billing (ResponsableFacturation = 1) and delivery
                // (ResponsableLivraison = 1) contacts are LEFT JOINs, which leave their columns
                // null when nothing matches. A client with two delivery addresses or two such
                // contacts comes back as several rows.
                using (var dataAccessCommand = session.CreateSqlCommand(script))
                {
                    // The ids go into a table-valued parameter named LISTEID, matching @LISTEID in
                    // both halves of the union. An id listed twice joins twice and gives a
                    // duplicate TiersPublipostage.
                    var listeId = new DataAccessTableParameterGuid("LISTEID");
                    foreach (var id in listeClientId)
                    {
                        listeId.AddLine(id);
                    }
                    dataAccessCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam(listeId);
                    using (var reader = dataAccessCommand.ExecuteReader())
                    {
                        // The list is built completely while the reader is open and is assigned to
                        // Value only after the last row, so Value never points at a list that is
                        // still being filled.
                        List<TiersPublipostage> listeTiers = new List<TiersPublipostage>();
                        while (reader.Read())
                        {
                            // Each row is mapped as it is read, before the next Read moves the
                            // reader on.
                            listeTiers.Add(CreationClientPublipostageAPartirdeReader(reader));
                        }
                        result.Value = listeTiers;
                    }

                    // Here Complete runs inside the command's using, after the reader has been
                    // disposed; the outcome is the same as in the other methods, with completion
                    // only on success.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Création d'un TiersPublipostage d'un client à partir d'un reader
        /// </summary>
        /// <param name="dataReader">DataReader sur les donaées du client pour publipostage</param>
        /// <returns>Le CLient publipostage</returns>
        private static TiersPublipostage CreationClientPublipostageAPartirdeReader(DataAccessReaderResult dataReader)
        {
            // Maps one row by column alias, so the mapping depends on the alias names in the
            // script and not on column order; an alias renamed in the SQL must be renamed here
            // too. TiersId is read as a Guid and every other field as a string. For a natural
            // person, NomCommercial is the empty string selected by the first half of the union.
            return new TiersPublipostage
            {
                Code = DataReaderHelper.GetStringValue(dataReader, "CodeTiers"),
                Titre = DataReaderHelper.GetStringValue(dataReader, "TitreTiers"),
                Nom = DataReaderHelper.GetStringValue(dataReader, "NomTiers"),
                Prenom = DataReaderHelper.GetStringValue(dataReader, "PrenomTiers"),
                Adresse = DataReaderHelper.GetStringValue(dataReader, "AdresseTiers"),
                Complement = DataReaderHelper.GetStringValue(dataReader, "ComplementTiers"),
                CodePostal = DataReaderHelper.GetStringValue(dataReader, "CPTiers"),
                Commune = DataReaderHelper.GetStringValue(dataReader, "CommuneTiers"),
                Pays = DataReaderHelper.GetStringValue(dataReader, "PaysTiers"),
                Telephone = DataReaderHelper.GetStringValue(dataReader, "TelTiers"),
                Fax = DataReaderHelper.GetStringValue(dataReader, "FaxTiers"),
                Id = DataReaderHelper.GetGuidValue(dataReader, "TiersId"),
                CodePostalBureauDistibution = DataReaderHelper.GetStringValue(dataReader, "CPDistribTiers"),
                CommuneBureauDistribution = DataReaderHelper.GetStringValue(dataReader, "CommuneDistribTiers"),
                BoitePostal = DataReaderHelper.GetStringValue(dataReader, "BPTiers"),
                Cedex = DataReaderHelper.GetStringValue(dataReader, "CedexTiers"),
                TitreLivraison = DataReaderHelper.GetStringValue(dataReader, "TitreTiersLiv"),
                NomLivraison = DataReaderHelper.GetStringValue(dataReader, "NomTiersLiv"),
                PrenomLivraison = DataReaderHelper.GetStringValue(dataReader, "PrenomTiersLiv"),
                AdresseLivraison = DataReaderHelper.GetStringValue(dataReader, "AdresseTiersLiv"),
                ComplementLivraison = DataReaderHelper.GetStringValue(dataReader, "ComplementTiersLiv"),
                CodePostalLivraison = DataReaderHelper.GetStringValue(dataReader, "CPTiersLiv"),
                CommuneLivraison = DataReaderHelper.GetStringValue(dataReader, "CommuneTiersLiv"),
                PaysLivraison = DataReaderHelper.GetStringValue(dataReader, "PaysTiersLiv"),
                CodePostalBureauDistributionLivraison = DataReaderHelper.GetStringValue(dataReader, "CPDistribTiersLiv"),
                CommuneBureauDistributionLivraison = DataReaderHelper.GetStringValue(dataReader, "CommuneDistribTiersLiv"),
                BoitePostalLivraison = DataReaderHelper.GetStringValue(dataReader, "BPTiersLiv"),
                Email = DataReaderHelper.GetStringValue(dataReader, "EmailTiers"),
                TitreResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "TitreContactRF"),
                NomResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "NomContactRF"),
                PrenomResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "PrenomContactRF"),
                ComplementResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "ComplementContactRF"),
                AdresseResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "AdresseContactRF"),
                CodePostalResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "CPContactRF"),
                CodeInseeCommuneResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "InseeContactRF"),
                CommuneResponsableFacturation = DataReaderHelper.GetStringValue(dataReader, "CommuneContactRF"),
                TitreResponsableLivraison = DataReaderHelper.GetStringValue(dataReader, "TitreContactRL"),
                NomResponsableLivraison = DataReaderHelper.GetStringValue(dataReader, "NomContactRL"),
                PrenomResponsableLivraison = DataReaderHelper.GetStringValue(dataReader, "PrenomContactRL"),
                NomCommercial = DataReaderHelper.GetStringValue(dataReader, "NomCommercial"),
            };
        }
        #endregion
    }
}
