namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Parametre.DAL;
    using Lanlavik.GC.ComptaMat.Stock.DAL;
    using Lanlavik.GC.GestionCom.Parametre;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.Common.DAL.Tiers;
    using ParametresSQLEntrFisc = Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EntrFisc;

    /// <summary>
    /// Description résumée de DepotDAL.
    /// </summary>
    public static class DepotDAL
    {

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Charge un Depot à partir de son Id fourni dans le paramètre
        /// </summary>
        /// <param name="IdACharger">Id du Depot à charger</param>
        /// <param name="businessResult">Gestion des erreurs, cas fonctionnel et technique</param>
        /// <returns>Depot chargé avec son Id</returns>
        /// <remarks>
        ///   Date de création   : 04/09/2012
        ///   Date de modification : 
        ///   <br />Dont déplacée dans le DAL pour 13.78
        /// </remarks>
        public static Depot ChargerParId(Guid IdACharger, BusinessResult businessResult)
        {
            Depot depot = null;

            using (var gcDataAccessSession = new GCDataAccessSession(businessResult, typeof(DepotDAL)))
            {
                // The CTE keeps one row per depot. The LEFT JOIN on Emplacement yields one row per
                // location, so a depot with three locations would otherwise come back three times.
                // ROW_NUMBER over D.Id with rn = 1 keeps only the first of them, and that row
                // still carries a non-null EmplacementId.
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand("WITH cte as (" +
                                                                                        " SELECT " + DonnerChampSelectDepot("D") + " , E.Id as EmplacementId" +
                                                                                        ", ROW_NUMBER() over (Partition by D.Id order by D.Id) as rn " +
                                                                                        "FROM GCGestCom.Depot D " +
                                                                                        "LEFT JOIN GCGestCom.Emplacement E ON E.DepotId=D.Id " +
                                                                                        "WHERE D.DomaineId = @DOMAINEID " +
                                                                                        "AND D.Id=@DEPOTID" +
                                                                                        ") SELECT " + DonnerChampSelectDepot("cte") + " , cte.EmplacementId from cte where rn = 1"))
                {
                    // Every query in this class is scoped by DomaineId, so an Id that exists only
                    // in another domain reads as not found.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, IdACharger);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read. When no depot matches, the method returns
                        // null, and callers such as RenvoyerCode must not dereference it blindly.
                        if (reader.Read())
                        {
                            depot = new Depot();
                            AlimenterDepot(reader, depot);
                        }
                    }

                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (businessResult.IsSuccess)
                {
                    // The session is completed only when no error or violation has been recorded,
                    // so a failed read leaves the session uncompleted.
                    gcDataAccessSession.Complete();
                }
            }
            return depot;
        }

        /// <summary>
        ///   Retourne l'entrepôt fiscal du dépôt, null si aucun entrepôt fiscal n'est trouvé
        /// </summary>
        /// <param name="SocieteId">Id de la société</param>
        /// <param name="DepotId">Id du depot</param>
        /// <param name="gestionErreurs">div pour les erreurs</param>
        /// <returns>retourne l'id de l'entrepôt fiscal</returns>
        /// <remarks>
        ///   Date de création   : 21/09/2012
        ///   Date de modification : 
        ///   <br />Déplacée dans le DAL pour 13.78
        /// </remarks>
        public static Guid? RenvoyerEntrFiscId(Guid SocieteId, Guid DepotId, BusinessResult gestionErreurs)
        {
            Guid? entrFiscGuid = null;
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (
                    DataAccessCommand command =
                        gcDataAccessSession.CreateSqlCommand("SELECT EntrFiscId FROM GCGestCom.DepotSociete " +
                                                             "WHERE DepotId = @DEPOTID AND SocieteId = @SOCIETEID AND DomaineId = @DOMAINEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, DepotId);
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, SocieteId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A NULL EntrFiscId is read as Guid.Empty. The check below then turns
                            // both NULL and Guid.Empty into null, so callers never see an empty
                            // Guid.
                            entrFiscGuid = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "EntrFiscId", Guid.Empty);
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            // This also returns null when no DepotSociete row exists for this depot and company
            // pair.
            if (GuidHelper.IsNullOrEmpty(entrFiscGuid))
            {
                return null;
            }
            return entrFiscGuid;
        }

        #region surchage détaillé fait avec 12.250 encours.
        #region Depot Societe

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Récupère select sql pour dépot société, défini dans un .net pour éviter les copier/coller ainsi que pour 
        ///   normaliser l'ordre des champs sélectionné
        /// </summary>
        /// <param name="alias">alias de la table</param>
        /// <returns>chaine composant le Select sql</returns>
        /// <remarks>
        ///   Date de création   : 04/09/2012
        ///   Date de modification :
        /// </remarks>
        private static string RemplirDepotSocieteSelectSQL(string alias)
        {
            // With a null or empty alias the columns are emitted bare. For example, "D" gives
            // "D.SocieteId, D.DepotId, ...", and null gives "SocieteId, DepotId, ...".
            string prefix = string.IsNullOrEmpty(alias) ? null : alias + ".";
            // The column order here is shared by every DepotSociete select.
            // RemplirDepotSocieteDataReader reads by name, so adding a column needs a change in
            // both places.
            return prefix + "SocieteId, " + prefix + "DepotId, " + prefix + "NrAcciseDifferent, " + prefix + "NrAcciseLieuExpe, " + prefix + "EntrFiscId ";
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Rempli un DepotSociete à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <param name="depotSociete">DepotSociete à remplir</param>
        /// <remarks>
        ///   Date de création   : 04/09/2012
        ///   Date de modification :
        /// </remarks>
        private static void RemplirDepotSocieteDataReader(DataAccessReaderResult dataReader, DepotSociete depotSociete)
        {
            depotSociete.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", Guid.Empty);
            depotSociete.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotId", Guid.Empty);
            // EntrFiscId stays nullable here, unlike RenvoyerEntrFiscId, so null means the depot
            // is not tied to a bonded excise warehouse for that company.
            depotSociete.EntrFiscId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "EntrFiscId", null);
            depotSociete.NrAcciseDifferent = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "NrAcciseDifferent", false);
            // A NULL accise number becomes an empty string rather than null.
            depotSociete.NrAcciseLieuExpe = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrAcciseLieuExpe", string.Empty);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Charge un DepotSociete à partir de ses Ids
        /// </summary>
        /// <param name="depotId">IdDepot</param>
        /// <param name="societeId">IdSociete</param>
        /// <param name="gestionErreurs">Idgestionerreurs</param>
        /// <returns>DepotSociete chargé</returns>
        /// <remarks>
        ///   Date de création   : 04/09/2012
        ///   Date de modification :
        /// </remarks>
        public static DepotSociete ChargerDepotSociete(Guid depotId, Guid societeId, BusinessResult gestionErreurs)
        {
            DepotSociete depotSociete = null;

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(
                    "SELECT " + RemplirDepotSocieteSelectSQL(null) +
                    " FROM GcGestCom.DepotSociete " +
                    " WHERE (DomaineId=@DOMAINEID) ANd (DepotId=@DEPOTID) AND (SocieteId=@SOCIETEID)"))
                {
                    // This uses the Commun_ObtientParam_DomaineId parameter name and not
                    // Domaine.DomaineId, so both must resolve to @DOMAINEID for the WHERE clause
                    // to bind.
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            depotSociete = new DepotSociete();
                            RemplirDepotSocieteDataReader(reader, depotSociete);
                        }
                    }

                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return depotSociete;
        }

        /// <summary>
        ///   La liste complète des dépots sociétés
        /// </summary>
        /// <param name="gestionErreurs">L'objet qui conserver les erreurs.</param>
        /// <returns></returns>
        public static List<DepotSociete> ChargerListeDepotsSocietes(BusinessResult gestionErreurs)
        {
            // An empty list is returned, never null, when the domain has no links or the read
            // fails.
            var depotSocietes = new List<DepotSociete>();

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (
                    DataAccessCommand command =
                        gcDataAccessSession.CreateSqlCommand(string.Concat(
                            "SELECT ", RemplirDepotSocieteSelectSQL("D"),
                            " FROM GCGestCom.DepotSociete D ",
                            " INNER JOIN Commun.Societe S ON S.Id = D.SocieteId AND S.DomaineId = D.DomaineId " +
                            " WHERE S.DomaineId = @DOMAINEID")))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DepotSociete depotSociete = new DepotSociete();
                            RemplirDepotSocieteDataReader(reader, depotSociete);
                            depotSocietes.Add(depotSociete);
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return depotSocietes;
        }



        /// <summary>
        /// This is the same query as the overload above, but the result is grouped by DepotId, and
        /// each key holds every company link of that depot. Errors are carried in the returned
        /// result instead of a caller-supplied one.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<DepotSociete>>> ChargerListeDepotsSocietes()
        {
            BusinessResult<Dictionary<Guid, List<DepotSociete>>> gestionErreurs = new BusinessResult<Dictionary<Guid, List<DepotSociete>>>();
            // The dictionary is created up front, so a failed query still returns an empty
            // dictionary rather than a null Value.
            gestionErreurs.Value = new Dictionary<Guid, List<DepotSociete>>();
            StringBuilder reqSB = new StringBuilder();
            reqSB.Append("SELECT " + RemplirDepotSocieteSelectSQL("D"));
            reqSB.Append(" FROM GCGestCom.DepotSociete D ");
            reqSB.Append(" INNER JOIN Commun.Societe S ON S.Id = D.SocieteId AND S.DomaineId = D.DomaineId ");
            reqSB.Append(" WHERE S.DomaineId = @DOMAINEID ");
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (
                    DataAccessCommand command =
                        gcDataAccessSession.CreateSqlCommand(reqSB.ToString()))
                {
                    // The parameter is named by a literal here rather than through
                    // ParametresSQLCommun. The name must stay in step with @DOMAINEID in the text
                    // above.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DepotSociete depotSociete = new DepotSociete();
                            depotSociete.SocieteId = DataReaderHelper.GetGuidValue(reader ,"SocieteId");
                            depotSociete.DepotId = DataReaderHelper.GetGuidValue(reader ,"DepotId");
                            // Unlike RemplirDepotSocieteDataReader, this path reads values through
                            // DataReaderHelper. NULL handling for EntrFiscId gives null in both
                            // paths.
                            depotSociete.EntrFiscId = DataReaderHelper.GetNullableValue<Guid>(reader ,"EntrFiscId");
                            depotSociete.NrAcciseDifferent = DataReaderHelper.GetValue<bool>(reader ,"NrAcciseDifferent", false);
                            depotSociete.NrAcciseLieuExpe = DataReaderHelper.GetValue<string>(reader ,"NrAcciseLieuExpe", string.Empty);
                            // Rows are keyed by depot. For example, a depot linked to companies A
                            // and B yields one key holding a two-item list.
                            Guid cle = depotSociete.DepotId;
                            List<DepotSociete> listeDepotSociete;
                            // TryGetValue avoids a second lookup and appends to the list already
                            // stored under the key.
                            if (gestionErreurs.Value.TryGetValue(cle, out listeDepotSociete))
                            {
                                listeDepotSociete.Add(depotSociete);
                            }
                            else
                            {
                                listeDepotSociete = new List<DepotSociete>();
                                listeDepotSociete.Add(depotSociete);
                                gestionErreurs.Value.Add(cle, listeDepotSociete);
                            }                                
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }


        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Charge la liste des dépôts sociétés d'un dépôt donné
        /// </summary>
        /// <param name="depotId">Id du dépôt</param>
        /// <param name="gestionErreurs">la gestion des erreurs</param>
        /// <returns> Renvoi la liste des dépôts sociétés </returns>
        /// <remarks>
        ///   Date de création : 17/09/2012
        ///   Date de modification :
        /// </remarks>
        public static List<DepotSociete> ChargerListeDepotsSocietesParDepot(Guid depotId, BusinessResult gestionErreurs)
        {
            // The result is empty when the depot has no company links. SauverListeDepotSociete
            // iterates it to find the links being removed.
            var depotSocietes = new List<DepotSociete>();

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (DataAccessCommand command =
                       gcDataAccessSession.CreateSqlCommand(
                            "SELECT " + RemplirDepotSocieteSelectSQL(null) +
                            " FROM GCGestCom.DepotSociete " +
                            " WHERE DomaineId = @DOMAINEID " +
                            " AND DepotId = @DEPOTID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DepotSociete depotSociete = new DepotSociete();
                            RemplirDepotSocieteDataReader(reader, depotSociete);
                            depotSocietes.Add(depotSociete);
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return depotSocietes;
        }
        #endregion Depot Societe


        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Supprime le dépôt en utilisant son Id
        /// </summary>
        /// <param name="depotId">depotId</param>
        /// <returns>gestion des erreurs</returns>
        /// <remarks>
        /// Date de création : 20/09/2012
        /// Date de modification :
        ///   <br />Dans DAL pour 13.78
        /// </remarks>
        public static BusinessResult SupprimerDepotParId(Guid depotId)
        {
            // This method owns its BusinessResult and returns it, so errors do not reach a
            // caller-supplied result.
            BusinessResult gestionErreurs = new BusinessResult();
            string req = "";

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {

                // Child rows are deleted before the depot row: company links first, then comments,
                // then the depot itself.
                req = "Delete from GCGestCom.DepotSociete WHERE (DomaineId = @DOMAINEID AND DepotId = @DEPOTID) ";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                using (new GCDataAccessSessionDelete(gcDataAccessSession, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Depot, depotId))
                {
                    //Focntionnement avec passage d'un paramètre Guid.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    // A failure is detected through gestionErreurs, not through an exception. Each
                    // step stops the sequence before the next delete runs.
                    command.ExecuteNonQuery();
                    if (!gestionErreurs.IsSuccess)
                    {
                        // Returning here leaves the session without Complete, so the deletes
                        // already issued in this session are not completed.
                        return gestionErreurs;
                    }
                }

                // The comment rows are removed under the same session as the link rows above.
                req = "Delete from GCGestCom.DepotCommentaire WHERE DomaineId = @DOMAINEID AND (DepotId = @DEPOTID)";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                using (new GCDataAccessSessionDelete(gcDataAccessSession, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Depot, depotId))
                {
                    //Focntionnement avec passage d'un paramètre Guid.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    command.ExecuteNonQuery();
                    if (!gestionErreurs.IsSuccess)
                    {
                        return gestionErreurs;
                    }
                }

                // The depot row is deleted last, once no link or comment row refers to it.
                req = "Delete from GCGestCom.Depot WHERE DomaineId = @DOMAINEID AND (Id = @DEPOTID)";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                using (new GCDataAccessSessionDelete(gcDataAccessSession, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Depot, depotId))
                {
                    //Focntionnement avec passage d'un paramètre Guid.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    command.ExecuteNonQuery();
                    if (!gestionErreurs.IsSuccess)
                    {
                        return gestionErreurs;
                    }
                }

                // Complete is reached only when all three deletes left no error.
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            return gestionErreurs;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Remplir le select pour charger les tables avec l'alias donné
        /// </summary>
        /// <param name="aliasTableDepot">alias table à donner pour le champ</param>
        /// <returns>la partie du select pour les champs de charger</returns>
        /// <remarks>
        /// Date de création : 20/09/2012
        /// Date de modification :
        /// </remarks>
        private static string DonnerChampSelectDepot(string aliasTableDepot)
        {
            // Only Id, Code, TitreId, VisibleDansLesListes and EstLieuCuverie are prefixed. Nom,
            // Prenom and Actif are always emitted bare, so they must stay unambiguous in any FROM
            // clause that uses this list. With the "cte" alias, the CTE is the single source.
            string aliasChampTable = string.IsNullOrEmpty(aliasTableDepot) ? "" : aliasTableDepot + ".";
            //On séléctionne l'Id car on a plusieurs tables avec des Id identiques.

            return " " + aliasChampTable + "Id, " + aliasChampTable + "Code, " + aliasChampTable + "TitreId, Nom, Prenom, " + aliasChampTable + "VisibleDansLesListes, Actif, " + aliasChampTable + "EstLieuCuverie ";
        }


        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Alimenter un dépot à partir d'un data reader
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <param name="depot">le dépot que l'on va alimenter</param>
        /// <remarks>
        /// Date de création : 31/08/2012
        /// Date de modification :
        ///   <br /> dans la DAL pour 13.78
        /// </remarks>
        private static void AlimenterDepot(DataAccessReaderResult dataReader, Depot depot)
        {
            // The column names read here must match those produced by DonnerChampSelectDepot, plus
            // EmplacementId.
            depot.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            depot.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Code", null);
            depot.TitreId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TitreId", Guid.Empty);
            depot.Nom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Nom", null);
            depot.Prenom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Prenom", null);
            // A missing visibility column defaults to visible.
            depot.Visibilite = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "VisibleDansLesListes", true);
            // The database stores Actif, and the object exposes the inverse. A missing value reads
            // as active, so Inutilisable is false.
            depot.Inutilisable = !LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "Actif", true);
            depot.EstLieuCuverie = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstLieuCuverie", false);
            // A depot manages locations as soon as at least one Emplacement row exists for it. The
            // CTE kept one such row when there are any, so a non-null, non-empty Id means yes.
            depot.GestionEmplacement = !GuidHelper.IsNullOrEmpty(LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "EmplacementId", null));
        }



        /// -----------------------------------------------------------------------------
        /// <summary>
        ///   Charge une liste de dépot avec une liste d'id donnée
        /// </summary>
        /// <param name="listeDepotId">la liste des id à charger</param>
        /// <param name="gestionErreurs">la gestion des erreurs</param>
        /// <returns>la liste des dépots charger</returns>
        /// <remarks>
        /// Date de création : 21/09/2012
        /// Date de modification :
        ///   <br /> Dans la DAL pour 13.78
        /// </remarks>
        public static List<Depot> ChargerListeDepot(List<Guid> listeDepotId, BusinessResult gestionErreurs)
        {
            List<Depot> listDepot = new List<Depot>();

            // An empty id list skips the query and the session entirely and returns an empty list,
            // without touching gestionErreurs.
            if (listeDepotId.Count > 0)
            {
                Depot depot;

                // The ids are joined through the @DEPOTSIDS table-valued parameter rather than an
                // IN list, so the text does not grow with the count. The same rn = 1 rule as in
                // ChargerParId keeps one row per depot.
                string req = "WITH cte as (" +
                             " SELECT " + DonnerChampSelectDepot("D") + " , E.Id as EmplacementId" +
                             ", ROW_NUMBER() over (Partition by D.Id order by D.Id) as rn " +
                             "FROM GCGestCom.Depot D " +
                             "INNER JOIN @DEPOTSIDS DEPOTSIDS ON DEPOTSIDS.Id = D.Id " +
                             "LEFT JOIN GCGestCom.Emplacement E ON E.DepotId=D.Id " +
                             "WHERE D.DomaineId = @DOMAINEID" +
                             " ) SELECT " + DonnerChampSelectDepot("cte") + " , cte.EmplacementId FROM cte WHERE rn = 1";

                using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
                {
                    using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        // This fills @DEPOTSIDS from listeDepotId. The order of the ids is not
                        // preserved in the result, and ids outside the domain are silently absent.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeDepotId, command, "@DEPOTSIDS", false);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                depot = new Depot();
                                AlimenterDepot(reader, depot);
                                listDepot.Add(depot);
                            }
                        }
                    }
                    //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                    if (gestionErreurs.IsSuccess)
                    {
                        gcDataAccessSession.Complete();
                    }
                }
            }

            return listDepot;
        }

        /// <summary>
        /// Sauvegarde la liste des DépotSociété
        /// </summary>
        /// <param name="depotId"></param>
        /// <param name="listeDepotSociete"></param>
        /// <param name="estLogicielViticole"></param>
        /// <param name="controleEntrepotFiscal"></param>
        /// <param name="gestionErreurs"></param>
        public static void SauverListeDepotSociete(Guid depotId, IList<DepotSociete> listeDepotSociete, bool estLogicielViticole, bool controleEntrepotFiscal, BusinessResult gestionErreurs)
        {
            // Only gestionErreurs is checked up front. listeDepotSociete is dereferenced just
            // below, so it must not be null either.
            Requires.NotNull(gestionErreurs, nameof(gestionErreurs));
            Guid societeId;
            // The depot code is fetched only when a message needs it, and at most once. Each
            // branch that fills it checks whether it is still empty.
            String codeDepot = string.Empty;
            // A depot must belong to at least one company. An empty list is refused before
            // anything is read or written.
            if (listeDepotSociete.Count == 0)
            {
                if (string.IsNullOrEmpty(codeDepot))
                {
                    // RenvoyerCode loads the depot by Id and reads Code, giving an empty code when
                    // the depot does not exist in the domain.
                    codeDepot = RenvoyerCode(depotId, gestionErreurs);
                }
                gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSocieteObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotSocieteObligatoire, new[] { codeDepot });
                return;
            }
            // The fiscal warehouse rule applies only to the wine software with the control
            // enabled.
            if (estLogicielViticole && controleEntrepotFiscal)
            {
                // Saving passes if any submitted link carries a non-empty EntrFiscId, or if some
                // other active depot in the domain already has one. It fails only when both are
                // false. For example, three links without EntrFiscId and no other depot with one
                // gives DepotAucunEntrepotFiscal.
                if (!listeDepotSociete.Where(unDepotSociete => unDepotSociete.EntrFiscId.HasValue && !unDepotSociete.EntrFiscId.IsEqual(Guid.Empty)).Select(unDepotSociete => unDepotSociete.EntrFiscId).Any() && !ExisteUnDepotAvecEntrepotFiscal(depotId, gestionErreurs))
                {
                    gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotAucunEntrepotFiscal, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotAucunEntrepotFiscal);
                    return;
                }
            }
            // A depot counts as a company's own depot when its Code equals that company's Code.
            // That company must stay among the submitted links.
            if (EstDepotSociete(depotId, out societeId, gestionErreurs))
            {
                // This is true when at least one submitted link has the company's Id. Any count of
                // one or more passes the test, and duplicates are caught below.
                if (!listeDepotSociete.GroupBy(unDepotSociete => unDepotSociete.SocieteId).Where(groupe => groupe.Key.IsEqual(societeId)).Select(groupe => groupe.Count()).Any())
                {
                    // The company code is used only for the message. A failed lookup gives an
                    // empty code instead of stopping the save.
                    BusinessResult<string> codeSocieteResult = EntrepriseFacturanteDAL.DonnerCodeParEntrepriseFacturanteId(societeId);
                    string codeSociete = codeSocieteResult.IsSuccess && codeSocieteResult.Value != null ? codeSocieteResult.Value : string.Empty;
                    if (string.IsNullOrEmpty(codeDepot))
                    {
                        codeDepot = RenvoyerCode(depotId, gestionErreurs);
                    }
                    gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSocieteDepotPrincipal, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotSocieteDepotPrincipal, new[] { codeDepot, codeSociete });
                    return;
                }
            }
            // Each company may appear only once. The first company found with two or more links is
            // reported, and the others are not.
            var groupeEnDouble = listeDepotSociete.GroupBy(unDepotSociete => unDepotSociete.SocieteId).Select(groupe => new { Count = groupe.Count(), key = groupe.Key }).FirstOrDefault(groupe => groupe.Count > 1);
            if (groupeEnDouble != null)
            {
                BusinessResult<string> codeSocieteResult = EntrepriseFacturanteDAL.DonnerCodeParEntrepriseFacturanteId(groupeEnDouble.key);
                string codeSociete = codeSocieteResult.IsSuccess && codeSocieteResult.Value != null ? codeSocieteResult.Value : string.Empty;
                if (string.IsNullOrEmpty(codeDepot))
                {
                    codeDepot = RenvoyerCode(depotId, gestionErreurs);
                }
                gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSocietePlusieursFois, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotSocietePlusieursFois, new[] { codeDepot, codeSociete });
                return;
            }
            // Existing links are compared with the submitted list before anything is written. Each
            // failing check returns before the replace, so the stored links stay unchanged.
            foreach (DepotSociete unDepotSocieteExistant in ChargerListeDepotsSocietesParDepot(depotId, gestionErreurs))
            {
                // Verification que le dépot n'est plus affecté à une société
                if (listeDepotSociete.GroupBy(unDepotSociete => unDepotSociete.SocieteId).Where(groupe => groupe.Key.IsEqual(unDepotSocieteExistant.SocieteId)).Select(groupe => groupe.Count()).Count() == 0
                    && !StockDAL.ControleStockZeroPourDepotSociete(unDepotSocieteExistant.SocieteId, unDepotSocieteExistant.DepotId, gestionErreurs))
                {
                    BusinessResult<string> codeSocieteResult = EntrepriseFacturanteDAL.DonnerCodeParEntrepriseFacturanteId(unDepotSocieteExistant.SocieteId);
                    string codeSociete = codeSocieteResult.IsSuccess && codeSocieteResult.Value != null ? codeSocieteResult.Value : string.Empty;
                    if (string.IsNullOrEmpty(codeDepot))
                    {
                        codeDepot = RenvoyerCode(depotId, gestionErreurs);
                    }
                    gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSocieteNonDetachable, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotSocieteNonDetachable, new[] { codeDepot, codeSociete });
                    return;
                }
                // Verification que l'entrepôt fiscal n'a pas été supprimée
                if (!GuidHelper.IsNullOrEmpty(unDepotSocieteExistant.EntrFiscId))
                {

                    // The grouping is over the whole submitted list, not over the same company. A
                    // fiscal warehouse kept under any other company counts as still present.
                    if (listeDepotSociete.GroupBy(unDepotSociete => unDepotSociete.EntrFiscId).Where(groupe => groupe.Key.IsEqual(unDepotSocieteExistant.EntrFiscId)).Select(groupe => groupe.Count()).Count() == 0)
                    {
                        // IsSuccess is tested after the call, so a failed movement query does not
                        // go on to raise this violation.
                        if (ExisteMvtCptaMatPourDepotSociete(unDepotSocieteExistant.DepotId, unDepotSocieteExistant.SocieteId, gestionErreurs) && gestionErreurs.IsSuccess)
                        {
                            EntrFisc unEntree = EntrFiscDAL.ChargerEntrFiscParId(unDepotSocieteExistant.EntrFiscId.Value, gestionErreurs);
                            if (gestionErreurs.IsSuccess)
                            {
                                BusinessResult<string> codeSocieteResult = EntrepriseFacturanteDAL.DonnerCodeParEntrepriseFacturanteId(unDepotSocieteExistant.SocieteId);
                                // Here a failed company code lookup is merged into gestionErreurs,
                                // unlike the earlier checks. A failure then suppresses the
                                // violation below.
                                gestionErreurs.Merge(codeSocieteResult);
                                string codeSociete = codeSocieteResult.Value != null ? codeSocieteResult.Value : string.Empty;
                                if (gestionErreurs.IsSuccess)
                                {
                                    if (string.IsNullOrEmpty(codeDepot))
                                    {
                                        codeDepot = RenvoyerCode(depotId, gestionErreurs);
                                    }
                                    // The violation kind is DepotSocieteNonDetachable, while the
                                    // message resource is DepotSocieteNonDesafectable. The message
                                    // takes the depot code, the fiscal warehouse label and the
                                    // company code in that order.
                                    gestionErreurs.Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSocieteNonDetachable, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotSocieteNonDesafectable, new[] { codeDepot, EntrFiscRules.EntrFiscLibelle(unEntree), codeSociete });
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            // The replace runs only when every check above passed and no earlier read recorded an
            // error.
            if (gestionErreurs.IsSuccess)
            {
                SupprimerDepotSociete(listeDepotSociete, gestionErreurs, depotId);
            }
        }

        /// <summary>
        /// This replaces all links of the depot: it deletes every DepotSociete row for depotId,
        /// then inserts each item. The delete and the inserts share one session, which is completed
        /// only when no error was recorded.
        /// </summary>
        private static void SupprimerDepotSociete(IEnumerable<DepotSociete> listeDepotSociete, BusinessResult gestionErreurs, Guid depotId)
        {
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (DataAccessCommand commandSuppresion =
                       gcDataAccessSession.CreateSqlCommand(
                            "" +
                            " DELETE FROM GCGestCom.DepotSociete " +
                            " WHERE DomaineId = @DOMAINEID " +
                            " AND DepotId=@DEPOTID "
                       ))
                {
                    //Focntionnement avec passage d'un paramètre Guid.
                    commandSuppresion.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppresion.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    //On execute la requete
                    commandSuppresion.ExecuteNonQuery();
                }
                //On ajoute ensuite chaque DepotSociete
                foreach (DepotSociete unDop in listeDepotSociete)
                {
                    using (DataAccessCommand command =
                           gcDataAccessSession.CreateSqlCommand(
                                 " INSERT INTO GCGestCom.DepotSociete" +
                                 "(" +
                                 " DepotId, SocieteId, EntrFiscId, DomaineId, NrAcciseDifferent, NrAcciseLieuExpe" +
                                 ")" +
                                 " VALUES" +
                                 "(" +
                                 " @DEPOTID, @SOCIETEID, @ENTRFISCID, @DOMAINEID, @NRACCISEDIFFERENT, @NRACCISELIEUEXPE" +
                                 ")" +
                                 " "
                           ))
                    {
                        //Focntionnement avec passage d'un paramètre Guid.
                        command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, unDop.DepotId);
                        command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, unDop.SocieteId);
                        // EntrFiscId is passed as nullable, so a link without a fiscal warehouse
                        // is stored with no value.
                        command.SetParam(ParametresSQLEntrFisc.EntrFiscId.ParameterName, unDop.EntrFiscId);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLEntrFisc.NrAcciseDifferent.ParameterName, unDop.NrAcciseDifferent);
                        command.SetParam(ParametresSQLEntrFisc.NrAcciseLieuExpe.ParameterName, unDop.NrAcciseLieuExpe);
                        //On execute la requete
                        command.ExecuteNonQuery();
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// societeId is set to the company whose Code equals the depot's Code. It stays Guid.Empty
        /// when there is none.
        /// </summary>
        public static bool EstDepotSociete(Guid depotId, out Guid societeId, BusinessResult gestionErreurs)
        {
            societeId = Guid.Empty;

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (DataAccessCommand commandSuppresion =
                       gcDataAccessSession.CreateSqlCommand(
                            " SELECT soc.Id" +
                            " FROM Commun.Societe soc " +
                            "INNER JOIN GCGestCom.Depot dep " +
                            " ON soc.DomaineId=dep.DomaineId AND dep.Code=soc.Code " +
                            " WHERE dep.DomaineId=@DOMAINEID " +
                            " AND dep.Id=@DEPOTID"
                       ))
                {
                    commandSuppresion.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppresion.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);

                    // ExecuteScalar keeps the first column of the first row. If several companies
                    // shared the code, only one would be returned.
                    Guid? idRequete = commandSuppresion.ExecuteScalar().CommandResultAsGuid;
                    if (idRequete.HasValue)
                    {
                        societeId = idRequete.Value;
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            // A match is reported as true only when a non-empty company Id was found.
            return !societeId.Equals(Guid.Empty);
        }

        /// <summary>
        /// This returns an empty code when the depot is not found, because ChargerParId then returns null.
        /// </summary>
        public static string RenvoyerCode(Guid depotId, BusinessResult gestionErreurs)
        {
            return ChargerParId(depotId, gestionErreurs)?.Code ?? string.Empty;
        }

        /// <summary>
        /// This looks for a fiscal warehouse on depots other than depotId, because depotId's own
        /// links are about to be replaced. Depots with Actif = 0 are ignored.
        /// </summary>
        public static bool ExisteUnDepotAvecEntrepotFiscal(Guid depotId, BusinessResult gestionErreurs)
        {
            bool resultat = false;
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                using (DataAccessCommand commandSuppresion =
                       gcDataAccessSession.CreateSqlCommand(
                            " IF EXISTS(" +
                            "   SELECT DepotSociete.EntrFiscId" +
                            "   FROM GCGestCom.DepotSociete" +
                            "   INNER JOIN GCGestCom.Depot ON (DepotSociete.DomaineId=Depot.DomaineId) AND (Depot.Id=DepotSociete.DepotId)" +
                            "   WHERE DepotSociete.DomaineId=@DOMAINEID" +
                            "   AND DepotSociete.DepotId!=@DEPOTID" +
                            "   AND DepotSociete.EntrFiscId IS NOT NULL" +
                            "   AND Depot.Actif != 0)" +
                            " SELECT 1 ELSE SELECT 0"
                            ))
                {
                    commandSuppresion.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppresion.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);

                    int? idRequete = commandSuppresion.ExecuteScalar().CommandResultAsInt;
                    // A NULL scalar counts as 0, that is not found. The IF EXISTS form otherwise
                    // always yields 1 or 0.
                    resultat = (idRequete ?? 0) > 0;
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// This reports whether any accounting movement ties this depot and company together. It
        /// checks document lines first, then the tables listed below, and stops at the first hit.
        /// </summary>
        private static bool ExisteMvtCptaMatPourDepotSociete(Guid depotId, Guid societeId, BusinessResult gestionErreurs)
        {

            // Each table listed here must have DomaineId, SocieteId and Id columns, and also
            // DepotId, except MiseBt, which is handled on its own below.
            List<string> listesTables = new List<string>();
            listesTables.Add("GCGestCom.InventaireDetail");
            listesTables.Add("GCGestCom.MvtDiversDetail");
            listesTables.Add("GCGestCom.Recolte");
            listesTables.Add("GCGestCom.MiseBt");
            listesTables.Add("GCGestCom.Perte");
            listesTables.Add("GCGestCom.AchatCapsule");
            listesTables.Add("GCGestCom.DestructionCapsule");
            listesTables.Add("GCGestCom.AchatSucre");
            listesTables.Add("GCGestCom.Chaptalisation");
            listesTables.Add("GCGestCom.DeclaRepli");
            listesTables.Add("GCGestCom.Degust");
            listesTables.Add("GCGestCom.Habillage");
            listesTables.Add("GCGestCom.TravailAFacon");
            listesTables.Add("GCGestCom.VinBloque");
            listesTables.Add("GCGestCom.Fabrication");

            bool resultat = false;
            string req = "";
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // A document line counts on the origin side when the document's company and the
                // origin depot match with an accounting movement set. On the destination side it
                // counts with the destination company, destination depot and destination movement.
                // Either side is enough.
                req = "SELECT " +
                      "DocDetail.Id " +
                      "FROM GCGestCom.DocDetail " +
                      "INNER JOIN GCGestCom.Document " +
                      "ON Document.DomaineId=DocDetail.DomaineId " +
                      "AND Document.Id=DocDetail.DocumentId " +
                      "WHERE (Document.DomaineId=@DOMAINEID AND " +
                      " Document.SocieteId=@SOCIETEID " +
                      "AND DocDetail.DepotOrigineId=@DEPOTID " +
                      "AND " +
                      " DocDetail.MvtComptaMatDetailId IS NOT NULL) OR (Document.DomaineId=@DOMAINEID AND " +
                      " Document.SocieteDestinationId=@SOCIETEID " +
                      "AND DocDetail.DepotDestinationId=@DEPOTID " +
                      "AND " +
                      " DocDetail.MvtComptaMatDetailDestId IS NOT NULL) ";
                using (DataAccessCommand commandSuppresion = gcDataAccessSession.CreateSqlCommand(req))
                {
                    commandSuppresion.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppresion.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    commandSuppresion.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);

                    using (DataAccessReaderResult reader = commandSuppresion.ExecuteReader())
                    {
                        // Only the presence of a row matters, so one Read decides the result.
                        resultat = reader.Read();
                    }
                }
                // The per-table checks run only when the document lines found nothing.
                if (!resultat)
                {
                    foreach (string table in listesTables)
                    {
                        req = " SELECT Id " +
                              "FROM " + table +
                              " WHERE DomaineId=@DOMAINEID " +
                              "AND SocieteId = @SOCIETEID ";
                        // Bottling has two depot columns, so a match on either the used-product
                        // depot or the obtained-product depot counts.
                        if (table == "GCGestCom.MiseBt")
                        {
                            req += " AND ( ProduitUtiliseDepotId = @DEPOTID OR " +
                                   " ProduitObtenuDepotId = @DEPOTID ) ";
                        }
                        else
                        {
                            req += " AND DepotId = @DEPOTID ";
                        }
                        // Miscellaneous movement lines count only when flagged as posted to
                        // material accounting.
                        if (table == "GCGestCom.MvtDiversDetail")
                        {
                            req += " AND EstMvterComptaMat = 1 ";
                        }
                        using (DataAccessCommand commandSuppresion = gcDataAccessSession.CreateSqlCommand(req))
                        {
                            commandSuppresion.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            commandSuppresion.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                            commandSuppresion.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);

                            using (DataAccessReaderResult reader = commandSuppresion.ExecuteReader())
                            {
                                resultat = reader.Read();
                            }
                        }
                        // The first table with a row ends the loop, and the remaining tables are
                        // not queried.
                        if (resultat)
                        {
                            break;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// The IF EXISTS form always returns exactly one row holding 1 or 0, for this site, company
        /// and depot link in the point-of-sale settings.
        /// </summary>
        public static bool ExisterDepotDefautTPVSiteSocie(Guid depotId, Guid societeId, BusinessResult br)
        {
            bool resultat = false;
            string req = "";
            using (var gcDataAccessSession = new GCDataAccessSession(br, typeof(DepotDAL)))
            {
                req = "IF EXISTS (" +
                      " SELECT SiteId FROM " +
                      " GCGestCom.TPVSiteSociete" +
                      " WHERE (DomaineId = @DOMAINEID" +
                      " AND SocieteId=@SOCIETEID" +
                      " AND DepotId=@DEPOTID)" +
                      ") SELECT 1 ELSE SELECT 0";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The column is cast directly to int, which the SELECT 1 / SELECT 0
                            // literals provide.
                            resultat = (int)reader[0] == 1;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (br.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return resultat;
        }
        #endregion

        /// <summary>
        /// Sauvegarde un depot en utilisant une requete insert et update
        /// </summary>
        /// <param name="leDepot">le dépot à sauvegarder</param>
        /// <returns>retourne les information sur d'éventielles erreurs</returns>
        public static BusinessResult SauverDepot(Depot leDepot)
        {
            // SauverDepot works as an upsert on Id in one batch: the update runs first, and the
            // insert runs only when the update touched no row.
            BusinessResult gestionErreurs = new BusinessResult();

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // la requete sera sendable en utilisant le mot clé update ainsi que le mot clé insert,
                // la première qui aura une incidence agira.

                StringBuilder reqSB = new StringBuilder();

                reqSB.Append("update GCGestCom.Depot ");
                reqSB.Append("set Code=@CODE, ");
                reqSB.Append("TitreId=@TITREID, Nom=@NOM, Prenom=@PRENOM, ");
                reqSB.Append("AdresseId=@ADRESSEID,  ");
                reqSB.Append("VisibleDansLesListes=@VISIBLEDANSLESLISTES, Actif=@ACTIF,");
                reqSB.Append("EstLieuCuverie=@ESTLIEUDECUVERIE, ");
                reqSB.Append("TypeConsigne=@TYPECONSIGNE ");
                // The update is scoped by DomaineId and Id. An Id present only in another domain
                // updates nothing and falls through to the insert.
                reqSB.AppendLine("WHERE DomaineId = @DOMAINEID AND Id = @ID ");


                // si l'update n'a pas eu d'incidence, le depot n'est pas existant, donc on le créer
                // bloc if final
                reqSB.Append("IF @@ROWCOUNT = 0 ");
                reqSB.AppendLine("BEGIN ");
                reqSB.AppendLine("insert into GCGestCom.Depot ");
                // The insert lists the same columns as the update plus Id and DomaineId. A new
                // column must be added to both.
                reqSB.Append("(Id, DomaineId, Code, AdresseID, TitreId, Nom, Prenom, VisibleDansLesListes, Actif, EstLieuCuverie, TypeConsigne) ");
                reqSB.Append("Values ");
                reqSB.AppendLine("(@ID,@DOMAINEID, @CODE, @ADRESSEID, @TITREID, @NOM, @PRENOM,@VISIBLEDANSLESLISTES,@ACTIF,@ESTLIEUDECUVERIE, @TYPECONSIGNE) ");
                reqSB.AppendLine("END ");

                // fin de l'utilisation du if 

                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(reqSB.ToString()))
                {
                    //Focntionnement avec passage d'un paramètre Guid.
                    command.SetParam("ID", leDepot.Id);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CODE", leDepot.Code);
                    // Adresse must not be null. Its Id is read unconditionally, for both the
                    // update and the insert.
                    command.SetParam("ADRESSEID", leDepot.Adresse.Id);
                    command.SetParam("TITREID", leDepot.TitreId);
                    command.SetParam("NOM", leDepot.Nom);
                    command.SetParam("PRENOM", leDepot.Prenom);
                    command.SetParam("VISIBLEDANSLESLISTES", leDepot.Visibilite);
                    // The object's Inutilisable is stored inverted as Actif, matching how the
                    // loaders read it.
                    command.SetParam("ACTIF", !leDepot.Inutilisable);
                    command.SetParam("ESTLIEUDECUVERIE", leDepot.EstLieuCuverie);
                    // EstDepotConsigne goes to TypeConsigne and is read back as a nullable bool by
                    // ObtenirDepotDepuisDataReader.
                    command.SetParam("TYPECONSIGNE", leDepot.EstDepotConsigne);

                    // The result is checked only through gestionErreurs. Returning here skips
                    // Complete, so the write is not completed.
                    using (command.ExecuteNonQuery())
                    {
                        if (!gestionErreurs.IsSuccess)
                        {
                            return gestionErreurs;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Modifie l'Adresse Id du dépot.
        /// </summary>
        /// <param name="idDepot">Id du depot</param>
        /// <param name="idAdresse">Id de l'adresse</param>
        /// <returns>Retourne les information sur d'éventielles erreurs</returns>
        public static BusinessResult ModifierAdresseId(Guid idDepot, Guid? idAdresse)
        {
            // Only AdresseId is changed. A null idAdresse clears the link, and an unknown depot
            // updates no row without any error.
            BusinessResult gestionErreurs = new BusinessResult();

            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                StringBuilder reqSB = new StringBuilder();

                reqSB.Append("update GCGestCom.Depot ");
                reqSB.Append("set AdresseId=@ADRESSEID  ");
                reqSB.AppendLine("WHERE DomaineId = @DOMAINEID AND Id = @ID ");

                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(reqSB.ToString()))
                {
                    //Focntionnement avec passage d'un paramètre Guid.
                    command.SetParam("ID", idDepot);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ADRESSEID", idAdresse);

                    using (command.ExecuteNonQuery())
                    {
                        if (!gestionErreurs.IsSuccess)
                        {
                            return gestionErreurs;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Charge la liste des dépôts en utilisant les critères données par le filtres
        /// </summary>
        /// <param name="filtre">Filtre pour la récupération des dépôts</param>
        /// <returns>Retourne la liste des dépôts avec comme résultat quel'essai de récupération et les informations sur les violations du filtre</returns>
        public static BusinessResult<IEnumerable<Depot>> ChargerListeDepotsAvecFiltre(TiersFiltre filtre)
        {
            BusinessResult<IEnumerable<Depot>> gestionErreurs = new BusinessResult<IEnumerable<Depot>>();
            List<Depot> listeDepot = new List<Depot>();
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // Guid.Empty means no Id filter, so the whole domain is loaded, narrowed only by
                // the filter.
                string request = ObtenirRequetePourChargerDepot(filtre, Guid.Empty);
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(request))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // These parameters are set only when a filter exists.
                    // ObtenirRequetePourChargerDepot adds the matching clauses under the same
                    // condition.
                    if (filtre != null)
                    {
                        // When PrendreNonVisibles is false, the clause is added and the value is
                        // true, so only visible depots are kept. When it is true, the clause is
                        // absent and this value is not used by the query.
                        command.SetParam("@VISIBLEDANSLESLISTES", !filtre.PrendreNonVisibles);
                        // This follows the same rule as visibility. Excluding unusable depots
                        // binds @ACTIF to true.
                        command.SetParam("@ACTIF", !filtre.PrendreInutilisables);
                    }

                    //On récupère les données dans le DataBase et on les place dans un tableau
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Depot depot = ObtenirDepotDepuisDataReader(reader);
                            listeDepot.Add(depot);
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            // Value is assigned after the session closes and always holds a list, empty when
            // nothing was read or the read failed.
            gestionErreurs.Value = listeDepot;

            return gestionErreurs;
        }

        /// <summary>
        /// Chargner le dépot en utilisant son id
        /// </summary>
        /// <param name="idDepot">Idetifiant du dépot que l'on veux ciblé</param>
        /// <returns>retourne le dépot que l'on a récupéré en fonction des résultats de la vérification des violations sur le filtre qui est utilisé</returns>
        public static BusinessResult<Depot> ChargerDepotParId(Guid idDepot)
        {
            BusinessResult<Depot> gestionErreurs = new BusinessResult<Depot>();
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // With a null filter, only the domain and Id clauses apply, so inactive and hidden
                // depots are found too.
                string request = ObtenirRequetePourChargerDepot(null, idDepot);
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(request))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // With Guid.Empty no Id clause is added, and the first depot of the domain in
                    // Code order is returned.
                    if (!GuidHelper.IsNullOrEmpty(idDepot))
                    {
                        command.SetParam("@ID", idDepot);
                    }

                    //On récupère les données dans le DataBase et on les place dans un tableau
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // No match leaves Value null while the result can still be a success.
                        if (reader.Read())
                        {
                            Depot depot = ObtenirDepotDepuisDataReader(reader);
                            gestionErreurs.Value = depot;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Charge l'id dépot depuis un code
        /// </summary>
        /// <param name="codeDepot">Le code du depot à récupérer</param>
        /// <returns>Retourne l'id du dépot récupéré en fonction du résultat de la vérification des violations</returns>
        public static BusinessResult<Guid> ChargerIdDepotDepuisCode(string codeDepot)
        {
            BusinessResult<Guid> gestionErreurs = new BusinessResult<Guid>();
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // Codes are matched exactly within the domain. If several depots shared a code,
                // only the first row read is used.
                string reqStr = "SELECT Id FROM GcGestCom.Depot Where DomaineId=@DOMAINEID AND Code=@CODE ";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(reqStr))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CODE", codeDepot);

                    //On récupère les données dans le DataBase et on les place dans un tableau
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // No match leaves Value as Guid.Empty, the default for Guid.
                        if (reader.Read())
                        {
                            gestionErreurs.Value = DataReaderHelper.GetGuidValue(reader, "Id");
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            return gestionErreurs;
        }

        /// <summary>
        /// Obtenir le dépot depuis une dataReader que l'on aura au préalable envoyé à executer
        /// </summary>
        /// <param name="dataReader">Le DataAccessReader qui aura exec </param>
        /// <returns></returns>
        private static Depot ObtenirDepotDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // The column names must match the final SELECT of ObtenirRequetePourChargerDepot.
            // CoordonneesId comes from the tiers view, not from the depot table.
            Depot depot = new Depot
            {
                Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                TitreId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TitreId"),
                Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
                Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom"),
                Visibilite = DataReaderHelper.GetValue<bool>(dataReader, "VisibleDansLesListes", true),
                Inutilisable = !DataReaderHelper.GetValue<bool>(dataReader, "Actif"),
                EstLieuCuverie = DataReaderHelper.GetValue<bool>(dataReader, "EstLieuCuverie"),
                EstDepotConsigne = DataReaderHelper.GetNullableValue<bool>(dataReader, "TypeConsigne"),

                GestionEmplacement = !GuidHelper.IsNullOrEmpty(DataReaderHelper.GetNullableValue<Guid>(dataReader, "EmplacementId")),
                Coordonnees = new Coordonnees
                {
                    Id = DataReaderHelper.GetGuidValue(dataReader, "CoordonneesId"),
                    Email = DataReaderHelper.GetStringValue(dataReader, "Email"),
                    TelephoneFax = DataReaderHelper.GetStringValue(dataReader, "TelephoneFax"),
                    TelephoneFixe = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe"),
                    TelephonePortable = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable")
                },
                Adresse = new Adresse
                {
                    Id = DataReaderHelper.GetGuidValue(dataReader, "AdresseId"),
                    CodeInseeCommune = DataReaderHelper.GetStringValue(dataReader, "CodeInseeCommune"),
                    CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal"),
                    Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
                    Complement = DataReaderHelper.GetStringValue(dataReader, "Complement"),
                    LibelleAdresse = DataReaderHelper.GetStringValue(dataReader, "Adresse"),
                    Pays = DataReaderHelper.GetStringValue(dataReader, "CountryId"),
                    Cedex = DataReaderHelper.GetStringValue(dataReader, "Cedex"),
                    BoitePostale = DataReaderHelper.GetStringValue(dataReader, "BoitePostale"),
                    CodePostalBureauDistrib = DataReaderHelper.GetStringValue(dataReader, "CodePostalBureauDistrib"),
                    CommuneBureauDistrib = DataReaderHelper.GetStringValue(dataReader, "CommuneBureauDistrib"),
                }
            };

            return depot;
        }

        /// <summary>
        /// Renvoi la requête pour chargner les dépots
        /// </summary>
        /// <param name="filtre">Filtre pour la récupération des dépots</param>
        /// <returns>Retourne la requet SQL utilisée pour récupérer les dépots </returns>
        private static string ObtenirRequetePourChargerDepot(TiersFiltre filtre, Guid idDepot)
        {
            // The CTE keeps one row per depot, despite the location join, through rn = 1. Filters
            // go inside the CTE so they apply before the row numbering.
            StringBuilder reqString = new StringBuilder();
            reqString.Append("WITH CTE AS (");
            reqString.Append("SELECT D.Id, D.Code, T.CoordonneesId, D.AdresseId ");
            reqString.Append(", D.TitreId, D.Nom, D.Prenom, D.VisibleDansLesListes, D.Actif, D.EstLieuCuverie, D.TypeConsigne ");
            reqString.Append(", COORDONNEES.TelephoneFixe, COORDONNEES.TelephoneFax, COORDONNEES.TelephonePortable, COORDONNEES.Email ");
            reqString.Append(", ADRESSES.Adresse, ADRESSES.Complement, ADRESSES.CodePostal, ADRESSES.Commune ");
            reqString.Append(", ADRESSES.CountryId, ADRESSES.CodeInseeCommune, ADRESSES.CodePostalBureauDistrib ");
            reqString.Append(", ADRESSES.CommuneBureauDistrib, ADRESSES.Cedex, ADRESSES.BoitePostale ");
            reqString.Append(", E.Id AS EmplacementId, ROW_NUMBER() over (PARTITION BY D.Id ORDER BY D.Id) AS rn ");

            reqString.Append("FROM GCGestCom.Depot D ");
            // This is an INNER JOIN, so only depots that also have a row in the tiers view are
            // returned. Address and contact details are optional, through LEFT JOINs.
            reqString.Append("INNER JOIN CFGIP.VueTiers AS T");
            reqString.Append("    ON T.DomaineId = D.DomaineId AND T.Id = D.Id ");
            reqString.Append("LEFT JOIN CFGIP.VueAdresse ADRESSES ");
            reqString.Append("    ON ADRESSES.DomaineId = D.DomaineId AND ADRESSES.Id = D.AdresseId ");
            reqString.Append("LEFT JOIN CFGIP.VueCoordonnees COORDONNEES ");
            reqString.Append("    ON COORDONNEES.DomaineId = D.DomaineId AND COORDONNEES.Id = T.CoordonneesId ");
            // The location join also matches on DomaineId, unlike the one in ChargerParId.
            reqString.Append("LEFT JOIN GCGestCom.Emplacement E ON E.DomaineId = D.DomaineId AND E.DepotId = D.Id ");
            reqString.Append("WHERE D.DomaineId = @DOMAINEID ");

            if (!GuidHelper.IsNullOrEmpty(idDepot))
            {
                // The Id clause is appended only for a non-empty Id, so the caller binds @ID under
                // the same condition.
                reqString.Append("AND D.id = @ID ");
            }

            if (filtre != null)
            {
                if (!filtre.PrendreInutilisables)
                {
                    // Actif and VisibleDansLesListes are not prefixed here. Only D carries them
                    // among the joined sources for this text to stay unambiguous.
                    reqString.Append("AND Actif = @ACTIF ");
                }

                if (!filtre.PrendreNonVisibles)
                {
                    reqString.Append("AND VisibleDansLesListes = @VISIBLEDANSLESLISTES ");
                }
            }
            reqString.Append(") ");
            reqString.Append("SELECT CTE.Id, CTE.Code, CTE.CoordonneesId, CTE.AdresseId, CTE.TitreId, CTE.Nom, CTE.Prenom, CTE.VisibleDansLesListes");
            reqString.Append(", CTE.Actif, CTE.EstLieuCuverie, CTE.TypeConsigne, CTE.TelephoneFixe, CTE.TelephoneFax, CTE.TelephonePortable, CTE.Email");
            reqString.Append(", CTE.Adresse, CTE.Complement, CTE.CodePostal, CTE.Commune, CTE.CountryId, CTE.CodeInseeCommune, CTE.CodePostalBureauDistrib");
            reqString.Append(", CTE.CommuneBureauDistrib, CTE.Cedex, CTE.BoitePostale, CTE.EmplacementId ");
            // Results are ordered by Code. ChargerDepotParId relies on this when no Id is given.
            reqString.Append("FROM CTE WHERE CTE.rn = 1 ORDER BY CTE.Code ");

            return reqString.ToString();
        }

        /// <summary>
        /// Est ce que le depot est un dépot par défault des sites.
        /// </summary>
        /// <param name="depotId">L'id du dépot que l'on veux vérifié</param>
        /// <returns>Retourne un booleen pour dire si oui ou non le depot est le dépot par défaut des site </returns>
        public static BusinessResult<bool> EstDepotDefautTPVSite(Guid depotId)
        {
            // This is true when the depot is linked to at least one point-of-sale site that also
            // has general till settings, whatever the company.
            BusinessResult<bool> gestionErreurs = new BusinessResult<bool>();
            string req = "";
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // TOP 1 is enough because only the existence of a row is used.
                req = "SELECT TOP 1 TPVP.SiteId FROM GCGestCom.TPVSiteSociete as TPVS " +
                    "INNER JOIN GCGestCom.TPVParamGenCaisse as TPVP " +
                    " ON TPVS.DomaineId = TPVP.DomaineId AND TPVS.SiteId = TPVP.SiteId " +
                    "WHERE (TPVS.DomaineId = @DOMAINEID AND TPVS.DepotId = @DEPOTID) ";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    // A missing row gives a null scalar, so false.
                    gestionErreurs.Value = command.ExecuteScalar().CommandResult != null;
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Controle si dépot affecté chez client
        /// </summary>
        /// <param name="depotId">L'id du dépot que l'on veux vérifier</param>
        /// <returns>BusinessResult value = code client ou null</returns>
        public static BusinessResult<string> ControleDepotAffectionClient(Guid depotId)
        {
            BusinessResult<string> gestionErreurs = new BusinessResult<string>();
            string req = "";
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // Only the first client using this depot is returned. Value stays null when no
                // client refers to it.
                req = "SELECT VC.Code as codeClient FROM GCGestCom.Client AS C" +
                    "	INNER JOIN CFGIP.VueClient AS VC ON VC.DomaineId = C.DomaineId AND" +
                    "	VC.TiersId	= C.Id " +
                    "WHERE C.DomaineId = @DOMAINEID AND C.DepotId = @DEPOTID";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            string codeClient = DataReaderHelper.GetStringValue(reader, "codeClient");
                            gestionErreurs.Value = codeClient;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Est ce que le dépot que l'on veux modifier et le dernier avec un entrepote fiscale associé
        /// </summary>
        /// <param name="depotId">Id du dépot que l'on veux vérifié</param>
        /// <returns>Retourne un booleen sui return true si le dépoot que l'on veux modifier est le dernier du path fiscale</returns>
        public static BusinessResult<bool> EstCeDernierDepotAvecEntrepotFiscal(Guid depotId)
        {
            BusinessResult<bool> gestionErreurs = new BusinessResult<bool>();
            string req = "";
            // Value starts false, so a failed read reports not the last one.
            gestionErreurs.Value = false;
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                req = "IF EXISTS (" +
                     "SELECT DS.EntrFiscId " +
                    "FROM GCGestCom.DepotSociete DS" +
                    " INNER JOIN GCGestCom.Depot D ON DS.DomaineId = D.DomaineId and D.Id = DS.DepotId " +
                    "WHERE DS.DomaineId = @DOMAINEID" +
                    " AND DS.DepotId <> @DEPOTID" +
                    " AND DS.EntrFiscId IS NOT NULL" +
                    " AND D.Actif = 1 )" +
                " SELECT 1 as RESULT ELSE SELECT 0 as RESULT";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            gestionErreurs.Value = DataReaderHelper.GetValue<int>(reader, "RESULT") == 0;
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Controle si dépot con tient des mvt de stocks 
        /// </summary>
        /// <param name="depotId">Id du dépot que l'on veux vérifier</param>
        /// <returns>BusinessResult value = bool</returns>
        public static BusinessResult<bool> ExisteMvtStockAvecEmplacement(Guid depotId)
        {
            // Value is true when the depot has no stock movement at all, or when at least one of
            // its movements has a location. It is false only when movements exist and none of them
            // has a location. For example, five movements without EmplacementId give false, and
            // one with a location among them gives true.
            var gestionErreurs = new BusinessResult<bool>();
            string req;
            gestionErreurs.Value = false;
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                // NOT EXISTS returns 1 when there are no movements, so the second query is
                // skipped.
                req= "IF NOT EXISTS( " +
		"SELECT Id FROM GCGestCom.MvtStockDetail WHERE DomaineId=@DOMAINEID AND DepotId=@DEPOTID) SELECT 1 as RESULT ELSE SELECT 0 as RESULT";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            gestionErreurs.Value = 1 == DataReaderHelper.GetValue<int>(reader, "RESULT");
                        }
                    }
                }

                // The second query runs only when movements exist, and it looks for any movement
                // with a location.
                if (!gestionErreurs.Value)
                {
                    req = "IF EXISTS( " +
          "SELECT Id FROM GCGestCom.MvtStockDetail WHERE DomaineId=@DOMAINEID AND DepotId=@DEPOTID and EmplacementId is NOT NULL) SELECT 1 as RESULT ELSE SELECT 0 as RESULT";
                    using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DEPOTID", depotId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                gestionErreurs.Value = 1 == DataReaderHelper.GetValue<int>(reader, "RESULT");
                            }
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Controle si dépot utilise batiment pour le delete
        /// </summary>
        /// <param name="depotId">Id du dépot que l'on veux vérifier</param>
        /// <returns>BusinessResult value = bool</returns>
        public static BusinessResult<bool> BatimentUtilise(Guid depotId)
        {
            // This is true when any container of this depot is assigned to a building.
            var gestionErreurs = new BusinessResult<bool>();
            string req;
            gestionErreurs.Value = false;
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                req = "IF EXISTS ( SELECT TOP 1 Id FROM Cuverie.Contenant WHERE DomaineId = @DOMAINEID AND DepotId = @DEPOTID AND BatimentId IS NOT NULL ) SELECT 1 as RESULT ELSE SELECT 0 as RESULT ";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            gestionErreurs.Value = 1 == DataReaderHelper.GetValue<int>(reader, "RESULT");
                        }
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }

        /// <summary>
        /// Controle si dépot con tient des mvt de stocks 
        /// </summary>
        /// <param name="depotId">Id du dépot que l'on veux vérifier</param>
        /// <returns>BusinessResult value = fiche de dossier</returns>
        public static BusinessResult<string> ExisteDocumentSurDepot(Guid depotId)
        {
            BusinessResult<string> gestionErreurs = new BusinessResult<string>();
            string req = "";
            using (var gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(DepotDAL)))
            {
                req = "select top 1 m.Commentaire as Document from GCGestCom.MvtStockDetail d inner join GCGestCom.MvtStock m on m.DomaineId = d.DomaineId and m.Id = d.MvtStockId where d.DomaineId = @DOMAINEID and d.depotId = @DEPOTID";
                using (DataAccessCommand command = gcDataAccessSession.CreateSqlCommand(req))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DEPOTID", depotId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            string document = DataReaderHelper.GetStringValue(reader, "Document");
                            gestionErreurs.Value = document;
                        }                    
                    }
                }
                //On est en fin de session, on complète si aucun message d'erreur ou de contrôle n'est levée
                if (gestionErreurs.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }
            return gestionErreurs;
        }
    }
}
