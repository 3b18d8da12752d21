/*
 * Writes cash refund rows to GCGestCom.TPVRemboursement and checks whether any unvalidated refund
 * exists for a company within a date range. Both methods open a GCDataAccessSession bound to their
 * BusinessResult, run parameterized SQL limited to the current domain returned by
 * GCService.RenvoyerDomaine, and call Complete only while that result is still successful.
 * Inserted rows always start with Validation = 0, which is exactly the state the existence query
 * searches for.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Domaine.Reglement;

namespace Lanlavik.GC.GestionCom.Reglements.DAL
{
    public static class RemboursementDAL
    {
        /// <summary>
        /// Méthode permettant d'ajouter une liste de remboursement en base
        /// </summary>
        /// <param name="remboursements">la liste des remboursements a ajouter</param>
        /// <returns>un objet businessResult contenant le résultat de l'opération</returns>
        public static BusinessResult AjouterListe(List<Remboursement> remboursements)
        {
            BusinessResult retour = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(RemboursementDAL)))
            {
                // One command is built once and reused for every row; Validation is fixed at 0 and
                // DtSysteme is stamped by the database server, so neither comes from the
                // Remboursement object.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"INSERT INTO GCGestCom.TPVRemboursement (DomaineId, Id, DocumentId, TPVCaisseId, TPVJourneeCaisseId, SocieteId, Dt, Mt, Libelle, ModeReglement, Validation, DtSysteme, CollaborateurTiersId, EtatSynchroId) VALUES (@DOMAINEID, @REMBOURSEMENTID, @DOCUMENTID,@CAISSEID, @JOURNEECAISSEID, @SOCIETEID, @DATE, @MONTANT, @LIBELLE, @MODEREGLEMENT, 0, CURRENT_TIMESTAMP, @COLLABORATEURTIERSID, @ETATSYNCHROID)"))
                {
                    // An empty list runs no SQL and still reaches Complete; a null list throws
                    // when the foreach enumerates it.
                    foreach (Remboursement remboursement in remboursements)
                    {
                        // The domain is bound again on each iteration because the parameters are
                        // cleared at the end of every pass.
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        cmd.SetParam(ParametresSQLReglement.Remboursement.Date.ParameterName, remboursement.Date);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.Libelle.ParameterName, remboursement.Libelle);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.Montant.ParameterName, remboursement.Montant);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.RemboursementId.ParameterName, remboursement.Id);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.CaisseId.ParameterName, remboursement.CaisseId);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.JourneeCaisseId.ParameterName, remboursement.JourneeCaisseId);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.SocieteId.ParameterName, remboursement.SocieteId);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.ModeReglement.ParameterName, remboursement.ModeReglement);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.DocumentId.ParameterName, remboursement.DocumentId);
                        cmd.SetParam(ParametresSQLReglement.Remboursement.CollaborateurTiersId.ParameterName, remboursement.CollaborateurTiersId);
                        // The sync state is bound through GetDataValue rather than passed as the
                        // raw property.
                        cmd.SetParam(ParametresSQLCommun.EtatSynchro.EtatSynchroId.ParameterName, remboursement.EtatSynchroId.GetDataValue());
                        cmd.ExecuteNonQuery();
                        // Clearing here means each row binds its own full parameter set before the
                        // next execution.
                        cmd.Parameters.Clear();
                    }
                }
                // Failures are recorded in retour, the result the session was built with, so an
                // unsuccessful result skips Complete and the inserts are not completed.
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Permet de savoir si il existe au moins un enregistrement non validé pour une année donnée
        /// </summary>
        /// <param name="dtDebutExercice">Date de début de l'exercice</param>
        /// <param name="dtFinExercice">date fin de l'exercice</param>
        /// <param name="entrepriseFacturanteId">Entreprise facturante à qui est destiné le remboursement</param>
        /// <returns>présence d'au moins un remboursement dans la table TPVRemboursement non validé </returns>
        public static BusinessResult<bool> ExisteRemboursementNonComptabilise(System.DateTime dtDebutExercice, System.DateTime dtFinExercice, System.Guid entrepriseFacturanteId)
        {
            BusinessResult<bool> retour = new BusinessResult<bool>();

            // TOP(1) is enough because only existence matters. Both date bounds are inclusive:
            // with @DateFin set to 31/12 at 00:00, a row dated 31/12 at 10:00 falls outside the
            // range.
            string req = " SELECT TOP(1) Id " +
                            " FROM GCGestCom.TPVRemboursement " +
                            " WHERE DomaineId = @DomaineId" +
                            " AND Validation = 0" +
                            " AND Dt >= @DateDebut" +
                            " AND Dt <= @DateFin" +
                            " AND SocieteId = @SocieteId";

            using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(RemboursementDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(req))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // These two names are literal strings and must match @DateDebut and @DateFin
                    // in req exactly.
                    cmd.SetParam("@DateDebut", dtDebutExercice);
                    cmd.SetParam("@DateFin", dtFinExercice);
                    cmd.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, entrepriseFacturanteId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // Read returns true as soon as one matching row exists and false when none
                        // does, which gives the answer directly.
                        retour.Value = dr.Read();
                    }
                }

                // The query only reads data, but the session still has to be completed on success,
                // following the same pattern as the insert.
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }

            return retour;
        }
    }
}
