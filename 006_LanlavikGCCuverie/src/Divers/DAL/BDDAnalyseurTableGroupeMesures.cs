/*
 * Builds the "data referenced" message when a GroupeMesures row cannot be deleted, overriding the
 * base hook ConstruireMessageReference. The constraint command supplied by the caller is read as
 * two result sets: the first gives the Id of the referenced row, the second its NbOccurrences.
 * When an Id was found, a second query on the same connection reads the dates of the analysis,
 * tasting and fermentation linked to the group. The message and its date parameter come from the
 * first of these dates that is present. A constraint is reported only when the count is positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Analyses.DAL;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    /// <summary>
    /// Analyseur de contraintes des tables de Cuverie
    /// </summary>
    public class BDDAnalyseurTableGroupeMesures : BDDAnalyseurTableGC
    {
        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="infoTable">Nfos sur la table</param>
        public BDDAnalyseurTableGroupeMesures(BDDInfoTable infoTable)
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
        /// <param name="parametres">Paramètres du message</param>
        /// <param name="nbOccurrences">Nb d'élements en contrainte</param>
        /// <returns>True s'il y a des contraintes</returns>
        protected override Boolean ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs,
            out String idMessageContrainte, out List<String> parametres, out Int32 nbOccurrences)
        {
            // The out values are set first so that every path, including the final false return,
            // leaves them defined: an empty message id, null parameters and zero occurrences.
            idMessageContrainte = string.Empty;
            parametres = null;
            nbOccurrences = 0;
            Guid idData = Guid.Empty;

            using (SqlDataReader leLecteurContrainte = cmdContrainte.ExecuteReader())
            {
                if (leLecteurContrainte.Read())
                {
                    // Only the first row of the first result set is read, and its Id is the
                    // referenced group.
                    idData = leLecteurContrainte.GetValue<Guid>("Id");

                    // The count comes from the next result set, with 0 given as the default value.
                    // If there is no next set, or it has no row, nbOccurrences stays 0.
                    if (leLecteurContrainte.NextResult() && leLecteurContrainte.Read())
                    {
                        nbOccurrences = leLecteurContrainte.GetValue<int>("NbOccurrences", 0);
                    }

                }
            }

            // When the first result set has no usable Id, no message is built and the method
            // returns false.
            if (!idData.IsNullOrEmpty())
            {
                // Lecture des paramètres du message si nécessaire
                const String requeteSql = "SELECT ana.DtEchantillon AS DtEchantillon, deg.dt AS DtDegustation, fer.dt AS DtFermentation "
                                        + "FROM Cuverie.GroupeMesures AS gme "
                                        + "LEFT JOIN Cuverie.Analyse AS ana ON gme.DomaineId=ana.DomaineId AND gme.AnalyseId = ana.Id "
                                        + " LEFT JOIN Cuverie.Degustation AS deg on gme.DomaineId=deg.DomaineId AND gme.DegustationId = deg.Id "
                                        + " LEFT JOIN Cuverie.Fermentation AS fer ON gme.DomaineId=fer.DomaineId AND gme.FermentationId = fer.Id "
                                        + " WHERE gme.DomaineId=@DOMAINEID AND gme.Id = @ID ";

                Nullable<DateTime> dateAnalyse = null;
                Nullable<DateTime> dateDegustation = null;
                Nullable<DateTime> dateFermentation = null;

                using (SqlCommand cmdContrainteGroupeMesures = connectBDD.CreateSqlCommand(requeteSql))
                {
                    // Both parameters restrict the lookup to the current domain and the group Id
                    // read from the constraint command.
                    cmdContrainteGroupeMesures.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                    cmdContrainteGroupeMesures.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.Id.ParameterName, idData));

                    using (SqlDataReader leLecteurContrainte = cmdContrainteGroupeMesures.ExecuteReader())
                    {
                        if (leLecteurContrainte.Read())
                        {
                            dateAnalyse = leLecteurContrainte.GetNullableValue<DateTime>("DtEchantillon");
                            dateDegustation = leLecteurContrainte.GetNullableValue<DateTime>("DtDegustation");
                            dateFermentation = leLecteurContrainte.GetNullableValue<DateTime>("DtFermentation");
                        }
                    }
                }

                //en fonction de la contrainte rencontré
                if (dateAnalyse.HasValue)
                {
                    // The priority is analysis, then tasting, then fermentation. For example, a
                    // group with both a sample date and a fermentation date is reported as an
                    // analysis, with the sample date in short date format as its only parameter.
                    idMessageContrainte = BusinessErrorResCuverie.MessageDonneeReference.Analyse;
                    parametres = new List<String>();
                    parametres.Add(dateAnalyse.Value.ToShortDateString());
                }
                else if (dateDegustation.HasValue)
                {
                    idMessageContrainte = BusinessErrorResCuverie.MessageDonneeReference.Degustation;
                    parametres = new List<String>();
                    parametres.Add(dateDegustation.Value.ToShortDateString());
                }
                else if (dateFermentation.HasValue)
                {
                    idMessageContrainte = BusinessErrorResCuverie.MessageDonneeReference.Fermentation;
                    parametres = new List<String>();
                    parametres.Add(dateFermentation.Value.ToShortDateString());
                }

                // If no date exists, the message id stays empty and the parameters stay null, yet
                // the result still depends only on the count: an Id found with 3 occurrences
                // returns true.
                return nbOccurrences > 0;
            }

            return false;
        }

        #endregion Methodes privées
    }
}
