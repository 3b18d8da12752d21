using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.PlansCaves.DAL;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    /// <summary>
    /// Analyseur de contraintes des tables de Cuverie
    /// </summary>
    public class BDDAnalyseurTableFigure : BDDAnalyseurTableGC
    {
        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="infoTable">Nfos sur la table</param>
        public BDDAnalyseurTableFigure(BDDInfoTable infoTable)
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

            // The constraint command is expected to return two result sets. The first holds the
            // referencing row's Id, the second holds NbOccurrences.
            Guid idData = Guid.Empty;
            // Liste des éléments en contrainte pour cette donnée
            using (SqlDataReader leLecteurContrainte = cmdContrainte.ExecuteReader())
            {
                if (leLecteurContrainte.Read())
                {
                    idData = leLecteurContrainte.GetValue<Guid>("Id");
                    // The count is read only when the first set had a row. With no second row, the
                    // default of 0 is used.
                    if (leLecteurContrainte.NextResult() && leLecteurContrainte.Read())
                    {
                        nbOccurrences = leLecteurContrainte.GetValue<Int32>("NbOccurrences", 0);
                    }

                }
            }

            // An empty Guid means nothing references the record, so no message is built.
            if (!idData.IsNullOrEmpty())
            {
                // The message id is set as soon as a reference exists, even if the plan label
                // below is not found and parametres stays null.
                idMessageContrainte = _InfoTable.MessageDonneeReference;
                // The message parameter is the label of the cave plan that owns the figure's
                // layer.
                const String libelleCalqueDeCaveRequete = "SELECT planCv.Libelle "
                       + "FROM Cuverie.Figure fig "
                       + "INNER JOIN Cuverie.Calque clq ON (clq.DomaineId = fig.DomaineId) AND (clq.Id = fig.CalqueId) "
                       + "INNER JOIN Cuverie.PlanCave planCv ON (clq.DomaineId = planCv.DomaineId) AND (planCv.Id = clq.PlanCaveId) "
                       + "WHERE (fig.Id = @ID) AND (fig.DomaineId = @DomaineId)";

                // Lecture des paramètres du message si nécessaire
                using (SqlCommand cmdLibelleCalque = connectBDD.CreateSqlCommand(libelleCalqueDeCaveRequete))
                {
                    cmdLibelleCalque.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdLibelleCalque.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLPlansCaves.Figure.Id.ParameterName, idData));

                    using (SqlDataReader leLecteurContrainte = cmdLibelleCalque.ExecuteReader())
                    {
                        if (leLecteurContrainte.Read())
                        {
                            parametres = new List<String>();
                            parametres.Add(leLecteurContrainte.GetStringValue("Libelle"));
                        }
                    }
                }

                // A reference row with a count of 0 still returns false. In that case the message
                // id and the label are filled but not reported as a constraint.
                return nbOccurrences > 0;
            }
            
            return false;
        }

        #endregion Methodes privées
    }
}
