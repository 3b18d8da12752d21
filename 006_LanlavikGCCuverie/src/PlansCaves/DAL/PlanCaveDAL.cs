/*
 * Reads, writes and deletes cellar plans stored as a tree of rows: a PlanCave row owns Calque
 * rows, each Calque owns Figure rows, and a Figure may point at one Aspect row holding its fill
 * and outline style. Every query method opens its own GCDataAccessSession, filters or stamps its
 * SQL with the current domain, reports failure through the shared BusinessResult, and calls
 * Complete only while that result is still a success. Loads walk the tree downward in separate
 * queries: plan, then layers, then figures, then one aspect per styled figure. The multi-level
 * loads return null rather than a partial tree when any step fails. Inserts go top-down so each
 * referenced row exists before the row naming it. Deletes go bottom-up (figures, layer, plan, then
 * aspects), with aspect ids gathered before the linking rows disappear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.PlansCaves.DAL
{
    /// <summary>
    /// Holds no state of its own. The domain is fetched again on every call, and nested work is
    /// expressed only by one method calling another inside its own session block.
    /// </summary>
    public static class PlanCaveDAL
    {
        #region Aspect

        /// <summary>
        /// Returns the aspect with this id in the current domain, or null when no row matches. The
        /// value is returned even when br reports failure, so callers check br before using it, as
        /// ChargerListeFigureParCalqueId does.
        /// </summary>
        public static Aspect ChargerAspectParId(Guid id, BusinessResult br)
        {
            Aspect aspect = null;
            // Each call opens its own session, also when it runs inside another method's session
            // block, as in the insert and delete cascades below.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id,CouleurRemplissage,TypeMotifRemplissage,CouleurMotifRemplissage,StyleLigneContour,CouleurContour,EpaisseurContour FROM Cuverie.Aspect WHERE DomaineId = @DOMAINEID AND Id = @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    // Reads filter on GCService.RenvoyerDomaine, whereas the inserts in this class
                    // store CVInfos.RenvoyerDomaineId, so a written row is found by these reads
                    // only when both return the same domain.
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.Id.ParameterName, id));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read; with no row the method returns null.
                        if (dataReader.Read())
                        {
                            aspect = CreerAspectDepuisDataReader(dataReader);
                        }
                    }
                }
                // Complete is reached only when nothing failed; on failure the using block
                // disposes the session without it.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return aspect;
        }

        /// <summary>
        /// Inserts one aspect row in the current domain; the Id is taken from the object, not
        /// generated here.
        /// </summary>
        public static void AjouterAspect(Aspect aspect, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string insertText = @"INSERT INTO Cuverie.Aspect (Id,CouleurRemplissage,TypeMotifRemplissage,CouleurMotifRemplissage,StyleLigneContour,CouleurContour,EpaisseurContour,DomaineId) VALUES (@Id,@CouleurRemplissage,@TypeMotifRemplissage,@CouleurMotifRemplissage,@StyleLigneContour,@CouleurContour,@EpaisseurContour,@DomaineId)";
                using (DataAccessCommand command = session.CreateSqlCommand(insertText))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.Id.ParameterName, aspect.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.CouleurRemplissage.ParameterName, aspect.CouleurRemplissage));
                    // Enum fields are stored as their int values and turned back into
                    // MotifRemplissageEnum and StyleLigneEnum by CreerAspectDepuisDataReader, so
                    // changing the numeric values of those enum members changes what existing rows
                    // mean.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.TypeMotifRemplissage.ParameterName, (int)aspect.MotifRemplissage));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.CouleurMotifRemplissage.ParameterName, aspect.CouleurMotifRemplissage));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.StyleLigneContour.ParameterName, (int)aspect.StyleLigneContour));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.CouleurContour.ParameterName, aspect.CouleurContour));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.EpaisseurContour.ParameterName, (int?)aspect.EpaisseurContour));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes one aspect row without checking whether a figure still names it;
        /// SupprimerPlanCaveParId calls it only after the plan's figures are gone.
        /// </summary>
        public static void SupprimerAspectParId(Guid id, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string deleteText = @"DELETE FROM Cuverie.Aspect WHERE DomaineId = @DOMAINEID AND Id = @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(deleteText))
                {
                    // The GCDataAccessSessionDelete object receives the session, the command, the
                    // schema and table names and the row id, and lives exactly around the delete's
                    // execution; the same pattern wraps every delete in this class.
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Aspect, id))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Aspect.Id.ParameterName, id));
                        command.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Finds aspect ids by joining layer to figure to aspect within one domain, so only aspects
        /// used by a figure of this plan come back, and figures with no AspectId drop out of the
        /// inner join. An aspect shared by two figures appears twice in the list.
        /// </summary>
        private static IEnumerable<Guid> DonnerListeAspectsIdsParPlanId(Guid planCaveId, BusinessResult br)
        {
            // Starts empty, so a plan with no styled figures yields an empty list rather than
            // null.
            List<Guid> listeIds = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string selectText =
                    @"SELECT Aspect.Id FROM Cuverie.Calque INNER JOIN Cuverie.Figure ON Calque.DomaineId=Figure.DomaineId AND Calque.Id = Figure.CalqueId INNER JOIN Cuverie.Aspect ON Figure.DomaineId=Aspect.DomaineId AND Figure.AspectId = Aspect.Id WHERE Calque.DomaineId = @DOMAINEID AND Calque.PlanCaveId = @PLANCAVEID";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Calque.PlanCaveId.ParameterName,
                                                        planCaveId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeIds.Add(DataReaderHelper.GetGuidValue(dataReader, "Id"));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return listeIds;
        }

        #endregion Aspect

        #region Calque

        /// <summary>
        /// Loads the layer ids in one session, then, after that session has ended, fills each
        /// layer's Figures with a separate call per layer.
        /// </summary>
        public static List<Calque> ChargerListeCalqueParPlanCaveId(Guid planCaveId, BusinessResult br)
        {
            List<Calque> lCalque = new List<Calque>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id FROM Cuverie.Calque WHERE DomaineId = @DOMAINEID AND PlanCaveId = @PlanCaveId";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Calque.PlanCaveId.ParameterName, planCaveId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            lCalque.Add(CreerCalqueDepuisDataReader(dataReader));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Runs only when the first query succeeded and found layers; a plan without layers
            // returns an empty list, not null.
            if (br.IsSuccess && lCalque.Count > 0)
            {
                foreach (Calque calque in lCalque)
                {
                    IEnumerable<Figure> lFigures = ChargerListeFigureParCalqueId(calque.Id, br);
                    if (!br.IsSuccess)
                    {
                        // Any failing layer discards the whole result: with three layers and a
                        // failure on the second, the method returns null and the third layer is
                        // never loaded.
                        lCalque = null;
                        break;
                    }
                    calque.Figures.AddRange(lFigures);
                }
            }
            return lCalque;
        }

        /// <summary>
        /// Inserts the layer row, then each of its figures through AjouterFigure inside this
        /// session block; the layer's session completes only if the row and every figure were
        /// written.
        /// </summary>
        public static void AjouterCalque(Calque calque, Guid planCaveId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string insertText =
                    @"INSERT INTO Cuverie.Calque (Id,PlanCaveId,DomaineId) VALUES (@Id,@PlanCaveId,@DomaineId)";
                using (DataAccessCommand command = session.CreateSqlCommand(insertText))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Calque.Id.ParameterName, calque.Id));
                    command.SetParam("@PlanCaveId", planCaveId);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }
                // Figures are written only if the layer insert left br in success.
                if (br.IsSuccess)
                {
                    foreach (Figure figure in calque.Figures)
                    {
                        AjouterFigure(figure, calque.Id, br);
                        // Stops at the first figure that fails; later figures are not attempted,
                        // and Complete is skipped below.
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes the layer's figures one by one before the layer row itself, so no figure is left
        /// naming a removed layer. Aspects used by those figures stay in place; in this class only
        /// SupprimerPlanCaveParId deletes aspects.
        /// </summary>
        public static void SupprimerCalqueParId(Guid id, BusinessResult br)
        { 
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                // The figure ids are read in full first, so the deletes below don't run while a
                // reader over the same rows is still open.
                IEnumerable<Guid> listeIdsFigures = DonnerListeFiguresIdsParCalqueId(id, br);
                // An early return leaves the using block without Complete, so a failed lookup or
                // figure delete also skips the layer delete.
                if(! br.IsSuccess){return;}
                foreach (Guid figureId in listeIdsFigures)
                {
                    SupprimerFigureParId(figureId, br);
                    if(! br.IsSuccess){return;}
                }
                const string deleteText = @"DELETE FROM Cuverie.Calque WHERE DomaineId = @DOMAINEID AND Id = @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(deleteText))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Calque, id))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Calque.Id.ParameterName, id));
                        command.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Runs the same query as ChargerListeCalqueParPlanCaveId but returns bare ids without
        /// loading figures, which is all the delete cascade needs.
        /// </summary>
        private static IEnumerable<Guid> DonnerListeCalquesIdsParPlanId(Guid planCaveId, BusinessResult br)
        {
            List<Guid> listeIds = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id FROM Cuverie.Calque WHERE DomaineId = @DOMAINEID AND PlanCaveId = @PlanCaveId";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Calque.PlanCaveId.ParameterName,
                                                        planCaveId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeIds.Add(DataReaderHelper.GetGuidValue(dataReader, "Id"));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return listeIds;
        }

        #endregion Calque

        #region Figure

        /// <summary>
        /// Returns one figure, or null when absent. AspectId is selected but
        /// CreerFigureDepuisDataReader doesn't map it, so the figure comes back without its Aspect;
        /// ChargerListeFigureParCalqueId is the path that attaches aspects.
        /// </summary>
        public static Figure ChargerFigureParId(Guid figureId, BusinessResult br)
        {
            Figure symbole = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id,MaterielId,BatimentId,GroupeContenantsId,ContenantId,TypeFigureId,Wkb,Libelle,AspectId,PositionEtiquette FROM Cuverie.Figure WHERE DomaineId = @DOMAINEID AND Id =  @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.Id.ParameterName, figureId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            symbole = CreerFigureDepuisDataReader(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return symbole;
        }

        /// <summary>
        /// Reads a layer's figures, setting aside those that name an aspect, then loads each of
        /// those aspects in its own call after the reader and session are closed.
        /// </summary>
        public static List<Figure> ChargerListeFigureParCalqueId(Guid calqueId, BusinessResult br)
        {
            List<Figure> lFigure = new List<Figure>();
            // Keys may repeat here when figures share an aspect; a list of pairs allows that,
            // where Dictionary.Add would throw on the second key.
            List<KeyValuePair<Guid, Figure>> dicoFigureAvecAspect = new List<KeyValuePair<Guid, Figure>>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string selectText =
                    @"SELECT Id,MaterielId,BatimentId,GroupeContenantsId,ContenantId,TypeFigureId,Wkb,Libelle,AspectId,PositionEtiquette FROM Cuverie.Figure WHERE DomaineId=@DOMAINEID AND CalqueId =  @CalqueId";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.CalqueId.ParameterName, calqueId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Figure symbole = CreerFigureDepuisDataReader(dataReader);
                            Guid? aspectId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "AspectId");
                            if (aspectId.HasValue)
                            {
                                // Each shape is kept with its style id, so several shapes on the
                                // layer may share one style.
                                dicoFigureAvecAspect.Add(new KeyValuePair<Guid, Figure>(aspectId.Value, symbole));
                            }
                            else
                            {
                                // Figures without an aspect go straight into the result, so they
                                // end up before the styled ones: rows A (no aspect), B (aspect X),
                                // C (no aspect) give A, C, B.
                                lFigure.Add(symbole);
                            }
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (br.IsSuccess && dicoFigureAvecAspect.Count > 0)
            {
                foreach (KeyValuePair<Guid, Figure> kvp in dicoFigureAvecAspect)
                {
                    // One query per styled figure even when aspects repeat, so two figures sharing
                    // X load X twice and get two separate Aspect objects. A missing aspect row
                    // yields null, and the figure is still added with a null Aspect.
                    Aspect aspect = ChargerAspectParId(kvp.Key, br);
                    if (! br.IsSuccess)
                    {
                        // A failed aspect load discards the whole list and returns null, which
                        // ChargerListeCalqueParPlanCaveId detects through br.
                        lFigure = null;
                        break;
                    }
                    kvp.Value.Aspect = aspect;
                    lFigure.Add(kvp.Value);                    
                }
            }
            return lFigure;
        }

        /// <summary>
        /// Writes the figure's aspect first, when it has one, so the AspectId stored on the figure
        /// names a row that already exists.
        /// </summary>
        public static void AjouterFigure(Figure figure, Guid calqueId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                if (figure.Aspect != null)
                {
                    AjouterAspect(figure.Aspect, br);
                    if (!br.IsSuccess)
                    {
                        // Returning here leaves the session without Complete and writes no figure
                        // row.
                        return;
                    }
                }
                const string insertText =
                    @"INSERT INTO Cuverie.Figure (Id,MaterielId,BatimentId,GroupeContenantsId,CalqueId,ContenantId,TypeFigureId,Wkb,Libelle,AspectId,PositionEtiquette,DomaineId) VALUES (@Id,@MaterielId,@BatimentId,@GroupeContenantsId,@CalqueId,@ContenantId,@TypeFigureId,@Wkb,@Libelle,@AspectId,@PositionEtiquette,@DomaineId)";
                using (DataAccessCommand command = session.CreateSqlCommand(insertText))
                {
                    
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.Id.ParameterName, figure.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.MaterielId.ParameterName, figure.MaterielId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.BatimentId.ParameterName, figure.BatimentId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.GroupeContenantsId.ParameterName, figure.GroupeContenantsId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.CalqueId.ParameterName, calqueId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.ContenantId.ParameterName, figure.ContenantId));
                    // TypeFigure is written through EnumHelper.GetDataValue and read back from a
                    // string by EnumHelper.GetValueOfEnum in CreerFigureDepuisDataReader; both
                    // must map each member to the same stored value.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.TypeFigureId.ParameterName, EnumHelper.GetDataValue(figure.TypeFigure)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.Wkb.ParameterName, figure.Wkb));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.Libelle.ParameterName, figure.Libelle));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.PositionEtiquette.ParameterName, (int)figure.PositionEtiquette));
                    
                    // AspectId follows figure.Aspect: its Id when set, otherwise a null Guid?, the
                    // same nullable form the other optional ids use.
                    if (figure.Aspect != null)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.AspectId.ParameterName, figure.Aspect.Id));
                    }else
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.AspectId.ParameterName, (Guid?)null));
                    }                    
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    command.ExecuteNonQuery();
                    // Complete and the return sit inside the command's using block, so the session
                    // is completed before the command is disposed.
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes one figure row only; its aspect row, if any, is left as it is.
        /// </summary>
        public static void SupprimerFigureParId(Guid id, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                const string deleteText = @"DELETE FROM Cuverie.Figure WHERE DomaineId=@DOMAINEID AND Id = @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(deleteText))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Figure, id))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.Id.ParameterName, id));
                        command.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Collects a layer's figure ids in a first pass so SupprimerCalqueParId can delete them
        /// one at a time through SupprimerFigureParId.
        /// </summary>
        private static IEnumerable<Guid> DonnerListeFiguresIdsParCalqueId(Guid calqueId, BusinessResult br)
        {
            List<Guid> listeIds = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof (PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id FROM Cuverie.Figure WHERE DomaineId=@DOMAINEID AND CalqueId = @CalqueId";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.CalqueId.ParameterName, calqueId));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeIds.Add(DataReaderHelper.GetGuidValue(dataReader, "Id"));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return listeIds;
        }

        #endregion Figure

        #region PlanCave

        /// <summary>
        /// Lists every plan of the current domain sorted by Libelle, with Id and Libelle only. No
        /// layers are loaded, so ChargerPlanCaveParId is needed for the full tree.
        /// </summary>
        public static List<PlanCave> ChargerListePlansCavesSeulement(BusinessResult br)
        {
            List<PlanCave> lPlanCave = new List<PlanCave>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof (PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id, Libelle FROM Cuverie.PlanCave WHERE DomaineId = @DomaineId ORDER BY Libelle";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    // The domain here is CVInfos.RenvoyerDomaineId bound through the shared
                    // parameter name, unlike the per-id reads, which use
                    // GCService.RenvoyerDomaine.
                    command.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                                                        CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            lPlanCave.Add(CreerPlanCaveDepuisDataReader(dataReader));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return lPlanCave;
        }

        /// <summary>
        /// Builds the full tree for one plan: the plan row, then its layers, whose figures and
        /// their aspects are loaded in turn. Each level runs in its own session after the previous
        /// one has closed.
        /// </summary>
        public static PlanCave ChargerPlanCaveParId(Guid id, BusinessResult br)
        {
            PlanCave planCave = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof (PlanCaveDAL)))
            {
                const string selectText = @"SELECT Id, Libelle FROM Cuverie.PlanCave WHERE DomaineId=@DOMAINEID AND Id = @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(selectText))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.PlanCave.Id.ParameterName, id));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            planCave = CreerPlanCaveDepuisDataReader(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Layers are loaded only for a plan that exists; an unknown id returns null without
            // further queries.
            if (br.IsSuccess && planCave != null)
            {
                IEnumerable<Calque> lCalques = ChargerListeCalqueParPlanCaveId(planCave.Id, br);
                if(br.IsSuccess)
                {
                    planCave.Calques.AddRange(lCalques);
                } else
                {
                    // A failure anywhere below gives null, not a plan with missing layers.
                    planCave = null;
                }
            }
            return planCave;
        }

        /// <summary>
        /// Inserts the plan row, then every layer through AjouterCalque, which inserts the figures
        /// and their aspects. The resulting order plan, layer, aspect, figure puts each referenced
        /// row in place before the row that names it.
        /// </summary>
        public static void AjouterPlanCave(PlanCave planCave, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof (PlanCaveDAL)))
            {
                const string insertText =
                    @"INSERT INTO Cuverie.PlanCave (Id,Libelle,DomaineId) VALUES (@Id,@Libelle,@DomaineId)";
                using (DataAccessCommand command = session.CreateSqlCommand(insertText))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.PlanCave.Id.ParameterName, planCave.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.PlanCave.Libelle.ParameterName, planCave.Libelle));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.ExecuteNonQuery();
                }
                // A plan with no layers skips the loop but still completes its session.
                if (br.IsSuccess && planCave.Calques.Count > 0)
                {
                    foreach (Calque calque in planCave.Calques)
                    {
                        AjouterCalque(calque, planCave.Id, br);
                        // Stops at the first failing layer; the remaining layers are not written
                        // and the plan's session isn't completed.
                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Removes a plan and everything under it in a fixed order: collect aspect ids, delete each
        /// layer (which deletes its figures), delete the plan row, then delete the aspects.
        /// </summary>
        public static void SupprimerPlanCaveParId(Guid id, BusinessResult br)
        {
            using(GCDataAccessSession session = new GCDataAccessSession(br, typeof(PlanCaveDAL)))
            {
                // Aspect ids must be gathered first: the query reaches aspects only through Calque
                // and Figure rows, so once the layers are deleted it would return nothing and the
                // aspects would stay behind.
                IEnumerable<Guid> listeIdsAspects = DonnerListeAspectsIdsParPlanId(id, br);
                if(! br.IsSuccess){return;}

                IEnumerable<Guid> listeIdsCalques = DonnerListeCalquesIdsParPlanId(id, br);
                if(! br.IsSuccess){return;}
                if (!EnumerableHelper.IsNullOrEmpty(listeIdsCalques))
                {
                    foreach (Guid calqueId in listeIdsCalques)
                    {
                        // Each layer delete removes that layer's figures before the layer row; any
                        // failure returns at once without Complete, leaving the plan row
                        // undeleted.
                        SupprimerCalqueParId(calqueId, br);
                        if(! br.IsSuccess){return;}
                    }
                }
                const string deleteText = @"DELETE FROM Cuverie.PlanCave WHERE DomaineId=@DOMAINEID AND Id = @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(deleteText))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.PlanCave, id))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.PlanCave.Id.ParameterName, id));
                        command.ExecuteNonQuery();
                    }
                }
                // Aspects go last, after every figure that named them has been removed. An aspect
                // shared by two figures is listed twice, so SupprimerAspectParId runs twice for
                // the same id.
                if (! EnumerableHelper.IsNullOrEmpty(listeIdsAspects))
                {
                    foreach (Guid aspectId in listeIdsAspects)
                    {
                        SupprimerAspectParId(aspectId, br);
                        if (!br.IsSuccess) { return; }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion PlanCave

        #region Représeentations d'objets

        /// <summary>
        /// Maps the current reader row to an Aspect by column name, so it serves any query that
        /// selects these seven columns, as ChargerAspectParId does.
        /// </summary>
        public static Aspect CreerAspectDepuisDataReader(IDataReader dataReader)
        {
            return new Aspect
                       {
                           Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                           CouleurRemplissage = DataReaderHelper.GetStringValue(dataReader, "CouleurRemplissage"),
                           MotifRemplissage = DataReaderHelper.GetValue<MotifRemplissageEnum>(dataReader, "TypeMotifRemplissage"),
                           CouleurMotifRemplissage = DataReaderHelper.GetStringValue(dataReader, "CouleurMotifRemplissage"),
                           StyleLigneContour = DataReaderHelper.GetValue<StyleLigneEnum>(dataReader, "StyleLigneContour"),
                           CouleurContour = DataReaderHelper.GetStringValue(dataReader, "CouleurContour"),
                           EpaisseurContour = DataReaderHelper.GetValue<int>(dataReader, "EpaisseurContour"),
                       };
        }

        /// <summary>
        /// Only Id is read; the layer's Figures are filled afterwards by
        /// ChargerListeCalqueParPlanCaveId.
        /// </summary>
        public static Calque CreerCalqueDepuisDataReader(IDataReader dataReader)
        {
            return new Calque
                       {
                           Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                           
                       };
        }

        /// <summary>
        /// Wkb is read through the reader's GetValue&lt;byte[]&gt; with null as the default value.
        /// AspectId is not mapped here: ChargerListeFigureParCalqueId reads it separately to attach
        /// the Aspect.
        /// </summary>
        public static Figure CreerFigureDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new Figure
            {
                Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                MaterielId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MaterielId"),
                BatimentId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "BatimentId"),
                GroupeContenantsId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GroupeContenantsId"),
                ContenantId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ContenantId"),
                TypeFigure = EnumHelper.GetValueOfEnum<TypeFigureEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeFigureId")),
                Wkb = dataReader.GetValue<byte[]>("Wkb", null),
                Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle"),
                PositionEtiquette = DataReaderHelper.GetValue<PositionEtiquetteEnum>(dataReader, "PositionEtiquette"),
                
            };
        }

        /// <summary>
        /// Reads only Id and Libelle, the two columns both plan queries select.
        /// </summary>
        public static PlanCave CreerPlanCaveDepuisDataReader(IDataReader dataReader)
        {
            return new PlanCave
                       {
                           Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                           Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle")
                       };
        }

        #endregion Représeentations d'objets
    }
}
