/*
 * Builds the message explaining why a Mesure row is still referenced elsewhere. It reads the
 * referenced Id and an occurrence count from the constraint command's result sets. It then looks
 * up the dates of the analysis, tasting and fermentation linked to the measure's group. The
 * message key and its date parameter come from the first of those dates that is present. The
 * result is true only when a reference was found and its count is positive.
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
	public class BDDAnalyseurTableMesure : BDDAnalyseurTableGC
	{
		public BDDAnalyseurTableMesure(BDDInfoTable infoTable) : base(infoTable)
		{
		}

		/// <summary>
		/// All outputs are set first so every return path leaves them defined; parametres stays
		/// null when no linked date is found.
		/// </summary>
		protected override bool ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs, out string idMessageContrainte, out List<string> parametres, out int nbOccurrences)
		{
			idMessageContrainte = String.Empty;
			parametres = null;
			nbOccurrences = 0;

			Guid idReference = Guid.Empty;

			using (SqlDataReader reader = cmdContrainte.ExecuteReader())
			{
				if (reader.Read())
				{
					// Référence à modifier.
					idReference = reader.GetValue<Guid>("Id");

					// The count is expected in a second result set and is read only when the first
					// set returned the Id row; a null count falls back to 0.
					if(reader.NextResult() && reader.Read())
					{
						// Nb d'occurrences trouvées dans la base de données (sur les tables liées via les contraintes de clés étrangères).
						nbOccurrences = reader.GetValue<int>("NbOccurrences", 0);
					}
				}
			}

			// Recherche du libellé de la donnée de référence si réf trouvée dans métier.
			if (!idReference.IsNullOrEmpty())
			{
				// LEFT JOINs keep the measure row even when its group links to none of the three
				// sources, leaving the missing dates null.
				const string queryReference = "SELECT ana.DtEchantillon AS DtEchantillon, " +
						"deg.dt AS DtDegustation, " +
						"fer.dt AS DtFermentation " +
				"FROM Cuverie.Mesure AS mes " +
						"INNER JOIN Cuverie.GroupeMesures AS gme ON mes.DomaineId=gme.DomaineId AND mes.GroupeMesuresId = gme.Id " +
						// si l'echantillon est utilisé, ses données de référence viennent de l'analyse
						" LEFT JOIN Cuverie.Analyse AS ana ON gme.DomaineId=ana.DomaineId AND gme.AnalyseId = ana.Id " +
						// sinon la dégustation
						" LEFT JOIN Cuverie.Degustation AS deg on gme.DomaineId=deg.DomaineId AND gme.DegustationId = deg.Id " +
						// sinon la fermentation
						" LEFT JOIN Cuverie.Fermentation AS fer ON gme.DomaineId=fer.DomaineId AND gme.FermentationId = fer.Id " +
				" WHERE mes.DomaineId=@DOMAINEID AND mes.Id = @ID ";

				DateTime? dtEchantillon = null;
				DateTime? dtDegustation = null;
				DateTime? dtFermentation = null;

				using (SqlCommand cmdReference = connectBDD.CreateSqlCommand(queryReference))
				{
					cmdReference.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();

					cmdReference.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.Mesure.Id.ParameterName, idReference));
					using (SqlDataReader reader = cmdReference.ExecuteReader())
					{
						if (reader.Read())
						{
							dtEchantillon = reader.GetNullableValue<DateTime>("DtEchantillon");
							dtDegustation = reader.GetNullableValue<DateTime>("DtDegustation");
							dtFermentation = reader.GetNullableValue<DateTime>("DtFermentation");
						}
					}
				}
				// Analysis takes priority over tasting, and tasting over fermentation; a group
				// with both AnalyseId and DegustationId set gets the Analyse message.
				if (dtEchantillon != null)
				{
					idMessageContrainte = BusinessErrorResCuverie.MessageDonneeReference.Analyse;
					parametres = new List<string> { dtEchantillon.Value.ToShortDateString() };
				}
				else if (dtDegustation != null)
				{
					idMessageContrainte = BusinessErrorResCuverie.MessageDonneeReference.Degustation;
					parametres = new List<string> { dtDegustation.Value.ToShortDateString() };
				}
				else if (dtFermentation != null)
				{
					idMessageContrainte = BusinessErrorResCuverie.MessageDonneeReference.Fermentation;
					parametres = new List<string> { dtFermentation.Value.ToShortDateString() };
				}
				// A found reference with zero occurrences returns false even if a message was
				// chosen.
				return nbOccurrences > 0;
			}
			// Reached when the first result set had no row or gave an empty Id.
			return false;
		}
	}
}
