/*
 * Reads and writes mailing campaigns, the per-domain campaign settings and the links between
 * campaigns and tiers in the GCGestCom schema, and every statement is restricted to the domain
 * returned by GCService.RenvoyerDomaine. Each public method builds its SQL text, opens a
 * GCDataAccessSession tied to its own BusinessResult, sets parameters and executes, then calls
 * Complete only while the result still reports success. The campaign list query is put together by
 * three helpers: one builds joins on table-valued parameters, one appends WHERE conditions and one
 * sets the matching parameters, so their tests must stay identical. The list and delete operations
 * call the single-item methods, which open their own sessions while the caller's session is still
 * open.
 */
namespace Lanlavik.GC.GestionCom.GRC.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.GestionCom.GRC.Common.Enumerations;
    using Lanlavik.GC.GestionCom.Tiers;

    /// <summary>
    /// Classe DAL pour les campagnes de communication effectuées dans le module mailing
    /// </summary>
    public static class CampagneCommunicationDAL
    {
        #region ListeCampagneCommunication

        /// <summary>
        /// Permet de charger la liste des campagnes de communication présentes dans la base de données
        /// envoyé via le module mailing
        /// </summary>
        /// <param name="filtre"> Filtre sur lequel s'appuyer pour récupérer la liste</param>
        /// <returns>la liste des campagnes de communication</returns>
        public static BusinessResult<IEnumerable<CampagneCommunication>> ChargerListeCampagneCommunication(FiltreCampagneCommunication filtre)
        {
            // The {0} marker sits right after the CA alias, ahead of everything appended to the
            // string later. The join text handed to CreateSqlCommand together with this query
            // therefore belongs before the WHERE clause built below. The selected column names
            // must match the names read in ChargerCampagneCommunicationDepuisDataReader, or the
            // mapping fails for that column.
            string query = @"SELECT  
Id
, NomCampagne 
, CanalEnvoiId
, CodeOdyssey
, DtCreation
, DtEnvoi
, EntrepriseId
, GRCActionCommercialePeriodeId
, EmailReponse
, EmailEmetteur
, NomEmetteur
, FiltreSauvegardeId
, EtapeCreationId
, GRCDestinataire
, GRCDestinataireOuvert
, NbDestinataires
, TypeTiersId
, EstEnvoyee
, EstTerminee
, EstVisible

FROM GCGestCom.CampagneCommunication CA {0}";

            BusinessResult<IEnumerable<CampagneCommunication>> result = new BusinessResult<IEnumerable<CampagneCommunication>>();
            // Rows are collected here first and handed to result only once the reads are over and
            // result still reports success.
            List<CampagneCommunication> listeCampagneCommunication = new List<CampagneCommunication>();

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                // Stays empty when there is no filter or when neither id list has entries, so the
                // query then reads the campaign table alone.
                string jointureString = string.Empty;
                // Si il y a des filtres avancés => on rajoute les jointures nécessaire pour les filtrer
                if (filtre != null)
                {
                    // Only the two id-list criteria need joins, and all other criteria are plain
                    // conditions. For example, a filter with two entreprise ids and no period ids
                    // yields a single INNER JOIN on @ENTREPRISEIDS.
                    if (!filtre.ActionCommercialesPeriodesIds.IsNullOrEmpty() || !filtre.EntrepriseIds.IsNullOrEmpty())
                    {
                        jointureString += RenseignerJointureAvecFiltre(filtre);
                    }
                }

                // Renseignement de la clause where
                query += " WHERE CA.DomaineId = @DOMAINEID";

                // Ajout des filtres 
                if (filtre != null)
                {
                    // The condition text comes from RenseignerRequeteAvecFiltre. For every
                    // condition added there, RenseignerParametreFiltre must set the parameter
                    // under the same test, or SQL Server rejects the statement because a
                    // referenced variable is undeclared.
                    query += RenseignerRequeteAvecFiltre(filtre);
                }

                using (var command = session.CreateSqlCommand(query, jointureString))
                {
                    // Set unconditionally because the WHERE clause always contains the domain
                    // condition, whatever the filter holds.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // Called even when the filter is null, because the helper tests for null
                    // itself and then adds nothing.
                    RenseignerParametreFiltre(filtre, command);

                    using (var dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row is mapped on its own. The list keeps the order in which the
                            // database returns the rows, since the query has no ORDER BY.
                            listeCampagneCommunication.Add(ChargerCampagneCommunicationDepuisDataReader(dataReader));
                        }
                    }
                }

                // On failure, Value is left unset and the session is not completed, even if some
                // rows were already read into the local list.
                if (result.IsSuccess)
                {
                    result.Value = listeCampagneCommunication;
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// On remplie les paramètres en fonction du filtre
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <param name="command">command</param>
        private static void RenseignerParametreFiltre(FiltreCampagneCommunication filtre, DataAccessCommand command)
        {
            // A null filter leaves only the domain parameter. Each test below mirrors a test in
            // RenseignerRequeteAvecFiltre or RenseignerJointureAvecFiltre, so a parameter is set
            // exactly when its condition or join is in the text.
            if (filtre != null)
            {
                if (!filtre.ActionCommercialesPeriodesIds.IsNullOrEmpty() || !filtre.EntrepriseIds.IsNullOrEmpty())
                {
                    RenseignerCommandeJointureAvecFiltre(filtre, command);
                }

                if (filtre.CampagnesNonEnvoyees)
                {
                    // The "sent" creation step is passed through GetDataValue, the same conversion
                    // the write methods apply before storing EtapeCreationId, so both sides of the
                    // <> compare like values.
                    command.SetParam("ETAPEENVOYEE", EtapeCreationEnum.Envoyee.GetDataValue());
                }

                if (filtre.CanalEnvoi.HasValue)
                {
                    // The channel is passed as its stored code, matching what
                    // RenseignerCommandParCampagneCommunication writes into CanalEnvoiId.
                    command.SetParam("CANALENVOIID", filtre.CanalEnvoi.GetDataValue());
                }

                if (filtre.DtCreationDebut.HasValue)
                {
                    // The start bound is used unchanged with ">=", so a value at midnight takes in
                    // the whole start day.
                    command.SetParam("DTCREATIONDEBUT", filtre.DtCreationDebut);
                }

                if (filtre.DtCreationFin.HasValue)
                {
                    // The end bound moves forward one day because its condition uses a strict "<".
                    // For example, an end of day D at midnight becomes midnight of D+1, so a
                    // campaign created at 18:00 on D still matches and one created on D+1 does
                    // not. If the value has a time part, that time is kept and the window reaches
                    // 24 hours past it.
                    command.SetParam("DTCREATIONFIN", filtre.DtCreationFin.Value.AddDays(1));
                }

                if (filtre.DtEnvoiDebut.HasValue)
                {
                    command.SetParam("DTENVOIDEBUT", filtre.DtEnvoiDebut);
                }

                if (filtre.DtEnvoiFin.HasValue)
                {
                    // Applies the same one-day shift as the creation end date, here to the send
                    // date with its strict "<" condition.
                    command.SetParam("DTENVOIFIN", filtre.DtEnvoiFin.Value.AddDays(1));
                }

                if (filtre.CampagneId.HasValue)
                {
                    // Narrows the list to a single campaign id, which gives at most one row.
                    command.SetParam("ID", filtre.CampagneId);
                }

                if (filtre.TypeTiers.HasValue)
                {
                    // Like the channel, the tiers type is compared in the stored form that
                    // GetDataValue produces.
                    command.SetParam("TYPETIERS", filtre.TypeTiers.GetDataValue());
                }
            }
        }

        /// <summary>
        /// On ajoute les jointures pour les filtres avancés
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <returns>une chaîne de caractère SQL</returns>
        private static string RenseignerJointureAvecFiltre(FiltreCampagneCommunication filtre)
        {
            // Each join is an INNER JOIN on a table-valued parameter keyed by domain and GUID, so
            // a campaign is kept only when its id value appears in the list with the same domain
            // value. When both lists are given, a campaign must match both. A campaign whose
            // GRCActionCommercialePeriodeId is NULL never satisfies the period join.
            string jointureString = string.Empty;
            if (!filtre.ActionCommercialesPeriodesIds.IsNullOrEmpty())
            {
                // The names @ACTIONCOMMPERIODEIDS and @ENTREPRISEIDS here must equal the names
                // given to AlimenterSqlParameterpourJointureTypeTableDomainGuid in
                // RenseignerCommandeJointureAvecFiltre.
                jointureString += " INNER JOIN @ACTIONCOMMPERIODEIDS ACT ON CA.DomaineId = ACT.DomainId AND CA.GRCActionCommercialePeriodeId = ACT.[Value]";
            }

            if (!filtre.EntrepriseIds.IsNullOrEmpty())
            {
                jointureString += " INNER JOIN @ENTREPRISEIDS EN ON CA.DomaineId = EN.DomainId AND CA.EntrepriseId = EN.[Value]";
            }

            return jointureString;
        }

        /// <summary>
        /// On ajoute les paramètres pour les filtres avancés
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <param name="command">command</param>
        private static void RenseignerCommandeJointureAvecFiltre(FiltreCampagneCommunication filtre, DataAccessCommand command)
        {
            // Uses the same per-list tests as RenseignerJointureAvecFiltre, so a table parameter
            // is supplied exactly when its join was written into the query.
            if (!filtre.ActionCommercialesPeriodesIds.IsNullOrEmpty())
            {
                // Period ids arrive as nullable GUIDs. Entries that pass the IsNullOrEmpty test
                // are unwrapped into a HashSet, so a repeated id is sent once and each campaign
                // row joins it at most once. If every entry is rejected, the set is empty while
                // the join is still in the query, and the list query then returns no campaigns.
                HashSet<Guid> actionPeriodeIds = new HashSet<Guid>();
                foreach (Guid? id in filtre.ActionCommercialesPeriodesIds)
                {
                    if (!id.IsNullOrEmpty())
                    {
                        actionPeriodeIds.Add(id.Value);
                    }
                }

                command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(actionPeriodeIds, "ACTIONCOMMPERIODEIDS"));
            }

            if (!filtre.EntrepriseIds.IsNullOrEmpty())
            {
                // Entreprise ids go to the helper as given, without the unwrapping and
                // deduplication done for period ids.
                command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(filtre.EntrepriseIds, "ENTREPRISEIDS"));
            }
        }

        /// <summary>
        /// On ajoute les bons critères de recherche en fonction du filtre donné
        /// </summary>
        /// <param name="filtre">filtre</param>
        /// <returns>une chaîne de caractère SQL</returns>
        private static string RenseignerRequeteAvecFiltre(FiltreCampagneCommunication filtre)
        {
            // Starts empty, and each active criterion adds one " AND ..." condition after the
            // domain clause. For example, setting CanalEnvoi and CampagneId gives " AND
            // CanalEnvoiId = @CANALENVOIID AND Id = @ID".
            string query = string.Empty;
            if (filtre.CampagnesNonEnvoyees)
            {
                // Excludes rows whose creation step equals the sent step. Under SQL comparison
                // rules, a NULL EtapeCreationId also fails the "<>" test and is excluded.
                query += " AND EtapeCreationId <> @ETAPEENVOYEE";
            }

            if (filtre.CanalEnvoi.HasValue)
            {
                query += " AND CanalEnvoiId = @CANALENVOIID";
            }

            if (filtre.DtCreationDebut.HasValue)
            {
                query += " AND DtCreation >= @DTCREATIONDEBUT";
            }

            if (filtre.DtCreationFin.HasValue)
            {
                // The strict "<" pairs with the AddDays(1) applied to the parameter in
                // RenseignerParametreFiltre, and the two must change together.
                query += " AND DtCreation < @DTCREATIONFIN";
            }

            if (filtre.DtEnvoiDebut.HasValue)
            {
                query += " AND DtEnvoi >= @DTENVOIDEBUT";
            }

            if (filtre.DtEnvoiFin.HasValue)
            {
                query += " AND DtEnvoi < @DTENVOIFIN";
            }

            if (filtre.CampagneId.HasValue)
            {
                query += " AND Id = @ID";
            }

            if (filtre.TypeTiers.HasValue)
            {
                query += " AND TypeTiersId = @TYPETIERS";
            }

            return query;
        }

        /// <summary>
        /// Vérifie si la campagne existe en base ou non
        /// </summary>
        /// <param name="id">l'identifiant unique de la campagne</param>
        /// <returns>si la campagne existe en base</returns>
        public static BusinessResult<bool> VerifierCampagneCommunicationExiste(Guid id)
        {
            // Both the id and the current domain must match, so an id that exists only under
            // another domain counts as absent.
            string query = "SELECT  Id FROM GCGestCom.CampagneCommunication WHERE Id= @ID AND DomaineId= @DOMAINEID";

            // Value starts at false and turns true on the first row read, so "not found" and
            // "found" both leave the result usable.
            BusinessResult<bool> result = new BusinessResult<bool> { Value = false };

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("ID", id);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            result.Value = true;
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
        /// Chargement de la campagne de communication depuis les information récupéré dans un dataReader
        /// </summary>
        /// <param name="dataReader">le dataReader contenant les informations de la campagne de communication</param>
        /// <returns>la campagne de communication</returns>
        private static CampagneCommunication ChargerCampagneCommunicationDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Builds one campaign from the current row. Columns that can be NULL (period id, saved
            // filter id, send date, recipient count) are read as nullable values. The stored codes
            // for channel, creation step and tiers type are turned back into enums with
            // GetValueOfEnum. DomaineId is selected nowhere and is not mapped.
            return new CampagneCommunication() 
                        { 
                            Id = dataReader.GetGuidValue("Id"),
                            ActionCommercialePeriodeId = dataReader.GetNullableValue<Guid>("GRCActionCommercialePeriodeId"),
                            CanalEnvoi = dataReader.GetStringValue("CanalEnvoiId").GetValueOfEnum<CanalEnvoiEnum>(),
                            FiltreSauvegardeId = dataReader.GetNullableValue<Guid>("FiltreSauvegardeId"),
                            CodeOdyssey = dataReader.GetStringValue("CodeOdyssey"),
                            DtCreation = dataReader.GetValue<DateTime>("DtCreation"),
                            DtEnvoi = dataReader.GetNullableValue<DateTime>("DtEnvoi"),
                            EmailEmetteur = dataReader.GetStringValue("EmailEmetteur"),
                            EmailReponse = dataReader.GetStringValue("EmailReponse"),
                            EntrepriseId = dataReader.GetGuidValue("EntrepriseId"),
                            EtapeCreation = dataReader.GetStringValue("EtapeCreationId").GetValueOfEnum<EtapeCreationEnum>(),
                            GRCDestinataire = dataReader.GetValue<bool>("GRCDestinataire"),
                            GRCDestinataireOuvert = dataReader.GetValue<bool>("GRCDestinataireOuvert"),
                            NomCampagne = dataReader.GetStringValue("NomCampagne"),
                            NomEmetteur = dataReader.GetStringValue("NomEmetteur"),
                            NbDestinataires = dataReader.GetNullableValue<int>("NbDestinataires"),
                            TypeTiers = dataReader.GetStringValue("TypeTiersId").GetValueOfEnum<TypeTiersEnum>(),
                            EstEnvoyee = dataReader.GetValue<bool>("EstEnvoyee"),
                            EstTerminee = dataReader.GetValue<bool>("EstTerminee"),
                            EstVisible = dataReader.GetValue<bool>("EstVisible"),
                        };
        }

        #endregion ListeCampagneCommunication
        
        #region DetailCampagneCommunication

        /// <summary>
        /// Modifie les données liés à la campagne de communication
        /// </summary>
        /// <param name="campagne">la campagne que l'on veut modifier</param>
        /// <returns>si le traitement s'est bien passé ou non</returns>
        public static BusinessResult ModifierCampagneCommunication(CampagneCommunication campagne)
        {
            BusinessResult result = new BusinessResult();

            // Every column except Id and DomaineId is overwritten from the campaign object, so any
            // property left at its default replaces the stored value. The row is found by domain
            // and id together.
            string query = @"UPDATE GCGestCom.CampagneCommunication
SET 
GRCActionCommercialePeriodeId = @GRCACTIONCOMMERCIALEPERIODEID,
CanalEnvoiId = @CANALENVOIID,
CodeOdyssey = @CODEODYSSEY,
DtCreation = @DTCREATION,
DtEnvoi = @DTENVOI,
EmailEmetteur = @EMAILEMETTEUR,
EmailReponse = @EMAILREPONSE,
EntrepriseId = @ENTREPRISEID,
EtapeCreationId = @EtapeCreationId,
GRCDestinataire = @GRCDESTINATAIRE,
GRCDestinataireOuvert = @GRCDESTINATAIREOUVERT,
NomCampagne = @NOMCAMPAGNE,
NomEmetteur = @NOMEMETTEUR,
FiltreSauvegardeId = @FILTRESAUVEGARDEID,
NbDestinataires = @NBDESTINATAIRES,
EstEnvoyee = @ESTENVOYEE,
EstTerminee = @ESTTERMINEE,
TypeTiersId = @TYPETIERS,
EstVisible = @ESTVISIBLE 

WHERE DomaineId = @DOMAINEID AND Id = @ID ";

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    RenseignerCommandParCampagneCommunication(campagne, command);

                    // The affected-row count is not read. An id absent from the current domain
                    // updates nothing and leaves result as it was.
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Renseigne les paramètres de la commande à partir de la campagne
        /// </summary>
        /// <param name="campagne">campagne contenant les données mises à jour</param>
        /// <param name="command">objet command provenant du parent</param>
        private static void RenseignerCommandParCampagneCommunication(CampagneCommunication campagne, DataAccessCommand command)
        {
            // Shared by the UPDATE and INSERT statements, so both texts must use exactly these
            // parameter names. A column added to the table needs an entry here and edits to both
            // queries. ID and DOMAINEID act as the key in the UPDATE and as inserted values in the
            // INSERT.
            command.SetParam("ID", campagne.Id);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("GRCACTIONCOMMERCIALEPERIODEID", campagne.ActionCommercialePeriodeId);
            command.SetParam("CANALENVOIID", campagne.CanalEnvoi.GetDataValue());
            command.SetParam("CODEODYSSEY", campagne.CodeOdyssey);
            command.SetParam("FILTRESAUVEGARDEID", campagne.FiltreSauvegardeId);
            command.SetParam("DTCREATION", campagne.DtCreation);
            command.SetParam("DTENVOI", campagne.DtEnvoi);
            command.SetParam("EMAILEMETTEUR", campagne.EmailEmetteur);
            command.SetParam("EMAILREPONSE", campagne.EmailReponse);
            command.SetParam("ENTREPRISEID", campagne.EntrepriseId);
            // The creation step, channel and tiers type are stored as the codes produced by
            // GetDataValue. ChargerCampagneCommunicationDepuisDataReader reads these codes back
            // with GetValueOfEnum.
            command.SetParam("ETAPECREATIONID", campagne.EtapeCreation.GetDataValue());
            command.SetParam("GRCDESTINATAIRE", campagne.GRCDestinataire);
            command.SetParam("GRCDESTINATAIREOUVERT", campagne.GRCDestinataireOuvert);
            command.SetParam("NOMCAMPAGNE", campagne.NomCampagne);
            command.SetParam("NOMEMETTEUR", campagne.NomEmetteur);
            command.SetParam("NBDESTINATAIRES", campagne.NbDestinataires);
            command.SetParam("ESTENVOYEE", campagne.EstEnvoyee);
            command.SetParam("ESTTERMINEE", campagne.EstTerminee);
            command.SetParam("TYPETIERS", campagne.TypeTiers.GetDataValue());
            command.SetParam("ESTVISIBLE", campagne.EstVisible);
        }

        /// <summary>
        /// Enregistrement d'une nouvelle campagne en base de données
        /// </summary>
        /// <param name="campagne">La campagne a enregistré en base</param>
        /// <returns>si l'enregistrement s'est bien passé ou non</returns>
        public static BusinessResult EnregistrerCampagneCommunication(CampagneCommunication campagne)
        {
            BusinessResult result = new BusinessResult();

            // The Id column takes campagne.Id as it stands, because this method does not generate
            // one. DomaineId comes from the current domain through the shared parameter helper.
            string query = @"INSERT INTO GCGestCom.CampagneCommunication ( 
Id,
DomaineId,
NomCampagne,
CanalEnvoiId,
CodeOdyssey,
DtCreation,
DtEnvoi,
EntrepriseId,
GRCActionCommercialePeriodeId,
EmailReponse, 
EmailEmetteur,
NomEmetteur,
FiltreSauvegardeId,
EtapeCreationId,
GRCDestinataire,
GRCDestinataireOuvert,
NbDestinataires,
TypeTiersId,
EstEnvoyee,
EstTerminee,
EstVisible) VALUES (
@ID,
@DOMAINEID,
@NOMCAMPAGNE,
@CANALENVOIID,
@CODEODYSSEY,
@DTCREATION,
@DTENVOI, 
@ENTREPRISEID, 
@GRCACTIONCOMMERCIALEPERIODEID, 
@EMAILREPONSE, 
@EMAILEMETTEUR, 
@NOMEMETTEUR, 
@FILTRESAUVEGARDEID, 
@ETAPECREATIONID, 
@GRCDESTINATAIRE, 
@GRCDESTINATAIREOUVERT, 
@NBDESTINATAIRES, 
@TYPETIERS,
@ESTENVOYEE,
@ESTTERMINEE,
@ESTVISIBLE)";

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    RenseignerCommandParCampagneCommunication(campagne, command);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        
        /// <summary>
        /// Supprime la campagne ainsi que toutes les relations s'y rattachant
        /// </summary>
        /// <param name="id">Identifiant unique de la campagne (Guid)</param>
        /// <returns>si l'action s'est bien passé ou non</returns>
        public static BusinessResult SupprimerCampagneCommunication(Guid id)
        {
            BusinessResult result = new BusinessResult();
            // SupprimerRelationsCampagneCommunication runs inside this session while it is open,
            // but with its own session and result.
            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                // Relations are removed first, and their result is merged here. A failure at that
                // step skips the campaign DELETE and keeps this session from being completed, so
                // the campaign row stays in place.
                result.Merge(SupprimerRelationsCampagneCommunication(id));
                if (result.IsSuccess)
                {
                    string query = "DELETE FROM GCGestCom.CampagneCommunication " +
                                   " WHERE DomaineId = @DOMAINEID AND Id = @ID";
                    using (var command = session.CreateSqlCommand(query))
                    {
                        command.SetParam("ID", id);
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.ExecuteNonQuery();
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
        /// Vérification si le nom de la campagne existe déjà en base
        /// </summary>
        /// <param name="campagneCommunication">campagne en cours d'utilisation</param>
        /// <returns>si le nom de la campagne existe déjà en base</returns>
        public static BusinessResult<bool> ExisterNomCampagne(CampagneCommunication campagneCommunication)
        {
            Lanlavik.Requires.NotNull(campagneCommunication, "campagneCommunication");

            BusinessResult<bool> result = new BusinessResult<bool>();
            // The "Id <> @ID" term leaves out the campaign itself. Saving an existing campaign
            // under its unchanged name is therefore not a clash, while any other campaign in the
            // domain with the same name is.
            string query = "SELECT Id FROM GCGestCom.CampagneCommunication WHERE (DomaineId = @DOMAINEID) " +
                           "AND (NomCampagne = @NOMCAMPAGNE) AND (Id <> @ID)";

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("ID", campagneCommunication.Id);
                    command.SetParam("NOMCAMPAGNE", campagneCommunication.NomCampagne);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var dataReader = command.ExecuteReader())
                    {
                        // Read returns true as soon as one matching row exists, which is all this
                        // check needs.
                        result.Value = dataReader.Read();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion DetailCampagneCommunication

        #region ParametreCampagne

        /// <summary>
        /// Sauvegarde les informations preenregistre pour les campagnes de communication
        /// </summary>
        /// <param name="paramCampagne">objet contenant les informations a enregistrer</param>
        /// <returns>si les données ont bien été enregistrées</returns>
        public static BusinessResult SauverParamCampagneCommunication(ParamCampagneCommunication paramCampagne)
        {
            Lanlavik.Requires.NotNull(paramCampagne, "paramCampagne");
            BusinessResult result = new BusinessResult();

            // Updates or inserts the settings of one domain. The UPDATE runs first, and when
            // @@ROWCOUNT shows zero rows updated, the same values are inserted. For example, the
            // first call for a domain inserts a row and later calls update it, so writes through
            // this method keep one row per domain.
            string query = "UPDATE GCGestCom.ParamCampagneCommunication SET " +
                           "IdentifiantOdyssey = @IDENTIFIANTODYSSEY, MdpOdyssey = @MDPODYSSEY, " +
                           "EmailEmetteurDefaut = @EMAILEMETTEURDEFAUT, EmailReponseDefaut = @EMAILREPONSEDEFAUT, " +
                           "NomEmetteurDefaut = @NOMEMETTEURDEFAUT, DtDemarrage = @DTDEMARRAGE " +
                           "WHERE DomaineId = @DOMAINEID " +
                           "IF @@ROWCOUNT=0 BEGIN " +
                           "INSERT INTO GCGestCom.ParamCampagneCommunication " +
                           " (DomaineId, IdentifiantOdyssey, MdpOdyssey, EmailEmetteurDefaut, EmailReponseDefaut" +
                           ", NomEmetteurDefaut, DtDemarrage) VALUES (@DOMAINEID, @IDENTIFIANTODYSSEY, @MDPODYSSEY" +
                           ", @EMAILEMETTEURDEFAUT, @EMAILREPONSEDEFAUT, @NOMEMETTEURDEFAUT, @DTDEMARRAGE) END";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("IDENTIFIANTODYSSEY", paramCampagne.IdentifiantOdyssey);
                    command.SetParam("MDPODYSSEY", paramCampagne.MdpOdyssey);
                    command.SetParam("EMAILEMETTEURDEFAUT", paramCampagne.EmailEmetteurDefaut);
                    command.SetParam("EMAILREPONSEDEFAUT", paramCampagne.EmailReponseDefaut);
                    command.SetParam("NOMEMETTEURDEFAUT", paramCampagne.NomEmetteurDefaut);
                    // DtDemarrage goes in as the value held by the settings object, and
                    // ChargerParamCampagneCommunication reads it back as a nullable date.
                    command.SetParam("DTDEMARRAGE", paramCampagne.DtDemarrage);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de charger les parametre des campagnes de communication en base de données
        /// </summary>
        /// <returns>Retourne si les données on bien été chargées ou non, et la data de demarrage du module mailing et les informations
        /// lier au authentification de Odyssey</returns>
        public static BusinessResult<ParamCampagneCommunication> ChargerParamCampagneCommunication()
        {
            BusinessResult<ParamCampagneCommunication> result = new BusinessResult<ParamCampagneCommunication>();

            string query = "SELECT PCC.IdentifiantOdyssey, PCC.MdpOdyssey, PCC.EmailEmetteurDefaut, " +
                           "PCC.EmailReponseDefaut, PCC.NomEmetteurDefaut, PCC.DtDemarrage " +
                           "FROM GCGestCom.ParamCampagneCommunication PCC WHERE DomaineId = @DOMAINEID";

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. When the domain has no settings row yet,
                        // Value stays unset while the result can still report success, so callers
                        // have to handle that case.
                        if (dataReader.Read())
                        {
                            ParamCampagneCommunication paramCampagnecomm = new ParamCampagneCommunication()
                            {
                                DtDemarrage = (DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDemarrage")),
                                EmailEmetteurDefaut = DataReaderHelper.GetStringValue(dataReader, "EmailEmetteurDefaut"),
                                EmailReponseDefaut = DataReaderHelper.GetStringValue(dataReader, "EmailReponseDefaut"),
                                NomEmetteurDefaut = DataReaderHelper.GetStringValue(dataReader, "NomEmetteurDefaut"),
                                IdentifiantOdyssey = DataReaderHelper.GetStringValue(dataReader, "IdentifiantOdyssey"),
                                MdpOdyssey = DataReaderHelper.GetStringValue(dataReader, "MdpOdyssey"),
                            };
                            result.Value = paramCampagnecomm;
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
        #endregion ParametreCampagne

        #region Relations tiers campagne communication
        
        /// <summary>
        /// Récupère toutes les relations pour une campagne de communication
        /// </summary>
        /// <param name="campagneCommunicationId">ID de la campagne à charger</param>
        /// <returns>la liste des relation ainsi que si le traitement c'est bien passé ou non</returns>
        public static BusinessResult<List<RelationCampagneCommunicationTiers>> ChargerListeRelationsCampagneCommunicationTiers(Guid campagneCommunicationId)
        {
            BusinessResult<List<RelationCampagneCommunicationTiers>> result = new BusinessResult<List<RelationCampagneCommunicationTiers>>();
            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                // Relations are selected by domain and campaign id only, so every tiers linked to
                // the campaign comes back with its sent and opened flags.
                string query = "SELECT GCT.CampagneCommunicationId, GCT.TiersId, GCT.EstEnvoye, GCT.EstOuvert " +
                               "FROM GCGestCom.GRCCampagnesCommunicationTiers GCT " +
                               "WHERE GCT.DomaineId = @DOMAINEID AND GCT.CampagneCommunicationId = @CAMPAGNECOMMUNICATIONID";

                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CAMPAGNECOMMUNICATIONID", campagneCommunicationId);
                    using (var dataReader = command.ExecuteReader())
                    {
                        // The list is created before reading, so a campaign without relations
                        // yields an empty list rather than an unset Value.
                        List<RelationCampagneCommunicationTiers> relations = new List<RelationCampagneCommunicationTiers>();

                        while (dataReader.Read())
                        {
                            RelationCampagneCommunicationTiers relation = new RelationCampagneCommunicationTiers()
                            {
                                TiersId = DataReaderHelper.GetGuidValue(dataReader, "TiersId"),
                                CampagneCommunicationId = DataReaderHelper.GetGuidValue(dataReader, "CampagneCommunicationId"),
                                EstEnvoye = DataReaderHelper.GetValue<bool>(dataReader, "EstEnvoye"),
                                EstOuvert = DataReaderHelper.GetValue<bool>(dataReader, "EstOuvert"),
                            };
                           
                            relations.Add(relation);
                        }

                        result.Value = relations;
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
        /// Enregistre une liste de relation
        /// </summary>
        /// <param name="listeRelationsCampagneCommunicationTiers">liste de relation à insérer</param>
        /// <returns>si l'action c'est bien passé ou non</returns>
        public static BusinessResult EnregistrerListeRelationsCampagneCommunicationTiers(
            List<RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers)
        {
            Lanlavik.Requires.NotNull(listeRelationsCampagneCommunicationTiers, "listeRelationsCampagneCommunicationTiers");
            BusinessResult result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                // Boucle pour ajouter chaque relation
                foreach (RelationCampagneCommunicationTiers relation in listeRelationsCampagneCommunicationTiers)
                {
                    // Each relation is inserted by EnregistrerRelationCampagneCommunicationTiers
                    // in its own session, and its result is merged here. The loop stops at the
                    // first failure, and the outer session is completed only when every insert
                    // succeeded. An empty list runs no insert.
                    result.Merge(EnregistrerRelationCampagneCommunicationTiers(relation));
                    if (!result.IsSuccess)
                    {
                        break;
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
        /// Enregistre une relation entre un tiers et une campagne de communication
        /// </summary>
        /// <param name="relationCampagneCommunicationTiers">la relation</param>
        /// <returns>le résultat du traitement de l'insert</returns>
        public static BusinessResult EnregistrerRelationCampagneCommunicationTiers(
            RelationCampagneCommunicationTiers relationCampagneCommunicationTiers)
        {
            Lanlavik.Requires.NotNull(relationCampagneCommunicationTiers, "relationCampagneCommunicationTiers");
            BusinessResult result = new BusinessResult();

            // Inserts one campaign–tiers link for the current domain, carrying its sent and opened
            // flags as given.
            string query = @"INSERT INTO GCGestCom.GRCCampagnesCommunicationTiers (DomaineId, 
                                               CampagneCommunicationId, TiersId, EstEnvoye, EstOuvert)
                                               VALUES (@DOMAINEID, @CAMPAGNECOMMUNICATIONID, @TIERSID,
                                               @ESTENVOYE, @ESTOUVERT)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("TIERSID", relationCampagneCommunicationTiers.TiersId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CAMPAGNECOMMUNICATIONID", relationCampagneCommunicationTiers.CampagneCommunicationId);
                    command.SetParam("ESTENVOYE", relationCampagneCommunicationTiers.EstEnvoye);
                    command.SetParam("ESTOUVERT", relationCampagneCommunicationTiers.EstOuvert);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifie la liste des relations entre les tiers et les campagnes de communication
        /// </summary>
        /// <param name="listeRelationsCampagneCommunicationTiers">la liste a modifier</param>
        /// <returns>si le traitement à réussi</returns>
        public static BusinessResult ModifierListeRelationsCampagneCommunicationTiers(
            List<RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers)
        {
            Lanlavik.Requires.NotNull(listeRelationsCampagneCommunicationTiers, "listeRelationsCampagneCommunicationTiers");
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                // Boucle pour modifier chaque relation
                foreach (RelationCampagneCommunicationTiers relation in listeRelationsCampagneCommunicationTiers)
                {
                    // Uses the same stop-at-first-failure loop as the insert list, delegating each
                    // row to ModifierRelationCampagneCommunicationTiers and merging its result.
                    result.Merge(ModifierRelationCampagneCommunicationTiers(relation));
                    if (!result.IsSuccess)
                    {
                        break;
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
        /// Modifie une relation entre un tiers et une campagne de communication
        /// </summary>
        /// <param name="relationCampagneCommunicationTiers">la relation à modifier en base</param>
        /// <returns>si la la modification c'est bien passé</returns>
        public static BusinessResult ModifierRelationCampagneCommunicationTiers(
            RelationCampagneCommunicationTiers relationCampagneCommunicationTiers)
        {
            Lanlavik.Requires.NotNull(relationCampagneCommunicationTiers, "relationCampagneCommunicationTiers");
            BusinessResult result = new BusinessResult();

            // The row is identified by domain, campaign id and tiers id together, and only the two
            // flags change. A pair without a row updates nothing, and the count is not read.
            string query = @"UPDATE GCGestCom.GRCCampagnesCommunicationTiers SET EstEnvoye = @ESTENVOYE, 
                             EstOuvert = @ESTOUVERT WHERE DomaineId = @DOMAINEID AND CampagneCommunicationId 
                             = @CAMPAGNECOMMUNICATIONID AND TiersId = @TIERSID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("TIERSID", relationCampagneCommunicationTiers.TiersId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CAMPAGNECOMMUNICATIONID", relationCampagneCommunicationTiers.CampagneCommunicationId);
                    command.SetParam("ESTENVOYE", relationCampagneCommunicationTiers.EstEnvoye);
                    command.SetParam("ESTOUVERT", relationCampagneCommunicationTiers.EstOuvert);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime toutes les relations d'une campagne de communication
        /// </summary>
        /// <param name="campagneCommunicationId">ID de la campagne</param>
        /// <returns>si la suppression c'est bien effectué ou non</returns>
        public static BusinessResult SupprimerRelationsCampagneCommunication(Guid campagneCommunicationId)
        {
            BusinessResult result = new BusinessResult();

            // Removes every tiers link of one campaign in the current domain.
            // SupprimerCampagneCommunication calls it before deleting the campaign itself. Running
            // it when no link exists deletes nothing.
            string query = "DELETE FROM GCGestCom.GRCCampagnesCommunicationTiers " +
                           " WHERE DomaineId = @DOMAINEID AND CampagneCommunicationId = @CAMPAGNECOMMUNICATIONID";
            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("CAMPAGNECOMMUNICATIONID", campagneCommunicationId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de supprimer une relation entre un tiers et une campagne (suppression du tiers)
        /// </summary>
        /// <param name="tiersId">ID du tiers concerné par la suppression</param>
        /// <returns>si la suppression c'est bien déroulé</returns>
        public static BusinessResult SupprimerRelationsTiers(Guid tiersId)
        {
            BusinessResult result = new BusinessResult();

            // Removes the given tiers from every campaign of the domain in one statement and
            // leaves the campaign rows themselves untouched.
            string query = "DELETE FROM GCGestCom.GRCCampagnesCommunicationTiers " +
                           " WHERE DomaineId = @DOMAINEID AND TiersId = @TIERSID";
            using (var session = new GCDataAccessSession(result, typeof(CampagneCommunicationDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("TIERSID", tiersId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion Relations tiers campagne communication
    }
}
