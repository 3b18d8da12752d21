/*
 * Extends the generic constraint check before a Contenu row is deleted. If the content is of the
 * initial-content type, its container is looked up and reported as a foreign-key style violation
 * that names the container code. AnalyserContraintesSpecifiquesTable runs the base analysis first,
 * then EstContenuInitial, and calls AnalyserContraintesContenu only when both succeeded and the
 * row is an initial content. Each helper opens its own GCDataAccessSession with RequiresNew and
 * completes it only when its result has no failure. Every query is filtered on the current domain
 * returned by CVInfos.RenvoyerDomaineId.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    /// <summary>
    /// Analyseur de contraintes des tables de Cuverie
    /// </summary>
    public class BDDAnalyseurTableContenu : BDDAnalyseurTableGC
    {
        #region Constructor

        public BDDAnalyseurTableContenu(BDDInfoTable infoTable)
            : base(infoTable) { }

        #endregion Constructor

        #region Public

        /// <summary>
        /// Analyse la suppresion d'un enregistrement
        /// </summary>
        /// <param name="id">Id de l'enregistrement</param>
        /// <returns>Résultat de l'analyse</returns>
        public override BusinessResult<bool> AnalyserContraintesSpecifiquesTable(Guid id)
        {
            // The base analysis runs first, and its result object is the one returned, with the
            // content-specific results merged into it.
            BusinessResult<bool> analyseResultat = base.AnalyserContraintesSpecifiquesTable(id);

            // The table name is compared ignoring case, so the extra checks run for the Contenu
            // table whatever the letter case of the stored name.
            if (String.Equals(_InfoTable.NomTable, TablesGC.Cuverie.Contenu, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult<bool> analyseContenuContraintesResult = EstContenuInitial(id);
                // Merging carries any violation from the initial-content lookup into the overall
                // result before its Value is looked at.
                analyseResultat.Merge(analyseContenuContraintesResult);
                // The container check runs only if nothing has failed so far and the lookup found
                // an initial content; otherwise the base result is returned as is.
                if (analyseResultat.IsSuccess && analyseContenuContraintesResult.Value)
                {
                    analyseResultat.Merge(AnalyserContraintesContenu(id));
                    // Value is set to true after the container analysis whenever the row was an
                    // initial content, whatever the base analysis had put there.
                    analyseResultat.Value = true;
                }
            }

            return analyseResultat;
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Retourne si le contenant est un contenu initial
        /// </summary>
        /// <param name="contenuId">Identifiant du contenant que l'on supprime</param>
        /// <returns>Le résultat de l'analyse</returns>
        private static BusinessResult<bool> EstContenuInitial(Guid contenuId)
        {
            // Value stays at its default unless the scalar query finds a row.
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            // A row matches only if it belongs to the current domain, has the given id and has the
            // initial-content type; ExecuteScalar then returns its Id, or null when nothing
            // matches.
            string requeteSql = " SELECT Id "
                + " FROM Cuverie.Contenu "
                + " WHERE" +
                    " DomaineId = @DOMAINEID" +
                    " AND (Id = @CONTENUID)" +
                    " AND (TypeContenuId = @TYPECONTENUID)";

            // RequiresNew gives this read its own transaction scope, apart from any ambient one.
            // The result object is handed to the session, and its IsSuccess below decides whether
            // the scope is completed.
            using (GCDataAccessSession connectBDD = new GCDataAccessSession(TransactionScopeOption.RequiresNew, resultat, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmd = connectBDD.CreateSqlCommand(requeteSql))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("TYPECONTENUID", CuverieCst.TypeContenu.CONTENU_INITIAL);

                    DataAccessScalarResult resultatExecution = cmd.ExecuteScalar();
                    // A non-null scalar means a matching row exists: for example, a content of
                    // another type returns no row, so the scalar is null and Value is false.
                    resultat.Value = resultatExecution.CommandResult != null;
                }
                
                if (resultat.IsSuccess)
                {
                    // Complete is called only when the result is a success, so a scope in which an
                    // error was recorded is not completed.
                    connectBDD.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Analyse si la suppression ne crée pas de conflit DB
        /// En effet les autres tables ne gérent pas de foreign key pour la
        /// composition des contenus.
        /// </summary>
        /// <param name="contenuId">Le contenu pour lequel il faut vérifier les
        /// contraintes (essentiellement les éléments pointés par le contenu).</param>
        /// <returns>Le résultat de l'analyse</returns>
        internal static BusinessResult AnalyserContraintesContenu(Guid contenuId)
        {
            // The message codes and their parameters are gathered in two lists and passed together
            // to a single violation at the end.
            BusinessResult analyseContraintesContenuResult = new BusinessResult();
            List<string> codesMessageErreur = new List<string>();
            List<string> parametreMessageErreur = new List<string>();

            // Cette requête ramène l'identifiant du contenu, du contenant et le type de contenant
            const string requeteSql = " SELECT "
                + "cn.Id,"
                + "cn.Code,"
                + "cu.ContenantId AS CuveContenantId,"
                + "ba.ContenantId AS BarriqueContenantId,"
                + "pb.ContenantId AS PileBarriquesContenantId,"
                + "lb.ContenantId AS LotBouteillesContenantId,"
                + "lb.TypeLotBouteillesId"
                + " FROM Cuverie.Contenu cont"
                + " LEFT JOIN Cuverie.Contenant cn ON (cn.DomaineId = cont.DomaineId) AND (cn.Id = cont.ContenantId)"
                + " LEFT JOIN Cuverie.Cuve cu ON (cu.DomaineId = cn.DomaineId) AND (cu.ContenantId = cn.Id)"
                + " LEFT JOIN Cuverie.Barrique ba ON (ba.DomaineId = cn.DomaineId) AND (ba.ContenantId = cn.Id)"
                + " LEFT JOIN Cuverie.LotBouteilles lb ON (lb.DomaineId = cn.DomaineId) AND (lb.ContenantId = cn.Id)"
                + " LEFT JOIN Cuverie.PileBarriques pb ON (pb.DomaineId = cn.DomaineId) AND (pb.ContenantId = cn.Id)"
                + " LEFT JOIN Cuverie.ContenuModeleBarrique cmb ON (cmb.DomaineId = cont.DomaineId) AND (cmb.ContenuId = cont.Id)"
                + " WHERE (cont.DomaineId = @DOMAINEID) AND (cont.Id = @ID)";

            // These defaults apply when the query returns no row: an empty code and an unknown
            // type, which means no message code is added below.
            String leCodeContenant = String.Empty;
            TypeContenantEnum typeContenant = TypeContenantEnum.Inconnu;
            using (GCDataAccessSession connectBDD = new GCDataAccessSession(TransactionScopeOption.RequiresNew, analyseContraintesContenuResult, typeof(ContenuDAL)))
            {
                using (DataAccessCommand cmdContrainte = connectBDD.CreateSqlCommand(requeteSql))
                {
                    cmdContrainte.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdContrainte.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.Id.ParameterName, contenuId));

                    using (DataAccessReaderResult leLecteurContenu = cmdContrainte.ExecuteReader())
                    {
                        // Only the first row of the reader is used.
                        if (leLecteurContenu.Read())
                        {
                            leCodeContenant = leLecteurContenu.GetStringValue("Code");
                            typeContenant = InventaireDAL.DonnerTypeContenantDepuisDataReader(leLecteurContenu);
                        }
                    }
                }

                if (analyseContraintesContenuResult.IsSuccess)
                {
                    // The scope is completed only when the read succeeded, the same rule as in
                    // EstContenuInitial.
                    connectBDD.Complete();
                }
            }

            // An error message is built only when the read succeeded and the content has a
            // container code. A content whose container join found nothing keeps an empty code and
            // adds no codes.
            if (analyseContraintesContenuResult.IsSuccess && !leCodeContenant.IsNullOrEmpty())
            {
                // The message follows the container kind. Lots of bottles and lots of casks share
                // one message, and any other kind, including Inconnu, uses the generic container
                // message.
                switch(typeContenant)
                {
                    case TypeContenantEnum.Barrique :
                        codesMessageErreur.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.Barrique);
                        break;

                    case TypeContenantEnum.Cuve :
                        codesMessageErreur.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.Cuve);
                        break;

                    case TypeContenantEnum.PileBarriques :
                        codesMessageErreur.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.PileBarriques);
                        break;

                    case TypeContenantEnum.LotBouteilles:
                    case TypeContenantEnum.LotFutailles :
                        codesMessageErreur.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.LotBouteilles);
                        break;

                    default:
                        codesMessageErreur.Add(BusinessErrorResCuverie.MessageDonneeUtilisee.Contenant);
                        break;
                }
                
                // A second, fixed code follows the kind-specific one, and the container code is
                // added as the single message parameter.
                codesMessageErreur.Add("Cuverie.Erreur.ErreursCommunes.SuppressionImpossible");
                parametreMessageErreur.Add(leCodeContenant);
            }

            // The violation is added as a ForeignKey error at Error level, with the collected
            // codes and parameters turned into arrays. When no container code was found, both
            // arrays are empty.
            analyseContraintesContenuResult.Violations.Add(
                BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey,
                BusinessViolationLevel.Error,
                codesMessageErreur.ToArray(),
                parametreMessageErreur.ToArray());

            return analyseContraintesContenuResult;
        }

        #endregion Private
    }
}
