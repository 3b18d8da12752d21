/*
 * Builds the reference message for a MvtDetailContenu row whose deletion is blocked, overriding
 * ConstruireMessageReference. The caller's constraint command gives a MvtDetailId in its first
 * result set and NbOccurrences in its second. The movement detail is then joined through its
 * movement to the intervention, and the intervention's date, in short date format, becomes the
 * only message parameter. True is returned only when a detail id was found and the count is
 * positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    public class BDDAnalyseurTableMvtDetailContenu : BDDAnalyseurTableGC
    {
        #region Constructeurs

        public BDDAnalyseurTableMvtDetailContenu(BDDInfoTable infoTable)
            : base(infoTable) { }

        #endregion Constructeurs

        #region Methodes privées

        /// <summary>
        /// Construction du message de référence
        /// </summary>
        /// <param name="connectBDD">Connexion a la BDD</param>
        /// <param name="cmdContrainte">Commande, equete sur les contrainte.</param>
        /// <param name="gestionErreurs">Résultat avec gestion des erreurs</param>
        /// <param name="idMessageContrainte">Id du message de la contrainte</param>
        /// <param name="parametres">Paramètres du message.</param>
        /// <param name="nbOccurrences">Nb d'élements en contrainte</param>
        /// <returns>True s'il y a des contraintes</returns>
        protected override Boolean ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs,
            out String idMessageContrainte, out List<String> parametres, out Int32 nbOccurrences)
        {
            // These defaults for the out values are kept whenever the method returns false.
            idMessageContrainte = "";
            parametres = null;
            nbOccurrences = 0;

            Guid mvtDetailId = Guid.Empty;
            // Liste des éléments en contrainte pour cette donnée
            using (SqlDataReader leLecteurContrainte = cmdContrainte.ExecuteReader())
            {
                if (leLecteurContrainte.Read())
                {
                    mvtDetailId = leLecteurContrainte.GetValue<Guid>("MvtDetailId");
                    // The count is read from the second result set only, with 0 as the default
                    // value. Without that set it stays 0.
                    if (leLecteurContrainte.NextResult() && leLecteurContrainte.Read())
                    {
                        nbOccurrences = leLecteurContrainte.GetValue<Int32>("NbOccurrences", 0);
                    }
                }
            }

            //si l'élement est en contrainte
            if (!mvtDetailId.IsNullOrEmpty())
            {
                //construit le message de contrainte
                idMessageContrainte = _InfoTable.MessageDonneeReference;

                // The INNER JOINs mean a detail whose movement or intervention is missing returns
                // no row. In that case the parameters stay null while the message id has already
                // been set.
                const string InterventionPourMvtDetailContenu
                    = "SELECT interv.Dt "
                    + "FROM Cuverie.MvtDetail md "
                    + "INNER JOIN Cuverie.Mvt mvt ON (mvt.DomaineId = md.DomaineId) AND (mvt.Id = md.MvtId) "
                    + "INNER JOIN Cuverie.Intervention interv ON (interv.DomaineId = mvt.DomaineId) AND (interv.Id = mvt.InterventionId) "
                    + "WHERE (md.Id = @MvtDetailId) AND (md.DomaineId = @DomaineId)";

                // Lecture des paramètres du message si nécessaire
                using (SqlCommand cmdIntervention = connectBDD.CreateSqlCommand(InterventionPourMvtDetailContenu))
                {
                    cmdIntervention.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Apart from the domain, the detail id read from the constraint command is the
                    // only key of this lookup.
                    cmdIntervention.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetailContenu.MvtDetailId.ParameterName, mvtDetailId));

                    using (SqlDataReader leLecteurContrainte = cmdIntervention.ExecuteReader())
                    {
                        if (leLecteurContrainte.Read())
                        {
                            parametres = new List<String>();
                            // Dt is read as a non-nullable DateTime and formatted with
                            // ToShortDateString, which follows the current culture.
                            parametres.Add(leLecteurContrainte.GetValue<DateTime>("Dt").ToShortDateString());
                        }
                    }
                }

                // For example, a detail id found with NbOccurrences 1 gives true, while the same
                // id with 0 gives false even though the message was built.
                return nbOccurrences > 0;
            }
            return false;
        }

        #endregion Methodes privées
    }
}
