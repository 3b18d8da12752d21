/*
 * Reads and writes the delivery addresses of clients and suppliers in the GCGestCom tables. Each
 * method opens its own GCDataAccessSession built on its result and calls Complete only when that
 * result reports success. A delivery address is an AdresseLivraison row keyed by its address id,
 * with optional consignes and remarque rows and a set of weekday rows; the client and supplier
 * link tables attach it to a tiers and carry the default and billing flags. Creating one means
 * inserting the address row, then a link row, then any texts and days. SupprimerAdressesLivraison
 * removes the dependent rows, then the links, then the address rows.
 */
using Lanlavik.CFGIP.General.Services.Tiers.Helpers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// DAL des adresses de livraison
    /// </summary>
    public static class AdresseLivraisonDAL
    {
        #region Chargement

        /// <summary>
        /// Charge la liste des adresses livraisons d'un tiers passé en paramètre
        /// </summary>
        /// <param name="tiersId">identifiant du tiers</param>
        public static BusinessResult<List<AdresseLivraison>> ChargerListeAdressesLivraisons(Guid tiersId)
        {
            // Value is set to an empty list before the query runs, so a tiers with no link rows
            // gets an empty list, not null.
            BusinessResult<List<AdresseLivraison>> result = new BusinessResult<List<AdresseLivraison>>();
            result.Value = new List<AdresseLivraison>();

            StringBuilder requete = new StringBuilder();
            //choix des colonnes
            requete.Append("SELECT CA.AdresseParDefaut, CA.EstAdresseFacturation, AL.DomaineId, AL.AdresseId, AL.EmballageParDefautId, AL.TitreId, AL.TypeFacturationPortId, AL.CoordonneesId, AL.TransporteurId, AL.Prenom, AL.Nom, AL.GLNLivraison, ");
            // These columns come from CFGIP.VueAdresse and fill the nested Adresse object; the
            // next line's columns come from CFGIP.VueCoordonnees and fill Coordonnees.
            requete.Append(" VA.Adresse, VA.Complement, VA.CodePostal, VA.Commune, VA.CodeInseeCommune, VA.DepartementId, VA.Province, VA.BoitePostale, VA.CodePostalBureauDistrib, VA.CommuneBureauDistrib, VA.Cedex, VA.CountryId,");
            requete.Append(" VCO.Id, VCO.TelephoneFixe, VCO.TelephonePortable, VCO.TelephoneFax, VCO.Email, VCO.SiteWeb,");
            // Both side tables have a column named Contenu, so the consignes one is aliased
            // ALCOntenu. The reader takes Consignes from ALCOntenu and Remarques from the
            // unaliased Contenu; swapping the alias would swap the two texts.
            requete.Append(" ALCO.Contenu ALCOntenu, ALRE.Contenu");
            //source
            requete.Append(" FROM GCGestCom.ClientAdresseLivraison CA ");
            // CA is the client link table here. The inner joins keep only links that have an
            // AdresseLivraison row, a VueAdresse row with the same id and a VueCoordonnees row
            // matching CoordonneesId, so an address missing any of these is absent from the list.
            requete.Append(" INNER JOIN GCGestCom.AdresseLivraison AL ON CA.DomaineId=AL.DomaineId AND CA.AdresseLivraisonId=AL.AdresseId ");
            requete.Append(" INNER JOIN CFGIP.VueAdresse VA ON VA.DomaineID=AL.DomaineId AND VA.Id=AL.AdresseId ");
            requete.Append(" INNER JOIN CFGIP.VueCoordonnees VCO ON VCO.DomaineId=CA.DomaineId AND VCO.Id=AL.CoordonneesId ");
            // Consignes and remarques are optional: the left joins keep the address when either
            // row is absent, and the matching Contenu column is then NULL.
            requete.Append(" LEFT JOIN GCGestCom.AdresseLivraisonConsignes ALCO ON ALCO.DomaineId=AL.DomaineId AND ALCO.AdresseLivraisonId=AL.AdresseId ");
            requete.Append(" LEFT JOIN GCGestCom.AdresseLivraisonRemarque ALRE ON ALRE.DomaineId=AL.DomaineId AND ALRE.AdresseLivraisonId=AL.AdresseId ");
            //Filtres
            requete.Append(" WHERE CA.DomaineId=@DOMAINEID AND CA.ClientId=@TIERSID");
            // result is handed to the session and otherwise only its Value is touched, so any
            // failure that IsSuccess reports below was recorded through the session; Complete runs
            // only in the success case.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    // Every query in this class restricts rows to the domain returned by
                    // GCService.RenvoyerDomaine as well as to the caller's identifier.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("TIERSID", tiersId);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // One AdresseLivraison is built per row. Adresse and Coordonnees start
                            // empty so the assignments after the initializer can fill them. The
                            // three optional Guid columns use GetNullableValue, so a NULL column
                            // gives a null Guid? instead of a value.
                            AdresseLivraison adresseLivraison = new AdresseLivraison
                            {
                                Adresse = new Adresse(),
                                Coordonnees = new Coordonnees(),
                                AdresseParDefaut = dr.GetValue<bool>("AdresseParDefaut"),
                                Consignes = dr.GetStringValue("ALCOntenu"),
                                EmballageParDefautId = dr.GetNullableValue<Guid>("EmballageParDefautId"),
                                GLNLivraison = dr.GetStringValue("GLNLivraison"),
                                NomNaissance = dr.GetStringValue("Nom"),
                                Prenom = dr.GetStringValue("Prenom"),
                                Remarques = dr.GetStringValue("Contenu"),
                                TitreId = dr.GetNullableValue<Guid>("TitreId"),
                                TransporteurId = dr.GetNullableValue<Guid>("TransporteurId"),
                                TypeFacturationPortId = dr.GetStringValue("TypeFacturationPortId"),
                                EstAdresseFacturation = dr.GetValue<bool>("EstAdresseFacturation")
                            };
                            adresseLivraison.Adresse.BoitePostale = dr.GetStringValue("BoitePostale");
                            adresseLivraison.Adresse.Cedex = dr.GetStringValue("Cedex");
                            adresseLivraison.Adresse.CodeInseeCommune = dr.GetStringValue("CodeInseeCommune");
                            adresseLivraison.Adresse.CodePostal = dr.GetStringValue("CodePostal");
                            adresseLivraison.Adresse.CodePostalBureauDistrib = dr.GetStringValue("CodePostalBureauDistrib");
                            adresseLivraison.Adresse.Commune = dr.GetStringValue("Commune");
                            adresseLivraison.Adresse.CommuneBureauDistrib = dr.GetStringValue("CommuneBureauDistrib");
                            adresseLivraison.Adresse.Complement = dr.GetStringValue("Complement");
                            adresseLivraison.Adresse.Departement = dr.GetStringValue("DepartementId");
                            // Adresse.Id comes from AL.AdresseId, which the join equates with
                            // VA.Id; the same id identifies the delivery address for
                            // ChargerJoursSemaine and for the delete methods.
                            adresseLivraison.Adresse.Id = dr.GetGuidValue("AdresseId");
                            adresseLivraison.Adresse.LibelleAdresse = dr.GetStringValue("Adresse");
                            adresseLivraison.Adresse.Pays = dr.GetStringValue("CountryId");
                            adresseLivraison.Adresse.Province = dr.GetStringValue("Province");
                            // The bare Id column is VCO.Id, the only column named Id in the select
                            // list, and the join makes it equal to AL.CoordonneesId.
                            adresseLivraison.Coordonnees.Id = dr.GetGuidValue("Id");
                            adresseLivraison.Coordonnees.TelephoneFixe = dr.GetStringValue("TelephoneFixe");
                            adresseLivraison.Coordonnees.TelephonePortable = dr.GetStringValue("TelephonePortable");
                            adresseLivraison.Coordonnees.TelephoneFax = dr.GetStringValue("TelephoneFax");
                            adresseLivraison.Coordonnees.Email = dr.GetStringValue("Email");
                            adresseLivraison.Coordonnees.SiteWeb = dr.GetStringValue("SiteWeb");

                            result.Value.Add(adresseLivraison);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les jours de la semaine d'une adresse de livraison choisi
        /// </summary>
        /// <param name="adresseId">identifiant de l'adresse</param>
        public static BusinessResult<List<DayOfWeek>> ChargerJoursSemaine(Guid adresseId)
        {
            BusinessResult<List<DayOfWeek>> result = new BusinessResult<List<DayOfWeek>>();
            // An address with no weekday rows returns this empty list.
            result.Value = new List<DayOfWeek>();
            //Requete
            string requete = " SELECT JourSemaineId FROM GCGestCom.AdresseLivraisonJourSemaine WHERE DomaineId=@DOMAINEID AND AdresseLivraisonId=@ADRESSELIVRAISONID";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ADRESSELIVRAISONID", adresseId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // JourSemaineId holds the DayOfWeek number written by
                            // AjouterJourSemaine, from Sunday as 0 to Saturday as 6. For example,
                            // a stored 1 is read back as DayOfWeek.Monday. Rows come in the order
                            // the database returns them, because the query has no ORDER BY.
                            result.Value.Add((DayOfWeek)dr.GetValue<Byte>("JourSemaineId"));
                        }
                    }
                }
                //Complétion si succés.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion Chargement

        #region Ajout

        /// <summary>
        /// Ajouter une adresse de livraison
        /// </summary>
        /// <param name="adresseLivraison">adresse de livraison à ajouter</param>
        public static BusinessResult AjouterAdresseLivraison(AdresseLivraison adresseLivraison)
        {
            BusinessResult result = new BusinessResult();

            const string requete = "INSERT INTO GCGestCom.AdresseLivraison(DomaineId, AdresseId, EmballageParDefautId, " +
                "TitreId, TypeFacturationPortId, CoordonneesId, TransporteurId, Prenom, Nom, GLNLivraison) VALUES " +
                "(@DomaineId, @AdresseId, @EmballageParDefautId, @TitreId, @TypeFacturationPortId, @CoordonneesId, @TransporteurId, @Prenom, @Nom, @GLNLivraison)";


            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The row reuses the id of its Adresse and refers to its Coordonnees by id.
                    // Both nested objects must be non-null with their Id set; a null one throws
                    // NullReferenceException here, before ExecuteNonQuery.
                    cmd.SetParam("@AdresseId", adresseLivraison.Adresse.Id);
                    cmd.SetParam("@EmballageParDefautId", adresseLivraison.EmballageParDefautId);
                    cmd.SetParam("@TitreId", adresseLivraison.TitreId);
                    cmd.SetParam("@TypeFacturationPortId", adresseLivraison.TypeFacturationPortId);
                    cmd.SetParam("@CoordonneesId", adresseLivraison.Coordonnees.Id);
                    cmd.SetParam("@TransporteurId", adresseLivraison.TransporteurId);
                    cmd.SetParam("@Prenom", adresseLivraison.Prenom);
                    // NomNaissance is written to the Nom column, the same column the loaders read
                    // back into NomNaissance.
                    cmd.SetParam("@Nom", adresseLivraison.NomNaissance);
                    cmd.SetParam("@GLNLivraison", adresseLivraison.GLNLivraison);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Ajouter un client adresse de livraison
        /// </summary>
        /// <param name="adresseLivraisonId">identifiant de l'adresse de livraison</param>
        /// <param name="clientId">identifiant du client</param>
        /// <param name="adresseParDefaut">true si adresse par défaut</param>
        public static BusinessResult AjouterClientAdresseLivraison(Guid adresseLivraisonId, Guid clientId, bool adresseParDefaut, bool estAdresseFacturation)
        {
            BusinessResult result = new BusinessResult();

            // Links an existing delivery address to a client. adresseLivraisonId must equal an
            // AdresseLivraison.AdresseId, because ChargerListeAdressesLivraisons inner-joins on
            // that column. The two flags are stored as given, and this method reads no other link
            // rows.
            const string requete = "INSERT INTO GCGestCom.ClientAdresseLivraison(DomaineId, AdresseLivraisonId, ClientId, AdresseParDefaut, EstAdresseFacturation) VALUES " +
                "(@DomaineId, @AdresseLivraisonId, @ClientId, @AdresseParDefaut, @EstAdresseFacturation)";


            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("@AdresseLivraisonId", adresseLivraisonId);
                    cmd.SetParam("@ClientId", clientId);
                    cmd.SetParam("@AdresseParDefaut", adresseParDefaut);
                    cmd.SetParam("@EstAdresseFacturation", estAdresseFacturation);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Ajouter les remarques ou les consignes d'une adresse de livraison
        /// </summary>
        /// <param name="remarquesOuConsignes">contenu des remarques ou des consignes</param>
        /// <param name="adresseId">identifiant de l'adresse de livraison</param>
        /// <param name="table">table concernée</param>
        public static BusinessResult AjouterRemarquesOuConsignes(string remarquesOuConsignes, Guid adresseId, string table)
        {
            BusinessResult result = new BusinessResult();

            // {0} receives the table argument, so that table needs DomaineId, AdresseLivraisonId
            // and Contenu columns; the loaders read such rows from AdresseLivraisonConsignes and
            // AdresseLivraisonRemarque. Each call inserts one new row.
            const string requete = "INSERT INTO GCGestCom.{0}(DomaineId, AdresseLivraisonId, Contenu) VALUES " +
                                   "(@DomaineId, @AdresseLivraisonId, @Contenu)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                // The table name goes into the SQL text through String.Format because SQL
                // parameters carry values, not table names; the content itself is sent as
                // @Contenu.
                using (DataAccessCommand cmd = session.CreateSqlCommand(String.Format(requete, table)))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("@AdresseLivraisonId", adresseId);
                    cmd.SetParam("@Contenu", remarquesOuConsignes);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet d'ajouter les jours de la semaine
        /// </summary>
        /// <param name="jour">Jour de la semaine à ajouter</param>
        /// <param name="adresseId">identifiant de l'adresse de livraison à laquelle on lie le jour de la semaine</param>
        public static BusinessResult AjouterJourSemaine(DayOfWeek jour, Guid adresseId)
        {
            BusinessResult result = new BusinessResult();

            const string requete = "INSERT INTO GCGestCom.AdresseLivraisonJourSemaine(DomaineId, AdresseLivraisonId, JourSemaineId) VALUES " +
                                    "(@DomaineId, @AdresseLivraisonId, @JourSemaineId)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("AdresseLivraisonId", adresseId);
                    // (int)jour stores the DayOfWeek number, which ChargerJoursSemaine reads back
                    // as a byte and casts. For example, DayOfWeek.Friday is stored as 5. A set of
                    // days takes one call per day.
                    cmd.SetParam("JourSemaineId", (int)jour);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion Ajout

        #region Suppression

        /// <summary>
        /// Supprime les jours de la semaines relatifs à l'adresse de livraison passée en paramètre
        /// </summary>
        /// <param name="adresseId">identifiant de l'adresse</param>
        public static BusinessResult SupprimerJoursSemaine(Guid adresseId)
        {
            BusinessResult result = new BusinessResult();

            // Deletes every weekday row of one address in the current domain. Calling this first
            // and then AjouterJourSemaine once per day leaves exactly the new day set.
            const string requete = "DELETE FROM GCGestCom.AdresseLivraisonJourSemaine WHERE DomaineId=@DomaineId " +
                                   "AND AdresseLivraisonId=@AdresseLivraisonId ";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("AdresseLivraisonId", adresseId);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Récupération de la liste des adresses de livraisons d'un tiers
        /// </summary>
        /// <param name="tiersId">identifiant du tiers à qui appartient les adresses de livraison</param>
        /// <param name="typeTiers">type du tiers</param>
        /// <returns>liste des adresses de livraison d'un tiers</returns>
        public static BusinessResult<List<Guid>> RecupererListeAdresseLivraison(Guid tiersId, TypeTiersEnum typeTiers)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            StringBuilder requete = new StringBuilder();
            // The client flag is tested first, so a value carrying both flags, such as Cli | Four,
            // reads only ClientAdresseLivraison. Only these two flags produce any SQL text.
            if (typeTiers.HasFlag(TypeTiersEnum.Cli))
            {
                requete.Append("SELECT AdresseLivraisonId FROM GCGestCom.ClientAdresseLivraison ");
                requete.Append("WHERE DomaineId = @DOMAINEID ");
                requete.Append("AND clientId = @TIERSID ");
            }
            else if (typeTiers.HasFlag(TypeTiersEnum.Four))
            {
                requete.Append("SELECT AdresseLivraisonId FROM GCGestCom.FournisseurAdresseLivraison ");
                requete.Append("WHERE DomaineId = @DOMAINEID ");
                requete.Append("AND FournisseurId = @TIERSID ");
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    // Both branches use the same two parameter names, so one SetParam sequence
                    // serves either text.
                    cmd.SetParam("TIERSID", tiersId);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // One id is added per link row, in database order, since there is no
                            // ORDER BY.
                            result.Value.Add(dr.GetValue<Guid>("AdresseLivraisonId"));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression des consignes, des remarques ou des jours des semaines liés à une ou des adresses de livraisons
        /// </summary>
        /// <param name="listeAdresseId">liste des identifiants des adresses de livraisons</param>
        /// <param name="table">table concernée</param>
        private static BusinessResult SupprimerListeConsignesOuRemarquesOuJourSemaine(List<Guid> listeAdresseId, string table)
        {
            BusinessResult result = new BusinessResult();

            // When the list is empty, no session is opened and the fresh BusinessResult is
            // returned. A null list throws ArgumentNullException from Any.
            if (listeAdresseId.Any())
            {
                StringBuilder requete = new StringBuilder();
                // DELETE TABLECONCERNEE FROM ... JOIN removes rows only from the joined table, not
                // from the parameter. A row matches when its AdresseLivraisonId equals an entry's
                // Value and its DomaineId equals that entry's DomainId.
                requete.Append("DELETE TABLECONCERNEE FROM @ADRESSESLIVRAISON AS LISTEADRESSESLIVRAISON ");
                requete.Append("INNER JOIN ");
                // table is appended to the SQL text. SupprimerAdressesLivraison passes the
                // consignes, remarque and weekday table names from CommonCst.TablesGC, and each of
                // those tables has AdresseLivraisonId and DomaineId columns.
                requete.Append(CommonCst.SchemaBDDGC.GCGestCom + "." + table);
                requete.Append(" AS TABLECONCERNEE ");
                requete.Append("ON LISTEADRESSESLIVRAISON.Value = TABLECONCERNEE.AdresseLivraisonId ");
                requete.Append("AND LISTEADRESSESLIVRAISON.DomainId = TABLECONCERNEE.DomaineId ");
                // The WHERE also limits deletion to the current domain, so an entry carrying
                // another DomainId deletes nothing.
                requete.Append("WHERE TABLECONCERNEE.DomaineId = @DOMAINEID");
                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                    {
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        // SQLHelperGC builds the table-valued parameter named @ADRESSESLIVRAISON
                        // from the id list; the SQL relies on its Value and DomainId columns.
                        cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeAdresseId, "@ADRESSESLIVRAISON"));
                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de récupérer les identifiants des coordonnées liées aux adresses de livraisons
        /// </summary>
        /// <param name="listeAdresseId">liste des identifiants des adresses de livraisons</param>
        /// <returns>liste des identifiants des coordonnées liées aux adresses de livraisons</returns>
        public static BusinessResult<List<Guid>> RecupererListeCoordonnees(List<Guid> listeAdresseId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // The same empty-list shortcut applies: Value stays an empty list and no query runs.
            if (listeAdresseId.Any())
            {
                StringBuilder requete = new StringBuilder();
                // Returns one CoordonneesId per listed address found in AdresseLivraison for the
                // current domain. Listed ids with no row add nothing, and the order is
                // unspecified.
                requete.Append("SELECT ADRESSELIVRAISON.CoordonneesId FROM GCGestCom.AdresseLivraison AS ADRESSELIVRAISON ");
                requete.Append("INNER JOIN @ADRESSESLIVRAISON AS LISTEADRESSESLIVRAISON ");
                requete.Append("ON ADRESSELIVRAISON.AdresseId = LISTEADRESSESLIVRAISON.Value ");
                requete.Append("AND ADRESSELIVRAISON.DomaineId = LISTEADRESSESLIVRAISON.DomainId ");
                requete.Append("WHERE ADRESSELIVRAISON.DomaineId = @DOMAINEID ");

                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                    {
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeAdresseId, "@ADRESSESLIVRAISON"));
                        using (DataAccessReaderResult dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                result.Value.Add(dr.GetValue<Guid>("CoordonneesId"));
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression de la table de liaison des adresses de livraisons avec le tiers
        /// </summary>
        /// <param name="tiersId">identifiant du tiers</param>
        /// <param name="typeTiers">type du tiers</param>
        private static BusinessResult SupprimerTiersAdresseLivraison(Guid tiersId, TypeTiersEnum typeTiers)
        {
            BusinessResult result = new BusinessResult();

            //Détermination de la table afin de construire la requête en conséquence
            string table = String.Empty;

            StringBuilder requete = new StringBuilder();

            // The same flag order as RecupererListeAdresseLivraison applies: Cli wins over Four.
            // The SQL text and table are picked in the same branch so that
            // GCDataAccessSessionDelete below gets the name of the table this statement deletes
            // from. With neither flag, table stays empty and no SQL text is built.
            if (typeTiers.HasFlag(TypeTiersEnum.Cli))
            {
                // Removes every link row of the tiers in the current domain, whatever address list
                // the caller holds.
                requete.Append("DELETE FROM GCGestCom.ClientAdresseLivraison ");
                requete.Append("WHERE DomaineId = @DOMAINEID ");
                requete.Append("AND clientId = @TIERSID ");

                table = CommonCst.TablesGC.GCGestCom.ClientAdresseLivraison;
            }
            else if (typeTiers.HasFlag(TypeTiersEnum.Four))
            {
                requete.Append("DELETE FROM GCGestCom.FournisseurAdresseLivraison ");
                requete.Append("WHERE DomaineId = @DOMAINEID ");
                requete.Append("AND FournisseurId = @TIERSID ");

                table = CommonCst.TablesGC.GCGestCom.FournisseurAdresseLivraison;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    // The delete runs inside a GCDataAccessSessionDelete scope that receives the
                    // session, the command, the GCGestCom schema, the chosen table and tiersId.
                    // The parameters are set and the statement executed while that scope is open.
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom,
                                                                        table, tiersId))
                    {
                        cmd.SetParam("TIERSID", tiersId);
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression des adresses de livraisons d'un tiers
        /// </summary>
        /// <param name="tiersId">identifiant du tiers</param>
        /// <param name="listeAdressesLivraisonId">liste des identifiants d'adresses de livraisons à supprimer</param>
        /// <param name="typeTiers">type du tiers</param>
        public static BusinessResult SupprimerAdressesLivraison(Guid tiersId, List<Guid> listeAdressesLivraisonId, TypeTiersEnum typeTiers)
        {
            BusinessResult result = new BusinessResult();

            // With an empty list nothing is deleted, not even the tiers links, and the result is
            // returned as created.
            if (listeAdressesLivraisonId.Any())
            {
                //Suppression des consignes
                BusinessResult consignesResult = SupprimerListeConsignesOuRemarquesOuJourSemaine(listeAdressesLivraisonId, CommonCst.TablesGC.GCGestCom.AdresseLivraisonConsignes);
                // Each step opens its own session, and its result is merged into result. The first
                // failing step makes this method return at once, so later steps do not run, and
                // the steps already done are not undone by this method.
                result.Merge(consignesResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //Suppression des remarques
                BusinessResult remarquesResult = SupprimerListeConsignesOuRemarquesOuJourSemaine(listeAdressesLivraisonId, CommonCst.TablesGC.GCGestCom.AdresseLivraisonRemarque);
                result.Merge(remarquesResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //Suppression des jours de la semaines
                BusinessResult jourSemaineResult = SupprimerListeConsignesOuRemarquesOuJourSemaine(listeAdressesLivraisonId, CommonCst.TablesGC.GCGestCom.AdresseLivraisonJourSemaine);
                result.Merge(jourSemaineResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //Suppression de table de liaison
                BusinessResult tiersLieResult = SupprimerTiersAdresseLivraison(tiersId, typeTiers);
                // Like the consignes, remarques and weekdays before it, the link rows go before
                // the address rows, so every row that refers to an address id is removed before
                // the AdresseLivraison row. This step uses tiersId and typeTiers, not the list.
                result.Merge(tiersLieResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //Suppression des adresses de livraisons
                StringBuilder requete = new StringBuilder();
                // The last step removes the AdresseLivraison rows whose AdresseId is listed, in
                // the current domain, with the same table-valued parameter form as the helper. It
                // does not touch CFGIP address or coordonnées rows; RecupererListeCoordonnees
                // reads coordonnées ids from these rows, so it must run before this method.
                requete.Append("DELETE ADRESSELIVRAISON FROM GCGestCom.AdresseLivraison AS ADRESSELIVRAISON ");
                requete.Append("INNER JOIN @ADRESSESLIVRAISON AS LISTEADRESSESLIVRAISON ");
                requete.Append("ON LISTEADRESSESLIVRAISON.Value = ADRESSELIVRAISON.AdresseId ");
                requete.Append("AND LISTEADRESSESLIVRAISON.DomainId = ADRESSELIVRAISON.DomaineId ");
                requete.Append("WHERE ADRESSELIVRAISON.DomaineId = @DOMAINEID");
                // The merged result is successful at this point, so whether Complete runs depends
                // on this delete alone.
                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                    {
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeAdressesLivraisonId, "@ADRESSESLIVRAISON"));
                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }
        #endregion Suppression

        #region Utilisation côté Fournisseur
        /// <summary>
        /// Ajouter un fournisseur adresse de livraison
        /// </summary>
        /// <param name="adresseLivraisonId">identifiant de l'adresse de livraison</param>
        /// <param name="fournisseurId">identifiant du fournisseur</param>
        /// <param name="adresseParDefaut">true si adresse par défaut</param>
        internal static BusinessResult AjouterFournisseurAdresseLivraison(Guid adresseLivraisonId, Guid fournisseurId, bool adresseParDefaut, bool estAdresseFacturation)
        {
            BusinessResult result = new BusinessResult();

            // This is the supplier counterpart of AjouterClientAdresseLivraison, with the same
            // columns and FournisseurId as the key. It writes into FournisseurAdresseLivraison,
            // which RecupererListeAdresseLivraison and ChargerListeAdressesLivraisonsFournisseur
            // read.
            const string requete = "INSERT INTO GCGestCom.FournisseurAdresseLivraison(DomaineId, AdresseLivraisonId, FournisseurId, AdresseParDefaut, EstAdresseFacturation) VALUES " +
                "(@DomaineId, @AdresseLivraisonId, @FournisseurId, @AdresseParDefaut, @EstAdresseFacturation)";


            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("@AdresseLivraisonId", adresseLivraisonId);
                    cmd.SetParam("@FournisseurId", fournisseurId);
                    cmd.SetParam("@AdresseParDefaut", adresseParDefaut);
                    cmd.SetParam("@EstAdresseFacturation", estAdresseFacturation);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des adresses livraisons d'un tiers passé en paramètre
        /// </summary>
        /// <param name="tiersId">identifiant du tiers</param>
        internal static BusinessResult<List<AdresseLivraison>> ChargerListeAdressesLivraisonsFournisseur(Guid tiersId)
        {
            BusinessResult<List<AdresseLivraison>> result = new BusinessResult<List<AdresseLivraison>>();
            result.Value = new List<AdresseLivraison>();

            // The query is the same as in ChargerListeAdressesLivraisons, except that CA is the
            // supplier link table filtered on FournisseurId. The alias CA is kept so the column
            // list and row mapping stay identical; a mapping change in one loader has to be made
            // in the other too.
            StringBuilder requete = new StringBuilder();
            //choix des colonnes
            requete.Append("SELECT CA.AdresseParDefaut, CA.EstAdresseFacturation, AL.DomaineId, AL.AdresseId, AL.EmballageParDefautId, AL.TitreId, AL.TypeFacturationPortId, AL.CoordonneesId, AL.TransporteurId, AL.Prenom, AL.Nom, AL.GLNLivraison, ");
            requete.Append(" VA.Adresse, VA.Complement, VA.CodePostal, VA.Commune, VA.CodeInseeCommune, VA.DepartementId, VA.Province, VA.BoitePostale, VA.CodePostalBureauDistrib, VA.CommuneBureauDistrib, VA.Cedex, VA.CountryId,");
            requete.Append(" VCO.Id, VCO.TelephoneFixe, VCO.TelephonePortable, VCO.TelephoneFax, VCO.Email, VCO.SiteWeb,");
            requete.Append(" ALCO.Contenu ALCOntenu, ALRE.Contenu");
            //source
            requete.Append(" FROM GCGestCom.FournisseurAdresseLivraison CA ");
            requete.Append(" INNER JOIN GCGestCom.AdresseLivraison AL ON CA.DomaineId=AL.DomaineId AND CA.AdresseLivraisonId=AL.AdresseId ");
            requete.Append(" INNER JOIN CFGIP.VueAdresse VA ON VA.DomaineID=AL.DomaineId AND VA.Id=AL.AdresseId ");
            requete.Append(" INNER JOIN CFGIP.VueCoordonnees VCO ON VCO.DomaineId=CA.DomaineId AND VCO.Id=AL.CoordonneesId ");
            requete.Append(" LEFT JOIN GCGestCom.AdresseLivraisonConsignes ALCO ON ALCO.DomaineId=AL.DomaineId AND ALCO.AdresseLivraisonId=AL.AdresseId ");
            requete.Append(" LEFT JOIN GCGestCom.AdresseLivraisonRemarque ALRE ON ALRE.DomaineId=AL.DomaineId AND ALRE.AdresseLivraisonId=AL.AdresseId ");
            //Filtres
            requete.Append(" WHERE CA.DomaineId=@DOMAINEID AND CA.FournisseurId=@TIERSID");
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("TIERSID", tiersId);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The row mapping matches the client loader: Consignes comes from
                            // ALCOntenu and Remarques from Contenu.
                            AdresseLivraison adresseLivraison = new AdresseLivraison
                            {
                                Adresse = new Adresse(),
                                Coordonnees = new Coordonnees(),
                                AdresseParDefaut = dr.GetValue<bool>("AdresseParDefaut"),
                                Consignes = dr.GetStringValue("ALCOntenu"),
                                EmballageParDefautId = dr.GetNullableValue<Guid>("EmballageParDefautId"),
                                GLNLivraison = dr.GetStringValue("GLNLivraison"),
                                NomNaissance = dr.GetStringValue("Nom"),
                                Prenom = dr.GetStringValue("Prenom"),
                                Remarques = dr.GetStringValue("Contenu"),
                                TitreId = dr.GetNullableValue<Guid>("TitreId"),
                                TransporteurId = dr.GetNullableValue<Guid>("TransporteurId"),
                                TypeFacturationPortId = dr.GetStringValue("TypeFacturationPortId"),
                                EstAdresseFacturation = dr.GetValue<bool>("EstAdresseFacturation")
                            };
                            adresseLivraison.Adresse.BoitePostale = dr.GetStringValue("BoitePostale");
                            adresseLivraison.Adresse.Cedex = dr.GetStringValue("Cedex");
                            adresseLivraison.Adresse.CodeInseeCommune = dr.GetStringValue("CodeInseeCommune");
                            adresseLivraison.Adresse.CodePostal = dr.GetStringValue("CodePostal");
                            adresseLivraison.Adresse.CodePostalBureauDistrib = dr.GetStringValue("CodePostalBureauDistrib");
                            adresseLivraison.Adresse.Commune = dr.GetStringValue("Commune");
                            adresseLivraison.Adresse.CommuneBureauDistrib = dr.GetStringValue("CommuneBureauDistrib");
                            adresseLivraison.Adresse.Complement = dr.GetStringValue("Complement");
                            adresseLivraison.Adresse.Departement = dr.GetStringValue("DepartementId");
                            adresseLivraison.Adresse.Id = dr.GetGuidValue("AdresseId");
                            adresseLivraison.Adresse.LibelleAdresse = dr.GetStringValue("Adresse");
                            adresseLivraison.Adresse.Pays = dr.GetStringValue("CountryId");
                            adresseLivraison.Adresse.Province = dr.GetStringValue("Province");
                            // Id is VCO.Id, as in the client loader.
                            adresseLivraison.Coordonnees.Id = dr.GetGuidValue("Id");
                            adresseLivraison.Coordonnees.TelephoneFixe = dr.GetStringValue("TelephoneFixe");
                            adresseLivraison.Coordonnees.TelephonePortable = dr.GetStringValue("TelephonePortable");
                            adresseLivraison.Coordonnees.TelephoneFax = dr.GetStringValue("TelephoneFax");
                            adresseLivraison.Coordonnees.Email = dr.GetStringValue("Email");
                            adresseLivraison.Coordonnees.SiteWeb = dr.GetStringValue("SiteWeb");

                            result.Value.Add(adresseLivraison);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de savoir si il existe une adresse de livraison liée au tiers
        /// </summary>
        /// <param name="tiersId">identifiant du client</param>
        /// <param name="estClient">type de tiers</param>
        /// <returns>booléen indiquant l'existance ou non d'adresse de livraison liée au tiers</returns>
        public static BusinessResult<bool> ExisterAdresseLivraison(Guid tiersId, bool estClient)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            // Value starts false and becomes true only when the query returns a row.
            result.Value = false;
            StringBuilder requete = new StringBuilder();
            // estClient picks the link table: true reads ClientAdresseLivraison and false reads
            // FournisseurAdresseLivraison. The other methods here take a TypeTiersEnum instead.
            if (estClient)
            {
                requete.Append("SELECT CA.AdresseParDefaut, CA.EstAdresseFacturation");
                requete.Append(" FROM GCGestCom.ClientAdresseLivraison CA ");
                requete.Append(" WHERE CA.DomaineId=@DOMAINEID AND CA.ClientId=@TIERSID");
            }
            else
            {
                requete.Append("SELECT CA.AdresseParDefaut, CA.EstAdresseFacturation");
                requete.Append(" FROM GCGestCom.FournisseurAdresseLivraison CA ");
                requete.Append(" WHERE CA.DomaineId=@DOMAINEID AND CA.FournisseurId=@TIERSID");
            }
            
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AdresseLivraisonDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("TIERSID", tiersId);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // A single Read decides the answer: any link row in the current domain
                        // gives true, whatever its flags.
                        if (dr.Read())
                        {
                            result.Value = true;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}
