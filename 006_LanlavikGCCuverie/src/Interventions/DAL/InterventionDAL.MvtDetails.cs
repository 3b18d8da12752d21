/*
 * Reads, inserts, updates and deletes the detail lines of a movement (MvtDetail) and the rows that
 * hang off them in the Cuverie schema: links to contents, gaps (Ecart) and fill details
 * (MvtDetailRemplissage). Loading starts from the MvtDetail rows of one movement and type, then
 * fills each line's content links, its Ecart and its fill detail in that order. Inserting writes
 * the MvtDetail row first and then its links and fill detail, while deletion runs the other way,
 * removing dependent rows before the MvtDetail rows they point to. Each method opens a
 * GCDataAccessSession on its BusinessResult and calls Complete only if that result still reports
 * success. Every SQL statement is filtered by, or stamped with, the current domain id from
 * CVInfos.RenvoyerDomaineId().
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Cuverie.Entities;


namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    /// <summary>
    /// Accès aux données des interventions
    /// </summary>
    internal static partial class InterventionDAL
    {
        #region Private Methods

        /// <summary>
        /// Charge la liste des MvtDetails d'une intervention à partir de sa clé primaire
        /// </summary>
        /// <param name="mouvementId">L'identifiant du mouvement</param>
        /// <param name="typeMvtDetail">Le type d'intervention piedcuve, cuverie</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        /// <returns>Liste des MvtDetails ayant l'identifiant mvtId</returns>
        private static List<MvtDetail> ChargerListeMvtDetailsParMouvementId(Guid mouvementId, TypeMvtDetailEnum typeMvtDetail, BusinessResult br)
        {
            // Built up across four passes: base rows, then content links, then gaps, then fill
            // details. The list is returned even when br ends in failure, so it may be partly
            // filled; callers must check br before using it.
            List<MvtDetail> listeMvtDetails = new List<MvtDetail>();

            // One outer session wraps the whole load; the gap and fill helpers open their own
            // sessions on the same br while this one is still open.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Chargement des MvtDetails
                string sqlQuery = "SELECT md.Id, md.GroupeContenantsId, md.Quantite, md.Pourcentage, md.NbBouteilles, md.LotId, md.Prix, md.DestinationApportId"
                                 + " FROM Cuverie.MvtDetail md"
                                 + " WHERE (md.DomaineId=@DOMAINEID) AND (md.MvtId = @MVTID) AND (md.TypeMvtDetailId = @TYPEMVTDETAILID) ";
                // Only rows of the requested type for this movement are read, so a movement with
                // lines of several types needs one call per type.
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.MvtId.ParameterName, mouvementId));
                    // The enum is stored in the database as the value returned by
                    // EnumHelper.GetDataValue, not as its integer, so the same conversion must be
                    // used on insert.
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.TypeMvtDetailId.ParameterName, EnumHelper.GetDataValue(typeMvtDetail)));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            MvtDetail mvtDetail = ChargerMvtDetailDepuisDataReader(dataReader);
                            // The type is not part of the SELECT, so it is copied from the
                            // argument; every returned detail therefore carries the requested
                            // type.
                            mvtDetail.TypeMvtDetail = typeMvtDetail;
                            listeMvtDetails.Add(mvtDetail);
                        }
                    }
                }

                // Chargement des liens avec les contenus
                sqlQuery = "SELECT mdc.ContenuId, mdc.MomentMvtDetailContenuId"
                           + " FROM Cuverie.MvtDetailContenu mdc"
                           + " WHERE (mdc.DomaineId=@DOMAINEID) AND (mdc.MvtDetailId = @MVTDETAILID) ";
                // One query per detail: for 3 details this issues 1 + 3 queries before the gap and
                // fill passes add further per-detail work.
                foreach (MvtDetail mvtDetail in listeMvtDetails)
                {
                    using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                    {
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MvtDetailId.ParameterName, mvtDetail.Id));
                        using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // ContenuId is read as a Guid and the moment as a string that
                                // EnumHelper maps back to MomentMvtDetailContenuEnum.
                                Guid contenuId = dataReader.GetValue<Guid>("ContenuId");
                                MomentMvtDetailContenuEnum moment = EnumHelper.GetValueOfEnum<MomentMvtDetailContenuEnum>(dataReader.GetStringValue("MomentMvtDetailContenuId"));
                                // A detail without a container group links to a single content
                                // before and after the movement; a detail with a group links to
                                // one content per container on each side.
                                if (GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                                {
                                    if (moment == MomentMvtDetailContenuEnum.Encours)
                                    {
                                        // If several Encours rows exist for an ungrouped detail,
                                        // the last one read wins because each assignment
                                        // overwrites the previous one.
                                        mvtDetail.ContenuAvantMvtId = contenuId;
                                    }
                                    else if (moment == MomentMvtDetailContenuEnum.Resultat)
                                    {
                                        mvtDetail.ContenuApresMvtId = contenuId;
                                    }
                                }
                                else
                                {
                                    if (moment == MomentMvtDetailContenuEnum.Encours)
                                    {
                                        // For a grouped detail, every Encours row is appended, so
                                        // two rows with the same content id give two entries in
                                        // the list.
                                        mvtDetail.ContenusDuGroupeAvantMvt.Add(contenuId);
                                    }
                                    else if (moment == MomentMvtDetailContenuEnum.Resultat)
                                    {
                                        // Moments other than Encours and Resultat fall through
                                        // both branches and are ignored.
                                        mvtDetail.ContenusDuGroupeApresMvt.Add(contenuId);
                                    }
                                }
                            }
                        }
                    }
                }

                // Gaps are loaded only if the earlier queries left br successful.
                if (br.IsSuccess)
                {
                    // Chargement des écarts
                    foreach (MvtDetail mvtDetail in listeMvtDetails)
                    {
                        // Sets mvtDetail.Ecart in place; the loop stops at the first detail whose
                        // load fails, leaving later details without an Ecart.
                        ChargerEcartPourUnMvtDetail(mvtDetail, br);
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }


                // Fill details are loaded only after all gaps loaded successfully.
                if (br.IsSuccess)
                {
                     // Chargement des remplissage
                    foreach (MvtDetail mvtDetail in listeMvtDetails)
                    {
                        // Null when the detail has no MvtDetailRemplissage row; the loop stops at
                        // the first failure like the gap loop.
                        mvtDetail.DetailRemplissage = ChargerMvtDetailRemplissage(mvtDetail.Id, br);
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                // Validation des chargements
                if (br.IsSuccess)
                {
                    // Reached only when every step succeeded; otherwise the session is disposed
                    // without Complete.
                    dataAccessSession.Complete();
                }
            }

            // Returned whether or not br succeeded; the empty list is the result when the movement
            // has no detail of this type.
            return listeMvtDetails;
        }

        /// <summary>
        /// Charge l'écart d'un mouvement détail
        /// (un écart commun ou un écart par bouteille)
        /// </summary>
        /// <param name="mvtDetail">Le mouvement détail dont il faut charger les écarts</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        private static void ChargerEcartPourUnMvtDetail(MvtDetail mvtDetail, BusinessResult br)
        {
            // Runs in its own session, nested inside the caller's when called from the load above.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // All gaps stored for this detail are read; how many there are decides which
                // branch below applies.
                List<Ecart> listeEcarts = EcartDAL.ChargerListeEcartsParMvtDetailId(mvtDetail.Id, br);

                if (br.IsSuccess)
                {
                    // A grouped detail gets one summed Ecart. Example: gaps with Quantite 2 and 3
                    // add 5 to the quantity set by EcartRules.Initialiser, while Dt, Heure and
                    // TypeEcartId come from the last gap in list order.
                    if (!GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                    {
                        // A new Ecart is built rather than reusing a loaded one, so its identity
                        // fields are those set by Initialiser, not those of any stored gap.
                        mvtDetail.Ecart = new Ecart();
                        EcartRules.Initialiser(mvtDetail.Ecart);

                        foreach (Ecart ecart in listeEcarts)
                        {
                            mvtDetail.Ecart.Dt = ecart.Dt;
                            mvtDetail.Ecart.Heure = ecart.Heure;
                            // Only Quantite accumulates; the other three fields are overwritten on
                            // each pass, and with no gaps the initialised values stay.
                            mvtDetail.Ecart.Quantite += ecart.Quantite;
                            mvtDetail.Ecart.TypeEcartId = ecart.TypeEcartId;
                        }
                    }
                    else if (GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId) && listeEcarts.Count == 1)
                    {
                        // An ungrouped detail with exactly one stored gap reuses that loaded
                        // object as is.
                        mvtDetail.Ecart = listeEcarts[0];
                    }
                    else
                    {
                        // Ungrouped with zero gaps, or with more than one, gives a freshly
                        // initialised Ecart, so extra stored gaps are not reflected.
                        mvtDetail.Ecart = new Ecart();
                        EcartRules.Initialiser(mvtDetail.Ecart);
                    }
                }

                // The session is completed only when the gap read succeeded; on failure
                // mvtDetail.Ecart keeps its previous value.
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Charge le détail de remplissage d'un mouvement détail
        /// </summary>
        /// <param name="mvtDetailId">L'id du mouvement détail</param>
        /// <param name="br">Le résultat de la connexion</param>
        /// <returns>Détail de remplissage</returns>
        internal static MvtDetailRemplissage ChargerMvtDetailRemplissage(Guid mvtDetailId, BusinessResult br)
        {
            // Stays null when no row matches, which callers treat as "no fill detail".
            MvtDetailRemplissage dtoMvtDetailRemplissage = null;

            // At most one fill detail is expected per detail; only the first row read is used if
            // several exist.
            string sqlQuery = "SELECT TypeJusId, TypeRemplissageId, FournisseurId "
                            + " FROM Cuverie.MvtDetailRemplissage "
                            + " WHERE (DomaineId=@DOMAINEID) AND (MvtDetailId = @MVTDETAILID) ";

            // Callable on its own (internal) or from the load above, where it nests inside the
            // outer session.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.MvtDetailId.ParameterName, mvtDetailId));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Maps the three columns through
                            // ChargerMvtDetailRemplissageDepuisDataReader; the detail id is not
                            // selected, so it is not set from this query.
                            dtoMvtDetailRemplissage = ChargerMvtDetailRemplissageDepuisDataReader(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // Returned even if br failed, in which case it may be null regardless of stored data.
            return dtoMvtDetailRemplissage;
        }

        /// <summary>
        /// Ajoute un mouvement détail
        /// </summary>
        /// <param name="mvtDetail">Mouvement détail à ajouter</param>
        /// <param name="mouvementId">L'identifiant du mouvement</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        private static void AjouterMvtDetail(MvtDetail mvtDetail, Guid mouvementId, BusinessResult br)
        {
            // The Id comes from the entity, so it must be assigned before this call; the row is
            // inserted before its links because the link and fill rows refer to it by MvtDetailId.
            string sqlQuery = "INSERT INTO Cuverie.MvtDetail( Id, DomaineId, GroupeContenantsId, Quantite, Pourcentage, NbBouteilles, LotId, Prix, MvtId, TypeMvtDetailId, DestinationApportId) "
                            + " VALUES ( @ID, @DOMAINEID, @GROUPECONTENANTSID, @QUANTITE, @POURCENTAGE, @NBBOUTEILLES, @LOTID, @PRIX, @MVTID, @TYPEMVTDETAILID, @DESTINATIONAPPORTID)";

            // This session covers the MvtDetail row, its content links and its fill detail, each
            // of which opens its own nested session.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Id.ParameterName, mvtDetail.Id));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.GroupeContenantsId.ParameterName, mvtDetail.GroupeContenantsId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Quantite.ParameterName, mvtDetail.Quantite));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Pourcentage.ParameterName, mvtDetail.Pourcentage));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.NbBouteilles.ParameterName, mvtDetail.NbBouteilles));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.LotId.ParameterName, mvtDetail.LotId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Prix.ParameterName, mvtDetail.Prix));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.MvtId.ParameterName, mouvementId));
                    // Stored with the same GetDataValue conversion the load uses, so a round trip
                    // returns the same TypeMvtDetail.
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.TypeMvtDetailId.ParameterName, EnumHelper.GetDataValue(mvtDetail.TypeMvtDetail)));
                    // A present DestinationApport is converted with GetDataValue; an absent one is
                    // passed as the null nullable value itself to GetParameter.
                    if (mvtDetail.DestinationApport.HasValue)
                    {
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.DestinationApportId.ParameterName, EnumHelper.GetDataValue(mvtDetail.DestinationApport)));
                    }
                    else
                    {
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.DestinationApportId.ParameterName, mvtDetail.DestinationApport));
                    }
                    // The result of the insert is not inspected here; success is read from br
                    // afterwards.
                    dataAccessCommand.ExecuteNonQuery();
                }

                // Precondition for an ungrouped detail: ContenuAvantMvtId and ContenuApresMvtId
                // must both have values, since .Value is read on each.
                if (GuidHelper.IsNullOrEmpty(mvtDetail.GroupeContenantsId))
                {
                    // The Encours link is written first, and the Resultat link only if that
                    // succeeded.
                    AjouterLienMvtDetailContenu(mvtDetail.Id, mvtDetail.ContenuAvantMvtId.Value, MomentMvtDetailContenuEnum.Encours, br);
                    if (br.IsSuccess)
                    {
                        AjouterLienMvtDetailContenu(mvtDetail.Id, mvtDetail.ContenuApresMvtId.Value, MomentMvtDetailContenuEnum.Resultat, br);
                    }
                }
                else
                {
                    // For a grouped detail, one Encours link per content in the before list, then
                    // one Resultat link per content in the after list; an empty list writes no
                    // links.
                    foreach (Guid contenuId in mvtDetail.ContenusDuGroupeAvantMvt)
                    {
                        AjouterLienMvtDetailContenu(mvtDetail.Id, contenuId, MomentMvtDetailContenuEnum.Encours, br);
                        if (!br.IsSuccess)
                        {
                            // Stops the before loop at the first failed link, but the after loop
                            // below still starts and its first insert runs before br is checked
                            // again.
                            break;
                        }
                    }
                    // Mirrors the before loop using the after list and the Resultat moment.
                    foreach (Guid contenuId in mvtDetail.ContenusDuGroupeApresMvt)
                    {
                        AjouterLienMvtDetailContenu(mvtDetail.Id, contenuId, MomentMvtDetailContenuEnum.Resultat, br);
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }
                // A fill detail is written only when one is attached and all earlier inserts
                // succeeded.
                if (br.IsSuccess && mvtDetail.DetailRemplissage != null)
                {
                    AjouterMvtDetailRemplissage(mvtDetail.DetailRemplissage, mvtDetail.Id, br);
                }

                if (br.IsSuccess)
                {
                    // Completed only when the detail row, every link and the optional fill detail
                    // were written without failure.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Ajoute un lien entre un mouvement détail et un contenu
        /// </summary>
        /// <param name="mvtDetailId">L'identifiant du mouvement détail</param>
        /// <param name="contenuId">L'identifiant du contenu</param>
        /// <param name="moment">Le moment ou se fait le lien (encours, result)</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        private static void AjouterLienMvtDetailContenu(Guid mvtDetailId, Guid contenuId, MomentMvtDetailContenuEnum moment, BusinessResult br)
        {
            // Each call inserts one link row; the moment distinguishes the before (Encours) and
            // after (Resultat) sides of the same detail.
            string sqlQuery = "INSERT INTO Cuverie.MvtDetailContenu(ContenuId, MvtDetailId, MomentMvtDetailContenuId, DomaineId)"
                            + " VALUES(@CONTENUID, @MVTDETAILID, @MOMENTMVTDETAILCONTENUID, @DOMAINEID)";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    // The moment is stored in the same GetDataValue form that the load parses back
                    // with EnumHelper.GetValueOfEnum.
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MomentMvtDetailContenuId.ParameterName, EnumHelper.GetDataValue(moment)));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.ContenuId.ParameterName, contenuId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MvtDetailId.ParameterName, mvtDetailId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Inserting the same content, detail and moment twice issues two inserts;
                    // whether the second is accepted depends on the table's constraints.
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // Completed only when br still reports success after the insert.
                    dataAccessSession.Complete();
                }
            }
        }



        /// <summary>
        /// Ajoute le détail de remplissage d'un mouvement détail
        /// </summary>
        /// <param name="mvtDetailRemplissage">Détail à ajouter</param>
        /// <param name="mvtDetailId">Identifiant du mouvement détail</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        private static void AjouterMvtDetailRemplissage(MvtDetailRemplissage mvtDetailRemplissage, Guid mvtDetailId, BusinessResult br)
        {
            // One fill row per detail, keyed by MvtDetailId; it must be inserted after the
            // MvtDetail row it refers to.
            string sqlQuery = "INSERT INTO Cuverie.MvtDetailRemplissage(MvtDetailId, TypeJusId, TypeRemplissageId, FournisseurId, DomaineId)"
                            + " VALUES(@MvtDetailId, @TypeJusId, @TypeRemplissageId, @FournisseurId, @DomaineId)";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    // Parameter names come from ParametresSQLInterventions; the mixed-case
                    // placeholders in the SQL text must match those names.
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.MvtDetailId.ParameterName, mvtDetailId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.TypeJusId.ParameterName, mvtDetailRemplissage.TypeJusId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.TypeRemplissageId.ParameterName, mvtDetailRemplissage.TypeRemplissageId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.FournisseurId.ParameterName, mvtDetailRemplissage.FournisseurId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The three fill fields are written as given, with no conversion of the ids.
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // Completed only when br still reports success after the insert.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie un mouvement détail
        /// </summary>
        /// <param name="mvtDetail">Mouvement détail à modifier</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        /// <returns>Vrai si la modification a été correctement effectuée (sans erreur)</returns>
        private static bool ModifierMvtDetail(MvtDetail mvtDetail, BusinessResult br)
        {
            // Reflects only the MvtDetail update; the fill detail update below does not change it.
            bool modificationEffectuee = false;

            // Only LotId and Prix can change; quantity, percentage, bottle count, group, type and
            // content links are left as stored.
            string sqlQuery = "UPDATE Cuverie.MvtDetail SET LotId = @LOTID, Prix = @PRIX "
                            + " WHERE (DomaineId=@DOMAINEID) AND (Id = @ID) ";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Id.ParameterName, mvtDetail.Id));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.LotId.ParameterName, mvtDetail.LotId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Prix.ParameterName, mvtDetail.Prix));
                    // True when at least one row matched the id within the current domain; zero
                    // rows (unknown id or other domain) gives false without failing br.
                    modificationEffectuee = dataAccessCommand.ExecuteNonQuery().CommandResult > 0;
                }

                // The fill detail is updated only when one is attached and the main update left br
                // successful.
                if (br.IsSuccess && mvtDetail.DetailRemplissage!=null )
                {
                     // Uses an UPDATE only, so a detail that has no MvtDetailRemplissage row gets
                     // none written here.
                     ModifierMvtDetailRemplissage(mvtDetail.DetailRemplissage, mvtDetail.Id, br);
                }
                if (br.IsSuccess)
                {
                    // Completed only when both updates succeeded; the return value is computed
                    // whether or not Complete was reached.
                    dataAccessSession.Complete();
                }
            }
            // False also when the fill update failed after a successful main update is not
            // reflected; callers must read br for errors.
            return modificationEffectuee;
        }

        /// <summary>
        /// Modifie le détail de remplissage d'un mouvement détail
        /// </summary>
        /// <param name="mvtDetailRemplissage">Détail de remplissage à modifier</param>
        /// <param name="mvtDetailId">Identifiant mouvement detail a modifier</param>
        /// <param name="br">Le conteneur de résultat retourné par la couche d'accès aux données.</param>
        private static void ModifierMvtDetailRemplissage(MvtDetailRemplissage mvtDetailRemplissage, Guid mvtDetailId, BusinessResult br)
        {
            // Replaces all three fill fields at once, so a caller changing one must pass the
            // others unchanged.
            string sqlQuery = " UPDATE Cuverie.MvtDetailRemplissage " +
                                " SET " +
                                " TypeJusId=@TypeJusId, TypeRemplissageId=@TypeRemplissageId, FournisseurId=@FournisseurId " +
                                " WHERE (DomaineId=@DOMAINEID) AND (MvtDetailId=@MvtDetailId) ";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQuery))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.TypeJusId.ParameterName, mvtDetailRemplissage.TypeJusId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.TypeRemplissageId.ParameterName, mvtDetailRemplissage.TypeRemplissageId));
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.FournisseurId.ParameterName, mvtDetailRemplissage.FournisseurId));
                    // The row is matched by MvtDetailId plus domain, the same key used when the
                    // row was inserted.
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailRemplissage.MvtDetailId.ParameterName, mvtDetailId));
                    // Affects zero rows when no fill detail exists for this id, without any error.
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // Completed only when br still reports success after the update.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime tous les mouvements détails ayant pour identifiant de mouvement mouvementId
        /// </summary>
        /// <param name="mouvementId">L'identifiant du mouvement</param>
        /// <returns>Le conteneur de résultat de la suppression</returns>
        private static BusinessResult SupprimerMvtDetailsParMouvementId(Guid mouvementId)
        {
            // Unlike the other methods, this one creates and returns its own BusinessResult rather
            // than taking the caller's.
            BusinessResult br = new BusinessResult();
            //tout d'abord on supprime les écarts 
            string sqlQueryDeleteEcart = "DELETE FROM Cuverie.Ecart WHERE (DomaineId=@DOMAINEID) AND MvtDetailId  IN"
                                         + " (SELECT Id FROM Cuverie.MvtDetail WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MVTID) ) ";

            // A single session covers all four deletes, completed only if br is still successful
            // at the end.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQueryDeleteEcart))
                {

                    // The delete helper receives the session, command, schema, table and movement
                    // id; it wraps the parameter setup and execution of each delete.
                    using (new GCDataAccessSessionDelete(dataAccessSession, dataAccessCommand, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Ecart, mouvementId))
                    {
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.MvtId.ParameterName, mouvementId));
                        dataAccessCommand.ExecuteNonQuery();
                    }
                }


                // Removes the content links of every detail of the movement, before and after
                // sides alike.
                string sqlQueryDeleteMvtDetailContenu = "DELETE FROM Cuverie.MvtDetailContenu WHERE (DomaineId=@DOMAINEID) AND MvtDetailId IN"
                                                        + " (SELECT Id FROM Cuverie.MvtDetail WHERE (MvtId = @MVTID) AND (DomaineId=@DOMAINEID) ) ";
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQueryDeleteMvtDetailContenu))
                {
                    using (new GCDataAccessSessionDelete(dataAccessSession, dataAccessCommand, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtDetailContenu, mouvementId))
                    {
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.MvtId.ParameterName, mouvementId));
                        dataAccessCommand.ExecuteNonQuery();
                    }
                }


                //on supprime les détails de remplissage 
                if (br.IsSuccess)
                {
                    // Fill details are removed before the MvtDetail rows for the same reason as
                    // the gaps and links above.
                    string sqlQueryDeleteMvtDetailRemplissage = "DELETE FROM Cuverie.MvtDetailRemplissage WHERE (DomaineId=@DOMAINEID) AND MvtDetailId IN " +
                                                                " (SELECT Id FROM Cuverie.MvtDetail WHERE (MvtId = @MVTID) AND (DomaineId=@DOMAINEID) ) ";
                    using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQueryDeleteMvtDetailRemplissage))
                    {
                        using (new GCDataAccessSessionDelete(dataAccessSession, dataAccessCommand, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtDetailRemplissage, mouvementId))
                        {
                            dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.MvtId.ParameterName, mouvementId));
                            dataAccessCommand.ExecuteNonQuery();
                        }
                    }
                }

                //on peut supprimer les mouvements détails
                if (br.IsSuccess)
                {
                    // The parent rows are deleted last, once no gap, link or fill row still refers
                    // to them through the subqueries.
                    string sqlQueryDeleteMvtDetail = "DELETE FROM Cuverie.MvtDetail WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MVTID) ";
                    using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(sqlQueryDeleteMvtDetail))
                    {
                        using (new GCDataAccessSessionDelete(dataAccessSession, dataAccessCommand, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtDetail, mouvementId))
                        {
                            dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.MvtId.ParameterName, mouvementId));
                            dataAccessCommand.ExecuteNonQuery();
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    // Completed only when every delete left br successful.
                    dataAccessSession.Complete();
                }
            }

            // Returned to the caller, who decides on success from br; a movement with no details
            // deletes nothing and still succeeds.
            return br;
        }

        #endregion
    }
}
