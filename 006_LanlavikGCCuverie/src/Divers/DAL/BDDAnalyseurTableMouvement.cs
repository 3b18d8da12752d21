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
    /// <summary>
    /// Analyseur de contraintes des tables de Cuverie
    /// </summary>
    public class BDDAnalyseurTableMouvement : BDDAnalyseurTableGC
    {
        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="infoTable">Nfos sur la table</param>
        public BDDAnalyseurTableMouvement(BDDInfoTable infoTable)
            : base(infoTable) { }

        #endregion Constructor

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
            idMessageContrainte = "";
            parametres = null;
            nbOccurrences = 0;

            // This analyser reads the referencing movement from the "MvtId" column, unlike the
            // generic "Id" column.
            Guid mvtId = Guid.Empty;
            // Liste des éléments en contrainte pour cette donnée
            using (SqlDataReader leLecteurContrainte = cmdContrainte.ExecuteReader())
            {
                if (leLecteurContrainte.Read())
                {
                    mvtId = leLecteurContrainte.GetValue<Guid>("MvtId");
                    if (leLecteurContrainte.NextResult() && leLecteurContrainte.Read())
                    {
                        nbOccurrences = leLecteurContrainte.GetValue<Int32>("NbOccurrences", 0);
                    }

                }
            }

            // No movement id means no reference, so the method returns false and leaves the
            // outputs empty.
            if (!mvtId.IsNullOrEmpty())
            {
                idMessageContrainte = _InfoTable.MessageDonneeReference;
                // The message parameter is the date of the movement's intervention, formatted as a
                // short date in the current culture. For example, 03/10/2015 in fr-FR.
                const String InterventionPourMouvementRequete = "SELECT interv.Dt "
                       + "FROM Cuverie.Mvt mvt "
                       + "INNER JOIN Cuverie.Intervention interv ON (interv.DomaineId = mvt.DomaineId) AND (interv.Id = mvt.InterventionId) "
                       + "WHERE (mvt.Id = @ID) AND (mvt.DomaineId = @DomaineId)";

                // Lecture des paramètres du message si nécessaire
                using (SqlCommand cmdIntervention = connectBDD.CreateSqlCommand(InterventionPourMouvementRequete))
                {
                    cmdIntervention.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdIntervention.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Id.ParameterName, mvtId));

                    using (SqlDataReader leLecteurContrainte = cmdIntervention.ExecuteReader())
                    {
                        if (leLecteurContrainte.Read())
                        {
                            parametres = new List<String>();
                            parametres.Add(leLecteurContrainte.GetValue<DateTime>("Dt").ToShortDateString());
                        }
                    }
                }

                // A reference with a count of 0 returns false even though the message id was set.
                return nbOccurrences > 0;
            }

            return false;
        }

        #endregion Methodes privées
    }
}
