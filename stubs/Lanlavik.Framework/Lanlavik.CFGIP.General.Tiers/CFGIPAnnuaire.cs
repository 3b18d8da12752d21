// Stand-in for the maker's CFGIP directory services (Lanlavik.CFGIP.General.Tiers: PersonnePhysiqueService,
// EntrepriseService, EtablissementService, ContactService, TiersService, TransformationTiersService): they read and write
// the directory's natural persons, companies, establishments and contact persons in the caller's data-access session,
// with parameters, in the CFGIP tables and columns that the GC's own SQL reads (Tiers: Id, CoordonneesId;
// PersonnePhysique: TiersId, Prenom, DerniereDescriptionADate; PersonnePhysiqueDescription: PersonnePhysiqueTiersId, ADate,
// NomUsage, TitreId, AdresseId; Entreprise: TiersId, Siren, NrTvaIntracommunautaire, DerniereDescriptionADate;
// EntrepriseDescription: EntrepriseTiersId, ADate, TypeEntreprise, Denomination, Nom, Prenom, TitreId, SiegeSocialId,
// NomCommercial, CategorieJuridiqueCodeInsee, MontantCapital; TiersExport: TiersId, NumeroIdentification; Etablissement: Id;
// ContactTiers: TiersId, PersonnePhysiqueTiersId, Actif). Choices of the stand-in, shown by no file: an establishment points
// to its company by EntrepriseTiersId and keeps its Nic; a company's kind is stored as the enum's data value; the deletions
// remove the rows of the entity whatever the application asking (no per-application ownership is kept); the addresses and
// contact details go through the AdresseService/CoordonneesService stand-ins.
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Etablissement
    {
        [System.Runtime.Serialization.DataMember] public Guid EntrepriseTiersId { get; set; }
    }

    /// <summary>The SQL helpers of the directory stand-ins: a command with the domain and named values, run in a session.</summary>
    internal static class AnnuaireSql
    {
        internal static void Executer(BusinessResult result, string requete, params object[] nomsValeurs)
        {
            using (DataAccessSession session = new DataAccessSession(result))
            {
                using (DataAccessCommand commande = Commande(session, requete, nomsValeurs))
                {
                    commande.ExecuteNonQuery();
                }
                session.Complete();
            }
        }

        internal static DataAccessCommand Commande(DataAccessSession session, string requete, params object[] nomsValeurs)
        {
            DataAccessCommand commande = session.CreateSqlCommand(requete);
            commande.SetParam("DOMAINEID", ServiceContext.Current.DomainId);
            for (int i = 0; i < nomsValeurs.Length; i += 2)
            {
                commande.SetParam((string)nomsValeurs[i], nomsValeurs[i + 1]);
            }
            return commande;
        }

        /// <summary>Records the third-party row (and its contact details) of a person or a company.</summary>
        internal static void EnregistrerTiers(Tiers tiers, BusinessResult result)
        {
            if (tiers.Id == Guid.Empty)
            {
                tiers.Id = Guid.NewGuid();
            }
            Guid? coordonneesId = null;
            if (tiers.Coordonnees != null)
            {
                bool nouvelles = tiers.Coordonnees.Id == Guid.Empty || !Existe(result, "SELECT COUNT(*) FROM CFGIP.Coordonnees WHERE DomaineId = @DOMAINEID AND Id = @ID", tiers.Coordonnees.Id);
                result.Merge(nouvelles ? new CoordonneesService().AjouterCoordonnee(tiers.Coordonnees) : new CoordonneesService().ModifierCoordonnee(tiers.Coordonnees));
                coordonneesId = tiers.Coordonnees.Id;
            }
            Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.Tiers WHERE DomaineId = @DOMAINEID AND Id = @ID) "
                + "UPDATE CFGIP.Tiers SET CoordonneesId = @COORDONNEESID WHERE DomaineId = @DOMAINEID AND Id = @ID "
                + "ELSE INSERT INTO CFGIP.Tiers(DomaineId, Id, CoordonneesId) VALUES (@DOMAINEID, @ID, @COORDONNEESID)",
                "ID", tiers.Id, "COORDONNEESID", coordonneesId);
        }

        /// <summary>Records an address (new when it has no id or is not stored yet); its id, or null for none.</summary>
        internal static Guid? EnregistrerAdresse(Adresse adresse, BusinessResult result)
        {
            if (adresse == null)
            {
                return null;
            }
            if (adresse.Id == Guid.Empty || !Existe(result, "SELECT COUNT(*) FROM CFGIP.Adresse WHERE DomaineId = @DOMAINEID AND Id = @ID", adresse.Id))
            {
                new AdresseService().AjouteAdresse(adresse, null, result);
            }
            else
            {
                new AdresseService().ModifieAdresse(adresse, null, result);
            }
            return adresse.Id;
        }

        internal static void EnregistrerTiersExport(Guid tiersId, TiersExport export, BusinessResult result)
        {
            if (export == null)
            {
                return;
            }
            Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.TiersExport WHERE DomaineId = @DOMAINEID AND TiersId = @ID) "
                + "UPDATE CFGIP.TiersExport SET NumeroIdentification = @NUMERO WHERE DomaineId = @DOMAINEID AND TiersId = @ID "
                + "ELSE INSERT INTO CFGIP.TiersExport(DomaineId, TiersId, NumeroIdentification) VALUES (@DOMAINEID, @ID, @NUMERO)",
                "ID", tiersId, "NUMERO", export.NrIdentification);
        }

        internal static bool Existe(BusinessResult result, string requete, Guid id)
        {
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = Commande(session, requete, "ID", id))
            {
                bool existe = Convert.ToInt32(commande.ExecuteScalar().CommandResult) > 0;
                session.Complete();
                return existe;
            }
        }

        /// <summary>The third party's contact details, export identity and the address of that id (null for none).</summary>
        internal static void CompleterTiers(Tiers tiers, Func<TiersExport> export, BusinessResult result)
        {
            using (DataAccessSession session = new DataAccessSession(result))
            {
                Guid? coordonneesId = null;
                string numero = null;
                using (DataAccessCommand commande = Commande(session, "SELECT T.CoordonneesId, TEX.NumeroIdentification FROM CFGIP.Tiers T "
                    + "LEFT JOIN CFGIP.TiersExport TEX ON TEX.DomaineId = T.DomaineId AND TEX.TiersId = T.Id WHERE T.DomaineId = @DOMAINEID AND T.Id = @ID", "ID", tiers.Id))
                using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                {
                    if (lecteur.Read())
                    {
                        coordonneesId = lecteur.GetNullableValue<Guid>("CoordonneesId");
                        numero = lecteur.GetStringValue("NumeroIdentification");
                    }
                }
                TiersExport tiersExport = export();
                tiersExport.Id = tiers.Id;
                tiersExport.NrIdentification = numero;
                if (coordonneesId.HasValue)
                {
                    using (DataAccessCommand commande = Commande(session, "SELECT Id, TelephoneFixe, TelephonePortable, TelephoneFax, Email, SiteWeb "
                        + "FROM CFGIP.Coordonnees WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", coordonneesId.Value))
                    using (DataAccessReaderResult lecteur = commande.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            tiers.Coordonnees = new Coordonnees
                            {
                                Id = lecteur.GetGuidValue("Id"),
                                TelephoneFixe = lecteur.GetStringValue("TelephoneFixe"),
                                TelephonePortable = lecteur.GetStringValue("TelephonePortable"),
                                TelephoneFax = lecteur.GetStringValue("TelephoneFax"),
                                Email = lecteur.GetStringValue("Email"),
                                SiteWeb = lecteur.GetStringValue("SiteWeb")
                            };
                        }
                    }
                }
                session.Complete();
            }
        }

        internal static Adresse LireAdresse(Guid? adresseId, BusinessResult result)
        {
            if (!adresseId.HasValue)
            {
                return null;
            }
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = Commande(session, "SELECT Id, Adresse, Complement, CodePostal, Commune, CodeInseeCommune, DepartementId, Province, "
                + "BoitePostale, CodePostalBureauDistrib, CommuneBureauDistrib, Cedex, CountryId FROM CFGIP.Adresse WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", adresseId.Value))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                Adresse adresse = null;
                if (lecteur.Read())
                {
                    adresse = new Adresse
                    {
                        Id = lecteur.GetGuidValue("Id"),
                        LibelleAdresse = lecteur.GetStringValue("Adresse"),
                        Complement = lecteur.GetStringValue("Complement"),
                        CodePostal = lecteur.GetStringValue("CodePostal"),
                        Commune = lecteur.GetStringValue("Commune"),
                        CodeInseeCommune = lecteur.GetStringValue("CodeInseeCommune"),
                        Departement = lecteur.GetStringValue("DepartementId"),
                        Province = lecteur.GetStringValue("Province"),
                        BoitePostale = lecteur.GetStringValue("BoitePostale"),
                        CodePostalBureauDistrib = lecteur.GetStringValue("CodePostalBureauDistrib"),
                        CommuneBureauDistrib = lecteur.GetStringValue("CommuneBureauDistrib"),
                        Cedex = lecteur.GetStringValue("Cedex"),
                        Pays = lecteur.GetStringValue("CountryId")
                    };
                }
                return adresse;
            }
        }
    }

    public partial class PersonnePhysiqueService
    {
        /// <summary>The natural person of that third-party id with its latest description; an error when none is stored.</summary>
        public BusinessResult<PersonnePhysique> LirePersonnePhysique(Guid tiersId)
        {
            BusinessResult<PersonnePhysique> result = new BusinessResult<PersonnePhysique>();
            Guid? adresseId = null;
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT PP.Prenom, PPD.ADate, PPD.NomUsage, PPD.TitreId, PPD.AdresseId "
                + "FROM CFGIP.PersonnePhysique PP LEFT JOIN CFGIP.PersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId "
                + "AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate WHERE PP.DomaineId = @DOMAINEID AND PP.TiersId = @ID", "ID", tiersId))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                if (lecteur.Read())
                {
                    result.Value = new PersonnePhysique
                    {
                        Id = tiersId,
                        Prenom = lecteur.GetStringValue("Prenom"),
                        Description = new PersonnePhysiqueDescription
                        {
                            PersonnePhysiqueId = tiersId,
                            DateDescription = lecteur.GetValue<DateTime>("ADate"),
                            NomUsage = lecteur.GetStringValue("NomUsage"),
                            Titre = lecteur.GetNullableValue<Guid>("TitreId")
                        }
                    };
                    adresseId = lecteur.GetNullableValue<Guid>("AdresseId");
                }
            }
            if (result.Value == null)
            {
                result.AddError(BusinessErrorKindsCFGIP.EntiteNonTrouvee, "CFGIP.PersonnePhysique " + tiersId);
                return result;
            }
            result.Value.Description.Adresse = AnnuaireSql.LireAdresse(adresseId, result);
            AnnuaireSql.CompleterTiers(result.Value, () => result.Value.TiersExport = new TiersExport(), result);
            return result;
        }

        /// <summary>Records the person, its third-party row, its description (keyed by its date) and its export identity.</summary>
        public BusinessResult EnregistrerPersonnePhysique(PersonnePhysique personne)
        {
            BusinessResult result = new BusinessResult();
            EnregistrerPersonnePhysique(personne, null, result);
            return result;
        }

        public void EnregistrerPersonnePhysique(PersonnePhysique personne, ConnectBase connexion, BusinessResult result)
        {
            using (DataAccessSession session = new DataAccessSession(result))
            {
                AnnuaireSql.EnregistrerTiers(personne, result);
                PersonnePhysiqueDescription description = personne.Description ?? new PersonnePhysiqueDescription();
                if (description.DateDescription == default(DateTime))
                {
                    description.DateDescription = DateTime.Today;
                }
                Guid? adresseId = AnnuaireSql.EnregistrerAdresse(description.Adresse, result);
                AnnuaireSql.Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.PersonnePhysique WHERE DomaineId = @DOMAINEID AND TiersId = @ID) "
                    + "UPDATE CFGIP.PersonnePhysique SET Prenom = @PRENOM, DerniereDescriptionADate = @ADATE WHERE DomaineId = @DOMAINEID AND TiersId = @ID "
                    + "ELSE INSERT INTO CFGIP.PersonnePhysique(DomaineId, TiersId, Prenom, DerniereDescriptionADate) VALUES (@DOMAINEID, @ID, @PRENOM, @ADATE); "
                    + "IF EXISTS (SELECT 1 FROM CFGIP.PersonnePhysiqueDescription WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID AND ADate = @ADATE) "
                    + "UPDATE CFGIP.PersonnePhysiqueDescription SET NomUsage = @NOMUSAGE, TitreId = @TITREID, AdresseId = @ADRESSEID "
                    + "WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID AND ADate = @ADATE "
                    + "ELSE INSERT INTO CFGIP.PersonnePhysiqueDescription(DomaineId, PersonnePhysiqueTiersId, ADate, NomUsage, TitreId, AdresseId) "
                    + "VALUES (@DOMAINEID, @ID, @ADATE, @NOMUSAGE, @TITREID, @ADRESSEID)",
                    "ID", personne.Id, "PRENOM", personne.Prenom, "ADATE", description.DateDescription, "NOMUSAGE", description.NomUsage,
                    "TITREID", description.Titre, "ADRESSEID", adresseId);
                AnnuaireSql.EnregistrerTiersExport(personne.Id, personne.TiersExport, result);
                session.Complete();
            }
        }

        /// <summary>Removes the person's descriptions, export identity and person row (its third-party row stays: TiersService).</summary>
        public BusinessResult SupprimerPersonnePhysique(Guid tiersId)
        {
            return SupprimerPersonnePhysique(tiersId, null);
        }

        public BusinessResult SupprimerPersonnePhysique(Guid tiersId, ConnectBase connexion)
        {
            BusinessResult result = new BusinessResult();
            SupprimerPersonnePhysique(tiersId, connexion, result);
            return result;
        }

        public void SupprimerPersonnePhysique(Guid tiersId, ConnectBase connexion, BusinessResult result)
        {
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.PersonnePhysiqueDescription WHERE DomaineId = @DOMAINEID AND PersonnePhysiqueTiersId = @ID; "
                + "DELETE FROM CFGIP.TiersExport WHERE DomaineId = @DOMAINEID AND TiersId = @ID; "
                + "DELETE FROM CFGIP.PersonnePhysique WHERE DomaineId = @DOMAINEID AND TiersId = @ID", "ID", tiersId);
        }
    }

    public partial class EntrepriseService
    {
        /// <summary>The company of that third-party id with its latest description; an error when none is stored.</summary>
        public BusinessResult<Entreprise> LireEntreprise(Guid tiersId)
        {
            BusinessResult<Entreprise> result = new BusinessResult<Entreprise>();
            result.Value = LireEntreprise(tiersId, null, result);
            if (result.Value == null)
            {
                result.AddError(BusinessErrorKindsCFGIP.EntiteNonTrouvee, "CFGIP.Entreprise " + tiersId);
            }
            return result;
        }

        /// <summary>The company of that id, null when none is stored.</summary>
        public Entreprise LireEntreprise(Guid tiersId, ConnectBase connexion, BusinessResult result)
        {
            Entreprise entreprise = null;
            Guid? siegeId = null;
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT E.Siren, E.NrTvaIntracommunautaire, ED.ADate, ED.TypeEntreprise, ED.Denomination, "
                + "ED.Nom, ED.Prenom, ED.TitreId, ED.SiegeSocialId, ED.NomCommercial, ED.CategorieJuridiqueCodeInsee, ED.MontantCapital FROM CFGIP.Entreprise E "
                + "LEFT JOIN CFGIP.EntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND ED.ADate = E.DerniereDescriptionADate "
                + "WHERE E.DomaineId = @DOMAINEID AND E.TiersId = @ID", "ID", tiersId))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                if (lecteur.Read())
                {
                    TypeDenomination type;
                    EnumHelper.Parse(lecteur.GetStringValue("TypeEntreprise"), out type);
                    entreprise = new Entreprise
                    {
                        Id = tiersId,
                        Siren = lecteur.GetStringValue("Siren"),
                        NrTvaIntracommunautaire = lecteur.GetStringValue("NrTvaIntracommunautaire"),
                        Description = new EntrepriseDescription
                        {
                            EntrepriseId = tiersId,
                            DateDescription = lecteur.GetValue<DateTime>("ADate"),
                            TypeEntreprise = type,
                            Denomination = lecteur.GetStringValue("Denomination"),
                            Nom = lecteur.GetStringValue("Nom"),
                            Prenom = lecteur.GetStringValue("Prenom"),
                            Titre = lecteur.GetNullableValue<Guid>("TitreId"),
                            NomCommercial = lecteur.GetStringValue("NomCommercial"),
                            CategorieJuridique = lecteur.GetStringValue("CategorieJuridiqueCodeInsee"),
                            MontantCapital = lecteur.GetNullableValue<decimal>("MontantCapital")
                        }
                    };
                    siegeId = lecteur.GetNullableValue<Guid>("SiegeSocialId");
                }
            }
            if (entreprise != null)
            {
                entreprise.Description.AdresseSiegeSocial = AnnuaireSql.LireAdresse(siegeId, result);
                AnnuaireSql.CompleterTiers(entreprise, () => entreprise.TiersExport = new TiersExport(), result);
            }
            return entreprise;
        }

        /// <summary>Records the company, its third-party row, its description (keyed by its date) and its export identity.</summary>
        public BusinessResult EnregistreEntreprise(Entreprise entreprise)
        {
            return EnregistreEntreprise(entreprise, null);
        }

        public BusinessResult EnregistreEntreprise(Entreprise entreprise, ConnectBase connexion)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                AnnuaireSql.EnregistrerTiers(entreprise, result);
                EntrepriseDescription description = entreprise.Description ?? new EntrepriseDescription();
                if (description.DateDescription == default(DateTime))
                {
                    description.DateDescription = DateTime.Today;
                }
                Guid? siegeId = AnnuaireSql.EnregistrerAdresse(description.AdresseSiegeSocial, result);
                AnnuaireSql.Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.Entreprise WHERE DomaineId = @DOMAINEID AND TiersId = @ID) "
                    + "UPDATE CFGIP.Entreprise SET Siren = @SIREN, NrTvaIntracommunautaire = @TVA, DerniereDescriptionADate = @ADATE WHERE DomaineId = @DOMAINEID AND TiersId = @ID "
                    + "ELSE INSERT INTO CFGIP.Entreprise(DomaineId, TiersId, Siren, NrTvaIntracommunautaire, DerniereDescriptionADate) VALUES (@DOMAINEID, @ID, @SIREN, @TVA, @ADATE); "
                    + "IF EXISTS (SELECT 1 FROM CFGIP.EntrepriseDescription WHERE DomaineId = @DOMAINEID AND EntrepriseTiersId = @ID AND ADate = @ADATE) "
                    + "UPDATE CFGIP.EntrepriseDescription SET TypeEntreprise = @TYPE, Denomination = @DENOMINATION, Nom = @NOM, Prenom = @PRENOM, TitreId = @TITREID, "
                    + "SiegeSocialId = @SIEGEID, NomCommercial = @NOMCOMMERCIAL, CategorieJuridiqueCodeInsee = @CATEGORIE, MontantCapital = @CAPITAL "
                    + "WHERE DomaineId = @DOMAINEID AND EntrepriseTiersId = @ID AND ADate = @ADATE "
                    + "ELSE INSERT INTO CFGIP.EntrepriseDescription(DomaineId, EntrepriseTiersId, ADate, TypeEntreprise, Denomination, Nom, Prenom, TitreId, SiegeSocialId, "
                    + "NomCommercial, CategorieJuridiqueCodeInsee, MontantCapital) VALUES (@DOMAINEID, @ID, @ADATE, @TYPE, @DENOMINATION, @NOM, @PRENOM, @TITREID, "
                    + "@SIEGEID, @NOMCOMMERCIAL, @CATEGORIE, @CAPITAL)",
                    "ID", entreprise.Id, "SIREN", entreprise.Siren, "TVA", entreprise.NrTvaIntracommunautaire, "ADATE", description.DateDescription,
                    "TYPE", EnumHelper.GetDataValue(description.TypeEntreprise), "DENOMINATION", description.Denomination, "NOM", description.Nom,
                    "PRENOM", description.Prenom, "TITREID", description.Titre, "SIEGEID", siegeId, "NOMCOMMERCIAL", description.NomCommercial,
                    "CATEGORIE", description.CategorieJuridique, "CAPITAL", description.MontantCapital);
                AnnuaireSql.EnregistrerTiersExport(entreprise.Id, entreprise.TiersExport, result);
                session.Complete();
            }
            return result;
        }

        /// <summary>Removes the company's establishments, descriptions, export identity and company row (its third-party row stays).</summary>
        public BusinessResult SupprimeEntreprise(Guid tiersId, ConnectBase connexion, Lanlavik.CFGIP.Common.Application application)
        {
            BusinessResult result = new BusinessResult();
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.Etablissement WHERE DomaineId = @DOMAINEID AND EntrepriseTiersId = @ID; "
                + "DELETE FROM CFGIP.EntrepriseDescription WHERE DomaineId = @DOMAINEID AND EntrepriseTiersId = @ID; "
                + "DELETE FROM CFGIP.TiersExport WHERE DomaineId = @DOMAINEID AND TiersId = @ID; "
                + "DELETE FROM CFGIP.Entreprise WHERE DomaineId = @DOMAINEID AND TiersId = @ID", "ID", tiersId);
            return result;
        }
    }

    public partial class EtablissementService
    {
        /// <summary>The establishments of the company of that third-party id.</summary>
        public BusinessResult<List<Etablissement>> LireListeEtablissements(Guid entrepriseTiersId)
        {
            BusinessResult<List<Etablissement>> result = new BusinessResult<List<Etablissement>> { Value = new List<Etablissement>() };
            using (DataAccessSession session = new DataAccessSession(result))
            using (DataAccessCommand commande = AnnuaireSql.Commande(session, "SELECT Id, Nic FROM CFGIP.Etablissement WHERE DomaineId = @DOMAINEID AND EntrepriseTiersId = @ID", "ID", entrepriseTiersId))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                while (lecteur.Read())
                {
                    result.Value.Add(new Etablissement { Id = lecteur.GetGuidValue("Id"), Nic = lecteur.GetStringValue("Nic"), EntrepriseTiersId = entrepriseTiersId });
                }
            }
            return result;
        }

        /// <summary>Records the establishment (the flag, whose meaning no file shows, is not used by the stand-in).</summary>
        public BusinessResult EnregistreEtablissement(Etablissement etablissement, bool indicateur)
        {
            BusinessResult result = new BusinessResult();
            if (etablissement.Id == Guid.Empty)
            {
                etablissement.Id = Guid.NewGuid();
            }
            AnnuaireSql.Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.Etablissement WHERE DomaineId = @DOMAINEID AND Id = @ID) "
                + "UPDATE CFGIP.Etablissement SET EntrepriseTiersId = @ENTREPRISEID, Nic = @NIC WHERE DomaineId = @DOMAINEID AND Id = @ID "
                + "ELSE INSERT INTO CFGIP.Etablissement(DomaineId, Id, EntrepriseTiersId, Nic) VALUES (@DOMAINEID, @ID, @ENTREPRISEID, @NIC)",
                "ID", etablissement.Id, "ENTREPRISEID", etablissement.EntrepriseTiersId, "NIC", etablissement.Nic);
            return result;
        }

        public BusinessResult SupprimeEtablissement(Guid etablissementId)
        {
            BusinessResult result = new BusinessResult();
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.Etablissement WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", etablissementId);
            return result;
        }
    }

    public partial class TransformationTiersService
    {
        /// <summary>The third party, a natural person until now, becomes the given company: its person rows go, the company is recorded.</summary>
        public BusinessResult TransformePersonnePhysiqueEnEntreprise(Entreprise entreprise)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                result.Merge(new PersonnePhysiqueService().SupprimerPersonnePhysique(entreprise.Id));
                result.Merge(new EntrepriseService().EnregistreEntreprise(entreprise));
                session.Complete();
            }
            return result;
        }

        /// <summary>The third party, a company until now, becomes the given natural person: its company rows go, the person is recorded.</summary>
        public BusinessResult TransformeEntrepriseEnPersonnePhysique(PersonnePhysique personne)
        {
            BusinessResult result = new BusinessResult();
            using (DataAccessSession session = new DataAccessSession(result))
            {
                result.Merge(new EntrepriseService().SupprimeEntreprise(personne.Id, null, default(Lanlavik.CFGIP.Common.Application)));
                result.Merge(new PersonnePhysiqueService().EnregistrerPersonnePhysique(personne));
                session.Complete();
            }
            return result;
        }
    }

    public partial class TiersService
    {
        /// <summary>Removes the third-party row of that id (its person or company rows are removed by their services).</summary>
        public BusinessResult SupprimeTiers(Guid tiersId, Lanlavik.CFGIP.Common.Application application)
        {
            BusinessResult result = new BusinessResult();
            SupprimeTiers(tiersId, null, application, result);
            return result;
        }

        public void SupprimeTiers(Guid tiersId, ConnectBase connexion, Lanlavik.CFGIP.Common.Application application, BusinessResult result)
        {
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.Tiers WHERE DomaineId = @DOMAINEID AND Id = @ID", "ID", tiersId);
        }
    }

    public partial class ContactService
    {
        private const string RequeteContacts = "SELECT TiersId, PersonnePhysiqueTiersId, Actif FROM CFGIP.ContactTiers WHERE DomaineId = @DOMAINEID AND TiersId = @ID";

        /// <summary>The contact persons of the third party, each with its natural person.</summary>
        public BusinessResult<List<ContactTiers>> LireContacts(Guid tiersId)
        {
            return LireContacts(tiersId, null);
        }

        public BusinessResult<List<ContactTiers>> LireContacts(Guid tiersId, ConnectBase connexion)
        {
            BusinessResult<List<ContactTiers>> result = new BusinessResult<List<ContactTiers>> { Value = Lire(RequeteContacts, tiersId, null, null) };
            foreach (ContactTiers contact in result.Value)
            {
                BusinessResult<PersonnePhysique> personne = new PersonnePhysiqueService().LirePersonnePhysique(contact.PersonnePhysiqueTiersId);
                result.Merge(personne);
                contact.Contact = personne.Value;
            }
            return result;
        }

        /// <summary>The contact person of the third party; an error when it is not one of its contacts.</summary>
        public BusinessResult<ContactTiers> LireContact(Guid tiersId, Guid personnePhysiqueTiersId)
        {
            BusinessResult<ContactTiers> result = new BusinessResult<ContactTiers>();
            List<ContactTiers> contacts = Lire(RequeteContacts + " AND PersonnePhysiqueTiersId = @PERSONNEID", tiersId, personnePhysiqueTiersId, result);
            if (contacts.Count == 0)
            {
                result.AddError(BusinessErrorKindsCFGIP.EntiteNonTrouvee, "CFGIP.ContactTiers " + personnePhysiqueTiersId);
                return result;
            }
            result.Value = contacts[0];
            BusinessResult<PersonnePhysique> personne = new PersonnePhysiqueService().LirePersonnePhysique(personnePhysiqueTiersId);
            result.Merge(personne);
            result.Value.Contact = personne.Value;
            return result;
        }

        private static List<ContactTiers> Lire(string requete, Guid tiersId, Guid? personneId, BusinessResult result)
        {
            List<ContactTiers> contacts = new List<ContactTiers>();
            using (DataAccessSession session = new DataAccessSession(result ?? new BusinessResult()))
            using (DataAccessCommand commande = AnnuaireSql.Commande(session, requete, "ID", tiersId, "PERSONNEID", personneId))
            using (DataAccessReaderResult lecteur = commande.ExecuteReader())
            {
                while (lecteur.Read())
                {
                    contacts.Add(new ContactTiers
                    {
                        TiersId = lecteur.GetGuidValue("TiersId"),
                        PersonnePhysiqueTiersId = lecteur.GetGuidValue("PersonnePhysiqueTiersId"),
                        Actif = lecteur.GetValue<bool>("Actif")
                    });
                }
            }
            return contacts;
        }

        /// <summary>Records the link between the third party and its contact person (the person itself: PersonnePhysiqueService).</summary>
        public BusinessResult EnregistrerContact(ContactTiers contact, ConnectBase connexion)
        {
            BusinessResult result = new BusinessResult();
            AnnuaireSql.Executer(result, "IF EXISTS (SELECT 1 FROM CFGIP.ContactTiers WHERE DomaineId = @DOMAINEID AND TiersId = @ID AND PersonnePhysiqueTiersId = @PERSONNEID) "
                + "UPDATE CFGIP.ContactTiers SET Actif = @ACTIF WHERE DomaineId = @DOMAINEID AND TiersId = @ID AND PersonnePhysiqueTiersId = @PERSONNEID "
                + "ELSE INSERT INTO CFGIP.ContactTiers(DomaineId, TiersId, PersonnePhysiqueTiersId, Actif) VALUES (@DOMAINEID, @ID, @PERSONNEID, @ACTIF)",
                "ID", contact.TiersId, "PERSONNEID", contact.PersonnePhysiqueTiersId, "ACTIF", contact.Actif);
            return result;
        }

        public BusinessResult SupprimerContact(Guid tiersId, Guid personnePhysiqueTiersId, ConnectBase connexion)
        {
            BusinessResult result = new BusinessResult();
            AnnuaireSql.Executer(result, "DELETE FROM CFGIP.ContactTiers WHERE DomaineId = @DOMAINEID AND TiersId = @ID AND PersonnePhysiqueTiersId = @PERSONNEID",
                "ID", tiersId, "PERSONNEID", personnePhysiqueTiersId);
            return result;
        }
    }
}
