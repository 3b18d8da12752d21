#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.SqlUtil;
using Lanlavik.GC.GestionCom.Tiers;
using static Lanlavik.GC.Common.CommonCst;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe de gestion de la base de données pour les bureaux de douanes.
    /// </summary>
    public static class BureauDouanesDAL
    {
        #region Public methods

        /// <summary>
        /// Sauvegarder un bureau de douane dans la base de données
        /// </summary>
        /// <param name="bureauDouanes">Le bureau de douane à soauvegarder.</param>
        /// <returns>Le résultat de l'opération.</returns>
        public static BusinessResult SauverBureauDouane(BureauDouanes bureauDouanes)
        {
            // The session shares this result object, so database errors surface through
            // businessResult.IsSuccess rather than as exceptions.
            BusinessResult businessResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSauvegarderBureauDouane(session, bureauDouanes))
                {
                    using (command.ExecuteNonQuery())
                    {
                        if (!businessResult.IsSuccess)
                        {
                            return businessResult;
                        }
                    }
                }

                // Complete is called only on success. Leaving the session without it discards the
                // work done in the session.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Obtenir une commande qui permet de sauvegarder un bureau de douane.
        /// </summary>
        /// <param name="session">La session.</param>
        /// <param name="bureauDouane">Le bureau de douane à sauvegarder.</param>
        /// <returns>La commande à executer.</returns>
        private static DataAccessCommand ObtenirCommandPourSauvegarderBureauDouane(GCDataAccessSession session, BureauDouanes bureauDouane)
        {
            // The save is a single batch: an UPDATE keyed on domain and Id, followed by an INSERT
            // that only runs when the UPDATE touched no row. This gives an upsert in one round
            // trip.
            StringBuilder fullQuery = new StringBuilder();
            fullQuery.Append("UPDATE GCGestCom.BureauDouane ");
            fullQuery.Append("SET CoordonneesId = @COORDONNEESID ");
            fullQuery.Append(", AdresseId = @ADRESSEID ");
            fullQuery.Append(", NrBureauDouane = @NRBUREAUDOUANE ");
            fullQuery.Append(", Nom = @NOM ");
            fullQuery.Append(", VisibleDansLesListes = @VISIBLEDANSLESLISTES ");
            fullQuery.Append(", Actif = @ACTIF ");
            // The UPDATE's WHERE must identify exactly the same row the INSERT would create, that
            // is DomaineId plus Id. If a condition is added here that the inserted row would not
            // satisfy, an existing office could fail to match and a second insert with the same Id
            // would be attempted.
            fullQuery.Append("WHERE DomaineId = @DOMAINEID AND Id = @ID ");

            // on traite le cas et on essaye de detecter l'insertion si l'update a pas mofifier une ligne execute l'insert 
            // attention il mais les clause de conditions dans le where doit rester les meme 
            fullQuery.Append("IF @@ROWCOUNT = 0 ");
            fullQuery.Append("BEGIN ");
                fullQuery.Append("INSERT INTO GCGestCom.BureauDouane ");
                // Code is written only on insert and is absent from the SET list above, so an
                // office's code cannot be changed through this save once the row exists.
                fullQuery.Append("(Id, DomaineId, CoordonneesId, AdresseId ");
                fullQuery.Append(", Code, NrBureauDouane, Nom, VisibleDansLesListes, Actif) ");
            fullQuery.Append("VALUES ");
                fullQuery.Append("(@ID, @DOMAINEID, @COORDONNEESID, @ADRESSEID  ");
                fullQuery.Append(", @CODE, @NRBUREAUDOUANE, @NOM, @VISIBLEDANSLESLISTES, @ACTIF) ");
            fullQuery.Append("END ");

            // The returned command is owned by the caller, which disposes it after execution.
            DataAccessCommand command = session.CreateSqlCommand(fullQuery.ToString());
            AlimenterParametresBureauDouane(bureauDouane, command);
            return command;
        }

        /// <summary>
        /// Méthode qui permet d'alimenter les paramètres d'un bureau de douanes.
        /// </summary>
        /// <param name="bureauDouane">Le bureau de douane à alimenter les paramètres.</param>
        /// <param name="command">La commande dans laquelle on alimente les paramètres.</param>
        private static void AlimenterParametresBureauDouane(BureauDouanes bureauDouane, DataAccessCommand command)
        {
            // Every row is scoped to the current domain. The same domain value feeds both the
            // UPDATE filter and the INSERT, so a save always lands in the caller's domain.
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ID", bureauDouane.Id);
            // Coordonnees and Adresse must be non-null on the office being saved, since their Id
            // is read directly here.
            command.SetParam("COORDONNEESID", bureauDouane.Coordonnees.Id);
            command.SetParam("ADRESSEID", bureauDouane.Adresse.Id);
            command.SetParam("CODE", bureauDouane.Code);
            command.SetParam("NRBUREAUDOUANE", bureauDouane.NrBureauDouane);
            command.SetParam("NOM", bureauDouane.Nom);
            command.SetParam("VISIBLEDANSLESLISTES", bureauDouane.Visibilite);
            // The database stores the positive flag Actif while the object carries the negative
            // Inutilisable, so the value is inverted here. ObtenirBureauDouaneDepuisDataReader
            // inverts it back, and both sides must change together.
            command.SetParam("ACTIF", !bureauDouane.Inutilisable);
        }

        /// <summary>
        /// Méthode pour charger un bureau de douanes par son identifiant.
        /// </summary>
        /// <param name="idBureauDouane">L'identifiant du bureau de douane.</param>
        /// <returns>Le bureau de douane trouvé.</returns>
        public static BusinessResult<BureauDouanes> ChargerBureauDouaneParId(Guid idBureauDouane)
        {
            // Value stays null when no office with this Id exists in the current domain, and the
            // result is still a success.
            BusinessResult<BureauDouanes> businessResult = new BusinessResult<BureauDouanes>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                // No filter is passed, so only the domain and the Id restrict the query.
                using (DataAccessCommand command = ObtenirCommandPourChargerBureauxDouanes(session, null, idBureauDouane))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read, since the Id filter is expected to match a
                        // single office.
                        if (dataReader.Read())
                        {
                            businessResult.Value = ObtenirBureauDouaneDepuisDataReader(dataReader);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Charger des bureaux de douanes avec un filtre donné.
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer</param>
        /// <returns>Les bureaux de douanes trouvés par le filtre.</returns>
        public static BusinessResult<IEnumerable<BureauDouanes>> ChargerBureauxDouanesAvecFiltre(TiersFiltre filtre)
        {
            // The list is assigned to Value even when the load fails, so callers get an empty list
            // rather than null in that case.
            BusinessResult<IEnumerable<BureauDouanes>> businessResult = new BusinessResult<IEnumerable<BureauDouanes>>();
            List<BureauDouanes> bureauxDouanes = new List<BureauDouanes>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                // Guid.Empty disables the Id condition, so every office of the current domain is
                // returned.
                using (DataAccessCommand command = ObtenirCommandPourChargerBureauxDouanes(session, filtre, Guid.Empty))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            bureauxDouanes.Add(ObtenirBureauDouaneDepuisDataReader(dataReader));
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            businessResult.Value = bureauxDouanes;
            return businessResult;
        }

        /// <summary>
        /// Méthode interne qui permet d'obtenir la commande pour charger un ensemble de bureaux de douanes.
        /// </summary>
        /// <param name="session">La session.</param>
        /// <param name="filtre">Le filtre (facultatif) à appliquer pour la recherche.</param>
        /// <param name="idBureauDouanes">Identifiant d'un bureau de douanes.</param>
        /// <returns>La commande.</returns>
        private static DataAccessCommand ObtenirCommandPourChargerBureauxDouanes(GCDataAccessSession session, TiersFiltre filtre, Guid idBureauDouanes)
        {
            StringBuilder fullQuery = new StringBuilder();
            // Column names here must match the names read in ObtenirBureauDouaneDepuisDataReader,
            // since reading is by name.
            fullQuery.Append("SELECT BD.Id, BD.Code, BD.CoordonneesId, BD.AdresseId ");
            fullQuery.Append(", BD.Code, BD.NrBureauDouane, BD.Nom, BD.VisibleDansLesListes, BD.Actif ");
            fullQuery.Append(", COORDONNEES.TelephoneFixe, COORDONNEES.TelephoneFax, COORDONNEES.TelephonePortable, COORDONNEES.Email ");
            fullQuery.Append(", ADRESSES.Adresse, ADRESSES.Complement, ADRESSES.CodePostal, ADRESSES.Commune ");
            fullQuery.Append(", ADRESSES.CountryId, ADRESSES.CodeInseeCommune, ADRESSES.CodePostalBureauDistrib ");
            fullQuery.Append(", ADRESSES.CommuneBureauDistrib, ADRESSES.Cedex, ADRESSES.BoitePostale ");
            fullQuery.Append("FROM GCGestCom.BureauDouane BD ");
            // LEFT JOINs keep offices that have no address or no contact details. In that case the
            // joined columns come back empty, while the office itself is still returned.
            fullQuery.Append("LEFT JOIN CFGIP.VueAdresse ADRESSES ");
            fullQuery.Append("ON ADRESSES.DomaineId = BD.DomaineId ");
            fullQuery.Append("AND ADRESSES.Id = BD.AdresseId ");
            fullQuery.Append("LEFT JOIN CFGIP.VueCoordonnees COORDONNEES ");
            fullQuery.Append("ON COORDONNEES.DomaineId = BD.DomaineId ");
            fullQuery.Append("AND COORDONNEES.Id = BD.CoordonneesId ");
            fullQuery.Append("WHERE BD.DomaineId = @DOMAINEID ");
            // The Id condition and its parameter are added under the same test. Changing one
            // without the other would leave @ID undeclared or unused.
            if (!GuidHelper.IsNullOrEmpty(idBureauDouanes))
            {
                fullQuery.Append("AND BD.id = @ID");
            }

            DataAccessCommand command = session.CreateSqlCommand(fullQuery.ToString());

            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            if (!GuidHelper.IsNullOrEmpty(idBureauDouanes))
	        {
                command.SetParam("ID", idBureauDouanes);
	        }

            return command;
        }

        /// <summary>
        /// Obtenir un bureau de douane à partir d'une ligne d'un dataReader.
        /// </summary>
        /// <param name="dataReader">Le dataReader.</param>
        /// <returns>Le bureau de douane.</returns>
        /// <remarks>A partir d'une commande "ObtenirCommandPourChargerBureauxDouanes"</remarks>
        private static BureauDouanes ObtenirBureauDouaneDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Expects a row shaped by ObtenirCommandPourChargerBureauxDouanes. Coordonnees and
            // Adresse are always instantiated, even when the LEFT JOIN found nothing.
            return new BureauDouanes
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                NrBureauDouane = dataReader.GetStringValue("NrBureauDouane"),
                Nom =  dataReader.GetStringValue("Nom"),
                Visibilite =  dataReader.GetValue<bool>("VisibleDansLesListes"),
                Inutilisable =  !dataReader.GetValue<bool>("Actif"),

                Coordonnees = new Coordonnees
                {
                    Id = dataReader.GetGuidValue("CoordonneesId"),
                    Email =  dataReader.GetStringValue("Email"),
                    TelephoneFax =  dataReader.GetStringValue("TelephoneFax"),
                    TelephoneFixe =  dataReader.GetStringValue("TelephoneFixe"),
                    TelephonePortable =  dataReader.GetStringValue("TelephonePortable")
                },

                Adresse = new Adresse
                {
                    Id = dataReader.GetGuidValue("AdresseId"),
                    CodeInseeCommune = dataReader.GetStringValue("CodeInseeCommune"),
                    CodePostal = dataReader.GetStringValue("CodePostal"),
                    Commune = dataReader.GetStringValue("Commune"),
                    Complement = dataReader.GetStringValue("Complement"),
                    LibelleAdresse = dataReader.GetStringValue("Adresse"),
                    Pays = dataReader.GetStringValue("CountryId"),
                    Cedex = dataReader.GetStringValue("Cedex"),
                    BoitePostale = dataReader.GetStringValue("BoitePostale"),
                    CodePostalBureauDistrib = dataReader.GetStringValue("CodePostalBureauDistrib"),
                    CommuneBureauDistrib = dataReader.GetStringValue("CommuneBureauDistrib")
                }
            };
        }

        /// <summary>
        /// Charger les numéros de téléphone d'un bureau de douanes à partir de l'identifiant du bureau de douanes.
        /// </summary>
        /// <returns>La liste des numéros de téléphone.</returns>
        public static BusinessResult<List<Telephone>> ChargerNumerosTelephonesParBureauDouaneId(Guid bureauDouanesId)
        {
            // Value starts as an empty list, so an office with no phones, or with no contact
            // record at all, yields an empty list rather than null.
            BusinessResult<List<Telephone>> businessResult = new BusinessResult<List<Telephone>> { Value = new List<Telephone>() };
            StringBuilder fullQuery = new StringBuilder();
            fullQuery.Append("SELECT TE.Id, TE.Numero, TE.TypeTelephoneId, TE.DefautFixe, TE.DefautMobile, TE.DefautFax ");
            fullQuery.Append(" FROM Commun.Telephone AS TE");
            fullQuery.Append(" INNER JOIN Commun.CoordonneesTelephone AS CT ON CT.DomaineId = TE.DomaineId AND CT.TelephoneId = TE.Id ");
            fullQuery.Append(" INNER JOIN CFGIP.VueCoordonnees AS CO ON CO.DomaineId = CT.DomaineId AND CO.Id = CT.CoordonneesId ");
            // INNER JOINs require the office to exist in the current domain and to have a contact
            // record linking to the phone. Any missing link drops the row.
            fullQuery.Append(" INNER JOIN GCGestCom.BureauDouane AS BD ON BD.DomaineId = CO.DomaineId AND CO.Id = BD.CoordonneesId ");
            fullQuery.Append(" WHERE BD.DomaineId = @DOMAINEID AND BD.Id = @BUREAUDOUANESID ");

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(CoordonneesDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(fullQuery.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("BUREAUDOUANESID", bureauDouanesId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The selected column names must match what
                            // CoordonneesDAL.CreerTelephoneDepuisDataReader reads.
                            businessResult.Value.Add(CoordonneesDAL.CreerTelephoneDepuisDataReader(dataReader));
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Charger les emails d'un bureau de douanes à partir de son identifiant.
        /// </summary>
        /// <returns>La liste des emails.</returns>
        public static BusinessResult<List<Email>> ChargerEmailsParBureauDouanesId(Guid bureauDouanesId)
        {
            // Value starts empty, so no match gives an empty list.
            BusinessResult<List<Email>> businessResult = new BusinessResult<List<Email>> { Value = new List<Email>() };
            StringBuilder fullQuery = new StringBuilder();
            fullQuery.Append("SELECT Em.Id, Em.Adresse, Em.Defaut ");
            fullQuery.Append(" FROM Commun.Email AS Em");
            fullQuery.Append(" INNER JOIN Commun.CoordonneesEmail AS CEM ON CEM.DomaineId = Em.DomaineId AND CEM.EmailId = Em.Id ");
            fullQuery.Append(" INNER JOIN CFGIP.VueCoordonnees AS CO ON CO.DomaineId = CEM.DomaineId AND CO.Id = CEM.CoordonneesId ");
            // Every join carries DomaineId, so emails from another domain are never returned even
            // if the ids coincide.
            fullQuery.Append(" INNER JOIN GCGestCom.BureauDouane AS BD ON BD.DomaineId = CO.DomaineId AND BD.CoordonneesId = CO.Id ");
            fullQuery.Append(" WHERE BD.DomaineId = @DOMAINEID AND BD.Id = @BUREAUDOUANESID ");
            
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(CoordonneesDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(fullQuery.ToString()))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@BUREAUDOUANESID", bureauDouanesId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The selected columns must match what
                            // CoordonneesDAL.CreerEmailDepuisDataReader reads.
                            businessResult.Value.Add(CoordonneesDAL.CreerEmailDepuisDataReader(dataReader));
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
       
            return businessResult;
        }
        #endregion


        /// <summary>
        /// Supprimer un bureau de douanes dans la base de données
        /// </summary>
        /// <param name="idBureauDouanes">Le bureau de douane à supprimer.</param>
        /// <returns>Le résultat de l'opération.</returns>
        public static BusinessResult SupprimerBureauDouanes(Guid idBureauDouanes)
        {
            // Comments are deleted before the office itself, since they reference it through
            // BureauDouaneId.
            BusinessResult businessResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                // The comment deletion runs in its own nested session. Its outcome is merged into
                // this result so that a failure there stops the office deletion.
                businessResult.Merge(SupprimerCommentaireBureauDouanes(idBureauDouanes));
                if (!businessResult.IsSuccess)
                {
                    // Returning without Complete leaves the outer session uncompleted, so nothing
                    // from it is kept.
                    return businessResult;
                }
               
                using (DataAccessCommand command = ObtenirCommandPourSupprimerBureauDouanes(idBureauDouanes, session))
                {
                    // GCDataAccessSessionDelete wraps the execution with the schema, table and Id
                    // of the deleted row.
                    using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.BureauDouane, idBureauDouanes))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour obtenir la commande pour supprimer un bureau de douanes
        /// </summary>
        /// <param name="idBureauDouanes">Le bureau de douanes à supprimer.</param>
        /// <param name="session">La session de transaction</param>
        /// <returns>La commande à executer.</returns>
        private static DataAccessCommand ObtenirCommandPourSupprimerBureauDouanes(Guid idBureauDouanes, GCDataAccessSession session)
        {
            // Deleting an Id that does not exist in the domain affects zero rows and is not
            // treated as an error here.
            string queryText = "DELETE FROM GCGestCom.BureauDouane WHERE DomaineId = @DOMAINEID AND Id = @ID ";

            DataAccessCommand command = session.CreateSqlCommand(queryText);
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("@ID", idBureauDouanes);

            return command;
        }


        /// <summary>
        /// Supprimer les commentaires d'un bureau de douanes dans la base de données
        /// </summary>
        /// <param name="idBureauDouanes">Le bureau de douanes dont il faut supprimer les commentaires.</param>
        /// <returns>Le résultat de l'opération.</returns>
        private static BusinessResult SupprimerCommentaireBureauDouanes(Guid idBureauDouanes)
        {
            BusinessResult businessResult = new BusinessResult();

            // An office without comments is not an error: the DELETE simply affects zero rows.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSupprimerCommentaireBureauDouanes(idBureauDouanes, session))
                {
                    using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.BureauDouaneCommentaire, idBureauDouanes))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour obtenir la commande pour supprimer les commentaires d'un bureau de douanes
        /// </summary>
        /// <param name="idBureauDouanes">Le bureau de douanes dont il faut supprimer les commentaires.</param>
        /// <param name="session">La session de transaction</param>
        /// <returns>La commande à executer.</returns>
        private static DataAccessCommand ObtenirCommandPourSupprimerCommentaireBureauDouanes(Guid idBureauDouanes, GCDataAccessSession session)
        {
            // Filters on BureauDouaneId, so all comments of the office are removed together.
            string queryText = "DELETE FROM GCGestCom.BureauDouaneCommentaire WHERE DomaineId = @DOMAINEID AND BureauDouaneId = @BUREAUDOUANEID ";

            DataAccessCommand command = session.CreateSqlCommand(queryText);
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("@BUREAUDOUANEID", idBureauDouanes);

            return command;
        }

        /// <summary>
        /// Récupération des codes des bureauxDouanes commençant par "debutCode"
        /// </summary>
        /// <param name="debutCode">le debut de code à rechercher</param>
        /// <returns>Les codes trouvés.</returns>
        public static BusinessResult<HashSet<string>> DonnerCodesDebutantPar(string debutCode)
        {
            // A HashSet is used so that each code appears once in the result.
            BusinessResult<HashSet<string>> businessResult = new BusinessResult<HashSet<string>> { Value = new HashSet<string>() };

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                using (DataAccessCommand command = ObtenirCommandDonnerCodeDebutantPar(session, debutCode))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Codes are added as returned by the database, so their casing follows
                            // the stored values.
                            businessResult.Value.Add(dataReader.GetStringValue("Code"));
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Renvoyer la commande pour charger les codes des bureauxDouanes commençant par "debutCode"
        /// </summary>
        /// <param name="session">La session de la transaction</param>
        /// <param name="debutCode">le debut de code à rechercher</param>
        /// <returns>La commande à executer.</returns>
        static private DataAccessCommand ObtenirCommandDonnerCodeDebutantPar(GCDataAccessSession session, string debutCode)
        {
            // Restricted to the current domain. Only codes starting with the given text are
            // matched.
            DataAccessCommand command = session.CreateSqlCommand("SELECT Code FROM GCGestCom.BureauDouane WHERE DomaineId = @DOMAINEID AND Code LIKE @DEBUTCODE");
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            // "%" is appended to make this a prefix search, for example "BD" matches "BD01" and
            // "BD99". Any % or _ already in debutCode also act as LIKE wildcards. A null debutCode
            // becomes "%", which returns every code of the domain.
            command.SetParam("@DEBUTCODE", debutCode + "%");
            return command;
        }

        /// <summary>
        /// Méthode pour charger le bureau de douanes du référentiel par son numéro.
        /// </summary>
        /// <param name="nrBureauDouane">Le numéro du bureau de douane.</param>
        /// <returns>Le bureau de douane trouvé.</returns>
        public static BusinessResult<BureauDouanesReferentiel> ChargerBureauDouaneReferentielParCode(string nrBureauDouane)
        {
            // Value stays null when the reference list has no entry with this number.
            BusinessResult<BureauDouanesReferentiel> businessResult = new BusinessResult<BureauDouanesReferentiel>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                // A null or empty number removes the filter, so the first row of the whole
                // reference list would be returned.
                using (DataAccessCommand command = ObtenirCommandPourChargerBureauxDouanesReferentiel(session, nrBureauDouane))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first matching row is read.
                        if (dataReader.Read())
                        {
                            businessResult.Value = ObtenirBureauDouaneReferentielDepuisDataReader(dataReader);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour charger les bureaux de douanes du référentiel.
        /// </summary>
        /// <returns>Les bureaux de douanes trouvés.</returns>
        public static BusinessResult<IEnumerable<BureauDouanesReferentiel>> ChargerBureauxDouanesReferentiel()
        {
            // The list is assigned to Value even on failure, giving an empty list rather than
            // null.
            BusinessResult<IEnumerable<BureauDouanesReferentiel>> businessResult = new BusinessResult<IEnumerable<BureauDouanesReferentiel>>();
            List<BureauDouanesReferentiel> bureauxDouanes = new List<BureauDouanesReferentiel>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(BureauDouanesDAL)))
            {
                // string.Empty disables the Code condition, so the whole reference list is loaded.
                using (DataAccessCommand command = ObtenirCommandPourChargerBureauxDouanesReferentiel(session, string.Empty))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            bureauxDouanes.Add(ObtenirBureauDouaneReferentielDepuisDataReader(dataReader));
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            businessResult.Value = bureauxDouanes;
            return businessResult;
        }

        /// <summary>
        /// Méthode interne qui permet d'obtenir la commande pour charger un ensemble de bureaux de douanes du référentiel.
        /// </summary>
        /// <param name="session">La session.</param>
        /// <param name="nrBureauDouane">Le numéro du bureau de douane.</param>
        /// <returns>La commande.</returns>
        private static DataAccessCommand ObtenirCommandPourChargerBureauxDouanesReferentiel(GCDataAccessSession session, string nrBureauDouane)
        {
            StringBuilder fullQuery = new StringBuilder();
            // Unlike the office queries, this one has no DomaineId condition, so the reference
            // list is the same for every domain.
            fullQuery.Append("SELECT Code ");
            fullQuery.Append(", Nom, TelephoneFixe, TelephoneFax, Email ");
            fullQuery.Append(", Adresse, CodePostal, Commune, CountryId ");
            fullQuery.Append("FROM GCGestCom.BureauDouaneReferentiel ");
            // The WHERE clause and the @CODE parameter are added under the same test and must stay
            // paired.
            if (!string.IsNullOrEmpty(nrBureauDouane))
            {
                // The reference list's Code column holds the office number, which is mapped to
                // NrBureauDouane when the row is read.
                fullQuery.Append("WHERE Code = @CODE ");
            }

            DataAccessCommand command = session.CreateSqlCommand(fullQuery.ToString());

            if (!string.IsNullOrEmpty(nrBureauDouane))
            {
                command.SetParam("CODE", nrBureauDouane);
            }

            return command;
        }

        /// <summary>
        /// Méthode pour obtenir un bureau de douanes du référentiel à partir d'une ligne d'un dataReader.
        /// </summary>
        /// <param name="dataReader">Le dataReader.</param>
        /// <returns>Le bureau de douane du référentiel.</returns>
        /// <remarks>A partir d'une commande "ObtenirCommandPourChargerBureauxDouanesReferentiel"</remarks>
        private static BureauDouanesReferentiel ObtenirBureauDouaneReferentielDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Expects the columns of ObtenirCommandPourChargerBureauxDouanesReferentiel. The Code
            // column becomes NrBureauDouane and CountryId becomes Pays.
            return new BureauDouanesReferentiel
            {
                NrBureauDouane = dataReader.GetStringValue("Code"),
                Nom = dataReader.GetStringValue("Nom"),
                Email = dataReader.GetStringValue("Email"),
                TelephoneFax = dataReader.GetStringValue("TelephoneFax"),
                TelephoneFixe = dataReader.GetStringValue("TelephoneFixe"),
                CodePostal = dataReader.GetStringValue("CodePostal"),
                Commune = dataReader.GetStringValue("Commune"),
                Adresse = dataReader.GetStringValue("Adresse"),
                Pays = dataReader.GetStringValue("CountryId"),
            };
        }
    }
}
