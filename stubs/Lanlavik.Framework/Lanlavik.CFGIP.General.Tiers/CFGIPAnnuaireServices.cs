// Stand-in for the maker's CFGIP directory services (Lanlavik.CFGIP.General.Tiers.CoordonneesService, AdresseService):
// they write the directory's contact-details and address records (CFGIP.Coordonnees, CFGIP.Adresse, with the columns
// the GC's DALs read back from them) in the caller's data-access session, with parameters.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class CoordonneesService
    {
        /// <summary>Records new contact details (an id is given to details that have none).</summary>
        public BusinessResult AjouterCoordonnee(Coordonnees coordonnees)
        {
            if (coordonnees.Id == Guid.Empty)
            {
                coordonnees.Id = Guid.NewGuid();
            }
            return Executer("INSERT INTO CFGIP.Coordonnees(DomaineId, Id, TelephoneFixe, TelephonePortable, TelephoneFax, Email, SiteWeb) "
                + "VALUES (@DOMAINEID, @ID, @TELEPHONEFIXE, @TELEPHONEPORTABLE, @TELEPHONEFAX, @EMAIL, @SITEWEB)", coordonnees);
        }

        /// <summary>The same, in the session that connexion belongs to.</summary>
        public BusinessResult AjouterCoordonnee(Coordonnees coordonnees, ConnectBase connexion)
        {
            return AjouterCoordonnee(coordonnees);
        }

        public BusinessResult ModifierCoordonnee(Coordonnees coordonnees, ConnectBase connexion)
        {
            return ModifierCoordonnee(coordonnees);
        }

        public BusinessResult ModifierCoordonnee(Coordonnees coordonnees)
        {
            return Executer("UPDATE CFGIP.Coordonnees SET TelephoneFixe = @TELEPHONEFIXE, TelephonePortable = @TELEPHONEPORTABLE, "
                + "TelephoneFax = @TELEPHONEFAX, Email = @EMAIL, SiteWeb = @SITEWEB WHERE DomaineId = @DOMAINEID AND Id = @ID", coordonnees);
        }

        /// <summary>Removes the contact details of that id, in the session that connexion belongs to.</summary>
        public BusinessResult SupprimerCoordonnee(Guid coordonneesId, ConnectBase connexion)
        {
            return Executer("DELETE FROM CFGIP.Coordonnees WHERE DomaineId = @DOMAINEID AND Id = @ID", new Coordonnees { Id = coordonneesId });
        }

        private static BusinessResult Executer(string requete, Coordonnees coordonnees)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = session.CreateSqlCommand(requete))
            {
                commande.SetParam("DOMAINEID", ServiceContext.Current.DomainId);
                commande.SetParam("ID", coordonnees.Id);
                commande.SetParam("TELEPHONEFIXE", coordonnees.TelephoneFixe);
                commande.SetParam("TELEPHONEPORTABLE", coordonnees.TelephonePortable);
                commande.SetParam("TELEPHONEFAX", coordonnees.TelephoneFax);
                commande.SetParam("EMAIL", coordonnees.Email);
                commande.SetParam("SITEWEB", coordonnees.SiteWeb);
                commande.ExecuteNonQuery();
                session.Complete();
            }
            return result;
        }
    }

    public partial class AdresseService
    {
        /// <summary>Records a new address (an id is given to an address that has none) in the session of connexion.</summary>
        public void AjouteAdresse(Adresse adresse, ConnectBase connexion, BusinessResult result)
        {
            if (adresse.Id == Guid.Empty)
            {
                adresse.Id = Guid.NewGuid();
            }
            Executer("INSERT INTO CFGIP.Adresse(DomaineId, Id, Adresse, Complement, CodePostal, Commune, CodeInseeCommune, DepartementId, Province, "
                + "BoitePostale, CodePostalBureauDistrib, CommuneBureauDistrib, Cedex, CountryId) VALUES (@DOMAINEID, @ID, @ADRESSE, @COMPLEMENT, "
                + "@CODEPOSTAL, @COMMUNE, @CODEINSEE, @DEPARTEMENT, @PROVINCE, @BOITEPOSTALE, @CODEPOSTALBD, @COMMUNEBD, @CEDEX, @PAYS)", adresse, result);
        }

        /// <summary>Rewrites the address of that id, in the session of connexion.</summary>
        public void ModifieAdresse(Adresse adresse, ConnectBase connexion, BusinessResult result)
        {
            Executer("UPDATE CFGIP.Adresse SET Adresse = @ADRESSE, Complement = @COMPLEMENT, CodePostal = @CODEPOSTAL, Commune = @COMMUNE, "
                + "CodeInseeCommune = @CODEINSEE, DepartementId = @DEPARTEMENT, Province = @PROVINCE, BoitePostale = @BOITEPOSTALE, "
                + "CodePostalBureauDistrib = @CODEPOSTALBD, CommuneBureauDistrib = @COMMUNEBD, Cedex = @CEDEX, CountryId = @PAYS "
                + "WHERE DomaineId = @DOMAINEID AND Id = @ID", adresse, result);
        }

        private static void Executer(string requete, Adresse adresse, BusinessResult result)
        {
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = session.CreateSqlCommand(requete))
            {
                commande.SetParam("DOMAINEID", ServiceContext.Current.DomainId);
                commande.SetParam("ID", adresse.Id);
                commande.SetParam("ADRESSE", adresse.LibelleAdresse);
                commande.SetParam("COMPLEMENT", adresse.Complement);
                commande.SetParam("CODEPOSTAL", adresse.CodePostal);
                commande.SetParam("COMMUNE", adresse.Commune);
                commande.SetParam("CODEINSEE", adresse.CodeInseeCommune);
                commande.SetParam("DEPARTEMENT", adresse.Departement);
                commande.SetParam("PROVINCE", adresse.Province);
                commande.SetParam("BOITEPOSTALE", adresse.BoitePostale);
                commande.SetParam("CODEPOSTALBD", adresse.CodePostalBureauDistrib);
                commande.SetParam("COMMUNEBD", adresse.CommuneBureauDistrib);
                commande.SetParam("CEDEX", adresse.Cedex);
                commande.SetParam("PAYS", adresse.Pays);
                commande.ExecuteNonQuery();
                session.Complete();
            }
        }

        /// <summary>Removes the addresses of those ids, in the session of connexion.</summary>
        public void SupprimeAdresse(List<Guid> adressesIds, ConnectBase connexion, BusinessResult result)
        {
            using (DataAccessSession session = new DataAccessSession(result))
            {
                foreach (Guid adresseId in adressesIds)
                {
                    using (DataAccessCommand commande = session.CreateSqlCommand("DELETE FROM CFGIP.Adresse WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                    {
                        commande.SetParam("DOMAINEID", ServiceContext.Current.DomainId);
                        commande.SetParam("ID", adresseId);
                        commande.ExecuteNonQuery();
                    }
                }
                session.Complete();
            }
        }
    }
}
