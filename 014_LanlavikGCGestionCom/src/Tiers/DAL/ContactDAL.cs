/*
 * Loads and saves the commerce-side contact rows of GCGestCom.ContactTiers, with their phones,
 * emails and the names, addresses and codes joined from CFGIP views, and filters every query by
 * the domain from GCService.RenvoyerDomaine. Each public method creates a BusinessResult, opens a
 * GCDataAccessSession bound to it, runs parameterized SQL or a stored procedure, maps rows through
 * shared readers, and calls Complete only while the result reports success. The single-contact and
 * per-tiers loaders read ContactTiers rows first, then call the phone and email loaders in
 * separate sessions and merge their results. Lists of ids or emails are sent as table parameters
 * joined on domain and value.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.GRC;
using Tools.IW.GC.Logging;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Holds no fields. The domain, country and language are fetched from GCService on each call,
    /// and each query method opens and disposes its own session, so the public methods can be
    /// called in any order.
    /// </summary>
    public static class ContactDAL
    {
        #region Méthodes statiques internes

        #region AlimenterContactTiers()

        /// <summary>
        /// Copies the ContactTiers row at the reader's current position into contactTiers. The
        /// caller must already have called Read, and the SELECT must expose every column named
        /// here. Each LitDataReader call is given a fallback value: false for the flags, null for
        /// TypeMessInstId, an empty string for IdentifiantMessInst and Guid.Empty for the two key
        /// ids.
        /// </summary>
        static private void AlimenterContactTiers(IDataReader dataReader, ContactTiersGC contactTiers)
        {
            // TypeMessInstId is the only nullable Guid read here, so it can stay unset, while the
            // two key ids further down fall back to Guid.Empty instead.
            contactTiers.TypeMessInstId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "TypeMessInstId", null);
            contactTiers.ResponsableLivraison = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "ResponsableLivraison", false);
            contactTiers.ResponsableFacturation = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "ResponsableFacturation", false);
            contactTiers.IdentifiantMessInst = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "IdentifiantMessInst", string.Empty);
            // AccepteContactsComm is the flag that ModifierAccepteContactComListeIdsContact
            // rewrites in bulk and that the id, Odyssey and unsubscribe queries below filter on or
            // return.
            contactTiers.AccepteContactsComm = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "AccepteContactsComm", false);
            contactTiers.EstDestinataireDevis = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireDevis", false);
            contactTiers.EstDestinataireReserv = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireReserv", false);
            contactTiers.EstDestinataireCommande = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireCommande", false);
            contactTiers.EstDestinataireLivraison = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireLivraison", false);
            contactTiers.EstDestinataireFacture = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireFacture", false);
            contactTiers.EstDestinataireTicket = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireTicket", false);
            contactTiers.EstDestinataireExpedition = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireExpedition", false);
            contactTiers.EstDestinataireRelance = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstDestinataireRelance", false);

            // Le contact tiers CFGIP, ne peut renseigner que ces champs car les autres propriétés ne sont pas liées à un contact tiers
            contactTiers.ContactTiersCFGIP = new ContactTiers();
            // Only the two key ids are set on the CFGIP object, and this method does not fill its
            // Contact. SauverContact reads ContactTiersCFGIP.Contact.Coordonnees.Id, so a contact
            // loaded here needs that part filled by the caller before it can be saved.
            contactTiers.ContactTiersCFGIP.TiersId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TiersId", Guid.Empty);
            contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "PersonnePhysiqueTiersId", Guid.Empty);
        }

        #endregion

        #region ChargerContact()

        /// <summary>
        /// Charger un contact tiers en utilisant le tiers id et la personne physique id
        /// </summary>
        /// <param name="tiersId"></param>
        /// <param name="personnePhysiqueTiersId"></param>
        /// <returns></returns>
        static public BusinessResult<ContactTiersGC> ChargerContact(Guid tiersId, Guid personnePhysiqueTiersId)
        {
            //On initialise le retour
            BusinessResult<ContactTiersGC> result = new BusinessResult<ContactTiersGC>();

            // Both ids must pass the check. If either fails it, no query runs and the fresh result
            // is returned with no Value.
            if (!tiersId.IsNullOrEmpty() && !personnePhysiqueTiersId.IsNullOrEmpty())
            {
                // The session is given the result, which is checked before Complete. The contact
                // row is read and this session disposed before the phone and email loaders open
                // their own sessions further down.
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
                {
                    StringBuilder requeteSql = new StringBuilder();

                    // Renvoyer les infos du contact
                    requeteSql.Append("SELECT [TypeMessInstId], [ResponsableLivraison], [ResponsableFacturation], [IdentifiantMessInst], [AccepteContactsComm], ");
                    // The column list must contain every name that AlimenterContactTiers reads,
                    // including PersonnePhysiqueTiersId and TiersId. The three ContactTiers
                    // loaders repeat the same list, so a new column must be added to each of them
                    // and to the mapper.
                    requeteSql.Append("[EstDestinataireDevis], [EstDestinataireReserv], [EstDestinataireCommande], [EstDestinataireLivraison], ");
                    requeteSql.Append("[EstDestinataireFacture], [EstDestinataireTicket], [EstDestinataireExpedition], [EstDestinataireRelance], [PersonnePhysiqueTiersId], [TiersId] ");
                    requeteSql.Append("FROM [GCGestCom].[ContactTiers] ");
                    requeteSql.Append("WHERE [DomaineId] = @DomaineId AND [TiersId]=@TiersId AND [PersonnePhysiqueTiersId]=@PersonnePhysiqueTiersId ");

                    using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql.ToString()))
                    {
                        //On rempli les paramètres de la requête
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, tiersId);
                        command.SetParam(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, personnePhysiqueTiersId);

                        // Read is called a single time, so if several rows matched domain, tiers
                        // and person, only the first is mapped. The reader is disposed before the
                        // success check.
                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // Value is created only when a row exists, so callers detect an
                                // unknown contact by a null Value.
                                result.Value = new ContactTiersGC();
                                AlimenterContactTiers(reader, result.Value);
                            }
                        }
                    }

                    // Complete is reached only when the result still reports success after the
                    // read. The same guard closes every session in this class.
                    if (result.IsSuccess == true)
                    {
                        dataAccessSession.Complete();
                    }
                }

                // Returning on a null Value means the phone and email loaders never run for an
                // unknown person, and Telephones and Emails are never touched on a null object.
                if (result.Value == null)
                    return result;

                // On renseigne les numéros de téléphones
                BusinessResult<List<Telephone>> ligne = ChargerNumerosTelephonesParContactId(personnePhysiqueTiersId);
                result.Merge(ligne);
                if (!result.IsSuccess)
                    return result;
                if (ligne.Value != null)
                {
                    // ChargerNumerosTelephonesParContactId sets its Value to a new list before
                    // querying, so this step appends zero or more phones to
                    // result.Value.Telephones.
                    result.Value.Telephones.AddRange(ligne.Value);
                }

                // On renseigne les emails
                BusinessResult<List<Email>> lignesEmail = ChargerEmailsParContactId(personnePhysiqueTiersId);
                result.Merge(lignesEmail);
                if (!result.IsSuccess)
                    return result;
                if (lignesEmail.Value != null)
                {
                    result.Value.Emails.AddRange(lignesEmail.Value);
                }
            }
            // This is reached with no Value when either id failed the check, and with a fully
            // loaded contact otherwise.
            return result;
        }

        /// <summary>
        /// Charger seulement le contact en utilisant la personne physique tiers id
        /// </summary>
        /// <param name="personnePhysiqueTiersId"></param>
        /// <returns></returns>
        public static BusinessResult<ContactTiersGC> ChargerContact(Guid personnePhysiqueTiersId)
        {
            //On initialise le retour
            BusinessResult<ContactTiersGC> result = new BusinessResult<ContactTiersGC>();

            // Unlike the two-id overload, only the person id is required, and the tiers is
            // whatever the selected row holds.
            if (!personnePhysiqueTiersId.IsNullOrEmpty())
            {
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
                {
                    StringBuilder requeteSql = new StringBuilder();

                    //Renvoyer les infos du contact
                    requeteSql.Append("SELECT [TypeMessInstId], [ResponsableLivraison], [ResponsableFacturation], [IdentifiantMessInst], [AccepteContactsComm], ");
                    requeteSql.Append("[EstDestinataireDevis], [EstDestinataireReserv], [EstDestinataireCommande], [EstDestinataireLivraison], ");
                    requeteSql.Append("[EstDestinataireFacture], [EstDestinataireTicket], [EstDestinataireExpedition], [EstDestinataireRelance], [PersonnePhysiqueTiersId], [TiersId] ");
                    requeteSql.Append("FROM [GCGestCom].[ContactTiers] ");
                    // With no TiersId filter, a person who is a contact of several tiers matches
                    // several rows. This query has no ORDER BY, so it does not fix which of those
                    // rows comes first.
                    requeteSql.Append("WHERE [DomaineId] = @DOMAINEID AND [PersonnePhysiqueTiersId]=@PersonnePhysiqueTiersId ");

                    using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql.ToString()))
                    {
                        //On rempli les paramètres de la requête
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, personnePhysiqueTiersId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Only the first row is mapped, so ContactTiersCFGIP.TiersId and all
                            // the flags come from that single link. Phones and emails are then
                            // loaded by person id in the same way as in the two-id overload.
                            if (reader.Read())
                            {
                                result.Value = new ContactTiersGC();
                                AlimenterContactTiers(reader, result.Value);
                            }
                        }
                    }

                    if (result.IsSuccess == true)
                    {
                        dataAccessSession.Complete();
                    }
                }

                // An unknown person leaves Value null, and the method returns before any phone or
                // email query.
                if (result.Value == null)
                    return result;

                // On renseigne les numéros de téléphones
                BusinessResult<List<Telephone>> ligne = ChargerNumerosTelephonesParContactId(personnePhysiqueTiersId);
                result.Merge(ligne);
                if (!result.IsSuccess)
                    return result;
                if (ligne.Value != null)
                {
                    result.Value.Telephones.AddRange(ligne.Value);
                }

                // On renseigne les emails
                BusinessResult<List<Email>> lignesEmail = ChargerEmailsParContactId(personnePhysiqueTiersId);
                result.Merge(lignesEmail);
                if (!result.IsSuccess)
                    return result;
                if (lignesEmail.Value != null)
                {
                    result.Value.Emails.AddRange(lignesEmail.Value);
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Renvoyer la liste de tous les contacts pour un tiers id
        /// </summary>
        /// <param name="tiersId"></param>
        /// <returns></returns>
        static public BusinessResult<List<ContactTiersGC>> ChargerContacts(Guid tiersId)
        {
            //On initialise le retour
            BusinessResult<List<ContactTiersGC>> result = new BusinessResult<List<ContactTiersGC>>();
            // Value is set before the id check, so callers always get a list. It is empty when
            // tiersId fails the check or when no row matches.
            result.Value = new List<ContactTiersGC>();

            if (!tiersId.IsNullOrEmpty())
            {
                using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
                {
                    StringBuilder requeteSql = new StringBuilder();

                    //Renvoyer les contacts du tiers
                    requeteSql.Append("SELECT [TypeMessInstId], [ResponsableLivraison], [ResponsableFacturation], [IdentifiantMessInst], [AccepteContactsComm], ");
                    requeteSql.Append("[EstDestinataireDevis], [EstDestinataireReserv], [EstDestinataireCommande], [EstDestinataireLivraison], ");
                    requeteSql.Append("[EstDestinataireFacture], [EstDestinataireTicket], [EstDestinataireExpedition], [EstDestinataireRelance], [PersonnePhysiqueTiersId], [TiersId] ");
                    requeteSql.Append("FROM [GCGestCom].[ContactTiers] ");
                    // Returns every ContactTiers row of the tiers in the domain, one
                    // ContactTiersGC per row, in the order the server sends them.
                    requeteSql.Append("WHERE [DomaineId] = @DomaineId AND [TiersId]=@TiersId ");

                    using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql.ToString()))
                    {
                        //On rempli les paramètres de la requête
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, tiersId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Each row gets its own ContactTiersGC, filled by
                            // AlimenterContactTiers and added to the list. Phones and emails are
                            // attached only after the reader and the session are closed.
                            while (reader.Read())
                            {
                                ContactTiersGC contact = new ContactTiersGC();
                                AlimenterContactTiers(reader, contact);
                                result.Value.Add(contact);
                            }
                        }
                    }

                    if (result.IsSuccess == true)
                    {
                        dataAccessSession.Complete();
                    }
                }

                // On renseigne les numéros de téléphones et les emails
                foreach (var contactTiersGc in result.Value)
                {
                    // Appel de la procédure ChargerNumerosTelephonesParContactId
                    BusinessResult<List<Telephone>> telephones = ChargerNumerosTelephonesParContactId(contactTiersGc.ContactTiersCFGIP.PersonnePhysiqueTiersId);
                    result.Merge(telephones);

                    // A phone failure ends the loop. Contacts already processed keep their phones
                    // and emails, later ones stay without them, and the list is still returned
                    // with the failed merged result.
                    if (!result.IsSuccess)
                        break;

                    if (telephones.Value != null)
                        contactTiersGc.Telephones.AddRange(telephones.Value);

                    // Appel de la procédure ChargerEmailsParContactId  
                    BusinessResult<List<Email>> emails = ChargerEmailsParContactId(contactTiersGc.ContactTiersCFGIP.PersonnePhysiqueTiersId);
                    result.Merge(emails);

                    // An email failure returns at once, with the same outcome as the break above:
                    // the partly enriched list and the failed merged result.
                    if (!result.IsSuccess)
                        return result;

                    if (emails.Value != null)
                        contactTiersGc.Emails.AddRange(emails.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Renvoyer les PP id des contacts tiers dont un des TiersId est dans 
        /// la liste passé en paramètre et dont AccepteActionCommerciale =1
        /// </summary>
        /// <param name="idsTiers"></param>
        /// <returns></returns>
        static public BusinessResult<List<Guid>> ChargerIdsContactsTierseAccepteActionCommSelonListeIdsTiers(List<Guid> idsTiers)
        {
            // Value starts as an empty list, so an empty idsTiers or a search with no match still
            // gives a list rather than null.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>
            {
                Value = new List<Guid>()
            };
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
            {
                StringBuilder requeteSql = new StringBuilder();

                requeteSql.Append("SELECT ct.PersonnePhysiqueTiersId FROM GCGestCom.ContactTiers ct ");
                // The table parameter rows carry a DomainId and a Value. Joining on both keeps
                // only tiers ids of the current domain, and the WHERE keeps only contacts whose
                // AccepteContactsComm is 1. A person who is a contact of two listed tiers, or a
                // tiers id passed twice, puts that person id in the result more than once.
                requeteSql.Append("INNER JOIN @LISTETIERSID LISTETIERSID ON LISTETIERSID.DomainId = ct.DomaineId AND LISTETIERSID.Value = ct.TiersId ");
                requeteSql.Append("WHERE  ct.DomaineId = @DomaineId AND ct.AccepteContactsComm = 1");

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql.ToString()))
                {
                    //On rempli les paramètres de la requête
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // On alimente le paramètre de type table avec les ids de tiers, il alimente le paramètre @LISTETIERSID.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(idsTiers, "LISTETIERSID"));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // On alimente la liste des ids de personne physique des contacts tiers considérés
                            result.Value.Add(LectureEtConversionDonnees.LitDataReader<Guid>(reader, "PersonnePhysiqueTiersId", Guid.Empty));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Renvoyer les contacts de type Liste 
        /// </summary>
        /// <returns></returns>
        static public BusinessResult<IEnumerable<ContactListe>> ChargerContactsListe()
        {
            // Rows are gathered in a local list, and dr.Value is assigned only after the session
            // is disposed, so Value is a list, possibly empty, whenever the method returns.
            BusinessResult<IEnumerable<ContactListe>> dr = new BusinessResult<IEnumerable<ContactListe>>();
            List<ContactListe> contacts = new List<ContactListe>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(dr, typeof(ContactDAL)))
            {
                // Every join is INNER, so a contact that lacks its CFGIP link, tiers, coordinates,
                // person or description row is left out, and CfCt.Actif = 1 keeps only active
                // CFGIP links. The description row is the one pointed to by the person's
                // DerniereDescription columns. Phone and email come from the single columns of
                // CFGIP.Coordonnees, not from the Commun.Telephone and Commun.Email lists that
                // ChargerContact loads.
                string requeteSql = "SELECT GcCt.PersonnePhysiqueTiersId, CfCt.FonctionInterlocuteurId, Co.TelephoneFixe, Co.TelephonePortable, Co.Email, Pp.Prenom, Ppd.NomUsage " +
" FROM GCGestCom.ContactTiers AS GcCt " +
" INNER JOIN CFGIP.ContactTiers AS CfCt ON CfCt.DomaineId = GcCt.DomaineId AND CfCt.PersonnePhysiqueTiersId = GcCt.PersonnePhysiqueTiersId AND CfCt.TiersId = GcCt.TiersId " +
" INNER JOIN CFGIP.Tiers AS Ti ON Ti.DomaineId = GcCt.DomaineId AND Ti.Id = GcCt.PersonnePhysiqueTiersId " +
" INNER JOIN CFGIP.Coordonnees AS Co ON Co.DomaineId = Ti.DomaineId AND Co.Id = Ti.CoordonneesId " +
" INNER JOIN CFGIP.PersonnePhysique AS Pp ON Pp.DomaineId = GcCt.DomaineId AND Pp.TiersId = GcCt.PersonnePhysiqueTiersId " +
" INNER JOIN CFGIP.PersonnePhysiqueDescription AS Ppd ON Ppd.DomaineId = Pp.DomaineId AND Ppd.PersonnePhysiqueTiersId = Pp.DerniereDescriptionPersonnePhysiqueId AND Ppd.ADate = Pp.DerniereDescriptionADate " +
" WHERE GcCt.DomaineId = @DomaineId AND CfCt.Actif = 1 " +
" ORDER BY Pp.Prenom ";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    //On rempli les paramètres de la requête
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var contact = new ContactListe();
                            // Id is the contact's person id, so a person linked to several tiers
                            // shows up once per link. The rows arrive sorted by first name.
                            contact.Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "PersonnePhysiqueTiersId", Guid.Empty);
                            contact.Prenom = LectureEtConversionDonnees.LitDataReader<string>(reader, "Prenom", string.Empty);
                            contact.Nom = LectureEtConversionDonnees.LitDataReader<string>(reader, "NomUsage", string.Empty);
                            contact.FonctionInterlocuteurId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "FonctionInterlocuteurId", Guid.Empty);
                            contact.TelephoneFixe = LectureEtConversionDonnees.LitDataReader<string>(reader, "TelephoneFixe", string.Empty);
                            contact.TelephonePortable = LectureEtConversionDonnees.LitDataReader<string>(reader, "TelephonePortable", string.Empty);
                            contact.Email = LectureEtConversionDonnees.LitDataReader<string>(reader, "Email", string.Empty);

                            contacts.Add(contact);
                        }
                    }

                    if (dr.IsSuccess == true)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }

            // The list is attached even when the result reports failure, in which case it holds
            // whatever rows were read.
            dr.Value = contacts;
            return dr;
        }

        /// <summary>
        /// Renvoyer les contacts de type Liste du tiers passé en paramètre
        /// </summary>
        /// <param name="tiersId"></param>
        /// <returns></returns>
        static public BusinessResult<IEnumerable<ContactListe>> ChargerContactsListeParTiersId(Guid tiersId)
        {
            // Uses the same joins and mapping as ChargerContactsListe with an extra GcCt.TiersId
            // filter, so the list holds only that tiers' active contacts, sorted by first name.
            BusinessResult<IEnumerable<ContactListe>> dr = new BusinessResult<IEnumerable<ContactListe>>();
            List<ContactListe> contacts = new List<ContactListe>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(dr, typeof(ContactDAL)))
            {
                string requeteSql = "SELECT GcCt.PersonnePhysiqueTiersId, CfCt.FonctionInterlocuteurId, Co.TelephoneFixe, Co.TelephonePortable, Co.Email, Pp.Prenom, Ppd.NomUsage " +
" FROM GCGestCom.ContactTiers AS GcCt " +
" INNER JOIN CFGIP.ContactTiers AS CfCt ON CfCt.DomaineId = GcCt.DomaineId AND CfCt.PersonnePhysiqueTiersId = GcCt.PersonnePhysiqueTiersId AND CfCt.TiersId = GcCt.TiersId " +
" INNER JOIN CFGIP.Tiers AS Ti ON Ti.DomaineId = GcCt.DomaineId AND Ti.Id = GcCt.PersonnePhysiqueTiersId " +
" INNER JOIN CFGIP.Coordonnees AS Co ON Co.DomaineId = Ti.DomaineId AND Co.Id = Ti.CoordonneesId " +
" INNER JOIN CFGIP.PersonnePhysique AS Pp ON Pp.DomaineId = GcCt.DomaineId AND Pp.TiersId = GcCt.PersonnePhysiqueTiersId " +
" INNER JOIN CFGIP.PersonnePhysiqueDescription AS Ppd ON Ppd.DomaineId = Pp.DomaineId AND Ppd.PersonnePhysiqueTiersId = Pp.DerniereDescriptionPersonnePhysiqueId AND Ppd.ADate = Pp.DerniereDescriptionADate " +
" WHERE GcCt.DomaineId = @DomaineId AND CfCt.Actif = 1 " +
" AND GcCt.TiersId = @TiersId ORDER BY Pp.Prenom ";
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    //On rempli les paramètres de la requête
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Unlike ChargerContacts, tiersId is not checked first. Guid.Empty simply runs
                    // the query with that value and normally returns an empty list.
                    command.SetParam("TIERSID", tiersId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var contact = new ContactListe();
                            contact.Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "PersonnePhysiqueTiersId", Guid.Empty);
                            contact.Prenom = LectureEtConversionDonnees.LitDataReader<string>(reader, "Prenom", string.Empty);
                            contact.Nom = LectureEtConversionDonnees.LitDataReader<string>(reader, "NomUsage", string.Empty);
                            contact.FonctionInterlocuteurId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "FonctionInterlocuteurId", Guid.Empty);
                            contact.TelephoneFixe = LectureEtConversionDonnees.LitDataReader<string>(reader, "TelephoneFixe", string.Empty);
                            contact.TelephonePortable = LectureEtConversionDonnees.LitDataReader<string>(reader, "TelephonePortable", string.Empty);
                            contact.Email = LectureEtConversionDonnees.LitDataReader<string>(reader, "Email", string.Empty);

                            contacts.Add(contact);
                        }
                    }

                    if (dr.IsSuccess == true)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            dr.Value = contacts;
            return dr;
        }

        /// <summary>
        /// Renvoyer la liste des contacts selon la liste d'ids de tiers passé en paramètre
        /// </summary>
        /// <param name="listeTiersIds"></param>
        /// <returns></returns>
        static public BusinessResult<List<TiersCommunOdyssey>> ChargerListeContactsOdysseyAvecListeIdTiers(List<Guid> listeTiersIds)
        {
            // Value is assigned only inside the reader block further down. After a normal read it
            // is a list, possibly empty.
            BusinessResult<List<TiersCommunOdyssey>> businessResult = new BusinessResult<List<TiersCommunOdyssey>>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(ContactDAL)))
            {
                // Two SELECTs are joined by UNION ALL. The first takes contacts of tiers found in
                // CFGIP.VueClient and returns the client code as CodeParent. The second takes
                // contacts of tiers in CFGIP.VueFournisseur and returns the supplier code. A tiers
                // present in both views gives each contact twice, once per code. Title, country
                // and email are LEFT JOINs, so missing values give nulls, but each extra email
                // linked to the contact's coordinates adds another row.
                string requeteSql = "SELECT CT.TiersId, CT.PersonnePhysiqueTiersId, CT.AccepteContactsComm, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, "
                + "VT.Libelle AS Titre, Commun.RenvoyerLibelle(CNT.ResourceId,@PaysId,@LangueId) as LibellePays, EM.Adresse AS Email, PPD.NomUsage AS Nom, VC.Code AS CodeParent "
                + "FROM GCGestCom.ContactTiers AS CT "
                + "INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CT.DomaineId AND TIERS.Value = CT.TiersId "
                + "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = CT.DomaineId AND T.Id = CT.PersonnePhysiqueTiersId "
                + "INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = CT.DomaineId AND PP.TiersId = CT.PersonnePhysiqueTiersId "
                + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND CT.PersonnePhysiqueTiersId = PPD.PersonnePhysiqueTiersId AND PPD.ADate = PP.DerniereDescriptionADate "
                + "INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = CT.DomaineId AND PPD.AdresseId = A.Id "
                + "INNER JOIN CFGIP.VueClient VC ON VC.DomaineId = A.DomaineId AND VC.TiersId = CT.TiersId "
                + "LEFT JOIN CFGIP.VueTitre VT ON VT.DomaineId = A.DomaineId AND VT.Id = PPD.TitreId "
                + "LEFT JOIN IW.Country CNT ON CNT.Id = A.CountryId "
                + "LEFT JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = T.DomaineId AND CEM.CoordonneesId = T.CoordonneesId "
                + "LEFT JOIN Commun.Email AS EM ON EM.DomaineId = CEM.DomaineId AND EM.Id = CEM.EmailId "
                + "WHERE CT.DomaineId = @DOMAINEID "
                + "UNION ALL "
                // UNION avec les tiers du type fournisseur
                + "SELECT CT.TiersId, CT.PersonnePhysiqueTiersId, CT.AccepteContactsComm, PP.Prenom, A.CodePostal, A.Commune, A.Adresse, "
                + "VT.Libelle AS Titre, Commun.RenvoyerLibelle(CNT.ResourceId,@PaysId,@LangueId) as LibellePays, EM.Adresse AS Email, PPD.NomUsage AS Nom, VF.Code AS CodeParent "
                + "FROM GCGestCom.ContactTiers AS CT "
                + "INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CT.DomaineId AND TIERS.Value = CT.TiersId "
                + "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = CT.DomaineId AND T.Id = CT.PersonnePhysiqueTiersId "
                + "INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = CT.DomaineId AND PP.TiersId = CT.PersonnePhysiqueTiersId "
                + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND CT.PersonnePhysiqueTiersId = PPD.PersonnePhysiqueTiersId AND PPD.ADate = PP.DerniereDescriptionADate "
                + "INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = CT.DomaineId AND PPD.AdresseId = A.Id "
                + "INNER JOIN CFGIP.VueFournisseur VF ON VF.DomaineId = A.DomaineId AND VF.TiersId = CT.TiersId "
                + "LEFT JOIN CFGIP.VueTitre VT ON VT.DomaineId = A.DomaineId AND VT.Id = PPD.TitreId "
                + "LEFT JOIN IW.Country CNT ON CNT.Id = A.CountryId "
                + "LEFT JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = T.DomaineId AND CEM.CoordonneesId = T.CoordonneesId "
                + "LEFT JOIN Commun.Email AS EM ON EM.DomaineId = CEM.DomaineId AND EM.Id = CEM.EmailId "
                + "WHERE CT.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    // The address is the one referenced by the contact's person description at
                    // DerniereDescriptionADate. That join is INNER, so a contact without an
                    // address is left out of both branches.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // @TIERSID is filled from listeTiersIds and joined on domain and value in both
                    // branches. An empty list returns no rows, and a duplicated id duplicates that
                    // tiers' rows.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeTiersIds, "TIERSID"));
                    // The country label comes from Commun.RenvoyerLibelle, called with the
                    // country's ResourceId and the @PaysId and @LangueId values. Those values are
                    // taken from GCService.RenvoyerPaysClient and RenvoyerLangueClient and added
                    // as raw SqlParameters rather than through SetParam.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient()));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        List<TiersCommunOdyssey> liste = new List<TiersCommunOdyssey>();
                        while (reader.Read())
                        {
                            // Id is the contact's person id and IdTiersParent the tiers it belongs
                            // to. TypeTiers is always Contact. AccepteContactsCommerciaux carries
                            // the stored flag, which this query does not filter on.
                            TiersCommunOdyssey tiers = new TiersCommunOdyssey
                            {
                                Id = reader.GetGuidValue("PersonnePhysiqueTiersId"),
                                IdTiersParent = reader.GetGuidValue("TiersId"),
                                Titre = reader.GetStringValue("Titre"),
                                CodePostal = reader.GetStringValue("CodePostal"),
                                Adresse1 = reader.GetStringValue("Adresse"),
                                Commune = reader.GetStringValue("Commune"),
                                Pays = reader.GetStringValue("LibellePays"),
                                Email = reader.GetStringValue("Email"),
                                Nom = reader.GetStringValue("Nom"),
                                Prenom = reader.GetStringValue("Prenom"),
                                Code = reader.GetStringValue("CodeParent"),
                                AccepteContactsCommerciaux = reader.GetValue<bool>("AccepteContactsComm"),
                                TypeTiers = TypeTiersEnum.Contact,
                            };
                            liste.Add(tiers);
                        }
                        businessResult.Value = liste;
                    }
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Renvoyer la liste des contacts avec les emails passé en paramètres
        /// </summary>
        /// <param name="listeEmails "></param>
        /// <returns></returns>
        static public BusinessResult<List<TiersCommunOdyssey>> ChargerListeContactsADesabonnerAvecEmails(List<string> listeEmails)
        {
            BusinessResult<List<TiersCommunOdyssey>> businessResult = new BusinessResult<List<TiersCommunOdyssey>>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(ContactDAL)))
            {
                // Finds contacts whose coordinates email exactly equals one of listeEmails and
                // whose GCGestCom row has AccepteContactsComm = 1, so contacts already opted out
                // are not returned. As in the Odyssey query, UNION ALL returns client-side and
                // supplier-side rows, each with its own code as CodeParent. The email match is an
                // equality join on CO.Email, so case handling follows that column's collation.
                string requeteSql = " SELECT C.TiersId, C.PersonnePhysiqueTiersId, CO.Email, PP.Prenom, PPD.NomUsage AS Nom, VC.Code AS CodeParent "
                    + "FROM CFGIP.VueContactTiers C "
                    + "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.PersonnePhysiqueTiersId "
                    + "INNER JOIN GCGestCom.ContactTiers CC ON CC.DomaineId = C.DomaineId AND CC.PersonnePhysiqueTiersId = C.PersonnePhysiqueTiersId AND CC.AccepteContactsComm = 1 "
                    + "INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId "
                    + "INNER JOIN @EMAILS EMAILS ON EMAILS.DomainId = CO.DomaineId AND EMAILS.Value = CO.Email "
                    + "INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.PersonnePhysiqueTiersId "
                    + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate "
                    + "INNER JOIN CFGIP.VueClient VC ON VC.DomaineId = C.DomaineId AND VC.TiersId = C.TiersId "
                    + "WHERE C.DomaineId = @DOMAINEID "
                    + "UNION ALL "
                    // UNION avec les tiers du type fournisseur
                    + "SELECT C.TiersId, C.PersonnePhysiqueTiersId, CO.Email, PP.Prenom, PPD.NomUsage AS Nom, VF.Code AS CodeParent "
                    + "FROM CFGIP.VueContactTiers C "
                    + "INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.PersonnePhysiqueTiersId "
                    + "INNER JOIN GCGestCom.ContactTiers CC ON CC.DomaineId = C.DomaineId AND CC.PersonnePhysiqueTiersId = C.PersonnePhysiqueTiersId AND CC.AccepteContactsComm = 1 "
                    + "INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId "
                    + "INNER JOIN @EMAILS EMAILS ON EMAILS.DomainId = CO.DomaineId AND EMAILS.Value = CO.Email "
                    + "INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.PersonnePhysiqueTiersId "
                    + "INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate "
                    + "INNER JOIN CFGIP.VueFournisseur VF ON VF.DomaineId = C.DomaineId AND VF.TiersId = C.TiersId "
                    + "WHERE C.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The email table parameter is built by the String variant of the helper. A
                    // duplicated address gives duplicate rows, and an empty list gives an empty
                    // result.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeEmails, "EMAILS"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        List<TiersCommunOdyssey> liste = new List<TiersCommunOdyssey>();
                        while (reader.Read())
                        {
                            // Only the ids, email, names and code are mapped. The address,
                            // country, title and flag properties of TiersCommunOdyssey are not set
                            // here.
                            TiersCommunOdyssey tiers = new TiersCommunOdyssey
                            {
                                Id = reader.GetGuidValue("PersonnePhysiqueTiersId"),
                                IdTiersParent = reader.GetGuidValue("TiersId"),
                                Email = reader.GetStringValue("Email"),
                                Nom = reader.GetStringValue("Nom"),
                                Prenom = reader.GetStringValue("Prenom"),
                                Code = reader.GetStringValue("CodeParent"),
                                TypeTiers = TypeTiersEnum.Contact,
                            };
                            liste.Add(tiers);
                        }
                        businessResult.Value = liste;
                    }
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Modifie la propriété AccepteContactsCommerciaux des entités passées en paramètres
        /// </summary>
        /// <param name="listeIdsContact"></param>
        /// <param name="accepteContactsCommerciaux"></param>
        /// <returns></returns>
        static public BusinessResult ModifierAccepteContactComListeIdsContact(IEnumerable<Guid> listeIdsContact, bool accepteContactsCommerciaux)
        {
            BusinessResult businessResult = new BusinessResult();
            // @TIERSID holds contact person ids and is matched against PersonnePhysiqueTiersId.
            // Every ContactTiers row of each listed person in the domain gets the new flag,
            // whatever tiers it belongs to. Ids with no row are ignored, and an empty list updates
            // nothing.
            string requete =
            "UPDATE C SET C.AccepteContactsComm = @ACCEPTECONTACTSCOMMERCIAUX " +
            "FROM GCGestCom.ContactTiers AS C " +
            "INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.PersonnePhysiqueTiersId " +
            "WHERE C.DomaineId = @DOMAINEID";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(ContactDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@ACCEPTECONTACTSCOMMERCIAUX", accepteContactsCommerciaux);
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIdsContact, "TIERSID"));
                    // The affected row count is not read, so the returned result carries only
                    // success or failure, not how many contacts changed.
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode de chargement des lignes de numéros de téléphone dans la BDD.
        /// </summary>
        /// <param name="personnePhysiqueId"></param>
        /// <returns></returns>
        private static BusinessResult<List<Telephone>> ChargerNumerosTelephonesParContactId(Guid personnePhysiqueId)
        {
            //On initialise le retour
            BusinessResult<List<Telephone>> result = new BusinessResult<List<Telephone>>();
            // Value starts as an empty list, so a person with no phone gives an empty list rather
            // than null.
            result.Value = new List<Telephone>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
            {
                // The join runs from the phone rows through CoordonneesTelephone to the
                // coordinates, then to the tiers that owns those coordinates, its PersonnePhysique
                // row and the GCGestCom contact row of that person. The last join only requires
                // some ContactTiers row for the person, so a person who is a contact of several
                // tiers gets each phone once per such row.
                string requeteSql = "SELECT Te.Id, Te.Numero, Te.TypeTelephoneId, Te.DefautFixe, Te.DefautMobile, Te.DefautFax " +
                " FROM Commun.Telephone AS Te" +
                " INNER JOIN Commun.CoordonneesTelephone AS CTe ON CTe.DomaineId = Te.DomaineId AND CTe.TelephoneId = Te.Id" +
                " INNER JOIN CFGIP.Coordonnees AS Co ON Co.DomaineId = Te.DomaineId AND CTe.CoordonneesId = Co.Id" +
                " INNER JOIN CFGIP.Tiers AS Ti ON Ti.DomaineId = Te.DomaineId AND Ti.CoordonneesId = Co.Id" +
                " INNER JOIN CFGIP.PersonnePhysique AS PP ON PP.DomaineId = Te.DomaineId AND PP.TiersId = Ti.Id" +
                " INNER JOIN GcGestCom.ContactTiers AS CoT ON Cot.DomaineId = Te.DomaineId AND CoT.PersonnePhysiqueTiersId = PP.TiersId" +
                " WHERE Te.DomaineId = @DOMAINEID AND Cot.PersonnePhysiqueTiersId = @PersonnePhysiqueTiersId ";

                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, personnePhysiqueId));

                    // This loader has no try/catch around the reader, unlike the email loader, so
                    // a SqlException here is not converted by GcSqlExceptionHandler inside this
                    // method.
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreerTelephoneDepuisDataReader(dataReader));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Maps the current row to a Telephone. The reader must expose Id, Numero, TypeTelephoneId,
        /// DefautFixe, DefautMobile and DefautFax. TypeTelephoneId is read as nullable, so a phone
        /// without a type keeps null. The method is internal, so it can be called from elsewhere in
        /// the assembly.
        /// </summary>
        internal static Telephone CreerTelephoneDepuisDataReader(IDataReader dataReader)
        {
            return new Telephone
            {
                Id = dataReader.GetGuidValue("Id"),
                Numero = dataReader.GetStringValue("Numero"),
                TypeTelephoneId = dataReader.GetNullableValue<System.Guid>("TypeTelephoneId"),
                DefautFixe = dataReader.GetValue<bool>("DefautFixe"),
                DefautMobile = dataReader.GetValue<bool>("DefautMobile"),
                DefautFax = dataReader.GetValue<bool>("DefautFax")
            };
        }

        /// <summary>
        /// Méthode de chargement des lignes d'emails dans la BDD.
        /// </summary>
        /// <param name="personnePhysiqueId"></param>
        /// <returns></returns>
        private static BusinessResult<List<Email>> ChargerEmailsParContactId(Guid personnePhysiqueId)
        {
            //On initialise le retour
            BusinessResult<List<Email>> result = new BusinessResult<List<Email>>();
            // As with phones, Value starts as an empty list, so a person with no email gives an
            // empty list.
            result.Value = new List<Email>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
            {
                // The join path is the same as for phones, going through CoordonneesEmail instead,
                // so a person who is a contact of several tiers also gets each email once per
                // ContactTiers row.
                string requeteSql = "SELECT Em.Id, Em.Adresse, Em.Defaut " +
                " FROM Commun.Email AS Em" +
                " INNER JOIN Commun.CoordonneesEmail AS CEm ON CEm.DomaineId = Em.DomaineId AND CEm.EmailId = Em.Id" +
                " INNER JOIN CFGIP.Coordonnees AS Co ON Co.DomaineId = Em.DomaineId AND CEm.CoordonneesId = Co.Id" +
                " INNER JOIN CFGIP.Tiers AS Ti ON Ti.DomaineId = Em.DomaineId AND Ti.CoordonneesId = Co.Id" +
                " INNER JOIN CFGIP.PersonnePhysique AS PP ON PP.DomaineId = Em.DomaineId AND PP.TiersId = Ti.Id" +
                " INNER JOIN GcGestCom.ContactTiers AS CoT ON Cot.DomaineId = Em.DomaineId AND CoT.PersonnePhysiqueTiersId = PP.TiersId" +
                " WHERE Em.DomaineId = @DOMAINEID AND Cot.PersonnePhysiqueTiersId = @PersonnePhysiqueTiersId ";

                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    // A SqlException thrown while adding parameters or reading is caught and
                    // passed to GcSqlExceptionHandler.Analyze with a separate BusinessResult,
                    // which is then merged into result. Emails read before the exception stay in
                    // Value, and IsSuccess is checked further down before Complete.
                    try
                    {
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, personnePhysiqueId));

                        using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreerEmailDepuisDataReader(dataReader));
                            }
                        }
                    }
                    catch (SqlException e)
                    {
                        BusinessResult resultException = new BusinessResult();
                        GcSqlExceptionHandler.Analyze(typeof(ContactDAL), e, resultException);
                        result.Merge(resultException);
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Renvoie l'objet email associé à la ligne en cours du SqlDataReader.
        /// </summary>
        /// <param name="dataReader">Méthode privée chargée de scruter le SqlDataReader pour en extraire un email.</param>
        /// <returns></returns>
        internal static Email CreerEmailDepuisDataReader(IDataReader dataReader)
        {
            // Expects Id, Adresse and Defaut columns at the current row, with Defaut read as a
            // bool. Being internal, it can be called from elsewhere in the assembly.
            return new Email
            {
                Id = dataReader.GetGuidValue("Id"),
                Adresse = dataReader.GetStringValue("Adresse"),
                Defaut = dataReader.GetValue<bool>("Defaut")
            };
        }
        #endregion

        #region Suppression et sauvegarde des contacts

        /// <summary>
        /// Suppression du contact associé à l'identifiant personnePhysiqueTiersId
        /// </summary>
        /// <param name="personnePhysiqueTiersId">Clé primaire de la personne physique associé au contact.</param>
        /// <returns>Retourner le BusinessData associé à l'exécution de la méthode</returns>
        static public BusinessResult SupprimerContact(Guid personnePhysiqueTiersId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                // The deletion itself is done by the GCGestCom.SupprimerContact stored procedure,
                // which receives the domain and the person id.
                using (DataAccessCommand command = dataAccessSession.CreateStoredProcCommand("GCGestCom.SupprimerContact"))
                {
                    // The command runs inside a GCDataAccessSessionDelete scope built from the
                    // session, the command, the GCGestCom schema, the ContactTiers table name and
                    // the person id. That scope is disposed right after ExecuteNonQuery and before
                    // the success check.
                    using (new GCDataAccessSessionDelete(dataAccessSession, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ContactTiers, personnePhysiqueTiersId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.SetParam("@PersonnePhysiqueTiersId", personnePhysiqueTiersId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess == true)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the parameters shared by the UPDATE and the INSERT in SauverContact. Both
        /// statements use the same placeholders, so a new column must be added here and to both
        /// texts. The person and tiers ids are read from ContactTiersCFGIP, which must therefore be
        /// set.
        /// </summary>
        private static void RenseignerParametresSQLContactTiers(DataAccessCommand command, ContactTiersGC contactTiers)
        {
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId);
            command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, contactTiers.ContactTiersCFGIP.TiersId);
            command.SetParam(ParametresSQLTiers.ContactTiers.TypeMessInstId.ParameterName, contactTiers.TypeMessInstId);
            command.SetParam(ParametresSQLTiers.ContactTiers.IdentifiantMessInst.ParameterName, contactTiers.IdentifiantMessInst);
            command.SetParam(ParametresSQLTiers.ContactTiers.ResponsableLivraison.ParameterName, contactTiers.ResponsableLivraison);
            command.SetParam(ParametresSQLTiers.ContactTiers.ResponsableFacturation.ParameterName, contactTiers.ResponsableFacturation);
            command.SetParam(ParametresSQLTiers.ContactTiers.AccepteContactsComm.ParameterName, contactTiers.AccepteContactsComm);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireDevis.ParameterName, contactTiers.EstDestinataireDevis);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireReserv.ParameterName, contactTiers.EstDestinataireReserv);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireCommande.ParameterName, contactTiers.EstDestinataireCommande);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireLivraison.ParameterName, contactTiers.EstDestinataireLivraison);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireFacture.ParameterName, contactTiers.EstDestinataireFacture);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireTicket.ParameterName, contactTiers.EstDestinataireTicket);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireExpedition.ParameterName, contactTiers.EstDestinataireExpedition);
            command.SetParam(ParametresSQLTiers.ContactTiers.EstdestinataireRelance.ParameterName, contactTiers.EstDestinataireRelance);
        }

        /// <summary>
        /// Cette méthode permet d'enregistrer un contact
        /// </summary>
        /// <param name="contactTiers">Nouvelle information du contact tiers à enregistrer</param>
        /// <returns></returns>
        static public BusinessResult SauverContact(ContactTiersGC contactTiers)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ContactDAL)))
            {

                // -1 is the value before the update runs. Only an update that reports exactly 0
                // rows leads to the insert further down.
                Int32 nbModif = -1;

                // The UPDATE runs first, keyed by domain, person and tiers. For example, an
                // existing row gives CommandResult 1 and no insert, while a missing row gives 0
                // and is then inserted with the same values.
                using (DataAccessCommand commandUppdate = dataAccessSession.CreateSqlCommand(" UPDATE GCGestCom.ContactTiers SET TypeMessInstId=@TypeMessInstId, ResponsableLivraison=@ResponsableLivraison, ResponsableFacturation=@ResponsableFacturation, IdentifiantMessInst=@IdentifiantMessInst, AccepteContactsComm=@AccepteContactsComm, EstDestinataireDevis=@EstDestinataireDevis, EstDestinataireReserv=@EstDestinataireReserv, EstDestinataireCommande=@EstDestinataireCommande, EstDestinataireLivraison=@EstDestinataireLivraison, EstDestinataireFacture=@EstDestinataireFacture, EstDestinataireTicket=@EstDestinataireTicket, EstDestinataireExpedition=@EstDestinataireExpedition, EstDestinataireRelance=@EstDestinataireRelance WHERE DomaineId=@DomaineId AND PersonnePhysiqueTiersId=@PersonnePhysiqueTiersId AND TiersId=@TiersId"))
                {
                    RenseignerParametresSQLContactTiers(commandUppdate, contactTiers);
                    nbModif = commandUppdate.ExecuteNonQuery().CommandResult;
                }

                // Le contact tiers dans CFGIP peut être supprimé lors d'un paramétrage annuel, cette fonctionnalité est lancée
                // avant l'import des tiers CFGIP dans GESTIONCOM. Il faut donc rajouter le contact cfgip sinon on aura une erreur SQL lors du commit
                if (nbModif == 0)
                {
                    // The INSERT takes its parameters from RenseignerParametresSQLContactTiers
                    // too, so the new row carries exactly the values the update would have
                    // written.
                    using (DataAccessCommand commandInsert = dataAccessSession.CreateSqlCommand(" INSERT INTO GCGestCom.ContactTiers(DomaineId, PersonnePhysiqueTiersId, TiersId, TypeMessInstId, ResponsableLivraison, ResponsableFacturation, IdentifiantMessInst, AccepteContactsComm, EstDestinataireDevis, EstDestinataireReserv, EstDestinataireCommande, EstDestinataireLivraison, EstDestinataireFacture, EstDestinataireTicket, EstDestinataireExpedition, EstDestinataireRelance) VALUES (@DomaineId, @PersonnePhysiqueTiersId, @TiersId, @TypeMessInstId, @ResponsableLivraison, @ResponsableFacturation, @IdentifiantMessInst, @AccepteContactsComm, @EstDestinataireDevis, @EstDestinataireReserv, @EstDestinataireCommande, @EstDestinataireLivraison, @EstDestinataireFacture, @EstDestinataireTicket, @EstDestinataireExpedition, @EstDestinataireRelance)"))
                    {
                        RenseignerParametresSQLContactTiers(commandInsert, contactTiers);
                        commandInsert.ExecuteNonQuery();
                    }
                }

                // On traite les téléphones du tiers
                // On supprime d'abord les lignes existantes
                using (DataAccessCommand command3 = dataAccessSession.CreateStoredProcCommand("Commun.SupprimerTiersTelephones"))
                {
                    // Phones and emails are replaced, not merged. Both stored procedures run first
                    // for the person id, then each phone and email of contactTiers is inserted
                    // again. An empty Telephones or Emails list therefore leaves the person with
                    // none.
                    command3.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command3.SetParam(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId);
                    command3.ExecuteNonQuery();
                }

                // On supprime d'abord les lignes existantes
                using (DataAccessCommand command3 = dataAccessSession.CreateStoredProcCommand("Commun.SupprimerTiersEmails"))
                {
                    command3.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command3.SetParam(ParametresSQLTiers.ContactTiers.PersonnePhysiqueTiersId.ParameterName, contactTiers.ContactTiersCFGIP.PersonnePhysiqueTiersId);
                    command3.ExecuteNonQuery();
                }


                // The same command is reused for each phone. Parameters are added on each pass and
                // cleared after ExecuteNonQuery, so each insert sees only its own values. Ids come
                // from the Telephone objects and none are generated here, so new phones need an Id
                // set by the caller.
                using (DataAccessCommand command3 = dataAccessSession.CreateSqlCommand(" INSERT INTO Commun.Telephone(DomaineId, Id, TypeTelephoneId, Numero, DefautFixe, DefautMobile, DefautFax) VALUES (@DomaineId, @TelephoneId, @TypeTelephoneId, @Numero, @DefautFixe, @DefautMobile, @DefautFax)"))
                {
                    foreach (Telephone telephone in contactTiers.Telephones)
                    {
                        command3.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Telephone.TelephoneId.ParameterName, telephone.Id));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Telephone.TypeTelephoneId.ParameterName, telephone.TypeTelephoneId));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Telephone.Numero.ParameterName, telephone.Numero));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Telephone.DefautFixe.ParameterName, telephone.DefautFixe));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Telephone.DefautMobile.ParameterName, telephone.DefautMobile));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Telephone.DefautFax.ParameterName, telephone.DefautFax));
                        command3.ExecuteNonQuery();
                        command3.Parameters.Clear();
                    }
                }

                // Link rows are inserted in a second pass, once every Telephone row exists. Each
                // one ties a phone id to ContactTiersCFGIP.Contact.Coordonnees.Id, so that Contact
                // and its Coordonnees must be set by the caller.
                using (DataAccessCommand command3 = dataAccessSession.CreateSqlCommand(" INSERT INTO Commun.CoordonneesTelephone(DomaineId, TelephoneId, CoordonneesId) VALUES (@DomaineId, @TelephoneId, @CoordonneesId)"))
                {
                    foreach (Telephone telephone in contactTiers.Telephones)
                    {
                        command3.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.CoordonneesTelephone.TelephoneId.ParameterName, telephone.Id));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.CoordonneesTelephone.CoordonneesId.ParameterName, contactTiers.ContactTiersCFGIP.Contact.Coordonnees.Id));
                        command3.ExecuteNonQuery();
                        command3.Parameters.Clear();
                    }
                }

                // Emails follow the phone pattern: one reused command, parameters cleared after
                // each insert, and ids taken from the Email objects.
                using (DataAccessCommand command3 = dataAccessSession.CreateSqlCommand(" INSERT INTO Commun.Email(DomaineId, Id, Adresse, Defaut) VALUES (@DomaineId, @EmailId, @Adresse, @Defaut)"))
                {
                    foreach (Email email in contactTiers.Emails)
                    {
                        command3.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Email.EmailId.ParameterName, email.Id));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Email.Adresse.ParameterName, email.Adresse));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Email.Defaut.ParameterName, email.Defaut));
                        command3.ExecuteNonQuery();
                        command3.Parameters.Clear();
                    }
                }

                // Email links go to the same coordinates id as the phone links and run only after
                // every Email row has been inserted.
                using (DataAccessCommand command3 = dataAccessSession.CreateSqlCommand(" INSERT INTO Commun.CoordonneesEmail(DomaineId, EmailId, CoordonneesId) VALUES (@DomaineId, @EmailId, @CoordonneesId)"))
                {
                    foreach (Email email in contactTiers.Emails)
                    {
                        command3.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.CoordonneesEmail.EmailId.ParameterName, email.Id));
                        command3.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.CoordonneesEmail.CoordonneesId.ParameterName, contactTiers.ContactTiersCFGIP.Contact.Coordonnees.Id));
                        command3.ExecuteNonQuery();
                        command3.Parameters.Clear();
                    }
                }

                // No step checks the result between commands. The session gets a single Complete,
                // and only if the result still reports success after all of them.
                if (result.IsSuccess == true)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }
        #endregion

        #region ChargerListeContactPublipostageAvecListeId()

        /// <summary>
        /// Renvoyer la liste des contacts relatifs aux ids des contacts passés en paramètre
        /// </summary>
        /// <param name="listeContactId"></param>
        /// <returns></returns>
        static public BusinessResult<List<TiersPublipostage>> ChargerListeContactPublipostageAvecListeId(List<Guid> listeContactId)
        {
            BusinessResult<List<TiersPublipostage>> businessResult = new BusinessResult<List<TiersPublipostage>>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(ClientDAL)))
            {

                // The first branch covers listed ids that are person contacts, using the name from
                // the description at DerniereDescriptionADate and that description's address. The
                // second covers listed ids found in VueEntreprise, whose name is ED.Denomination
                // when TypeEntreprise is 'SO' and ED.Nom otherwise, with the SiegeSocialId
                // address. Both branches start from VueContactTiers for the same id, and UNION ALL
                // takes column names from the first SELECT, so the aliases must match in both.
                string requeteSql = @"SELECT C.PersonnePhysiqueTiersId AS CodeTiers, T.Libelle AS TitreTiers, PPD.NomUsage AS NomTiers, PP.Prenom AS PrenomTiers, 
                                        A.Adresse AS AdresseTiers,A.Complement AS ComplementTiers, A.CodePostal AS CPTiers, A.Commune AS CommuneTiers, 
                                        A.CountryId AS PaysTiers, CO.TelephoneFixe AS TelTiers, CO.TelephoneFax AS FaxTiers, 
                                        A.CodePostalBureauDistrib AS CPDistribTiers, A.CommuneBureauDistrib AS CommuneDistribTiers,
                                        A.BoitePostale AS BPTiers, A.Cedex AS CedexTiers,
                                        TLIV.Libelle AS TitreTiersLiv, AL.Nom AS NomTiersLiv, AL.Prenom AS PrenomTiersLiv, 
                                        ALIV.Adresse AS AdresseTiersLiv,ALIV.Complement AS ComplementTiersLiv, ALIV.CodePostal AS CPTiersLiv, ALIV.Commune AS CommuneTiersLiv,
                                        ALIV.CountryId AS PaysTiersLiv, 
                                        ALIV.CodePostalBureauDistrib AS CPDistribTiersLiv, ALIV.CommuneBureauDistrib AS CommuneDistribTiersLiv,
                                        ALIV.BoitePostale AS BPTiersLiv, ALIV.Cedex AS CedexTiersLiv,
                                        CO.Email AS EmailTiers, 
                                        VTCRF.Libelle AS TitreContactRF, PPDCRF.NomUsage AS NomContactRF, PPCRF.Prenom AS PrenomContactRF,
                                        ACRF.Complement AS ComplementContactRF, ACRF.Adresse AS AdresseContactRF, ACRF.CodePostal AS CPContactRF,
                                        ACRF.CodeInseeCommune AS InseeContactRF, ACRF.Commune AS CommuneContactRF,
                                        VTCRL.Libelle AS TitreContactRL, PPDCRL.NomUsage AS NomContactRL, PPCRL.Prenom AS PrenomContactRL
                                FROM CFGIP.VueContactTiers C
                                INNER JOIN @LISTEID L ON L.Value = C.PersonnePhysiqueTiersId
                                INNER JOIN CFGIP.VuePersonnePhysique PP ON C.DomaineId = PP.DomaineId AND C.PersonnePhysiqueTiersId = PP.TiersId
                                INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PP.DomaineId = PPD.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND  PPD.ADate = PP.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre T ON T.DomaineId = PPD.DomaineId  AND PPD.TitreId = T.Id
                                INNER JOIN CFGIP.VueAdresse A ON PPD.DomaineId = A.DomaineId AND PPD.AdresseId = A.Id
                                INNER JOIN CFGIP.VueTiers TI ON C.DomaineId = TI.DomaineId AND TI.Id = C.PersonnePhysiqueTiersId
                                INNER JOIN CFGIP.VueCoordonnees CO ON TI.DomaineId = CO.DomaineId AND CO.Id = TI.CoordonneesId
                                LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON C.DomaineId = CAL.DomaineId AND CAL.ClientId = C.PersonnePhysiqueTiersId
                                LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId=AL.AdresseId
                                LEFT JOIN CFGIP.VueTitre TLIV ON AL.DomaineId = TLIV.DomaineId  AND AL.TitreId = TLIV.Id
                                LEFT JOIN CFGIP.VueAdresse ALIV ON AL.DomaineId = ALIV.DomaineId AND AL.AdresseId = ALIV.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRF ON CTRF.DomaineId = C.DomaineId AND CTRF.TiersId = C.PersonnePhysiqueTiersId AND CTRF.ResponsableFacturation = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRF ON CTRF.DomaineId = PPCRF.DomaineId AND PPCRF.TiersId = CTRF.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRF ON PPDCRF.DomaineId = PPCRF.DomaineId AND PPDCRF.PersonnePhysiqueTiersId = PPCRF.TiersId AND PPDCRF.ADate = PPCRF.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRF ON PPDCRF.DomaineId = VTCRF.DomaineId AND VTCRF.Id = PPDCRF.TitreId
                                LEFT JOIN CFGIP.VueAdresse ACRF ON PPDCRF.DomaineId = ACRF.DomaineId AND PPDCRF.AdresseId = ACRF.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRL ON CTRL.DomaineId = C.DomaineId AND CTRL.TiersId = C.PersonnePhysiqueTiersId AND CTRL.ResponsableLivraison = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRL ON CTRL.DomaineId = PPCRL.DomaineId AND PPCRL.TiersId = CTRL.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRL ON PPDCRL.DomaineId = PPCRL.DomaineId AND PPDCRL.PersonnePhysiqueTiersId = PPCRL.TiersId AND PPDCRL.ADate = PPCRL.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRL ON PPDCRL.DomaineId = VTCRL.DomaineId AND VTCRL.Id = PPDCRL.TitreId
                                WHERE C.DomaineId = @DOMAINEID

                                UNION ALL

                                SELECT C.PersonnePhysiqueTiersId AS CodeTiers, T.Libelle AS TitreTiers, 
                                        CASE ED.TypeEntreprise 
                                        WHEN 'SO' THEN ED.Denomination
                                        ELSE ED.Nom
                                        END AS NomTiers,
                                        ED.Prenom AS PrenomTiers, 
                                        A.Adresse AS AdresseTiers,A.Complement AS ComplementTiers, A.CodePostal AS CPTiers, A.Commune AS CommuneTiers, 
                                        A.CountryId AS PaysTiers, CO.TelephoneFixe AS TelTiers, CO.TelephoneFax AS FaxTiers, 
                                        A.CodePostalBureauDistrib AS CPDistribTiers, A.CommuneBureauDistrib AS CommuneDistribTiers,
                                        A.BoitePostale AS BPTiers, A.Cedex AS CedexTiers,
                                        TLIV.Libelle AS TitreTiersLiv, AL.Nom AS NomTiersLiv, AL.Prenom AS PrenomTiersLiv, 
                                        ALIV.Adresse AS AdresseTiersLiv,ALIV.Complement AS ComplementTiersLiv, ALIV.CodePostal AS CPTiersLiv, ALIV.Commune AS CommuneTiersLiv,
                                        ALIV.CountryId AS PaysTiersLiv, 
                                        ALIV.CodePostalBureauDistrib AS CPDistribTiersLiv, ALIV.CommuneBureauDistrib AS CommuneDistribTiersLiv,
                                        ALIV.BoitePostale AS BPTiersLiv, ALIV.Cedex AS CedexTiersLiv,
                                        CO.Email AS EmailTiers, 
                                        VTCRF.Libelle AS TitreContactRF, PPDCRF.NomUsage AS NomContactRF, PPCRF.Prenom AS PrenomContactRF,
                                        ACRF.Complement AS ComplementContactRF, ACRF.Adresse AS AdresseContactRF, ACRF.CodePostal AS CPContactRF,
                                        ACRF.CodeInseeCommune AS InseeContactRF, ACRF.Commune AS CommuneContactRF,
                                        VTCRL.Libelle AS TitreContactRL, PPDCRL.NomUsage AS NomContactRL, PPCRL.Prenom AS PrenomContactRL
                                FROM CFGIP.VueContactTiers C
                                INNER JOIN @LISTEID L ON L.Value = C.PersonnePhysiqueTiersId
                                INNER JOIN CFGIP.VueEntreprise E ON C.DomaineId = E.DomaineId AND C.PersonnePhysiqueTiersId = E.TiersId
                                INNER JOIN CFGIP.VueEntrepriseDescription ED ON E.DomaineId = ED.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND  ED.ADate = E.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre T ON ED.DomaineId = T.DomaineId  AND ED.TitreId = T.Id
                                INNER JOIN CFGIP.VueAdresse A ON ED.DomaineId = A.DomaineId AND ED.SiegeSocialId = A.Id
                                INNER JOIN CFGIP.VueTiers TI ON C.DomaineId = TI.DomaineId AND TI.Id = C.PersonnePhysiqueTiersId
                                INNER JOIN CFGIP.VueCoordonnees CO ON TI.DomaineId = CO.DomaineId AND CO.Id = TI.CoordonneesId
                                LEFT JOIN GCGestCom.ClientAdresseLivraison CAL ON C.DomaineId = CAL.DomaineId AND CAL.ClientId = C.PersonnePhysiqueTiersId
                                LEFT JOIN GCGestCom.AdresseLivraison AL ON CAL.DomaineId = AL.DomaineId AND CAL.AdresseLivraisonId = AL.AdresseId
                                LEFT JOIN CFGIP.VueTitre TLIV ON AL.DomaineId = TLIV.DomaineId  AND AL.TitreId = TLIV.Id
                                LEFT JOIN CFGIP.VueAdresse ALIV ON AL.DomaineId = ALIV.DomaineId AND AL.AdresseId = ALIV.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRF ON CTRF.DomaineId = C.DomaineId AND CTRF.TiersId = C.PersonnePhysiqueTiersId AND CTRF.ResponsableFacturation = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRF ON CTRF.DomaineId = PPCRF.DomaineId AND PPCRF.TiersId = CTRF.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRF ON PPDCRF.DomaineId = PPCRF.DomaineId AND PPDCRF.PersonnePhysiqueTiersId = PPCRF.TiersId AND PPDCRF.ADate = PPCRF.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRF ON PPDCRF.DomaineId = VTCRF.DomaineId AND VTCRF.Id = PPDCRF.TitreId
                                LEFT JOIN CFGIP.VueAdresse ACRF ON PPDCRF.DomaineId = ACRF.DomaineId AND PPDCRF.AdresseId = ACRF.Id
                                LEFT JOIN GCGestCom.ContactTiers CTRL ON CTRL.DomaineId = C.DomaineId AND CTRL.TiersId = C.PersonnePhysiqueTiersId AND CTRL.ResponsableLivraison = 1
                                LEFT JOIN CFGIP.VuePersonnePhysique PPCRL ON CTRL.DomaineId = PPCRL.DomaineId AND PPCRL.TiersId = CTRL.PersonnePhysiqueTiersId
                                LEFT JOIN CFGIP.VuePersonnePhysiqueDescription PPDCRL ON PPDCRL.DomaineId = PPCRL.DomaineId AND PPDCRL.PersonnePhysiqueTiersId = PPCRL.TiersId AND PPDCRL.ADate = PPCRL.DerniereDescriptionADate
                                LEFT JOIN CFGIP.VueTitre VTCRL ON PPDCRL.DomaineId = VTCRL.DomaineId AND VTCRL.Id = PPDCRL.TitreId
                                WHERE C.DomaineId = @DOMAINEID";

                // In both branches the delivery and responsible contacts are LEFT JOINs. The
                // delivery address comes from ClientAdresseLivraison for the listed id, and the RF
                // and RL rows come from ContactTiers rows whose TiersId is that id and whose
                // ResponsableFacturation or ResponsableLivraison is 1. Missing ones leave nulls,
                // while several delivery addresses or several flagged contacts multiply the rows.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    // The table parameter is built directly with DataAccessTableParameterGuid
                    // named LISTEID, one line per id. The join uses only its Value, and the domain
                    // is applied by the WHERE on C.DomaineId. An empty list returns no rows.
                    DataAccessTableParameterGuid dataTableParameter = new DataAccessTableParameterGuid("LISTEID");
                    foreach (Guid idClient in listeContactId)
                    {
                        dataTableParameter.AddLine(idClient);
                    }

                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam(dataTableParameter);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        List<TiersPublipostage> liste = new List<TiersPublipostage>();
                        while (reader.Read())
                        {
                            liste.Add(CreationContactPublipostageAPartirdeReader(reader));
                        }
                        businessResult.Value = liste;
                    }
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return businessResult;

        }

        /// <summary>
        /// Créer l'entité pour publipostage selon l'élément du data reader
        /// </summary>
        /// <param name="dataReader">data Reader</param>
        /// <returns>Entité de type Client pour publipostage</returns>
        static private TiersPublipostage CreationContactPublipostageAPartirdeReader(DataAccessReaderResult dataReader)
        {
            // Code is the CodeTiers guid as text and Id is the same guid, so both identify the
            // listed contact. Each property reads an alias produced by both SELECTs. Pays and
            // PaysLivraison come from CountryId columns and are read as strings.
            return new TiersPublipostage
            {
                Code = dataReader.GetGuidValue("CodeTiers").ToString(),
                Titre = dataReader.GetStringValue("TitreTiers"),
                Nom = dataReader.GetStringValue("NomTiers"),
                Prenom = dataReader.GetStringValue("PrenomTiers"),
                Adresse = dataReader.GetStringValue("AdresseTiers"),
                Complement = dataReader.GetStringValue("ComplementTiers"),
                CodePostal = dataReader.GetStringValue("CPTiers"),
                Commune = dataReader.GetStringValue("CommuneTiers"),
                Pays = dataReader.GetStringValue("PaysTiers"),
                Telephone = dataReader.GetStringValue("TelTiers"),
                Fax = dataReader.GetStringValue("FaxTiers"),
                Id = dataReader.GetGuidValue("CodeTiers"),
                CodePostalBureauDistibution = dataReader.GetStringValue("CPDistribTiers"),
                CommuneBureauDistribution = dataReader.GetStringValue("CommuneDistribTiers"),
                BoitePostal = dataReader.GetStringValue("BPTiers"),
                Cedex = dataReader.GetStringValue("CedexTiers"),
                TitreLivraison = dataReader.GetStringValue("TitreTiersLiv"),
                NomLivraison = dataReader.GetStringValue("NomTiersLiv"),
                PrenomLivraison = dataReader.GetStringValue("PrenomTiersLiv"),
                AdresseLivraison = dataReader.GetStringValue("AdresseTiersLiv"),
                ComplementLivraison = dataReader.GetStringValue("ComplementTiersLiv"),
                CodePostalLivraison = dataReader.GetStringValue("CPTiersLiv"),
                CommuneLivraison = dataReader.GetStringValue("CommuneTiersLiv"),
                PaysLivraison = dataReader.GetStringValue("PaysTiersLiv"),
                CodePostalBureauDistributionLivraison = dataReader.GetStringValue("CPDistribTiersLiv"),
                CommuneBureauDistributionLivraison = dataReader.GetStringValue("CommuneDistribTiersLiv"),
                BoitePostalLivraison = dataReader.GetStringValue("BPTiersLiv"),
                Email = dataReader.GetStringValue("EmailTiers"),
                TitreResponsableFacturation = dataReader.GetStringValue("TitreContactRF"),
                NomResponsableFacturation = dataReader.GetStringValue("NomContactRF"),
                PrenomResponsableFacturation = dataReader.GetStringValue("PrenomContactRF"),
                ComplementResponsableFacturation = dataReader.GetStringValue("ComplementContactRF"),
                AdresseResponsableFacturation = dataReader.GetStringValue("AdresseContactRF"),
                CodePostalResponsableFacturation = dataReader.GetStringValue("CPContactRF"),
                CodeInseeCommuneResponsableFacturation = dataReader.GetStringValue("InseeContactRF"),
                CommuneResponsableFacturation = dataReader.GetStringValue("CommuneContactRF"),
                TitreResponsableLivraison = dataReader.GetStringValue("TitreContactRL"),
                NomResponsableLivraison = dataReader.GetStringValue("NomContactRL"),
                PrenomResponsableLivraison = dataReader.GetStringValue("PrenomContactRL")
            };
        }

        #endregion

        #region EstContactSupprimable()

        /// <summary>
        /// Permet de savoir si un contact peut être supprimé sans provoquer de conséquences
        /// </summary>
        /// <param name="contactId">L'identifiant du contact à vérifier</param>
        /// <returns></returns>
        internal static BusinessResult<bool> EstContactSupprimable(Guid contactId)
        {
            // Value starts true, so a contact counts as deletable unless the query finds a linked
            // GRC event.
            BusinessResult<bool> businessResult = new BusinessResult<bool>
            {
                Value = true
            };
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(ContactDAL)))
            {
                // TOP 1 is enough here, because only the existence of a GRCEvenementContactTiers
                // row for this contact in the domain matters, not how many there are.
                string requete =
@"SELECT TOP 1 GRCEvenementId FROM GCGestCom.GRCEvenementContactTiers WHERE DomaineId = @DOMAINEID AND ContactTiersId = @CONTACTID";

                using (var dataCommand = dataAccessSession.CreateSqlCommand(requete))
                {
                    dataCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    dataCommand.SetParam("CONTACTID", contactId);

                    // Value is the opposite of the first Read. For example, one linked event makes
                    // Read return true and Value false, while no event leaves Value true. Check
                    // IsSuccess before relying on Value.
                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        // On vérifie qu'aucune ligne n'est renvoyée par la requête
                        businessResult.Value = !dataReader.Read();
                    }
                }
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return businessResult;
        }
        #endregion
    }
}
