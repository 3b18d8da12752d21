/*
 * Reads the data for a printed tasting report through four independent queries, each returning a
 * DataTable wrapped in a BusinessResult. The four tables are the criteria of a measure profile
 * with blank note and comment columns, the tasting header with its container and product details
 * as of an edition date, the measures recorded for the tasting, and its tasters. Every method
 * follows the same sequence: build the SQL text, open a GCDataAccessSession bound to the result,
 * bind the domain from GCService and the other parameters, copy the reader into a named table,
 * then set the value and complete the session only if the result still reports success. The class
 * holds no fields, so no state is shared between calls and they can be made in any order.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using System;
using System.Data;

namespace Lanlavik.GC.Cuverie.Analyses.DAL
{
    /// <summary>
    /// Classe statique pour l'impression Dégustations
    /// </summary>
    public static class ImpressionDegustationDAL
    {
        /// <summary>
        /// Recherche les critères d'un profil de mesures donné
        /// </summary>
        /// <param name="profilDegustationId">Identifiant du profil à charger</param>
        /// <param name="typeCritere">type de critères</param>
        internal static BusinessResult<DataTable> ChargerCriteresDegustation(Guid profilDegustationId, TypeCritereMesureEnum typeCritere)
        {
            // The result is handed to the session as well as returned, and its IsSuccess flag
            // later decides whether the table is kept and the session completed.
            BusinessResult<DataTable> resultat = new BusinessResult<DataTable>();
            // The empty NoteCritere and CommentaireCritere columns give this table the same column
            // names as the one from ChargerMesuresDegustation, also named TableCriteres, so a
            // blank grid of criteria has the same shape as a filled one. Only criteria of the
            // requested type attached to the profile are returned, sorted by Ordre; an unknown
            // profile gives an empty table, not an error.
            string requete = "SELECT CM.Libelle as LibelleCritere, '' as NoteCritere, '' as CommentaireCritere" +
                             " FROM Cuverie.CritMesureProfilMesures CMPM INNER JOIN Cuverie.CritereMesure CM" +
                                                                " ON CM.DomaineId = CMPM.DomaineId AND CM.Id = CMPM.CritereMesureId " +
                             " WHERE CMPM.DomaineId=@DOMAINEID AND CMPM.ProfilMesuresId = @ProfilMesuresId AND CM.TypeCritereMesureId=@TypeCritereMesureId" +
                             " ORDER BY Ordre";

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ImpressionDegustationDAL)))
            {
                DataTable dtCriteres;
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // Every query here filters on the current domain from GCService, and each join
                    // also matches DomaineId, so rows belonging to another domain never appear.
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritMesureProfilMesures.ProfilMesuresId.ParameterName, profilDegustationId));
                    // The enum is bound through EnumHelper.GetDataValue, so the parameter carries
                    // the value compared with TypeCritereMesureId rather than the enum member
                    // itself.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.TypeCritereMesureId.ParameterName, EnumHelper.GetDataValue(typeCritere)));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The table is filled here, before the reader, then the command, are
                        // disposed at the end of their using blocks.
                        dtCriteres = DataTableRules.ConvertDataReaderToDataTable(reader, "TableCriteres");
                    }
                }

                // Value is set and Complete reached only on success; otherwise the result comes
                // back without a table, so callers must check IsSuccess before reading Value.
                if (resultat.IsSuccess)
                {
                    resultat.Value = dtCriteres;
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charge les informations de la dégustation, de l'échantillon et du produit associé
        /// </summary>
        /// <param name="dt">Date d'édition du document</param>
        internal static BusinessResult<DataTable> ChargerDegustation(Guid degustationId, DateTime dt)
        {
            // Keeps, per contenu, only the descriptions created on or before @DATE and ranks them
            // newest first, so rank 1 gives the product, vintage and unit as they stood at the
            // edition date. Descriptions sharing the newest DtCreation are ordered by DtHeureSaisie,
            // so only one of them gets rank 1.
            string requete_jointure_derniere_description =
                " INNER JOIN (" +
                " SELECT " +
                "infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, " +
                "ROW_NUMBER() OVER  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC, infosDescription.DtHeureSaisie DESC) AS rang " +
                " FROM Cuverie.ContenuDescription AS infosDescription " +
                " WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DATE " +
                " ) AS infos ON infos.DomaineId = cu.DomaineId AND infos.rang = 1 " +
                "AND infos.ContenuId = cu.Id ";

            BusinessResult<DataTable> resultat = new BusinessResult<DataTable>();

            System.Text.StringBuilder requete = new System.Text.StringBuilder();
            requete.Append("SELECT d.Dt AS Dt,");
            requete.Append("d.AppreciationGlobale,");
            requete.Append("d.NoteGlobale,");
            requete.Append("ct.Code AS CodeContenant,");
            requete.Append("cu.QuantiteInitiale AS RemplissageContenant,");
            requete.Append("p.Code AS CodeProduit,");
            requete.Append("p.Libelle AS LibelleProduit,");
            requete.Append("va.Code AS CodeFamilleVinAlc,");
            requete.Append("va.Libelle AS LibelleFamilleVinAlc,");
            // The colour label is resolved by Commun.RenvoyerLibelle using the client's country
            // and language identifiers bound below.
            requete.Append("Commun.RenvoyerLibelle(coul.ResourceId,@PAYSID,@LANGUEID) as CouleurProduit,");
            requete.Append("m.Code AS MillesimeProduit,");
            requete.Append("d.NoteOeil AS NoteGlobaleOeil,");
            requete.Append("d.NoteNez AS NoteGlobaleNez,");
            requete.Append("d.NoteBouche AS NoteGlobaleBouche");
            requete.Append(" FROM Cuverie.Degustation d");
            // The chain from Degustation through GroupeMesures and GroupeMesuresContenu to Contenu
            // and Contenant uses inner joins, so the table has one row per contenu linked to the
            // tasting's measure groups, and no row if the tasting has no group or no linked
            // contenu.
            requete.Append(" INNER JOIN Cuverie.GroupeMesures gm ON gm.DomaineId = d.DomaineId AND gm.DegustationId = d.Id");
            requete.Append(" INNER JOIN Cuverie.GroupeMesuresContenu gmc ON gmc.DomaineId = gm.DomaineId AND gmc.GroupeMesuresId = gm.Id");
            requete.Append(" INNER JOIN Cuverie.Contenu cu ON cu.DomaineId = gmc.DomaineId AND cu.Id = gmc.ContenuId");
            requete.Append(" INNER JOIN Cuverie.Contenant ct ON ct.DomaineId = cu.DomaineId AND ct.Id = cu.ContenantId");
            // Because the ranked description join is inner, a contenu with no description dated on
            // or before dt drops out; for example, an edition date earlier than every DtCreation
            // of the contenu returns an empty table.
            requete.Append(requete_jointure_derniere_description);
            // Product, family, colour and vintage are left joins, so a description without a
            // product still yields a row, with those columns null.
            requete.Append(" LEFT JOIN Cuverie.Produit p ON p.DomaineId = infos.DomaineId AND p.Id = infos.ProduitId");
            requete.Append(" LEFT JOIN GCComptaMat.VinAlc va ON va.DomaineId = p.DomaineId AND va.Id = p.FamPdtId");
            // The colour table is matched on Id alone, with no DomaineId condition.
            requete.Append(" LEFT JOIN GCComptaMat.Couleur coul ON coul.Id = p.CouleurId");
            requete.Append(" LEFT JOIN GCComptaMat.Millesime m ON m.DomaineId = infos.DomaineId AND m.Id = infos.MillesimeId");
            requete.Append(" WHERE d.DomaineId=@DOMAINEID AND d.Id=@Id");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ImpressionDegustationDAL)))
            {
                DataTable dtDegustation;
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Degustation.Id.ParameterName, degustationId));
                    // dt is bound as a nullable DateTime under @DATE, the cutoff used inside the
                    // ranked description subquery.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", new DateTime?(dt)));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        dtDegustation = DataTableRules.ConvertDataReaderToDataTable(reader, "TableDegustations");
                    }
                }

                if (resultat.IsSuccess)
                {
                    resultat.Value = dtDegustation;
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Recherche les mesures d'une dégustation donné (produit en cours de dégustation)
        /// </summary>
        /// <param name="degustationId">Identifiant de la dégustation</param>
        /// <param name="typeCritere">type de critères</param>
        internal static BusinessResult<DataTable> ChargerMesuresDegustation(Guid degustationId, TypeCritereMesureEnum typeCritere)
        {
            BusinessResult<DataTable> resultat = new BusinessResult<DataTable>();
            // Measures are joined to their criterion and to that criterion's entry in the
            // tasting's own profile, which supplies the Ordre used for sorting. A measure whose
            // criterion is absent from the profile, or of another type, is left out; since Mesure
            // is inner-joined after GroupeMesures, a tasting without measures returns an empty
            // table despite the left join.
            string requete = "SELECT m.ValeurNumerique as NoteCritere, m.Commentaire as CommentaireCritere, cm.Libelle as LibelleCritere" +
                                                                     " FROM Cuverie.Degustation d" +
                                                                     " LEFT JOIN Cuverie.GroupeMesures gm ON gm.DomaineId = d.DomaineId" +
                                                                                                       " AND gm.DegustationId = d.Id" +
                                                                     " INNER JOIN Cuverie.Mesure m ON m.DomaineId = gm.DomaineId" +
                                                                                               " AND m.GroupeMesuresId = gm.Id" +
                                                                     " INNER JOIN Cuverie.CritereMesure cm ON cm.DomaineId = m.DomaineId" +
                                                                                                       " AND cm.Id = m.CritereMesureId" +
                                                                     " INNER JOIN Cuverie.CritMesureProfilMesures cmpm ON cmpm.DomaineId = cm.DomaineId" +
                                                                                                      " AND cmpm.CritereMesureId = cm.Id" +
                                                                                                      " AND cmpm.ProfilMesuresId = d.ProfilMesuresId" +
                             " WHERE d.DomaineId=@DOMAINEID AND d.Id=@Id AND cm.TypeCritereMesureId=@TypeCritereMesureId" +
                             " ORDER BY cmpm.Ordre";

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ImpressionDegustationDAL)))
            {
                DataTable dtCriteres;
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Degustation.Id.ParameterName, degustationId));
                    // Same type filter as ChargerCriteresDegustation, so for one profile and type
                    // the two tables list criteria of the same kind in the same Ordre sequence.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.TypeCritereMesureId.ParameterName, EnumHelper.GetDataValue(typeCritere)));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Named TableCriteres like the blank-criteria table, but NoteCritere holds
                        // the measure's ValeurNumerique and CommentaireCritere its comment instead
                        // of empty strings.
                        dtCriteres = DataTableRules.ConvertDataReaderToDataTable(reader, "TableCriteres");
                    }
                }

                // Same completion rule as the other loaders: the table is kept and the session
                // completed only when no failure was recorded in the result.
                if (resultat.IsSuccess)
                {
                    resultat.Value = dtCriteres;
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charge les dégustateurs d'une dégustation
        /// </summary>
        internal static BusinessResult<DataTable> ChargerDegustateurs(Guid degustationId)
        {
            BusinessResult<DataTable> resultat = new BusinessResult<DataTable>();

            System.Text.StringBuilder requete = new System.Text.StringBuilder();
            // One row per taster linked in DegustationDegustateur; there is no ORDER BY, so row
            // order is whatever the server returns.
            requete.Append("SELECT vt.Libelle AS TitreDegustateur,");
            requete.Append("vpp.Prenom AS PrenomDegustateur,");
            requete.Append("vppd.NomUsage AS NomDegustateur,");
            requete.Append("t.Code AS CodeDegustateur");
            requete.Append(" FROM Cuverie.Degustation d");
            requete.Append(" INNER JOIN Cuverie.DegustationDegustateur dd ON dd.DomaineId = d.DomaineId AND dd.DegustationId = d.Id");
            // Each taster is resolved as a collaborator, then as the tiers with the same Id, whose
            // Code becomes CodeDegustateur.
            requete.Append(" INNER JOIN GCGestCom.Collaborateur c ON c.DomaineId = dd.DomaineId AND c.Id = dd.DegustateurId");
            requete.Append(" INNER JOIN GCGestCom.Tiers t ON t.DomaineId = c.DomaineId AND t.Id = c.Id");
            requete.Append(" INNER JOIN CFGIP.VuePersonnePhysique vpp ON vpp.DomaineId = t.DomaineId AND vpp.TiersId = t.Id");
            // Only the description matching DerniereDescriptionPersonnePhysiqueId and
            // DerniereDescriptionADate is joined, so one usage name is printed per taster; a
            // taster lacking a collaborator, tiers, person or that description is dropped by the
            // inner joins.
            requete.Append(" INNER JOIN CFGIP.VuePersonnePhysiqueDescription vppd ON vppd.DomaineId = vpp.DomaineId AND vppd.PersonnePhysiqueTiersId = vpp.DerniereDescriptionPersonnePhysiqueId AND vppd.ADate = vpp.DerniereDescriptionADate");
            // The title is optional: with no match on TitreId, TitreDegustateur is null while
            // first name and usage name still print.
            requete.Append(" LEFT JOIN CFGIP.VueTitre vt ON vt.DomaineId = vppd.DomaineId AND vt.Id = vppd.TitreId");
            requete.Append(" WHERE d.DomaineId=@DOMAINEID AND d.Id=@Id");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ImpressionDegustationDAL)))
            {
                DataTable dtDegustateurs;
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Degustation.Id.ParameterName, degustationId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The table is named TableDegustateurs and its columns carry the aliases
                        // TitreDegustateur, PrenomDegustateur, NomDegustateur and CodeDegustateur
                        // set above.
                        dtDegustateurs = DataTableRules.ConvertDataReaderToDataTable(reader, "TableDegustateurs");
                    }
                }

                if (resultat.IsSuccess)
                {
                    resultat.Value = dtDegustateurs;
                    session.Complete();
                }
            }

            // On failure this returns the result with no table set, so callers must check
            // IsSuccess before reading Value.
            return resultat;
        }

    }
}
