/*
 * Builds the reference message shown when a ModeleOperation row cannot be deleted, overriding
 * ConstruireMessageReference. The caller's constraint command gives the referenced Id in its first
 * result set and NbOccurrences in its second. With an Id, the method reads the operation model's
 * ModeleInterventionId, then that intervention model's Code, which becomes the message parameter.
 * A constraint is reported only when an Id and a linked intervention model both exist and the
 * count is positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    public class BDDAnalyseurTableModeleOperation : BDDAnalyseurTableGC
    {
        #region Constructeurs

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="infoTable">infos sur la table</param>
        public BDDAnalyseurTableModeleOperation(BDDInfoTable infoTable)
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
        /// <param name="parametres">Paramètres du message</param>
        /// <param name="nbOccurrences">Nb d'élements en contrainte</param>
        /// <returns>True s'il y a des contraintes</returns>
        protected override bool ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs,
            out String idMessageContrainte, out List<String> parametres, out Int32 nbOccurrences)
        {
            // These defaults for the out values are what callers receive on every false return.
            idMessageContrainte = "";
            parametres = null;
            nbOccurrences = 0;
            Guid idData = Guid.Empty;

            using (SqlDataReader leLecteurContrainte = cmdContrainte.ExecuteReader())
            {
                if (leLecteurContrainte.Read())
                {
                    idData = leLecteurContrainte.GetValue<Guid>("Id");

                    // The count is read from the second result set only. Without one, or with an
                    // empty one, nbOccurrences stays 0.
                    if (leLecteurContrainte.NextResult() && leLecteurContrainte.Read())
                    {
                        nbOccurrences = leLecteurContrainte.GetValue<int>("NbOccurrences", 0);
                    }
                }
            }

            //si l'élement est en contrainte
            if (!idData.IsNullOrEmpty())
            {
                //recupère l'id du modele d'intervention associé au modele d'operation
                const String selectIdModeleInterventionFromModeleOperation
                    = "SELECT ModeleInterventionId "
                    + " FROM Cuverie.ModeleOperation"
                    + " WHERE (DomaineId = @DomaineId) AND (Id = @ID)";

                // This value stays Guid.Empty if the lookup returns no row, and GetNullableValue
                // may set it to null when the column holds NULL.
                Guid? idModeleIntervention = Guid.Empty;

                using (SqlCommand commandIdModeleIntervention = connectBDD.CreateSqlCommand(selectIdModeleInterventionFromModeleOperation))
                {
                    commandIdModeleIntervention.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    commandIdModeleIntervention.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.Id.ParameterName, idData));

                    using (SqlDataReader leLecteurModeleInt = commandIdModeleIntervention.ExecuteReader())
                    {
                        if (leLecteurModeleInt.Read())
                        {
                            idModeleIntervention = leLecteurModeleInt.GetNullableValue<Guid>("ModeleInterventionId");
                        }
                    }
                }

                // With no linked intervention model, the method falls through to false even when
                // occurrences were counted, and the message id stays empty.
                if (!idModeleIntervention.IsNullOrEmpty())
                {
                    //construit le messages de contrainte
                    idMessageContrainte = _InfoTable.MessageDonneeReference;

                    const string codeModeleInterventionFromModeleOperation
                   = "SELECT Code "
                   + "FROM Cuverie.ModeleIntervention "
                   + "WHERE DomaineId=@DOMAINEID AND (Id = @ID) ";

                    // Lecture des paramètres du message si nécessaire
                    using (SqlCommand commandCodeModele = connectBDD.CreateSqlCommand(codeModeleInterventionFromModeleOperation))
                    {
                        // The intervention model is looked up by its own Id within the current
                        // domain. Its Code becomes the single message parameter, and the
                        // parameters stay null when no row is found.
                        commandCodeModele.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        commandCodeModele.Parameters.Add(SqlParameterHelper.GetParameter("ID", idModeleIntervention));

                        using (SqlDataReader leLecteurContrainte = commandCodeModele.ExecuteReader())
                        {
                            if (leLecteurContrainte.Read())
                            {
                                parametres = new List<String>();
                                parametres.Add(leLecteurContrainte.GetStringValue("Code"));
                            }
                        }
                    }

                    // For example, an Id found with a linked intervention model and 2 occurrences
                    // sets the message and returns true. The same case with 0 occurrences still
                    // sets the message but returns false.
                    return nbOccurrences > 0;
                }
            }
            return false;
        }

        #endregion Methodes privées
    }
}
