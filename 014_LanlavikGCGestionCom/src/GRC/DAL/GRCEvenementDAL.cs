/*
 * Reads and writes CRM events, each stored as a GCGestCom.GRCEvenement row plus one subtype row in
 * GRCRdv, GRCTache or GRCAutre, with link rows for collaborators, contact tiers, a comment and
 * attachments. Loading one event runs ChargerEvenement for the shared part and then a subtype
 * query. Deleting removes the subtype row and then calls SupprimerEvenement. Adding loops over
 * ListeTiersId, writing one event per tiers and giving the object a fresh Guid for the next tiers.
 * Each database method opens a GCDataAccessSession bound to its BusinessResult, merges nested
 * results, checks IsSuccess between steps and calls Complete after a last success check; every
 * query is scoped to the domain from GCService.RenvoyerDomaine.
 */
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.GRC.DAL
{
    /// <summary>
    /// Cette classe DAL permet la gestion des événements
    /// </summary>
    public static class GRCEvenementDAL
    {
        #region Charger

        /// <summary>
        /// Permet de charger les données communes aux événements
        /// </summary>
        /// <param name="evenementId">L'Id de l'événement à charger</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur</returns>
        private static BusinessResult<TEvenement> ChargerEvenement<TEvenement>(Guid evenementId) where TEvenement : EvenementGRC, new()
        {
            // The result and an empty event exist before the session opens, and the event is
            // assigned to renvoi.Value after it closes. The caller therefore gets an object back
            // even when no row matches or a step fails; in that case it holds its constructor
            // defaults plus any fields already read.
            BusinessResult<TEvenement> renvoi = new BusinessResult<TEvenement>();
            TEvenement evenement = new TEvenement();
            // The session receives renvoi, and after each command the code reads renvoi.IsSuccess
            // to decide whether to go on. The steps run in a fixed order: main row, collaborators,
            // contact tiers, attachments.
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                //Récupérer les informations de l'événement + l'objet du commentaire
                #region Requête
                String queryStr = "SELECT E.GRCCategorieId, E.EtatSynchroId, E.GRCActionCommercialePeriodeId, E.SocieteId, E.Id, E.TiersId, E.Objet, C.Libelle, CASE WHEN FO.TiersId IS NULL THEN 'CLI' WHEN FO.TiersId IS NOT NULL THEN 'FOUR' END AS TypeTiers FROM GCGestCom.GRCEvenement  E LEFT JOIN GCGestCom.GRCEvenementCommentaire C ON C.DomaineId = E.DomaineId AND C.GRCEvenementId = E.Id LEFT JOIN CFGIP.VueFournisseur FO ON FO.DomaineId = E.DomaineId AND FO.TiersId = E.TiersId WHERE E.DomaineId = @DOMAINEID AND E.Id = @ID";
                #endregion
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", evenementId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Only the first row is used. TypeTiers comes from the CASE in the
                            // query: 'FOUR' when the tiers appears in VueFournisseur, otherwise
                            // 'CLI'.
                            ConstruireEvenement<TEvenement>(dataReader, evenement);
                        }
                    }

                }
                if (renvoi.IsSuccess)
                {
                    //Récupérer la liste des collaborateurs
                    BusinessResult<List<Guid>> resultListeCollaborateurId = ChargerListeCollaborateurId(evenement.Id);
                    // The collaborator load is a nested call with its own session. Merging its
                    // result into renvoi means a failure there skips the remaining loads and
                    // Complete. The Ids are copied into the event only while the merged result
                    // still reports success.
                    renvoi.Merge(resultListeCollaborateurId);
                    if (renvoi.IsSuccess)
                    {
                        evenement.ListeCollaborateurId.AddRange(resultListeCollaborateurId.Value);
                    }
                }
                if (renvoi.IsSuccess)
                {
                    //Récupérer la liste des contacts tiers
                    #region Requête
                    queryStr = "SELECT ContactTiersId FROM GCGestCom.GRCEvenementContactTiers WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                    #endregion
                    // Contact tiers Ids are gathered in a local list and appended to
                    // ListeContactCliFourId in one AddRange after the reader loop. The attachments
                    // step below instead adds each FichierId directly into ListePieceJointeId.
                    List<Guid> listeContactTiersId = new List<Guid>();
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenementId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                listeContactTiersId.Add(DataReaderHelper.GetValue<Guid>(dataReader, "ContactTiersId"));
                            }
                            evenement.ListeContactCliFourId.AddRange(listeContactTiersId);
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    //Récupérer la liste des pièces jointes
                    #region Requête
                    queryStr = "SELECT FichierId FROM GCGestCom.GRCEvenementFichier WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                    #endregion
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenementId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                evenement.ListePieceJointeId.Add(DataReaderHelper.GetValue<Guid>(dataReader, "FichierId"));
                            }
                        }
                    }
                }
                // Complete is reached only if the main row and all three link loads succeeded.
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            // ChargerRendezVous, ChargerAutre and ChargerTache take this object as their own Value
            // and write the subtype fields into it. It is returned whatever the outcome.
            renvoi.Value = evenement;
            return renvoi;
        }

        /// <summary>
        /// Permet de charger les événement (Rdv, Autre, VueTache)
        /// </summary>
        /// <param name="typeTiers">Le type de tiers</param>
        /// <param name="filtre">Les filtres</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur et la liste des RDV, Autre ou VueTache en fonction du type passé en paramètre si tout s'est bien passé (null si une erreur)</returns>
        public static BusinessResult<List<EvenementGRCListe>> ChargerListeEvenement(TypeTiersEnum typeTiers, FiltreTableauBordGRC filtre)
        {
            // The list and the dictionary hold the same EvenementGRCListe instances. The
            // dictionary, keyed by event Id, lets the collaborator pass find an event directly,
            // and what is added to an instance through it shows up in the returned list.
            BusinessResult<List<EvenementGRCListe>> renvoi = new BusinessResult<List<EvenementGRCListe>>();
            renvoi.Value = new List<EvenementGRCListe>();
            Dictionary<Guid, EvenementGRCListe> dictTiersIds = new Dictionary<Guid, EvenementGRCListe>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                // The SQL text is built from the filter first, and DonnerCommand binds parameters
                // under the same tests. A fragment that names @DateDebut, @DateFin or
                // @LISTETIERSID therefore always has that parameter bound.
                string querySQL = DonnerRequeteChargerListeEvenement(typeTiers, filtre);
                using (DataAccessCommand command = session.CreateSqlCommand(querySQL))
                {
                    DonnerCommand(filtre, command);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            EvenementGRCListe evenementGRC = CreerEvenementDepuisDataReader(dataReader);
                            // Dictionary.Add throws on a repeated key, so each event Id has to
                            // appear only once in the main query's result. AjouterEvenement writes
                            // one comment row per event, which keeps the comment LEFT JOIN to one
                            // row per event.
                            dictTiersIds.Add(evenementGRC.IdEvenement, evenementGRC);
                            renvoi.Value.Add(evenementGRC);
                        }
                    }
                }
                // A failed main query returns at once from inside the using block. The session is
                // disposed without Complete, and the partial list is handed back.
                if (!renvoi.IsSuccess)
                {
                    return renvoi;
                }

                //Charger la liste des utilisateurs pour chaque événements
                if (!EnumerableHelper.IsNullOrEmpty(dictTiersIds))
                {
                    // One query fetches the collaborators of every loaded event. The event Ids go
                    // in as a table-valued parameter joined on DomainId and Value. The block is
                    // skipped when nothing was loaded, so no empty table is sent.
                    querySQL = "SELECT GRCEvenementId, CollaborateurId FROM GCGestCom.GRCEvenementCollaborateur EC INNER JOIN @LISTEEVENEMENTID ListeId ON ListeId.DomainId = EC.DomaineId AND ListeId.Value = EC.GRCEvenementId WHERE DomaineId = @DOMAINEID ";
                    using (DataAccessCommand command = session.CreateSqlCommand(querySQL))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        // The dictionary keys become the table parameter, so only events returned
                        // by the main query are looked up.
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(dictTiersIds.Keys, "LISTEEVENEMENTID"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                EvenementGRCListe eveListe;
                                // TryGetValue skips a collaborator row whose event is not in the
                                // dictionary. A matching row appends its collaborator to that
                                // event's CollaborateurIds.
                                if (dictTiersIds.TryGetValue(DataReaderHelper.GetValue<Guid>(dataReader, "GRCEvenementId"), out eveListe))
                                {
                                    eveListe.CollaborateurIds.Add(DataReaderHelper.GetValue<Guid>(dataReader, "CollaborateurId"));
                                }
                            }
                            // When the filter names collaborators, any event sharing none of them
                            // is removed. Example: with filter {C1, C2}, an event with {C2, C3}
                            // stays and one with {C3} goes. An event with no collaborator row also
                            // goes, because an empty intersection has no element. Only the list is
                            // pruned; the dictionary keeps its entries but is not read afterwards.
                            if (!EnumerableHelper.IsNullOrEmpty(filtre.ListeCollaborateursId))
                            {
                                //On supprime tous les événements qui n'ont aucun tiers suivit par l'utilisateur
                                renvoi.Value.RemoveAll(e => !e.CollaborateurIds.Intersect(filtre.ListeCollaborateursId).Any());
                            }
                        }
                    }
                }

                // Complete runs only when the collaborator query also succeeded.
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
                return renvoi;
            }
        }

        /// <summary>
        /// Retourne la requête SQL
        /// </summary>
        /// <param name="typeTiers">Le type de tiers</param>
        /// <param name="filtre">le filtre</param>
        /// <returns>La requête SQL</returns>
        private static string DonnerRequeteChargerListeEvenement(TypeTiersEnum typeTiers, FiltreTableauBordGRC filtre)
        {
            // Builds one statement with two CTEs. CTE_Tiers lists tiers as people UNION companies,
            // with code, names, address Id and coordinates Id. CTE_EvenementDetail unites the
            // detail rows of the selected event kinds under a fixed list of eighteen columns, so
            // every branch must produce eighteen columns in that order. The final SELECT joins
            // both CTEs to GRCEvenement.
            string querySQL = "WITH CTE_Tiers (DomaineId, TiersId, Code, Prenom, Nom, AdresseId, CoordonneesId) as (";
            // Neither tiers fragment contains UNION; the keyword is added here between them. The
            // person fragment ends with a space, which keeps the concatenated text valid.
            querySQL += DonnerRequeteSQLPersonnePhysique(typeTiers);
            querySQL += "UNION ";
            querySQL += DonnerRequeteSQLEntreprise(typeTiers);
            // The column list in parentheses names the CTE columns by position, and the aliases
            // inside each branch are ignored. That is why the Autre and RDV branches can alias
            // EstTermine while the final SELECT reads D.EstTerminee.
            querySQL += "), CTE_EvenementDetail(DomaineId, GRCEvenementId, TypeEvenement, Sens, DateEvenement, \r\n                            DateFin, DateTermine, Rappel, PourcentageRealisation, Priorite, EstTerminee, TypeRdv, Adresse, Commune, \r\n                            CodePostal, TelephoneFixe, TelephonePortable, Email)AS (";
            //Union des RDV, Autre et Tache
            if (!filtre.TypeEvenement.HasValue || filtre.TypeEvenement == GRCTypeEvenementEnum.Tache)
            {
                // With no type filter, all three branches are added: Tache first, then RDV and
                // Autre, each preceded by UNION. With the filter set to one of these kinds, only
                // that branch is added and no UNION is written. Example: TypeEvenement =
                // RendezVous yields only the RDV branch. UNION also merges identical detail rows.
                querySQL += DonnerRequeteSQLEvenementTache(filtre);
            }
            if (!filtre.TypeEvenement.HasValue || filtre.TypeEvenement == GRCTypeEvenementEnum.RendezVous)
            {
                if (!filtre.TypeEvenement.HasValue)
                {
                    querySQL += "UNION ";
                }
                querySQL += DonnerRequeteSQLEvenementRDV(filtre);
            }
            // Autre, Courrier and EMail all come from GRCAutre. The narrowing to one of them
            // is done inside DonnerRequeteSQLEvenementAutre.
            if (!filtre.TypeEvenement.HasValue || filtre.TypeEvenement == GRCTypeEvenementEnum.Autre || filtre.TypeEvenement == GRCTypeEvenementEnum.Courrier || filtre.TypeEvenement == GRCTypeEvenementEnum.EMail)
            {
                if (!filtre.TypeEvenement.HasValue)
                {
                    querySQL += "UNION ";
                }
                querySQL += DonnerRequeteSQLEvenementAutre(filtre);
            }
            // The final SELECT prefers values from the detail row and falls back to the tiers. For
            // example, ISNULL takes D.Adresse when the RDV branch supplied one and
            // AdrTiers.Adresse otherwise. The Tache and Autre branches emit NULL for all six of
            // these fields, so their rows always show the tiers' address and contact data. The two
            // INNER JOINs drop events with no detail row, or whose tiers is not in CTE_Tiers for
            // the requested client or supplier kind.
            querySQL += ") SELECT E.Id, E.Objet, E.GRCCategorieId, E.TiersId, E.SocieteId, E.GRCActionCommercialePeriodeId,\r\n                                   D.TypeEvenement as TypeEvenement, D.DateEvenement, D.DateFin, D.DateTermine, D.Sens, D.Rappel,\r\n                                   D.PourcentageRealisation, D.Priorite, D.EstTerminee, D.TypeRdv,\r\n                                   ISNULL(D.Adresse, AdrTiers.Adresse) as Adresse,\r\n                                   ISNULL(D.Commune, AdrTiers.Commune) as Commune,\r\n                                   ISNULL(D.CodePostal, AdrTiers.CodePostal) as CodePostal,\r\n                                   ISNULL(D.TelephoneFixe, CoordTiers.TelephoneFixe) as TelephoneFixe,\r\n                                   ISNULL(D.TelephonePortable, CoordTiers.TelephonePortable) as TelephonePortable,\r\n                                   ISNULL(D.Email, CoordTiers.Email) as Email,\r\n                                   C.Libelle,  \r\n                                   T.Code, T.Prenom, T.Nom\r\n                            FROM GCGestCom.GRCEvenement as E\r\n                            INNER JOIN\tCTE_EvenementDetail as D ON E.DomaineId = D.DomaineId and E.Id = D.GRCEvenementId\r\n                            INNER JOIN  CTE_Tiers as T ON E.DomaineId = T.DomaineId and E.TiersId = T.TiersId ";
            if (!EnumerableHelper.IsNullOrEmpty(filtre.ListeTiersId))
            {
                // Restriction to chosen tiers is done by joining the table-valued parameter. The
                // join is added only when the list has entries, so a null or empty ListeTiersId
                // means all tiers.
                querySQL += "INNER JOIN @LISTETIERSID LTI ON LTI.DomainId = T.DomaineId AND LTI.Value = T.TiersId ";
            }
            // CoordTiers is an INNER JOIN, so events whose tiers has no matching VueCoordonnees
            // row leave the result. The address and comment joins are LEFT joins, so those parts
            // may be missing.
            querySQL += "INNER JOIN CFGIP.VueCoordonnees CoordTiers on CoordTiers.DomaineId = T.DomaineId AND CoordTiers.Id = T.CoordonneesId\r\n                            LEFT JOIN CFGIP.VueAdresse AdrTiers on AdrTiers.DomaineId = T.DomaineId AND AdrTiers.Id = T.AdresseId\r\n                            LEFT JOIN GCGestCom.GRCEvenementCommentaire C ON C.DomaineId = E.DomaineId AND C.GRCEvenementId = E.Id\r\n                            WHERE E.DomaineId = @DOMAINEID";
            return querySQL;
        }

        /// <summary>
        /// Donne le command filtré
        /// </summary>
        /// <param name="filtre">le filtre</param>
        /// <param name="command">le command à filtrer</param>
        private static void DonnerCommand(FiltreTableauBordGRC filtre, DataAccessCommand command)
        {
            // Binds only what the SQL may reference. DOMAINEID is always bound. The tiers table
            // and the two dates are bound only when the filter holds them, under the same tests
            // used while building the text.
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            if (!EnumerableHelper.IsNullOrEmpty(filtre.ListeTiersId))
            {
                command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(filtre.ListeTiersId, "LISTETIERSID"));
            }
            if (filtre.TypeEvenement.HasValue)
            {
                command.SetParam("TypeEvenement", (object)filtre.TypeEvenement);
            }
            if (filtre.DateDebut.HasValue)
            {
                command.SetParam("DateDebut", filtre.DateDebut);
            }
            if (filtre.DateFin.HasValue)
            {
                command.SetParam("DateFin", filtre.DateFin);
            }
        }

        /// <summary>
        /// Donne la requête SQL des événement Autre
        /// </summary>
        /// <param name="filtre">Le filtre</param>
        /// <returns>La requête SQL</returns>
        private static string DonnerRequeteSQLEvenementAutre(FiltreTableauBordGRC filtre)
        {
            // GRCAutre holds three kinds. They map to the event-type codes 'AUTRE', 'EMAIL' and
            // 'COURRIER', and their sent/received codes map to the 'SORTA'/'ENTRA' codes that
            // appointments also use. Every field tied to due dates, progress or places is NULL. A
            // type or direction code outside the WHEN cases yields NULL for that column.
            string querySQL = "SELECT A.DomaineId,\r\n                                           A.GRCEvenementId,\r\n                                           CASE WHEN A.GRCTypeAutreId = 'AUTRE' THEN 'AUTRE'\r\n                                                WHEN A.GRCTypeAutreId = 'EMAIL' THEN 'EMAIL'\r\n                                                WHEN A.GRCTypeAutreId = 'COURR' THEN 'COURRIER'\r\n                                                END as TypeEvenement,\r\n                                           CASE WHEN A.GRCSensAutreId ='ENVOY' THEN 'SORTA'\r\n                                                WHEN A.GRCSensAutreId ='RECUE' THEN 'ENTRA'\r\n                                                END as Sens,\r\n                                           A.Dt as DateEvenement,\r\n                                           null as DateFin,\r\n                                           null as DateTermine,\r\n                                           null as Rappel,\r\n                                           null as PourcentageRealisation,\r\n                                           null as Priorite,\r\n                                           null as EstTermine,\r\n                                           null as TypeRdv, \r\n                                           null as Adresse,\r\n                                           null as Commune,\r\n                                           null as CodePostal,\r\n                                           null as TelephoneFixe,\r\n                                           null as TelephonePortable,\r\n                                           null as Email\r\n                                    FROM GCGestCom.GRCAutre A\r\n                                    WHERE A.DomaineId = @DOMAINEID ";
            // Both date bounds are inclusive and test the single date Dt.
            if (filtre.DateDebut.HasValue)
            {
                querySQL += "AND A.Dt >= @DateDebut ";
            }
            if (filtre.DateFin.HasValue)
            {
                querySQL += "AND A.Dt <= @DateFin ";
            }
            // These tests run only when TypeEvenement is set, so with no type filter all three
            // kinds pass. Each condition starts with AND because the WHERE clause already exists.
            if (filtre.TypeEvenement == GRCTypeEvenementEnum.Autre)
            {
                querySQL += "AND A.GRCTypeAutreId = 'AUTRE' ";
            }
            if (filtre.TypeEvenement == GRCTypeEvenementEnum.EMail)
            {
                querySQL += "AND A.GRCTypeAutreId = 'EMAIL' ";
            }
            if (filtre.TypeEvenement == GRCTypeEvenementEnum.Courrier)
            {
                querySQL += "AND A.GRCTypeAutreId = 'COURR'";
            }
            return querySQL;
        }

        /// <summary>
        /// Donne la requête SQL des événement RDV
        /// </summary>
        /// <param name="filtre">Le filtre</param>
        /// <returns>La requête SQL</returns>
        private static string DonnerRequeteSQLEvenementRDV(FiltreTableauBordGRC filtre)
        {
            // Appointments take their date from DtDebut and their end from DtFin. The appointment
            // type code also sets the direction: TSORT or AEXTE gives 'SORTA', and TENTR or ADOMI
            // gives 'ENTRA'. Address and coordinates come from the appointment's own rows through
            // LEFT JOINs. They are NULL when it has none, and the outer ISNULL then uses the
            // tiers' values.
            string querySQL = "SELECT R.DomaineId,\r\n                                           R.GRCEvenementId,\r\n                                           'RENDEZ',\r\n                                           CASE WHEN R.GRCTypeRdvId = 'TSORT' OR R.GRCTypeRdvId = 'AEXTE' THEN 'SORTA'\r\n                                                WHEN R.GRCTypeRdvId = 'TENTR' OR R.GRCTypeRdvId = 'ADOMI' THEN 'ENTRA'\r\n                                                END as Sens,\r\n                                            R.DtDebut as DateEvenement,\r\n                                           R.DtFin as DateFin,\r\n                                           null as DateTermine,\r\n                                           R.Rappel,\r\n                                           null as PourcentageRealisation,\r\n                                           null as Priorite,\r\n                                           null as EstTermine,\r\n                                           R.GRCTypeRdvId as TypeRdv,\r\n                                           AdrRdv.Adresse,\r\n                                           AdrRdv.Commune,\r\n                                           AdrRdv.CodePostal,\r\n                                           CoordRdv.TelephoneFixe,\r\n                                           CoordRdv.TelephonePortable,\r\n                                           CoordRdv.Email\r\n                                    FROM GCGestCom.GRCRdv R\r\n                                    LEFT JOIN CFGIP.VueAdresse AdrRdv on AdrRdv.DomaineId = R.DomaineId AND AdrRdv.Id = R.AdresseId\r\n                                    LEFT JOIN CFGIP.VueCoordonnees CoordRdv on CoordRdv.DomaineId = R.DomaineId AND CoordRdv.Id = R.CoordonneesId\r\n                                    WHERE R.DomaineId = @DOMAINEID ";
            if (filtre.DateDebut.HasValue)
            {
                querySQL += "AND R.DtDebut >= @DateDebut ";
            }
            if (filtre.DateFin.HasValue)
            {
                // The upper bound moves the start back one day before comparing, so appointments
                // starting up to a day after DateFin still pass. Example: with DateFin 10 March
                // 00:00, DtDebut 10 March 15:00 becomes 9 March 15:00, which is <= DateFin, so it
                // is kept. DtDebut 11 March 15:00 becomes 10 March 15:00 and is excluded.
                querySQL += "AND DateAdd(DAY,-1, R.DtDebut) <= @DateFin ";
            }
            return querySQL;
        }

        /// <summary>
        /// Donne la requête SQL des événement Tache
        /// </summary>
        /// <param name="filtre">Le filtre</param>
        /// <returns>La requête SQL</returns>
        private static string DonnerRequeteSQLEvenementTache(FiltreTableauBordGRC filtre)
        {
            // Tasks have no direction. DateFin carries the due date DtEcheance and DateTermine the
            // completion date DtFinRealisation. Progress, priority and the completion flag come
            // straight from the task row.
            string querySQL = "select T.DomaineId,\r\n                                           T.GRCEvenementId,\r\n                                           'TACHE',\r\n                                           null as Sens,\r\n                                           T.DtDebut as DateEvenement,\r\n                                           T.DtEcheance as DateFin,\r\n                                           T.DtFinRealisation as DateTermine,\r\n                                           T.Rappel,\r\n                                           T.PourcentageRealisation,\r\n                                           T.GRCPrioriteId as Priorite,\r\n                                           T.EstTerminee,\r\n                                           null as TypeRdv,\r\n                                           null as Adresse,\r\n                                           null as Commune,\r\n                                           null as CodePostal,\r\n                                           null as TelephoneFixe,\r\n                                           null as TelephonePortable,\r\n                                           null as Email\r\n                                    FROM GCGestCom.GRCTache T\r\n                                    WHERE T.DomaineId = @DOMAINEID ";
            if (filtre.DateDebut.HasValue)
            {
                // A task with a start date is filtered on DtDebut; one without falls back to
                // DtEcheance. Example: with DateDebut 1 March, a task with DtDebut NULL and
                // DtEcheance 5 March is kept. A task with DtDebut 20 February is excluded, even if
                // its due date is later.
                querySQL += "AND (T.DtDebut >= @DateDebut OR (T.DtDebut IS NULL AND T.DtEcheance >= @DateDebut)) ";
            }
            if (filtre.DateFin.HasValue)
            {
                // The upper bound uses the same fallback. A task is kept when its start lies
                // within the range, or its due date does if it has no start.
                querySQL += "AND (T.DtDebut <= @DateFin OR (T.DtDebut IS NULL AND T.DtEcheance <= @DateFin)) ";
            }
            return querySQL;
        }

        /// <summary>
        /// Donne la requête SQL d'une personne physique en fonction du type de tier passé en paramètre
        /// </summary>
        /// <param name="typeTiers">Le type de tiers</param>
        /// <returns>La requête SQL</returns>
        private static string DonnerRequeteSQLPersonnePhysique(TypeTiersEnum typeTiers)
        {
            // Produces the CTE_Tiers columns for natural persons. Code comes from the client or
            // supplier view joined as VFC, and Nom is the usage name of the latest description.
            string querySQL = "SELECT \r\n                                                    VT.DomaineId,\r\n                                                    VT.Id,\r\n                                                    VFC.Code,\r\n                                                    PP.Prenom,\r\n                                                    PPD.NomUsage as Nom,\r\n                                                    PPD.AdresseId as Adresse,\r\n                                                    VT.CoordonneesId\r\n                                                FROM CFGIP.VueTiers VT ";
            // The inner join on VueFournisseur or VueClient is what limits the tiers to the
            // requested kind. It also supplies the VFC alias read for Code in the SELECT.
            if (typeTiers == TypeTiersEnum.Four)
            {
                querySQL += "INNER JOIN CFGIP.VueFournisseur VFC ON VFC.DomaineId = VT.DomaineId AND VFC.TiersId = VT.Id ";
            }
            else if (typeTiers == TypeTiersEnum.Cli)
            {
                querySQL += "INNER JOIN CFGIP.VueClient VFC ON VFC.DomaineId = VT.DomaineId AND VFC.TiersId = VT.Id ";
            }
            // The description is matched on both the last description Id and its ADate, which
            // picks one description row per person.
            querySQL += "INNER JOIN CFGIP.VuePersonnePhysique PP on PP.DomaineId = VT.DomaineId AND PP.TiersId = VT.Id\r\n                                                INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD on PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.DerniereDescriptionPersonnePhysiqueId and ppd.ADate = pp.DerniereDescriptionADate\r\n                                                WHERE VT.DomaineId = @DOMAINEID ";
            return querySQL;
        }

        /// <summary>
        /// Permet de donner la requête SQL d'une entreprise en fonction du type de tier passé en paramètre
        /// </summary>
        /// <param name="typeTiers">Le type de tier</param>
        /// <returns>La requête SQL</returns>
        private static string DonnerRequeteSQLEntreprise(TypeTiersEnum typeTiers)
        {
            // For companies, Nom is Denomination when present and the description's Nom otherwise.
            // Prenom is taken from the description as is, and the registered office address fills
            // the Adresse column.
            string querySQL = "select \r\n                                            VT.DomaineId,\r\n                                            VT.Id,\r\n                                            VFC.Code,\r\n                                            ENTD.Prenom,\r\n                                        CASE WHEN ENTD.Denomination IS NOT NULL THEN ENTD.Denomination \r\n                                            WHEN ENTD.Denomination IS NULL THEN ENTD.Nom \r\n                                            END as Nom,\r\n                                            ENTD.SiegeSocialId as Adresse,\r\n                                            VT.CoordonneesId\r\n                                        FROM CFGIP.VueTiers VT ";
            if (typeTiers == TypeTiersEnum.Four)
            {
                querySQL += "INNER JOIN CFGIP.VueFournisseur VFC ON VFC.DomaineId = VT.DomaineId AND VFC.TiersId = VT.Id ";
            }
            else if (typeTiers == TypeTiersEnum.Cli)
            {
                querySQL += "INNER JOIN CFGIP.VueClient VFC ON VFC.DomaineId = VT.DomaineId AND VFC.TiersId = VT.Id ";
            }
            // As in the person query, the latest description is picked by Id and ADate. No space
            // follows @DOMAINEID, but the closing parenthesis appended next keeps the SQL valid.
            querySQL += "INNER JOIN CFGIP.VueEntreprise ENT on ENT.DomaineId = VT.DomaineId AND ENT.TiersId = VT.Id\r\n                                        INNER JOIN CFGIP.VueEntrepriseDescription ENTD on ENTD.DomaineId = ENT.DomaineId AND ENTD.EntrepriseTiersId = ENT.DerniereDescriptionEntrepriseId AND ENTD.ADate = ENT.DerniereDescriptionADate\r\n                                        WHERE VT.DomaineId = @DOMAINEID";
            return querySQL;
        }

        /// <summary>
        /// Crée un objet EvenementGrc à partir d'un document reader
        /// </summary>
        /// <param name="reader">Le document reader</param>
        /// <returns>L'objet EvenementGRC</returns>
        private static EvenementGRCListe CreerEvenementDepuisDataReader(DataAccessReaderResult reader)
        {
            // Maps one dashboard row. Sens, Priorite and TypeRdv arrive as text codes and are
            // parsed into nullable enums, so a NULL column becomes null; Tache rows, for example,
            // give NULL for Sens. Rappel and EstTerminee are read with false as the fallback,
            // which covers the NULLs that the Autre and RDV branches produce.
            return new EvenementGRCListe()
            {
                IdEvenement = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                Date = DataReaderHelper.GetNullableValue<DateTime>(reader, "DateEvenement"),
                TiersID = DataReaderHelper.GetValue<Guid>(reader, "TiersId"),
                CodeTiers = DataReaderHelper.GetStringValue(reader, "Code"),
                NomTiers = DataReaderHelper.GetStringValue(reader, "Nom"),
                PrenomTiers = DataReaderHelper.GetStringValue(reader, "Prenom"),
                Adresse = DataReaderHelper.GetStringValue(reader, "Adresse"),
                CodePostal = DataReaderHelper.GetStringValue(reader, "CodePostal"),
                Commune = DataReaderHelper.GetStringValue(reader, "Commune"),
                Objet = DataReaderHelper.GetStringValue(reader, "Objet"),
                Libelle = DataReaderHelper.GetStringValue(reader, "Libelle"),
                CategorieId = DataReaderHelper.GetNullableValue<Guid>(reader, "GRCCategorieId"),
                ActionCommercialeId = DataReaderHelper.GetNullableValue<Guid>(reader, "GRCActionCommercialePeriodeId"),
                Rappel = DataReaderHelper.GetValue<bool>(reader, "Rappel", false),
                Sens = EnumHelper.GetValueOfEnum<GRCSensEnum?>(DataReaderHelper.GetStringValue(reader, "Sens")),
                EtatAvancement = DataReaderHelper.GetNullableValue<Int32>(reader, "PourcentageRealisation"),
                DateFin = DataReaderHelper.GetNullableValue<DateTime>(reader, "DateFin"),
                DateEstTermine = DataReaderHelper.GetNullableValue<DateTime>(reader, "DateTermine"),
                SocieteId = DataReaderHelper.GetValue<Guid>(reader, "SocieteId"),
                TelephoneFixe = DataReaderHelper.GetStringValue(reader, "TelephoneFixe"),
                TelephonePortable = DataReaderHelper.GetStringValue(reader, "TelephonePortable"),
                Email = DataReaderHelper.GetStringValue(reader, "Email"),
                Priorite = EnumHelper.GetValueOfEnum<PrioriteEnum?>(DataReaderHelper.GetStringValue(reader, "Priorite")),
                TypeRDV = EnumHelper.GetValueOfEnum<GRCTypeRDVEnum?>(DataReaderHelper.GetStringValue(reader, "TypeRDV")),
                TypeEvenement = DataReaderHelper.GetEnumValue<GRCTypeEvenementEnum>(reader, "TypeEvenement"),
                EstTermine = DataReaderHelper.GetValue<bool>(reader, "EstTerminee", false)
            };
        }

        /// <summary>
        /// Permet de charger la liste des événementGRC d'un client
        /// </summary>
        /// <param name="tiersId">L'id du tiers</param>
        /// <returns>Un résultat métier - BusinessResult - retourne la liste des événements false s'il y a une erreur</returns>
        public static BusinessResult<List<EvenementGRCListe>> ChargerListeEvenementsGRCCliFour(Guid tiersId)
        {
            // Loads a short list of all events of one tiers, of every kind, ordered by date. No
            // collaborator, contact or attachment data is read.
            BusinessResult<List<EvenementGRCListe>> renvoi = new BusinessResult<List<EvenementGRCListe>>();
            renvoi.Value = new List<EvenementGRCListe>();
            #region Requête
            // The CTE reduces each kind to date, direction and appointment type. Unlike
            // ChargerListeEvenement, a task is dated here by its due date DtEcheance, not its
            // start. The final SELECT keeps only this tiers' events and sorts them by that date.
            String queryStr = @"WITH CTE_Evenement(DomaineId, GRCEvenementId, TypeEvenement, Sens, DateEvenement, TypeRdv) AS(" +
                                "SELECT T.DomaineId, T.GRCEvenementId, 'TACHE' AS TypeEvenement, null as Sens, T.DtEcheance as DateEvenement, null as TypeRdv FROM GCGestCom.GRCTache T WHERE T.DomaineId = @DOMAINEID " +
                                "UNION " +
                                "SELECT R.DomaineId, R.GRCEvenementId, 'RENDEZ' AS TypeEvenement, " +
                                "CASE WHEN R.GRCTypeRdvId = 'TSORT' OR R.GRCTypeRdvId = 'AEXTE' THEN 'SORTA' WHEN R.GRCTypeRdvId = 'TENTR' OR R.GRCTypeRdvId = 'ADOMI' THEN 'ENTRA' END as Sens, " +
                                "R.DtDebut as DateEvenement, R.GRCTypeRdvId as TypeRdv FROM GCGestCom.GRCRdv R WHERE R.DomaineId = @DOMAINEID " +
                                "UNION " +
                                "SELECT A.DomaineId, A.GRCEvenementId, " +
                                "CASE WHEN A.GRCTypeAutreId = 'AUTRE' THEN 'AUTRE' WHEN A.GRCTypeAutreId = 'EMAIL' THEN 'EMAIL' WHEN A.GRCTypeAutreId = 'COURR' THEN 'COURRIER' END as TypeEvenement, " +
                                "CASE WHEN A.GRCSensAutreId = 'ENVOY' THEN 'SORTA' WHEN A.GRCSensAutreId = 'RECUE' THEN 'ENTRA' END as Sens, " +
                                "A.Dt as DateEvenement, null as TypeRdv FROM GCGestCom.GRCAutre A WHERE A.DomaineId = @DOMAINEID) " +
                                "SELECT g.Id, g.Objet, g.GRCCategorieId, g.GRCCategorieId, ce.TypeEvenement, ce.Sens, ce.DateEvenement, ce.TypeRdv FROM GCGestCom.GRCEvenement g " +
                                "INNER JOIN  CTE_Evenement ce ON ce.DomaineId = g.DomaineId AND ce.GRCEvenementId = g.Id " +
                                "WHERE g.DomaineId = @DOMAINEID AND g.TiersId = @TIERSID ORDER BY ce.DateEvenement ";
            #endregion
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("TIERSID", tiersId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Rows are mapped by CreerEvenementListeCliFourDepuisDataReader, which
                            // reads only the columns this query returns.
                            renvoi.Value.Add(CreerEvenementListeCliFourDepuisDataReader(dataReader));
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Crée un objet événement liste à partir d'un document reader
        /// </summary>
        /// <param name="reader">Le doccument reader</param>
        /// <returns>L'objet événement liste retourner</returns>
        private static EvenementGRCListe CreerEvenementListeCliFourDepuisDataReader(DataAccessReaderResult reader)
        {
            // TypeEvenement is parsed with the non-nullable enum from the codes the CTE produces.
            // Sens and TypeRDV are nullable because task rows give NULL for both, and
            // non-appointment rows give NULL for TypeRdv.
            return new EvenementGRCListe()
            {
                IdEvenement = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                TypeEvenement = EnumHelper.GetValueOfEnum<GRCTypeEvenementEnum>(DataReaderHelper.GetStringValue(reader, "TypeEvenement")),
                Date = DataReaderHelper.GetNullableValue<DateTime>(reader, "DateEvenement"),
                Objet = DataReaderHelper.GetStringValue(reader, "Objet"),
                CategorieId = DataReaderHelper.GetNullableValue<Guid>(reader, "GRCCategorieId"),
                Sens = EnumHelper.GetValueOfEnum<GRCSensEnum?>(DataReaderHelper.GetStringValue(reader, "Sens")),
                TypeRDV = EnumHelper.GetValueOfEnum<GRCTypeRDVEnum?>(DataReaderHelper.GetStringValue(reader, "TypeRDV"))
            };
        }

        /// <summary>
        /// Charge toutes les données d'un événement et les construit
        /// </summary>
        /// <param name="dataReader">Un document reader ouvert contenant les données</param>
        /// <param name="evenement">L'événement où il faut ajouter les données</param>
        private static void ConstruireEvenement<TEvenement>(DataAccessReaderResult dataReader, TEvenement evenement) where TEvenement : EvenementGRC
        {
            // Fills only the shared fields read by ChargerEvenement. The single stored TiersId
            // becomes the only entry added to ListeTiersId, because each stored event row carries
            // one tiers.
            evenement.ActionComPeriodeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GRCActionCommercialePeriodeId");
            evenement.CategorieId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GRCCategorieId");
            evenement.EtatSynchroId = DataReaderHelper.GetStringValue(dataReader, "EtatSynchroId");
            evenement.ListeTiersId.Add(DataReaderHelper.GetGuidValue(dataReader, "TiersId"));
            evenement.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            evenement.Objet = DataReaderHelper.GetStringValue(dataReader, "Objet");
            evenement.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
            evenement.Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle");
            // TypeTiers comes from the 'CLI'/'FOUR' CASE in the load query.
            evenement.TypeTiers = EnumHelper.GetValueOfEnum<TypeTiersEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeTiers"));
        }

        #endregion

        #region Generic Evenement

        /// <summary>
        /// Permet de supprimer les données communes aux événements d'un événement spécifié
        /// </summary>
        /// <param name="evenementId">L'Id de l'événement</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur</returns>
        private static BusinessResult SupprimerEvenement(Guid evenementId)
        {
            // Removes everything the event kinds share for one event: link rows and comment first,
            // the GRCEvenement row last. The subtype row is deleted by the callers before they
            // call this method.
            BusinessResult renvoi = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                String queryStr = "DELETE FROM GCGestCom.GRCEvenementCollaborateur WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", evenementId);
                    using (DataAccessResult result = command.ExecuteNonQuery())
                    {
                        // A failed delete returns at once, and the session is disposed without
                        // Complete. None of the later deletes run.
                        if (!renvoi.IsSuccess)
                        {
                            return renvoi;
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    #region requête
                    queryStr = "DELETE FROM GCGestCom.GRCEvenementContactTiers WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenementId);
                        using (DataAccessResult result = command.ExecuteNonQuery())
                        {
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    #region requête
                    queryStr = "DELETE FROM GCGestCom.GRCEvenementCommentaire WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenementId);
                        using (DataAccessResult result = command.ExecuteNonQuery())
                        {
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    #region requête
                    queryStr = "DELETE FROM GCGestCom.GRCEvenementFichier WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenementId);
                        using (DataAccessResult result = command.ExecuteNonQuery())
                        {
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    #region requête
                    // The event row goes last, after every row keyed on its GRCEvenementId.
                    queryStr = "DELETE FROM GCGestCom.GRCEvenement WHERE DomaineId = @DOMAINEID AND Id = @ID";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", evenementId);
                        using (DataAccessResult result = command.ExecuteNonQuery())
                        {
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet d'ajouter les données communes aux événements d'un événement spécifié
        /// </summary>
        /// <param name="evenement">L'événement</param>
        /// <param name="tiersId">L'Id du tiers</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur</returns>
        private static BusinessResult AjouterEvenement<TEvenement>(TEvenement evenement, Guid tiersId) where TEvenement : EvenementGRC
        {
            // Writes the shared part of a new event. The tiers is passed separately because the
            // callers loop over ListeTiersId and store one GRCEvenement row per tiers. The callers
            // assign a new evenement.Id for each pass.
            BusinessResult renvoi = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                String queryStr = "INSERT INTO GCGestCom.GRCEvenement (DomaineId, Id, GRCCategorieId, EtatSynchroId, GRCActionCommercialePeriodeId, SocieteId, TiersId, Objet) " +
                                "VALUES (@DOMAINEID, @ID, @GRCCATEGORIEID, @ETATSYNCHROID, @GRCACTIONCOMMERCIALEPERIODEID, @SOCIETEID, @TIERSID, @OBJET)";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", evenement.Id);
                    command.SetParam("GRCCATEGORIEID", evenement.CategorieId);
                    command.SetParam("ETATSYNCHROID", evenement.EtatSynchroId);
                    command.SetParam("GRCACTIONCOMMERCIALEPERIODEID", evenement.ActionComPeriodeId);
                    command.SetParam("SOCIETEID", evenement.SocieteId);
                    command.SetParam("TIERSID", tiersId);
                    command.SetParam("OBJET", evenement.Objet);
                    command.ExecuteNonQuery();
                }
                // Each collaborator gets its own INSERT with a fresh command, and the Count check
                // skips the block for an empty list. Contact tiers and attachments follow the same
                // pattern.
                if (renvoi.IsSuccess && evenement.ListeCollaborateurId.Count > 0)
                {
                    #region requête
                    queryStr = "INSERT INTO GCGestCom.GRCEvenementCollaborateur(DomaineId, CollaborateurId, GRCEvenementId) " +
                                "VALUES (@DOMAINEID, @COLLABORATEURID, @GRCEVENEMENTID)";
                    #endregion
                    foreach (Guid itemCollaborateurId in evenement.ListeCollaborateurId)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("GRCEVENEMENTID", evenement.Id);
                            command.SetParam("COLLABORATEURID", itemCollaborateurId);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                if (renvoi.IsSuccess && evenement.ListeContactCliFourId.Count > 0)
                {
                    #region requête
                    queryStr = "INSERT INTO GCGestCom.GRCEvenementContactTiers(DomaineId, GRCEvenementId, ContactTiersId) " +
                                "VALUES (@DOMAINEID, @GRCEVENEMENTID, @CONTACTTIERSID)";
                    #endregion requête
                    foreach (Guid itemContactTiersId in evenement.ListeContactCliFourId)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("GRCEVENEMENTID", evenement.Id);
                            command.SetParam("CONTACTTIERSID", itemContactTiersId);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                // The comment row is inserted on every save, even when Libelle is null. Each event
                // written here therefore has one GRCEvenementCommentaire row, which the load
                // queries reach through a LEFT JOIN.
                if (renvoi.IsSuccess)
                {
                    #region requête
                    queryStr = "INSERT INTO GCGestCom.GRCEvenementCommentaire(DomaineId, GRCEvenementId, Libelle) " +
                                "VALUES (@DOMAINEID, @GRCEVENEMENTID, @LIBELLE)";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenement.Id);
                        command.SetParam("LIBELLE", evenement.Libelle);
                        command.ExecuteNonQuery();
                    }
                }
                // Only the FichierId references are stored here, one row per attachment Id.
                if (renvoi.IsSuccess && evenement.ListePieceJointeId.Count > 0)
                {
                    #region requête
                    queryStr = "INSERT INTO GCGestCom.GRCEvenementFichier (DomaineId, GRCEvenementId, FichierId) " +
                                "VALUES (@DOMAINEID, @GRCEVENEMENTID, @FICHIERID)";
                    #endregion requête
                    foreach (Guid fichierId in evenement.ListePieceJointeId)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("GRCEVENEMENTID", evenement.Id);
                            command.SetParam("FICHIERID", fichierId);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de vérifier si un événement paramétré existe dans la base
        /// </summary>
        /// <param name="evenementId">L'Id de l'événement</param>
        /// <returns>Le résultat métier - BusinessResult - true si l'événemnet existe, false sinon (false si une erreur)</returns>
        private static BusinessResult<bool> EvenementExiste(Guid evenementId)
        {
            // Value starts false and becomes true as soon as a row is read, whatever
            // GRCCategorieId holds, even NULL. The selected column's value is never read.
            BusinessResult<bool> renvoi = new BusinessResult<bool>();
            renvoi.Value = false;
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                String queryStr = "SELECT GRCCategorieId FROM GCGestCom.GRCEvenement WHERE DomaineId = @DOMAINEID AND Id = @ID";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", evenementId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            renvoi.Value = true;
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        #endregion Generic Evenement

        #region RDV
        /// <summary>
        /// Permet de charger le rendez-vous spécifié
        /// </summary>
        /// <param name="evenementId">L'Id du rendez-vous</param>
        /// <returns>Le résultat métier - BusinessResult - retourne le rendez-vous charger - null s'il y a une erreur</returns>
        public static BusinessResult<RendezVousGRC> ChargerRendezVous(Guid evenementId)
        {
            // Builds an appointment in two stages inside one outer session. ChargerEvenement
            // supplies the shared fields, then the GRCRdv row supplies type, dates, coordinates
            // and address.
            BusinessResult<RendezVousGRC> renvoi = new BusinessResult<RendezVousGRC>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                BusinessResult<RendezVousGRC> rdvEvenement = ChargerEvenement<RendezVousGRC>(evenementId);
                renvoi.Merge(rdvEvenement);
                // Value is taken from the nested result, and the RDV query below runs only if that
                // result succeeded.
                renvoi.Value = rdvEvenement.Value;
                //Récupérer les informations la suite du rendez-vous
                if (renvoi.IsSuccess)
                {
                    #region Requête
                    // Reads the CFGIP.Coordonnees and CFGIP.Adresse tables with every field needed
                    // to rebuild the objects. The LEFT JOINs keep the appointment when either Id
                    // is NULL.
                    String queryStr = "SELECT R.GRCTypeRdvId, R.DtDebut, R.DtFin, R.Rappel, R.CoordonneesId, R.AdresseId, C.TelephoneFixe, C.TelephonePortable, C.TelephoneFax, C.Email, C.SiteWeb, A.Adresse, A.Complement, A.CodePostal, A.Commune, A.CodeInseeCommune, A.DepartementId, A.Province, A.BoitePostale, A.CodePostalBureauDistrib, A.CommuneBureauDistrib, A.Cedex, A.CountryId FROM GCGestCom.GRCRdv R LEFT JOIN CFGIP.Coordonnees C ON C.DomaineId = R.DomaineId AND C.Id = R.CoordonneesId LEFT JOIN CFGIP.Adresse A ON A.DomaineId = R.DomaineId AND A.Id = R.AdresseId WHERE R.DomaineId = @DOMAINEID AND R.GRCEvenementId = @GRCEVENEMENTID";
                    #endregion
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", evenementId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                // If no GRCRdv row exists, the subtype fields keep their defaults.
                                ConstruireRendezVous(dataReader, renvoi.Value);
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de construire les données d'un rendez-vous en fonction d'un document reader
        /// </summary>
        /// <param name="dataReader">Un document reader ouvert contenant les données d'un rendez-vous</param>
        /// <param name="rdv">Le rendez-vous où il faut apporter les données</param>
        private static void ConstruireRendezVous(DataAccessReaderResult dataReader, RendezVousGRC rdv)
        {
            // The type code, both dates and Rappel are read as non-nullable values.
            rdv.TypeDeRdv = EnumHelper.GetValueOfEnum<GRCTypeRDVEnum>(DataReaderHelper.GetStringValue(dataReader, "GRCTypeRdvId"));
            rdv.DtDebut = DataReaderHelper.GetValue<DateTime>(dataReader, "DtDebut");
            rdv.DtFin = DataReaderHelper.GetValue<DateTime>(dataReader, "DtFin");
            rdv.Rappel = DataReaderHelper.GetValue<bool>(dataReader, "Rappel");
            //Coordonnées du RDV
            Guid? coordonneesId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CoordonneesId");
            // With stored coordinates, the object is filled from the joined columns. Without them,
            // a blank Coordonnees with a new Guid is created. CreerRendezVous treats any non-null
            // CoordonneesRDV as data to store, so saving this appointment back writes an empty
            // coordinates row under that Guid.
            if (coordonneesId != null)
            {
                rdv.CoordonneesRDV = new Coordonnees();
                rdv.CoordonneesRDV.Id = coordonneesId.Value;
                rdv.CoordonneesRDV.TelephoneFax = DataReaderHelper.GetStringValue(dataReader, "TelephoneFax");
                rdv.CoordonneesRDV.TelephoneFixe = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe");
                rdv.CoordonneesRDV.TelephonePortable = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable");
                rdv.CoordonneesRDV.SiteWeb = DataReaderHelper.GetStringValue(dataReader, "SiteWeb");
                rdv.CoordonneesRDV.Email = DataReaderHelper.GetStringValue(dataReader, "Email");
            }
            else
            {
                rdv.CoordonneesRDV = new Coordonnees() { Id = Guid.NewGuid() };
            }
            //Adresse du RDV
            Guid? adresseId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "AdresseId");
            // The address follows the same pattern. The fallback Adresse gets no Id here, so its
            // Id is whatever the Adresse constructor sets.
            if (adresseId != null)
            {
                rdv.AdresseRDV = new Adresse();
                rdv.AdresseRDV.Id = adresseId.Value;
                rdv.AdresseRDV.LibelleAdresse = DataReaderHelper.GetStringValue(dataReader, "Adresse");
                rdv.AdresseRDV.Complement = DataReaderHelper.GetStringValue(dataReader, "Complement");
                rdv.AdresseRDV.CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal");
                rdv.AdresseRDV.Commune = DataReaderHelper.GetStringValue(dataReader, "Commune");
                rdv.AdresseRDV.CodeInseeCommune = DataReaderHelper.GetStringValue(dataReader, "CodeInseeCommune");
                rdv.AdresseRDV.Departement = DataReaderHelper.GetStringValue(dataReader, "DepartementId");
                rdv.AdresseRDV.Province = DataReaderHelper.GetStringValue(dataReader, "Province");
                rdv.AdresseRDV.BoitePostale = DataReaderHelper.GetStringValue(dataReader, "BoitePostale");
                rdv.AdresseRDV.CodePostalBureauDistrib = DataReaderHelper.GetStringValue(dataReader, "CodePostalBureauDistrib");
                rdv.AdresseRDV.CommuneBureauDistrib = DataReaderHelper.GetStringValue(dataReader, "CommuneBureauDistrib");
                rdv.AdresseRDV.Cedex = DataReaderHelper.GetStringValue(dataReader, "Cedex");
                rdv.AdresseRDV.Pays = DataReaderHelper.GetStringValue(dataReader, "CountryId");
            }
            else
            {
                rdv.AdresseRDV = new Adresse();
            }
        }

        #region Supprimer

        /// <summary>
        /// Permet de supprimer le rendez-vous spécifié
        /// </summary>
        /// <param name="rendezVousId">L'Id du rendez-vous</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur</returns>
        public static BusinessResult SupprimerRendezVous(Guid rendezVousId)
        {
            // Deletes an appointment, then the address and coordinates rows it referred to. Each
            // of those is deleted only if no other appointment still uses it.
            BusinessResult renvoi = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                Guid? adresseRdvId = null;
                Guid? coordonneesRdvId = null;
                #region requête
                // The address and coordinates Ids are read before the GRCRdv row is deleted,
                // because they are taken from that row.
                string queryStr = "SELECT AdresseId, CoordonneesId FROM GCGestCom.GRCRdv WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", rendezVousId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            adresseRdvId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "AdresseId");
                            coordonneesRdvId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CoordonneesId");
                        }
                    }

                }
                if (renvoi.IsSuccess)
                {
                    #region requête
                    queryStr = "DELETE FROM GCGestCom.GRCRdv WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", rendezVousId);
                        using (DataAccessResult result = command.ExecuteNonQuery())
                        {
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }
                // The shared event data is removed next through SupprimerEvenement, and its result
                // is merged into renvoi.
                if (renvoi.IsSuccess)
                {
                    //Méthode generique de suppression d'événement
                    renvoi.Merge(SupprimerEvenement(rendezVousId));
                }

                // The address is removed only when ExisteRendezVousAvecMemeAdresse finds no other
                // appointment using it. Example: if appointments A and B share address X, deleting
                // A leaves X because B still uses it; deleting B afterwards removes X.
                if (adresseRdvId.HasValue)
                {
                    BusinessResult<bool> resultatRequeteAdresse = ExisteRendezVousAvecMemeAdresse(rendezVousId, adresseRdvId.Value);
                    renvoi.Merge(resultatRequeteAdresse);
                    if (renvoi.IsSuccess && !resultatRequeteAdresse.Value)
                    {
                        //Suppression de l'adresse du RDV
                        using (DataAccessCommand command = session.CreateStoredProcCommand("CFGIP.AdresseSupprimer"))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            // The stored procedure takes a list, so the single Id is wrapped in a
                            // one-element list under LISTEADRESSE.
                            SQLHelperGC.AlimenterSqlDataRecordCFGIPGuidList(new List<Guid>() { adresseRdvId.Value }, "LISTEADRESSE", command);
                            command.ExecuteNonQuery();
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }
                // Coordinates follow the same sharing rule as the address, through
                // ExisteRendezVousAvecMemeCoordonnees and CFGIP.CoordonneeSupprimer.
                if (coordonneesRdvId != null)
                {
                    BusinessResult<bool> resultatRequeteCoordonnees = ExisteRendezVousAvecMemeCoordonnees(rendezVousId, coordonneesRdvId.Value);
                    renvoi.Merge(resultatRequeteCoordonnees);
                    if (renvoi.IsSuccess && !resultatRequeteCoordonnees.Value)
                    {
                        //Suppression des coordonnées du RDV
                        using (DataAccessCommand command = session.CreateStoredProcCommand("CFGIP.CoordonneeSupprimer"))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            SQLHelperGC.AlimenterSqlDataRecordCFGIPGuidList(new List<Guid>() { coordonneesRdvId.Value }, "LISTECOORDONNEE", command);
                            command.ExecuteNonQuery();
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                    }
                }

                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de savoir si un rendez vous d'id spécifié a une adresse avec l'id d'adresse spécifié
        /// </summary>
        /// <param name="rdvId">L'Id du rendez vous</param>
        /// <param name="adresseId">L'Id de l'adresse</param>
        /// <returns>Le résultat métier - Businessresult - renvoi vrai si le rendez vous à une adresse identique, false s'il y a une erreur ou si le rendez vous a une adresse différente</returns>
        private static BusinessResult<bool> ExisteRendezVousAvecMemeAdresse(Guid rdvId, Guid adresseId)
        {
            // Returns true when an appointment other than rdvId in the domain references
            // adresseId, and false when none does. Because of the <> test, rdvId's own row never
            // counts.
            BusinessResult<bool> renvoi = new BusinessResult<bool>();
            renvoi.Value = false;
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête

                string queryStr = "SELECT g.AdresseId FROM GCGestCom.GRCRdv g WHERE g.AdresseId = @ADRESSEID AND g.GRCEvenementId <> @GRCEVENEMENTID AND g.DomaineId = @DOMAINEID ";

                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("ADRESSEID", adresseId);
                    command.SetParam("GRCEVENEMENTID", rdvId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // One row is enough; further matches are not read.
                        if (dataReader.Read())
                        {
                            renvoi.Value = true;
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de savoir si un rendez vous d'id spécifié a une coordonnée avec l'id de coordonnée spécifié
        /// </summary>
        /// <param name="rdvId">L'Id du rendez vous</param>
        /// <param name="coordonneesId">L'Id de la coordonnée</param>
        /// <returns>Le résultat métier - Businessresult - renvoi vrai si le rendez vous à une coordonnée identique, false s'il y a une erreur ou si le rendez vous a une coordonnée différente</returns>
        private static BusinessResult<bool> ExisteRendezVousAvecMemeCoordonnees(Guid rdvId, Guid coordonneesId)
        {
            BusinessResult<bool> renvoi = new BusinessResult<bool>();
            renvoi.Value = false;
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête

                // Same test for coordinates: true when another appointment references
                // coordonneesId.
                string queryStr = "SELECT g.CoordonneesId FROM GCGestCom.GRCRdv g WHERE g.CoordonneesId = @COORDONNEESID AND g.GRCEvenementId <> @GRCEVENEMENTID AND g.DomaineId = @DOMAINEID ";

                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("COORDONNEESID", coordonneesId);
                    command.SetParam("GRCEVENEMENTID", rdvId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            renvoi.Value = true;
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        #endregion

        #region Ajouter
        /// <summary>
        /// Ajoute un rendez-vous pour chaque tiers dans la liste du rendez-vous spécifié dans les méthodes
        /// retourne un dictionnaire qui obtient en clée 0 si c'est la liste des collaborateurs disponible pour les rendez-vous et 1 si c'est la liste des id des rendez-vous créés
        /// </summary>
        /// <param name="rendezVous">Le rendez vous avec tous les tiers spécifié</param>
        /// <returns>Retourne un objet BusinessResult, il retoune la liste des collaborateurs disponibles ou la liste des id des rendez-vous créées, retoune null si une erreur s'est produit</returns>
        public static BusinessResult<Dictionary<int, List<Guid>>> AjouterRendezVous(RendezVousGRC rendezVous)
        {
            // Key 0 holds collaborators with a clashing appointment, and key 1 the Ids of the
            // appointments written, one per tiers. The clash list is only reported: appointments
            // are created whether or not it is empty.
            BusinessResult<Dictionary<int, List<Guid>>> renvoi = new BusinessResult<Dictionary<int, List<Guid>>>();
            renvoi.Value = new Dictionary<int, List<Guid>>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {

                #region requête
                // Lists the requested staff who already have another appointment overlapping the
                // new one. Three overlaps are tested: the new end falls inside an existing
                // appointment, the new start does, or the new one covers an existing one. Boundaries
                // are half-open, so appointments
                // that only touch are not counted. Example: new 10:00–11:00 against existing
                // 10:30–12:00 matches, because 11:00 > 10:30 and 11:00 <= 12:00. New 10:00–11:00
                // against existing 11:00–12:00 does not match. Rows whose address equals the new
                // one are excluded. Rows with a NULL address, or a new appointment without one,
                // are still checked. GROUP BY returns each staff member once, even if
                // several appointments clash.
                String queryStr = "SELECT G.CollaborateurId FROM GCGestCom.GRCRdv R INNER JOIN GCGestCom.GRCEvenementCollaborateur G ON G.DomaineId = R.DomaineId AND G.GRCEvenementId = " +
                    "R.GRCEvenementId INNER JOIN @LISTECOLLA LCOL ON LCOL.DomainId = G.DomaineId AND LCOL.Value = G.CollaborateurId WHERE G.DomaineId = @DOMAINEID AND R.GRCEvenementId <> @GRCEVENEMENTID " +
                    "AND (R.AdresseId IS NULL OR @ADRESSEID IS NULL OR R.AdresseId <> @ADRESSEID) AND ((@DFIN > R.DtDebut AND @DFIN <= R.DtFin) OR (@DDEB >= R.DtDebut AND @DDEB < R.DtFin) OR (@DDEB <= R.DtDebut AND @DFIN >= R.DtFin)) GROUP BY G.CollaborateurId";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DFIN", rendezVous.DtFin);
                    command.SetParam("DDEB", rendezVous.DtDebut);
                    command.SetParam("GRCEVENEMENTID", rendezVous.Id);
                    // With no address, NULL is sent, and the address exclusion then does not
                    // apply to the conflict search.
                    command.SetParam("ADRESSEID", rendezVous.AdresseRDV != null ? rendezVous.AdresseRDV.Id : default(Guid?));
                    // The collaborator list is passed as a table-valued parameter joined on
                    // DomainId and Value. An empty ListeCollaborateurId matches nothing, so key 0
                    // gets an empty list.
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(rendezVous.ListeCollaborateurId, "@LISTECOLLA"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The clash list is built before any appointment is written in this call.
                        // Rows already stored under rendezVous.Id are excluded by the <> test.
                        List<Guid> listeCollaborateurId = new List<Guid>();
                        while (dataReader.Read())
                        {
                            listeCollaborateurId.Add(LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "CollaborateurId", Guid.Empty));
                        }
                        renvoi.Value.Add(0, listeCollaborateurId);
                    }
                }
                // Writes one appointment per tiers. The first pass uses the Id given by the
                // caller, so an existing appointment with that Id is replaced; each later pass
                // uses a new Guid. Example: ListeTiersId [T1, T2] with Id A writes A for T1 and a
                // fresh B for T2. Key 1 becomes [A, B], and rendezVous.Id ends on a third Guid
                // that is never written.
                List<Guid> listeRdvId = new List<Guid>();
                foreach (var item in rendezVous.ListeTiersId)
                {
                    listeRdvId.Add(rendezVous.Id);
                    if (!renvoi.IsSuccess)
                    {
                        break;
                    }
                    renvoi.Merge(CreerRendezVous(item, rendezVous));
                    // CreerRendezVous reads rendezVous.Id, so the new Guid is assigned only after
                    // the call.
                    rendezVous.Id = Guid.NewGuid();
                }
                renvoi.Value.Add(1, listeRdvId);
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Creer un rendez vous pour le tiers spécifié
        /// </summary>
        /// <param name="tiersId">L'id du tiers</param>
        /// <param name="rendezVous">Le rendez vous où il faut ajouter les données</param>
        /// <returns>Un objet businessresult qui retourne true si la crétion c'est bien passé ou false si il y a eu un problème</returns>
        private static BusinessResult CreerRendezVous(Guid tiersId, RendezVousGRC rendezVous)
        {
            // Writes one appointment for tiersId under rendezVous.Id. An existing one with that Id
            // is removed first. Then come the shared event, the coordinates and address when
            // needed, and finally the GRCRdv row that refers to them.
            BusinessResult renvoi = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                BusinessResult<bool> resultatEvenementExiste = EvenementExiste(rendezVous.Id);
                renvoi.Merge(resultatEvenementExiste);
                // Re-saving goes through SupprimerRendezVous, so the old link rows, comment,
                // attachments and any unshared address and coordinates are removed before the new
                // insert.
                if (renvoi.IsSuccess && resultatEvenementExiste.Value)
                {
                    renvoi.Merge(SupprimerRendezVous(rendezVous.Id));
                }

                if (renvoi.IsSuccess)
                {
                    //Méthode générique d'ajout d'un événement
                    renvoi.Merge(AjouterEvenement<RendezVousGRC>(rendezVous, tiersId));
                }

                //CoordonneesRDV
                if (rendezVous.CoordonneesRDV != null)
                {
                    BusinessResult<bool> resultRequeteCoordonnees = ExisteRendezVousAvecMemeCoordonnees(rendezVous.Id, rendezVous.CoordonneesRDV.Id);
                    renvoi.Merge(resultRequeteCoordonnees);
                    if (renvoi.IsSuccess)
                    {
                        // && binds tighter than ||, so coordinates are inserted when this is the
                        // first tiers of a new appointment, or when no other appointment
                        // references them. Example: two tiers share one CoordonneesRDV. The first
                        // pass inserts the row; on the second pass the query sees the first tiers'
                        // GRCRdv row, so the insert is skipped and the row is shared. On a
                        // re-save, SupprimerRendezVous has just removed unshared coordinates, so
                        // the test finds none and they are inserted again.
                        if (GuidHelper.IsEqual(tiersId, rendezVous.ListeTiersId.FirstOrDefault()) && !resultatEvenementExiste.Value ||
                            !resultRequeteCoordonnees.Value)
                        {
                            #region requête

                            string queryStr = "CFGIP.CoordonneeAjoute";

                            #endregion requête
                            using (DataAccessCommand command = session.CreateStoredProcCommand(queryStr))
                            {
                                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                                command.SetParam("ID", rendezVous.CoordonneesRDV.Id);
                                command.SetParam("TELEPHONEFIXE", rendezVous.CoordonneesRDV.TelephoneFixe);
                                command.SetParam("TELEPHONEPORTABLE", rendezVous.CoordonneesRDV.TelephonePortable);
                                command.SetParam("TELEPHONEFAX", rendezVous.CoordonneesRDV.TelephoneFax);
                                command.SetParam("EMAIL", rendezVous.CoordonneesRDV.Email);
                                command.SetParam("SITEWEB", rendezVous.CoordonneesRDV.SiteWeb);
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }

                //AdresseRDV
                if (rendezVous.AdresseRDV != null)
                {
                    BusinessResult<bool> resultRequeteAdresse = ExisteRendezVousAvecMemeAdresse(rendezVous.Id, rendezVous.AdresseRDV.Id);
                    renvoi.Merge(resultRequeteAdresse);
                    if (renvoi.IsSuccess)
                    {
                        // The address uses the same rule and precedence as the coordinates,
                        // through ExisteRendezVousAvecMemeAdresse and CFGIP.AdresseAjouter.
                        if (GuidHelper.IsEqual(tiersId, rendezVous.ListeTiersId.FirstOrDefault()) && !resultatEvenementExiste.Value ||
                            !resultRequeteAdresse.Value)
                        {
                            string queryStrAdresse = "CFGIP.AdresseAjouter";
                            using (DataAccessCommand command = session.CreateStoredProcCommand(queryStrAdresse))
                            {
                                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                                command.SetParam("ID", rendezVous.AdresseRDV.Id);
                                command.SetParam("COUNTRYID", rendezVous.AdresseRDV.Pays);
                                command.SetParam("ADRESSE", rendezVous.AdresseRDV.LibelleAdresse);
                                command.SetParam("COMPLEMENT", rendezVous.AdresseRDV.Complement);
                                command.SetParam("CODEPOSTAL", rendezVous.AdresseRDV.CodePostal);
                                command.SetParam("COMMUNE", rendezVous.AdresseRDV.Commune);
                                command.SetParam("CODEINSEECOMMUNE", rendezVous.AdresseRDV.CodeInseeCommune);
                                command.SetParam("DEPARTEMENTID", rendezVous.AdresseRDV.Departement);
                                command.SetParam("PROVINCE", rendezVous.AdresseRDV.Province);
                                command.SetParam("BOITEPOSTALE", rendezVous.AdresseRDV.BoitePostale);
                                command.SetParam("CODEPOSTALBUREAUDISTRIB", rendezVous.AdresseRDV.CodePostalBureauDistrib);
                                command.SetParam("COMMUNEBUREAUDISTRIB", rendezVous.AdresseRDV.CommuneBureauDistrib);
                                command.SetParam("CEDEX", rendezVous.AdresseRDV.Cedex);
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    #region requête
                    // The GRCRdv row is written last, after the coordinates and address it points
                    // to. A null CoordonneesRDV or AdresseRDV is stored as NULL. The type is
                    // stored as the enum's data code, which ConstruireRendezVous parses back.
                    string queryStr = "INSERT INTO GCGestCom.GRCRdv (DomaineId, GRCEvenementId, CoordonneesId, AdresseId, GRCTypeRdvId, DtDebut, DtFin, Rappel) " +
                                "VALUES (@DOMAINEID, @GRCEVENEMENTID, @COORDONNEESID, @ADRESSEID, @GRCTYPERDVID, @DTDEBUT, @DTFIN, @RAPPEL)";
                    #endregion requête
                    using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRCEVENEMENTID", rendezVous.Id);
                        command.SetParam("COORDONNEESID", rendezVous.CoordonneesRDV != null ? rendezVous.CoordonneesRDV.Id : default(Guid?));
                        command.SetParam("ADRESSEID", rendezVous.AdresseRDV != null ? rendezVous.AdresseRDV.Id : default(Guid?));
                        command.SetParam("GRCTYPERDVID", EnumHelper.GetDataValue<GRCTypeRDVEnum>(rendezVous.TypeDeRdv));
                        command.SetParam("DTDEBUT", rendezVous.DtDebut);
                        command.SetParam("DTFIN", rendezVous.DtFin);
                        command.SetParam("RAPPEL", rendezVous.Rappel);
                        command.ExecuteNonQuery();
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        #endregion
        #endregion RDV

        #region Autre

        /// <summary>
        /// Permet de charger l'autre spécifié
        /// </summary>
        /// <param name="autreId">L'Id de l'autre</param>
        /// <returns>Le résultat métier - BusinessResult - retourne l'autre charger - null s'il y a une erreur</returns>
        public static BusinessResult<AutreGRC> ChargerAutre(Guid autreId)
        {
            // Loads an Autre event. ChargerEvenement supplies the shared fields, then the GRCAutre
            // row supplies date, direction and kind.
            BusinessResult<AutreGRC> renvoi = new BusinessResult<AutreGRC>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                //Charger toutes les informations en commun pour les événements
                BusinessResult<AutreGRC> autreEvenement = ChargerEvenement<AutreGRC>(autreId);
                renvoi.Merge(autreEvenement);
                renvoi.Value = autreEvenement.Value;
                //Récupérer les informations la suite de l'autre
                #region Requête
                String queryStr = "SELECT GRCSensAutreId, Dt, GRCTypeAutreId FROM GCGestCom.GRCAutre WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", autreId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // A NULL Dt is read as DateTime.MinValue, and the direction and kind
                            // codes are parsed into their enums.
                            renvoi.Value.Date = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt", DateTime.MinValue);
                            renvoi.Value.SensAutre = EnumHelper.GetValueOfEnum<GRCSensAutreEnum>(DataReaderHelper.GetStringValue(dataReader, "GRCSensAutreId"));
                            renvoi.Value.TypeAutre = EnumHelper.GetValueOfEnum<GRCTypeAutreEnum>(DataReaderHelper.GetStringValue(dataReader, "GRCTypeAutreId"));
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de supprimer l'autre spécifié
        /// </summary>
        /// <param name="autreId">L'Id de l'autre</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur</returns>
        public static BusinessResult SupprimerAutre(Guid autreId)
        {
            // Deletes the GRCAutre row first, then the shared data through SupprimerEvenement.
            // SupprimerTache uses the same order.
            BusinessResult renvoi = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                String queryStr = "DELETE FROM GCGestCom.GRCAutre WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", autreId);
                    command.ExecuteNonQuery();
                }
                if (renvoi.IsSuccess)
                {
                    //Méthode generique de suppression d'événement
                    renvoi.Merge(SupprimerEvenement(autreId));
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet d'ajouter l'autre spécifié
        /// </summary>
        /// <param name="autre">L'autre</param>
        /// <returns>Le résultat métier - BusinessResult - retourne la liste des Id crées - false s'il y a une erreur</returns>
        public static BusinessResult<List<Guid>> AjouterAutre(AutreGRC autre)
        {
            // Writes one Autre event per tiers and returns their Ids in tiers order. The first
            // pass uses autre.Id, so an existing event with that Id is deleted and written again;
            // later passes use fresh Guids, and autre.Id ends on a Guid that is never written.
            // Example: three tiers yield three Ids, the first equal to the incoming autre.Id.
            BusinessResult<List<Guid>> renvoi = new BusinessResult<List<Guid>>();
            renvoi.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                foreach (var item in autre.ListeTiersId)
                {
                    renvoi.Value.Add(autre.Id);
                    BusinessResult<bool> resultEvenementExiste = EvenementExiste(autre.Id);
                    renvoi.Merge(resultEvenementExiste);
                    // An existing event with the current Id is removed through SupprimerAutre,
                    // which also clears its shared rows, before it is written again.
                    if (renvoi.IsSuccess && resultEvenementExiste.Value)
                    {
                        renvoi.Merge(SupprimerAutre(autre.Id));
                    }
                    if (renvoi.IsSuccess)
                    {
                        //Ajouter l'événement générique liée à l'autre
                        renvoi.Merge(AjouterEvenement(autre, item));
                    }
                    if (renvoi.IsSuccess)
                    {
                        //Ajouter l'autre
                        #region requête
                        String queryStr = "INSERT INTO GCGestCom.GRCAutre (DomaineId, GRCEvenementId, GRCSensAutreId, Dt, GRCTypeAutreId) " +
                                    "VALUES (@DOMAINEID, @GRCEVENEMENTID, @GRCSENSAUTREID, @DT, @GRCTYPEAUTREID)";
                        #endregion requête
                        using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("GRCEVENEMENTID", autre.Id);
                            // Direction and kind are stored as their enum data codes. ChargerAutre
                            // parses the same codes back, and the list queries map 'ENVOY',
                            // 'RECUE', 'AUTRE', 'EMAIL' and 'COURR'.
                            command.SetParam("GRCSENSAUTREID", EnumHelper.GetDataValue<GRCSensAutreEnum>(autre.SensAutre));
                            command.SetParam("DT", autre.Date);
                            command.SetParam("GRCTYPEAUTREID", EnumHelper.GetDataValue<GRCTypeAutreEnum>(autre.TypeAutre));
                            command.ExecuteNonQuery();
                        }
                    }
                    autre.Id = Guid.NewGuid();
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        #endregion Autre

        #region Tâche

        /// <summary>
        /// Permet de charger la tâche spécifiée
        /// </summary>
        /// <param name="tacheId">L'Id de la tâche</param>
        /// <returns>Le résultat métier - BusinessResult - retourne la tâche charger - null s'il y a une erreur</returns>
        public static BusinessResult<TacheGRC> ChargerTache(Guid tacheId)
        {
            // Loads a task. ChargerEvenement supplies the shared fields, then the GRCTache row
            // supplies priority, dates, completion and progress.
            BusinessResult<TacheGRC> renvoi = new BusinessResult<TacheGRC>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                //Charger toutes les informations en commun pour les événements
                BusinessResult<TacheGRC> resultEvenement = ChargerEvenement<TacheGRC>(tacheId);
                renvoi.Merge(resultEvenement);
                renvoi.Value = resultEvenement.Value;
                //Récupérer les informations la suite de la tâche
                #region Requête
                String queryStr = "SELECT GRCPrioriteId, DtDebut, DtEcheance, EstTerminee, DtFinRealisation, PourcentageRealisation, Rappel FROM GCGestCom.GRCTache WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", tacheId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // When no GRCTache row exists, the task keeps its constructor defaults
                            // for these fields.
                            ConstruireTache(dataReader, renvoi.Value);
                        }
                    }
                }
                if (resultEvenement.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de charger les données d'une tâche à partir d'un document reader
        /// </summary>
        /// <param name="dataReader">Un document reader ouvert contenant les données de la tâche</param>
        /// <param name="tache">La tâche à charger</param>
        private static void ConstruireTache(DataAccessReaderResult dataReader, TacheGRC tache)
        {
            // DtDebut and DtFinRealisation may be NULL. DtEcheance, EstTerminee,
            // PourcentageRealisation and Rappel are read as non-nullable values, and the priority
            // code is parsed into PrioriteEnum.
            tache.Priorite = EnumHelper.GetValueOfEnum<PrioriteEnum>(DataReaderHelper.GetStringValue(dataReader, "GRCPrioriteId"));
            tache.DtDebut = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDebut");
            tache.DtEcheance = DataReaderHelper.GetValue<DateTime>(dataReader, "DtEcheance");
            tache.EstTermine = DataReaderHelper.GetValue<bool>(dataReader, "EstTerminee");
            tache.DtFin = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtFinRealisation");
            tache.EtatAvancement = DataReaderHelper.GetValue<Int32>(dataReader, "PourcentageRealisation");
            tache.Rappel = DataReaderHelper.GetValue<bool>(dataReader, "Rappel");
        }

        /// <summary>
        /// Permet de supprimer la tâche spécifiée
        /// </summary>
        /// <param name="tacheId">L'Id de la tâche</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur</returns>
        public static BusinessResult SupprimerTache(Guid tacheId)
        {
            // Deletes the GRCTache row, then the shared data through SupprimerEvenement.
            BusinessResult renvoi = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                String queryStr = "DELETE FROM GCGestCom.GRCTache WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion requête
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", tacheId);
                    command.ExecuteNonQuery();
                }
                if (renvoi.IsSuccess)
                {
                    //Méthode generique de suppression d'événement
                    renvoi.Merge(SupprimerEvenement(tacheId));
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet d'ajouter une tâche à chaque tiers spécifiée
        /// </summary>
        /// <param name="tache">La tâche</param>
        /// <returns>Le résultat métier - BusinessResult - false s'il y a une erreur ou la liste des taches crée</returns>
        public static BusinessResult<List<Guid>> AjouterTache(TacheGRC tache)
        {
            // Writes one task per tiers in the same way as AjouterAutre. The first pass reuses
            // tache.Id, replacing an existing task; later passes take new Guids. The returned list
            // holds the Ids in tiers order, and an existing task is removed through SupprimerTache
            // before it is rewritten.
            BusinessResult<List<Guid>> renvoi = new BusinessResult<List<Guid>>();
            renvoi.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                foreach (var item in tache.ListeTiersId)
                {
                    renvoi.Value.Add(tache.Id);
                    BusinessResult<bool> resultEvenementExiste = EvenementExiste(tache.Id);
                    renvoi.Merge(resultEvenementExiste);
                    if (renvoi.IsSuccess && resultEvenementExiste.Value)
                    {
                        renvoi.Merge(SupprimerTache(tache.Id));
                    }
                    if (renvoi.IsSuccess)
                    {
                        //Ajouter l'événement générique liée à la tâche
                        renvoi.Merge(AjouterEvenement(tache, item));
                    }
                    if (renvoi.IsSuccess)
                    {
                        //Ajouter la tache
                        #region requête
                        String queryStr = "INSERT INTO GCGestCom.GRCTache (DomaineId, GRCEvenementId, GRCPrioriteId, DtDebut, DtEcheance, EstTerminee, " +
                                    "DtFinRealisation, PourcentageRealisation, Rappel) " +
                                    "VALUES (@DOMAINEID, @GRCEVENEMENTID, @GRCPRIORITEID, @DTDEBUT, @DTECHEANCE, @ESTTERMINEE, @DTFINREALISATION, @POURCENTAGEREALISATION, @RAPPEL)";
                        #endregion requête
                        using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("GRCEVENEMENTID", tache.Id);
                            // Priority is stored as its data code. DtDebut and DtFin go in as
                            // nullable values, so a missing start or completion date is stored as
                            // NULL. EtatAvancement is stored in PourcentageRealisation, the column
                            // ConstruireTache reads it back from.
                            command.SetParam("GRCPRIORITEID", EnumHelper.GetDataValue<PrioriteEnum>(tache.Priorite));
                            command.SetParam("DTDEBUT", tache.DtDebut != null ? tache.DtDebut : null);
                            command.SetParam("DTECHEANCE", tache.DtEcheance);
                            command.SetParam("ESTTERMINEE", tache.EstTermine);
                            command.SetParam("DTFINREALISATION", tache.DtFin != null ? tache.DtFin : null);
                            command.SetParam("POURCENTAGEREALISATION", tache.EtatAvancement);
                            command.SetParam("RAPPEL", tache.Rappel);
                            command.ExecuteNonQuery();
                            // A failed insert returns before Complete and before tache.Id is
                            // renewed.
                            if (!renvoi.IsSuccess)
                            {
                                return renvoi;
                            }
                        }
                        // The new Guid is taken once the GRCTache row is written and is used for
                        // the next tiers.
                        tache.Id = Guid.NewGuid();
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }
        #endregion Tâche

        #region TypeRelation

        /// <summary>
        /// Permet de savoir le type d'événement correspondant à l'id de l'événement passé en paramètre
        /// </summary>
        /// <param name="relationId">L'id de l'événement</param>
        /// <returns>Le résultat métier - BusinessResult - retourne le type de l'événement (tache, rendez-vous, autre) - false s'il y a une erreur</returns>
        public static BusinessResult<GRCTypeEvenementEnum> TrouverTypeRelation(Guid relationId)
        {
            // Finds an event's kind by probing each subtype table with LEFT JOINs. GRCAutre is
            // joined three times, each join limited to one GRCTypeAutreId, so the CASE can tell
            // AUTRE, EMAIL and COURR rows apart. The CASE tests appointment first, then task, then
            // the three Autre kinds, and returns the first match.
            BusinessResult<GRCTypeEvenementEnum> renvoi = new BusinessResult<GRCTypeEvenementEnum>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requete

                String queryStr = "SELECT CASE " +
                                    "WHEN R.GRCEvenementId IS NOT NULL THEN 'RENDEZ' " +
                                    "WHEN T.GRCEvenementId IS NOT NULL THEN 'TACHE' " +
                                    "WHEN A.GRCEvenementId IS NOT NULL THEN 'AUTRE' " +
                                    "WHEN M.GRCEvenementId IS NOT NULL THEN 'EMAIL' " +
                                    "WHEN C.GRCEvenementId IS NOT NULL THEN 'COURRIER' " +
                                    "END AS TypeEvenement " +
                                    "FROM GCGestCom.GRCEvenement E " +
                                    "LEFT JOIN GCGestCom.GRCRdv R ON R.DomaineId = E.DomaineId AND R.GRCEvenementId = E.Id " +
                                    "LEFT JOIN GCGestCom.GRCAutre A ON A.DomaineId = E.DomaineId AND A.GRCEvenementId = E.Id AND A.GRCTypeAutreId = 'AUTRE' " +
                                    "LEFT JOIN GCGestCom.GRCAutre M ON M.DomaineId = E.DomaineId AND M.GRCEvenementId = E.Id AND M.GRCTypeAutreId = 'EMAIL' " +
                                    "LEFT JOIN GCGestCom.GRCAutre C ON C.DomaineId = E.DomaineId AND C.GRCEvenementId = E.Id AND C.GRCTypeAutreId = 'COURR' " +
                                    "LEFT JOIN GCGestCom.GRCTache T ON T.DomaineId = E.DomaineId AND T.GRCEvenementId = E.Id " +
                                    "WHERE E.Id = @ID AND E.DOMAINEID = @DOMAINEID";
                #endregion requete
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", relationId);
                    using (var dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Only the first row is read. The codes 'RENDEZ', 'TACHE', 'AUTRE',
                            // 'EMAIL' and 'COURRIER' are the same ones the list queries produce.
                            renvoi.Value = EnumHelper.GetValueOfEnum<GRCTypeEvenementEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeEvenement"));
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }

            return renvoi;
        }
        #endregion

        /// <summary>
        /// Permet de charger les rendez-vous GRC ayant lieu entre la date de début et la date de fin spécifié
        /// </summary>
        /// <param name="dateDebut">La date de début</param>
        /// <param name="dateFin">La date de fin</param>
        /// <returns>Le résultat métier - BusinessResult - retourn la liste des rendez-vous avec la date spécifié ou false s'il y avait un problème</returns>
        public static BusinessResult<List<RendezVousGRC>> ChargerListeRendezVousGRC(DateTime dateDebut, DateTime dateFin)
        {
            // Loads the appointments that overlap a period, with shared fields, tiers, type,
            // coordinates and collaborators. Contact tiers, attachments and addresses are not
            // read.
            BusinessResult<List<RendezVousGRC>> renvoi = new BusinessResult<List<RendezVousGRC>>();
            renvoi.Value = new List<RendezVousGRC>();
            #region requête
            // BETWEEN is inclusive. The three tests keep an appointment that starts in the range,
            // ends in it, or spans it. Example: for the range 1 to 7 March, an appointment from 28
            // February to 2 March matches through DtFin, and one from 25 February to 10 March
            // matches through the third test.
            string queryStr = @"SELECT e.Id, e.Objet, r.DtDebut, r.DtFin, e.GRCCategorieId, e.TiersId, r.GRCTypeRdvId, r.CoordonneesId, " +
                                "C.TelephoneFixe, C.TelephonePortable, C.Email, CASE WHEN FO.TiersId IS NULL THEN 'CLI' WHEN FO.TiersId IS NOT NULL THEN 'FOUR' END AS TypeTiers " +
                                "FROM GCGestCom.GRCEvenement e " +
                                "INNER JOIN GCGestCom.GRCRdv r ON r.DomaineId = e.DomaineId " +
                                "AND r.GRCEvenementId = e.Id " +
                                "LEFT JOIN CFGIP.Coordonnees C ON C.DomaineId = R.DomaineId AND C.Id = R.CoordonneesId " +
                                "LEFT JOIN CFGIP.VueFournisseur FO ON FO.DomaineId = e.DomaineId AND FO.TiersId = e.TiersId " +
                                "WHERE e.DomaineId = @DOMAINEID AND ((r.DtDebut BETWEEN @DTDEBUT AND @DTFIN) OR (r.DtFin BETWEEN @DTDEBUT AND @DTFIN) OR (r.DtDebut <= @DTDEBUT AND r.DtFin >= @DTFIN))";
            #endregion
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DTDEBUT", dateDebut);
                    command.SetParam("DTFIN", dateFin);
                    var reader = command.ExecuteReader();
                    // The loop stops at the first failure reported through renvoi, and the rows
                    // read so far stay in the list.
                    while (reader.Read() && renvoi.IsSuccess)
                    {
                        RendezVousGRC rdv = new RendezVousGRC();
                        rdv.Id = reader.GetValue<Guid>("Id");
                        rdv.Objet = reader.GetStringValue("Objet");
                        rdv.DtDebut = reader.GetValue<DateTime>("DtDebut");
                        rdv.DtFin = reader.GetValue<DateTime>("DtFin");
                        rdv.CategorieId = reader.GetNullableValue<Guid>("GRCCategorieId");
                        rdv.TypeTiers = EnumHelper.GetValueOfEnum<TypeTiersEnum>(DataReaderHelper.GetStringValue(reader, "TypeTiers"));
                        Guid tiersId = reader.GetValue<Guid>("TiersId");
                        rdv.ListeTiersId.Add(tiersId);
                        rdv.TypeDeRdv = EnumHelper.GetValueOfEnum<GRCTypeRDVEnum>(DataReaderHelper.GetStringValue(reader, "GRCTypeRdvId"));
                        // Coordinates are built only when an Id is stored, and only the phone and
                        // e-mail fields are read.
                        Guid? coordonneesId = DataReaderHelper.GetNullableValue<Guid>(reader, "CoordonneesId");
                        if (coordonneesId != null)
                        {
                            rdv.CoordonneesRDV = new Coordonnees();
                            rdv.CoordonneesRDV.Id = coordonneesId.Value;
                            rdv.CoordonneesRDV.TelephoneFixe = DataReaderHelper.GetStringValue(reader, "TelephoneFixe");
                            rdv.CoordonneesRDV.TelephonePortable = DataReaderHelper.GetStringValue(reader, "TelephonePortable");
                            rdv.CoordonneesRDV.Email = DataReaderHelper.GetStringValue(reader, "Email");
                        }
                        renvoi.Value.Add(rdv);
                    }
                }
                if (renvoi.IsSuccess)
                {
                    //Récupérer la liste des collaborateurs pour chaque rdv
                    BusinessResult<Dictionary<Guid,List<Guid>>> resultListeCollaborateur = ChargerListeCollaborateurIdParListeEvenementId(new List<Guid>(renvoi.Value.Select(x => x.Id)));
                    // The collaborators of all loaded appointments come from one query and are
                    // matched back by Id. An appointment with none has no key in the dictionary,
                    // and its ListeCollaborateurId is left unchanged.
                    renvoi.Merge(resultListeCollaborateur);
                    if (renvoi.IsSuccess)
                    {
                        List<Guid> listeCollaborateurId;
                        foreach (var item in renvoi.Value)
                        {
                            if (resultListeCollaborateur.Value.TryGetValue(item.Id, out listeCollaborateurId))
                            {
                                item.ListeCollaborateurId.AddRange(listeCollaborateurId);
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de charger la liste des tâches GRC en fonction de la date de début et la date de fin
        /// </summary>
        /// <param name="dateDebut">La date de début</param>
        /// <param name="dateFin">La date de fin</param>
        /// <returns>Le résultat métier - BusinessResult - retourne la liste des Taches ou null s'il y avait une erreur</returns>
        internal static BusinessResult<List<TacheGRC>> ChargerListeTacheGRC(DateTime dateDebut, DateTime dateFin)
        {
            // Loads the tasks that overlap a period, with shared fields, dates, completion,
            // progress, tiers kind and collaborators.
            BusinessResult<List<TacheGRC>> renvoi = new BusinessResult<List<TacheGRC>>();
            renvoi.Value = new List<TacheGRC>();
            #region requête
            // A task matches when its due date or start lies in the inclusive range, or when it
            // starts before the range and is due after it. With DtDebut NULL, both DtDebut tests
            // evaluate to unknown, so only the DtEcheance BETWEEN can keep it. Example: for the
            // range 1 to 7 March, a task with DtDebut NULL and DtEcheance 10 March is excluded.
            string queryStr = "SELECT e.Id, e.Objet, t.DtDebut, t.DtEcheance, e.GRCCategorieId, t.EstTerminee, e.TiersId, t.PourcentageRealisation, " +
                                "CASE WHEN FO.TiersId IS NULL THEN 'CLI' WHEN FO.TiersId IS NOT NULL THEN 'FOUR' END AS TypeTiers " +
                                "FROM GCGestCom.GRCEvenement e " +
                                "INNER JOIN GCGestCom.GRCTache t ON t.DomaineId = e.DomaineId " +
                                "AND t.GRCEvenementId = e.Id " +
                                "LEFT JOIN CFGIP.VueFournisseur FO ON FO.DomaineId = e.DomaineId AND FO.TiersId = e.TiersId " +
                                "WHERE e.DomaineId = @DOMAINEID AND ((t.DtEcheance BETWEEN @DTDEBUT AND @DTFIN) OR (t.DtDebut BETWEEN @DTDEBUT AND @DTFIN) OR (t.DtDebut <= @DTDEBUT AND t.DtEcheance >= @DTFIN))";
            #endregion
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DTDEBUT", dateDebut);
                    command.SetParam("DTFIN", dateFin);
                    var reader = command.ExecuteReader();
                    // The loop stops reading at the first failure reported through renvoi.
                    while (reader.Read() && renvoi.IsSuccess)
                    {
                        TacheGRC tache = new TacheGRC();
                        tache.Id = reader.GetValue<Guid>("Id");
                        tache.Objet = reader.GetStringValue("Objet");
                        tache.DtDebut = reader.GetNullableValue<DateTime>("DtDebut");
                        tache.DtEcheance = reader.GetValue<DateTime>("DtEcheance");
                        tache.CategorieId = reader.GetNullableValue<Guid>("GRCCategorieId");
                        tache.EstTermine = reader.GetValue<bool>("EstTerminee");
                        tache.EtatAvancement = reader.GetValue<Int32>("PourcentageRealisation");
                        tache.TypeTiers = EnumHelper.GetValueOfEnum<TypeTiersEnum>(DataReaderHelper.GetStringValue(reader, "TypeTiers"));
                        Guid tiersId = reader.GetValue<Guid>("TiersId");
                        tache.ListeTiersId.Add(tiersId);
                        renvoi.Value.Add(tache);
                    }
                }
                // Collaborators are attached in one batch, in the same way as for appointments.
                if (renvoi.IsSuccess)
                {
                    //Récupérer la liste des collaborateurs pour chaque tâche
                    BusinessResult<Dictionary<Guid, List<Guid>>> resultListeCollaborateur = ChargerListeCollaborateurIdParListeEvenementId(new List<Guid>(renvoi.Value.Select(x => x.Id)));
                    renvoi.Merge(resultListeCollaborateur);
                    if (renvoi.IsSuccess)
                    {
                        List<Guid> listeCollaborateurId;
                        foreach (var item in renvoi.Value)
                        {
                            if (resultListeCollaborateur.Value.TryGetValue(item.Id, out listeCollaborateurId))
                            {
                                item.ListeCollaborateurId.AddRange(listeCollaborateurId);
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Permet de charger les id des collaborateurs en fonction de la liste des Id d'événements
        /// </summary>
        /// <param name="listeEvenementGRCId">Liste des evenement</param>
        /// <returns>Un résultat métier - BusinessResult - retourne un dictionnaire ayant en clé l'Id de l'événement GRC et en valeur les id des collaborateurs qui s'occupe de cet événement, "null" s'il y avait une erreur</returns>
        private static BusinessResult<Dictionary<Guid, List<Guid>>> ChargerListeCollaborateurIdParListeEvenementId(List<Guid> listeEvenementGRCId)
        {
            // Groups collaborator Ids by event for a batch of events, using one query. Events
            // without collaborators get no key, which is why callers use TryGetValue. An empty
            // input list yields an empty dictionary.
            BusinessResult<Dictionary<Guid, List<Guid>>> renvoi = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            renvoi.Value = new Dictionary<Guid, List<Guid>>();
            #region requête
            string queryStr = "SELECT ec.CollaborateurId, ec.GRCEvenementId " +
                                "FROM GCGestCom.GRCEvenementCollaborateur ec " +
                                "INNER JOIN @TABLEEVENEMENTID teid ON teid.DomainId = ec.DomaineId AND teid.Value = ec.GRCEvenementId " +
                                "WHERE ec.DomaineId = @DOMAINEID ";
            #endregion
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeEvenementGRCId, "@TABLEEVENEMENTID"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Guid evenementId = dataReader.GetValue<Guid>("GRCEvenementId");
                            Guid collaborateurId = dataReader.GetValue<Guid>("CollaborateurId");
                            List<Guid> listeCollaborateurIdPourUnEvenementGRC;
                            // The first row of an event creates its list, and later rows append to
                            // it. This does not depend on the order of the rows.
                            if (renvoi.Value.TryGetValue(evenementId, out listeCollaborateurIdPourUnEvenementGRC))
                            {
                                listeCollaborateurIdPourUnEvenementGRC.Add(collaborateurId);
                            }
                            else
                            {
                                renvoi.Value.Add(evenementId, new List<Guid>() { collaborateurId });
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// Charge la liste des collaborateurs pour l'evénement spécifié
        /// </summary>
        /// <param name="evenementId">L'Id de l'événement</param>
        /// <returns>Le résultat métier - BusinessResult - retourne la liste des collaborateurs pour l'événement spécifié ou null s'il y avait une erreur</returns>
        private static BusinessResult<List<Guid>> ChargerListeCollaborateurId(Guid evenementId)
        {
            // Returns the collaborator Ids of one event. The list is empty, not null, when there
            // are none.
            BusinessResult<List<Guid>> renvoi = new BusinessResult<List<Guid>>();
            renvoi.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                String queryStr = "SELECT CollaborateurId FROM GCGestCom.GRCEvenementCollaborateur WHERE DomaineId = @DOMAINEID AND GRCEvenementId = @GRCEVENEMENTID";
                #endregion
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("GRCEVENEMENTID", evenementId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            renvoi.Value.Add(DataReaderHelper.GetValue<Guid>(dataReader, "CollaborateurId"));
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    session.Complete();
                }
            }
            return renvoi;
        }

        /// <summary>
        /// permet de charger la liste des id des contacts tiers à des période spécifiées
        /// </summary>
        /// <param name="listePeriodeId">La liste des id de période</param>
        /// <returns>Le résultat métier - BusinessResult - retourne la liste des id de tiers ou null s'il y a une erreur</returns>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> ChargerListeContactDepuisPeriodeIds(List<Guid> listePeriodeId)
        {
            // Returns, for each requested commercial-action period that has events, the distinct
            // tiers of those events. Periods without events get no key.
            BusinessResult<Dictionary<Guid, List<Guid>>> renvoi = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            renvoi.Value = new Dictionary<Guid, List<Guid>>();
            using (GCDataAccessSession session = new GCDataAccessSession(renvoi, typeof(GRCEvenementDAL)))
            {
                #region requête
                // The grouping loop below depends on this ORDER BY. The rows of one period come
                // together, and within a period the tiers are sorted, so repeated tiers sit next
                // to each other.
                String queryStr = "SELECT GRCE.GRCActionCommercialePeriodeId, GRCE.TiersId " +
                                 "FROM GCGestCom.GRCEvenement AS GRCE " +
                                 "INNER JOIN GCGestCom.GRCActionCommercialePeriode as GRCACP on GRCE.DomaineId = GRCACP.DomaineId and " +
                                 "GRCE.GRCActionCommercialePeriodeId = GRCACP.Id " +
                                 "INNER JOIN @ListeGuid LG ON LG.DomainId = GRCACP.DomaineId and LG.Value = GRCACP.Id  " +
                                 "WHERE GRCE.DomaineId = @DOMAINEID  Order by GRCACP.GRCActionCommercialeId, GRCE.GRCActionCommercialePeriodeId, GRCE.TiersId";
                #endregion requête
                // periodeId is the period being filled and contactListTiersRef its list, null
                // until the first row. testTiersId is the last tiers added and is used to skip
                // adjacent repeats.
                Guid periodeId = Guid.Empty, nouveauPeriodeCommId, tiersId, testTiersId = Guid.Empty;
                List<Guid> contactListTiersRef = null;
                using (DataAccessCommand command = session.CreateSqlCommand(queryStr))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listePeriodeId, "@ListeGuid"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nouveauPeriodeCommId = DataReaderHelper.GetGuidValue(reader, "GRCActionCommercialePeriodeId");
                            tiersId = DataReaderHelper.GetGuidValue(reader, "TiersId");
                            // Worked trace for rows (P1,T1), (P1,T1), (P1,T2), (P2,T1): row 1
                            // opens P1 and adds T1; row 2 repeats T1 and is skipped; row 3 adds
                            // T2. Row 4 stores P1 = [T1, T2], opens P2, resets testTiersId and
                            // adds T1. After the loop, P2 = [T1] is stored.
                            if (contactListTiersRef == null)
                            {
                                contactListTiersRef = new List<Guid>();
                                periodeId = nouveauPeriodeCommId;
                            }
                            else if (!Object.Equals(nouveauPeriodeCommId, periodeId))
                            {
                                // Dictionary.Add throws if a period key comes back later, so this
                                // step depends on each period's rows being contiguous.
                                renvoi.Value.Add(periodeId, contactListTiersRef);
                                contactListTiersRef = new List<Guid>();
                                periodeId = nouveauPeriodeCommId;
                                // Resetting testTiersId keeps the first tiers of a new period from
                                // being skipped when it equals the last tiers of the previous
                                // period, as with T1 in the trace above.
                                testTiersId = Guid.Empty;
                            }
                            if (!GuidHelper.IsEqual(testTiersId, tiersId))
                            {
                                contactListTiersRef.Add(tiersId);
                                testTiersId = tiersId;
                            }
                        }
                    }
                }
                if (renvoi.IsSuccess)
                {
                    // The last period is stored only here, because inside the loop a period is
                    // stored only when the next one starts. With no rows, the list stays null and
                    // nothing is added.
                    if (contactListTiersRef != null)
                    {
                        renvoi.Value.Add(periodeId, contactListTiersRef);
                    }

                    session.Complete();
                }
            }
            return renvoi;
        }
    }
}
