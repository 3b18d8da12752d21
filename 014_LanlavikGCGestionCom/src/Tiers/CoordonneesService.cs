// Missing from the first commit: GC's service of the phones and e-mails attached to a contact-details record
// (Commun.Telephone and Commun.Email, linked by Commun.CoordonneesTelephone and Commun.CoordonneesEmail, with the
// columns ContactDAL writes and BureauDouanesDAL reads), written from what its callers (the Tiers services) use.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common
{
    public partial class CoordonneesService
    {
        /// <summary>Replaces the phones of the contact details by these (an id is given to a phone that has none).</summary>
        public static BusinessResult SauverTelephonesParCoordonneesId(List<Telephone> telephones, Guid coordonneesId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CoordonneesService)))
            {
                Supprimer(session, "Telephone", ParCoordonnees, coordonneesId);
                foreach (Telephone telephone in telephones)
                {
                    if (telephone.Id == Guid.Empty)
                    {
                        telephone.Id = Guid.NewGuid();
                    }
                    using (DataAccessCommand commande = session.CreateSqlCommand("INSERT INTO Commun.Telephone(DomaineId, Id, TypeTelephoneId, Numero, DefautFixe, DefautMobile, DefautFax) "
                        + "VALUES (@DOMAINEID, @ID, @TYPETELEPHONEID, @NUMERO, @DEFAUTFIXE, @DEFAUTMOBILE, @DEFAUTFAX); "
                        + "INSERT INTO Commun.CoordonneesTelephone(DomaineId, TelephoneId, CoordonneesId) VALUES (@DOMAINEID, @ID, @COORDONNEESID)"))
                    {
                        commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        commande.SetParam("ID", telephone.Id);
                        commande.SetParam("TYPETELEPHONEID", telephone.TypeTelephoneId);
                        commande.SetParam("NUMERO", telephone.Numero);
                        commande.SetParam("DEFAUTFIXE", telephone.DefautFixe);
                        commande.SetParam("DEFAUTMOBILE", telephone.DefautMobile);
                        commande.SetParam("DEFAUTFAX", telephone.DefautFax);
                        commande.SetParam("COORDONNEESID", coordonneesId);
                        commande.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>Replaces the e-mails of the contact details by these (an id is given to an e-mail that has none).</summary>
        public static BusinessResult SauverEmailsParCoordonneesId(List<Email> emails, Guid coordonneesId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CoordonneesService)))
            {
                Supprimer(session, "Email", ParCoordonnees, coordonneesId);
                foreach (Email email in emails)
                {
                    if (email.Id == Guid.Empty)
                    {
                        email.Id = Guid.NewGuid();
                    }
                    using (DataAccessCommand commande = session.CreateSqlCommand("INSERT INTO Commun.Email(DomaineId, Id, Adresse, Defaut) VALUES (@DOMAINEID, @ID, @ADRESSE, @DEFAUT); "
                        + "INSERT INTO Commun.CoordonneesEmail(DomaineId, EmailId, CoordonneesId) VALUES (@DOMAINEID, @ID, @COORDONNEESID)"))
                    {
                        commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        commande.SetParam("ID", email.Id);
                        commande.SetParam("ADRESSE", email.Adresse);
                        commande.SetParam("DEFAUT", email.Defaut);
                        commande.SetParam("COORDONNEESID", coordonneesId);
                        commande.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>Replaces the phones of the third party (those of its contact details) by these, under coordonneesId.</summary>
        public BusinessResult SauverTelephones(List<Telephone> telephones, Guid coordonneesId, Guid tiersId)
        {
            BusinessResult result = SupprimerTelephonesParTiersId(tiersId);
            result.Merge(SauverTelephonesParCoordonneesId(telephones, coordonneesId));
            return result;
        }

        /// <summary>Replaces the e-mails of the third party (those of its contact details) by these, under coordonneesId.</summary>
        public BusinessResult SauverEmails(List<Email> emails, Guid coordonneesId, Guid tiersId)
        {
            BusinessResult result = SupprimerEmailsParTiersId(tiersId);
            result.Merge(SauverEmailsParCoordonneesId(emails, coordonneesId));
            return result;
        }

        public static BusinessResult SupprimerTelphonesParCoordonneesId(Guid coordonneesId)
        {
            return Supprimer("Telephone", ParCoordonnees, coordonneesId);
        }

        public static BusinessResult SupprimerEmailsParCoordonneesId(Guid coordonneesId)
        {
            return Supprimer("Email", ParCoordonnees, coordonneesId);
        }

        public BusinessResult SupprimerTelephonesParTiersId(Guid tiersId)
        {
            return Supprimer("Telephone", ParTiers, tiersId);
        }

        public BusinessResult SupprimerEmailsParTiersId(Guid tiersId)
        {
            return Supprimer("Email", ParTiers, tiersId);
        }

        public BusinessResult<List<Telephone>> ChargerNumerosTelephonesParCoordonneesId(Guid coordonneesId)
        {
            return Charger(TelephonesSelect + ParCoordonnees, coordonneesId, CoordonneesDAL.CreerTelephoneDepuisDataReader);
        }

        public BusinessResult<List<Email>> ChargerEmailsParCoordonneesId(Guid coordonneesId)
        {
            return Charger(EmailsSelect + ParCoordonnees, coordonneesId, CoordonneesDAL.CreerEmailDepuisDataReader);
        }

        public BusinessResult<List<Telephone>> ChargerTelephonesParTiersId(Guid tiersId)
        {
            return Charger(TelephonesSelect + ParTiers, tiersId, CoordonneesDAL.CreerTelephoneDepuisDataReader);
        }

        public BusinessResult<List<Email>> ChargerEmailsParTiersId(Guid tiersId)
        {
            return Charger(EmailsSelect + ParTiers, tiersId, CoordonneesDAL.CreerEmailDepuisDataReader);
        }

        private const string TelephonesSelect = "SELECT TE.Id, TE.Numero, TE.TypeTelephoneId, TE.DefautFixe, TE.DefautMobile, TE.DefautFax FROM Commun.Telephone AS TE "
            + "INNER JOIN Commun.CoordonneesTelephone AS L ON L.DomaineId = TE.DomaineId AND L.TelephoneId = TE.Id WHERE L.DomaineId = @DOMAINEID AND ";

        private const string EmailsSelect = "SELECT Em.Id, Em.Adresse, Em.Defaut FROM Commun.Email AS Em "
            + "INNER JOIN Commun.CoordonneesEmail AS L ON L.DomaineId = Em.DomaineId AND L.EmailId = Em.Id WHERE L.DomaineId = @DOMAINEID AND ";

        /// <summary>The links (L) of the contact details @CLE, or of the contact details of the third party @CLE.</summary>
        private const string ParCoordonnees = "L.CoordonneesId = @CLE";

        private const string ParTiers = "L.CoordonneesId IN (SELECT T.CoordonneesId FROM CFGIP.VueTiers AS T WHERE T.DomaineId = @DOMAINEID AND T.Id = @CLE)";

        private static BusinessResult<List<T>> Charger<T>(string requete, Guid cle, Func<DataAccessReaderResult, T> lire)
        {
            BusinessResult<List<T>> result = new BusinessResult<List<T>> { Value = new List<T>() };
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CoordonneesService)))
            using (DataAccessCommand commande = session.CreateSqlCommand(requete))
            {
                commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                commande.SetParam("CLE", cle);
                using (DataAccessReaderResult reader = commande.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Value.Add(lire(reader));
                    }
                }
                session.Complete();
            }
            return result;
        }

        private static BusinessResult Supprimer(string table, string condition, Guid cle)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CoordonneesService)))
            {
                Supprimer(session, table, condition, cle);
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>Removes the phones (table Telephone) or e-mails (table Email) whose links (L) meet the condition, and those links.</summary>
        private static void Supprimer(GCDataAccessSession session, string table, string condition, Guid cle)
        {
            using (DataAccessCommand commande = session.CreateSqlCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "DECLARE @IDS TABLE(Id uniqueidentifier); "
                + "INSERT INTO @IDS SELECT L.{0}Id FROM Commun.Coordonnees{0} AS L WHERE L.DomaineId = @DOMAINEID AND {1}; "
                + "DELETE L FROM Commun.Coordonnees{0} AS L WHERE L.DomaineId = @DOMAINEID AND L.{0}Id IN (SELECT Id FROM @IDS); "
                + "DELETE FROM Commun.{0} WHERE DomaineId = @DOMAINEID AND Id IN (SELECT Id FROM @IDS)", table, condition)))
            {
                commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                commande.SetParam("CLE", cle);
                commande.ExecuteNonQuery();
            }
        }
    }
}
