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
    public abstract class BDDAnalyseurTableMvtDetailAcentre : BDDAnalyseurTableGC
    {
        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="infoTable">Infos sur la table</param>
        protected BDDAnalyseurTableMvtDetailAcentre(BDDInfoTable infoTable)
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

            // The column holding the detail id depends on the subclass, through
            // DonnerIdDetailMouvement.
            Guid mvtDetailId = Guid.Empty;
            // Liste des éléments en contrainte pour cette donnée
            using (SqlDataReader leLecteurContrainte = cmdContrainte.ExecuteReader())
            {
                if (leLecteurContrainte.Read())
                {
                    // The column name supplied by the subclass must exist in the first result set
                    // of the constraint command.
                    mvtDetailId = leLecteurContrainte.GetValue<Guid>(DonnerIdDetailMouvement());
                    if (leLecteurContrainte.NextResult() && leLecteurContrainte.Read())
                    {
                        nbOccurrences = leLecteurContrainte.GetValue<Int32>("NbOccurrences", 0);
                    }

                }
            }

            if (!mvtDetailId.IsNullOrEmpty())
            {
                idMessageContrainte = _InfoTable.MessageDonneeReference;

                // The intervention is reached through two joins: detail to movement, then movement
                // to intervention. The date of that intervention becomes the message parameter.
                const String InterventionPourMouvementRequete
                        = "SELECT interv.Dt "
                        + "FROM Cuverie.MvtDetail md "
                        + "INNER JOIN Cuverie.Mvt mvt ON (mvt.DomaineId = md.DomaineId) AND (mvt.Id = md.MvtId) "
                        + "INNER JOIN Cuverie.Intervention interv ON (interv.DomaineId = mvt.DomaineId) AND (interv.Id = mvt.InterventionId) "
                        + "WHERE (md.Id = @ID) AND (md.DomaineId = @DomaineId)";

                // Lecture des paramètres du message si nécessaire
                using (SqlCommand cmdMvtInt = connectBDD.CreateSqlCommand(InterventionPourMouvementRequete))
                {
                    cmdMvtInt.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmdMvtInt.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.Id.ParameterName, mvtDetailId));

                    using (SqlDataReader leLecteurContrainte = cmdMvtInt.ExecuteReader())
                    {
                        if (leLecteurContrainte.Read())
                        {
                            parametres = new List<String>();
                            parametres.Add(leLecteurContrainte.GetValue<DateTime>("Dt").ToShortDateString());
                        }
                    }
                }

                // The result depends only on the count. parametres stays null when the
                // intervention is not found.
                return nbOccurrences > 0;
            }

            return false;
        }

        #endregion Methodes privées

        #region Methodes abstraites

        /// <summary>
        /// Donne le nom de la colonne de la contrainte référence
        /// </summary>
        /// <returns>Le nom de la colonne</returns>
        protected abstract String DonnerIdDetailMouvement();

        #endregion Methodes abstraites
    }
}
