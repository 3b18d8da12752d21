/*
 * Keeps a yearly HT total of EU VAT exports for each company and country, and a yearly flag that
 * hides the threshold-exceeded message. Cumuler adds signed amounts through a MERGE.
 * ChargerDepassementSeuilExportUE checks the current and previous years against the
 * ExportTVAUESeuil thresholds, counting a pending amount that is not saved yet.
 * RequeteNePlusVoirMessage supplies the shared lookup of a hidden flag. EstAffichageMessage reads
 * the flag, SauverNePlusVoir hides the message, and ReactivationMessage shows it again once no
 * year reaches its threshold.
 */
using System.Collections.Generic;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Documents.DAL
{
	/// <summary>
	/// Couche d'accés aux données pour les documents de type DocumentExportTVAUE
	/// </summary>
	public static class DocumentExportTVAUEDAL
	{
		#region Cumul

		/// <summary>
		/// Ajouter les montants HT dans cumul export TVA UE (ou update + montant existant)
		/// </summary>
		/// <param name="listeAjout">La liste des montants à rajouter dans le cumul</param>
		/// <returns>Résultat Métier</returns>
		public static BusinessResult Cumuler(List<DocumentExportTVAUECumul> listeAjout)
		{
			// A null list throws. An empty list runs no statement, and the session is still
			// completed.
			Requires.NotNull(listeAjout, "listeAjout");

			BusinessResult resultat = new BusinessResult();
			StringBuilder requete = new StringBuilder();
			requete.AppendLine("MERGE INTO GCGestCom.ExportTVAUECumul AS Target");
			// The source is a single row built from parameters. A matching row (domain, company,
			// year, country) gets Ecart added to MontantHT; otherwise a row is inserted with Ecart
			// as its amount. Example: 1000 stored and Ecart -200 gives 800; with no stored row,
			// Ecart 500 inserts 500.
			requete.AppendLine(" USING (Select @DomaineId, @EntrepriseId, @Annee, @PaysId, @Ecart)");
			requete.AppendLine(" AS Source (DomaineId, EntrepriseTiersId, Annee, PaysId, Ecart)");
			requete.AppendLine(" ON Target.DomaineId = Source.DomaineId AND Target.EntrepriseTiersId = Source.EntrepriseTiersId AND Target.Annee = Source.Annee AND Target.PaysId = Source.PaysId");
			requete.AppendLine(" WHEN MATCHED THEN ");
			requete.AppendLine(" UPDATE SET MontantHT = MontantHT + Source.Ecart");
			requete.AppendLine(" WHEN NOT MATCHED BY Target THEN");
			requete.AppendLine(" INSERT (DomaineId, EntrepriseTiersId, Annee, PaysId, MontantHT)");
			requete.AppendLine(" VALUES (Source.DomaineId, Source.EntrepriseTiersId, Source.Annee, Source.PaysId, Source.Ecart);");
			
			// One session and one command serve the whole list, and they are completed together
			// only if no error was recorded.
			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(DocumentExportTVAUECumul)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
				{
					foreach (var valeursParametres in listeAjout)
					{
						// Parameters are reset and set again before each run, so each execution
						// carries only the current item's values.
						SetParametresSQLPourMergeCumuler(cmd, valeursParametres);
						cmd.ExecuteNonQuery();
					}
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}
			
			return resultat;	
		}

		/// <summary>
		/// Assigné les paramétres SQL pour la requête de merge
		/// </summary>
		/// <param name="commande">La commande</param>
		/// <param name="valeursParametres">Les valeurs à set en paramétres</param>
		private static void SetParametresSQLPourMergeCumuler(DataAccessCommand commande, DocumentExportTVAUECumul valeursParametres)
		{
			// Removes the previous item's parameters before the new ones are added.
			commande.ClearParams();

			// The domain always comes from GCService, not from the item.
			commande.SetParam("@DomaineId", GCService.RenvoyerDomaine());
			commande.SetParam("@EntrepriseId", valeursParametres.EntrepriseId);
			commande.SetParam("@Annee", valeursParametres.Annee);
			commande.SetParam("@PaysId", valeursParametres.PaysId);
			commande.SetParam("@Ecart", valeursParametres.MontantHT);
		}
		
		/// <summary>
		/// Charger le liste des années dépassants le seuil (Année en cours et année précédente)
		/// </summary>
		/// <param name="entrepriseId">L'identifiant entreprise</param>
		/// <param name="annee">L'année</param>
		/// <param name="differentiel">Le montant en plus</param>
		/// <returns>Résultat métier + Liste des années dépassements avec Année, montant et seuil respectés</returns>
		public static BusinessResult<List<DepassementSeuilExportUE>> ChargerDepassementSeuilExportUE(System.Guid entrepriseId, int annee, decimal differentiel)
		{
			// Value starts as an empty list, so callers get a list even when no year exceeds its
			// threshold.
			BusinessResult<List<DepassementSeuilExportUE>> resultat = new BusinessResult<List<DepassementSeuilExportUE>>
			{
				Value = new List<DepassementSeuilExportUE>()
			};

			StringBuilder requete = new StringBuilder();
			// The CTE sums the stored totals per year for the current and previous year. It then
			// adds a row carrying the differential for the current year, so an amount not yet
			// saved still counts. Example: year N has 80 000 stored, the differential is 5 000 and
			// the threshold is 85 000; the sum is 85 000, which is at least 85 000, so year N is
			// returned.
			requete.Append("WITH CTE_Cumul AS (");
			requete.Append(" select CU.Annee, SUM(CU.MontantHT) As Montant");
			requete.Append(" from GCGestCom.ExportTVAUECumul CU");
			requete.Append(" Where CU.DomaineId = @DomaineId");
			requete.Append(" And CU.EntrepriseTiersId = @EntrepriseId ");
			requete.Append(" And (CU.Annee = @AnneeEnCours or CU.Annee = @AnneePrecedente)");
			requete.Append(" group by CU.Annee");
			requete.Append(" UNION ALL");
			requete.Append(" select @AnneeEnCours as Annee, @Differentiel as Montant");
			requete.Append(" )");
			// Because of the added differential row, the current year appears even with no stored
			// total. A negative differential can lower the current-year sum.
			requete.Append(" SELECT Annee, SUM(Montant) AS Montant, SE.ChiffreAffaireHT");
			requete.Append(" FROM CTE_Cumul Cumul");
			// The threshold row is the one whose range contains the year; a null AnneeFin means
			// the range has no end.
			requete.Append(" inner join GCGestCom.ExportTVAUESeuil SE on SE.AnneeDebut <= Cumul.Annee and (SE.AnneeFin IS NULL OR SE.AnneeFin >= Cumul.Annee)");
			requete.Append(" Group By Cumul.Annee, SE.ChiffreAffaireHT");
			// Only years whose sum reaches the threshold are kept, and the newest year comes
			// first.
			requete.Append(" Having SUM(Cumul.Montant) >= SE.ChiffreAffaireHT");
			requete.Append(" Order by Cumul.Annee desc");

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(DocumentExportTVAUECumul)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
				{
					cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					cmd.SetParam("@EntrepriseId", entrepriseId);
					cmd.SetParam("@AnneeEnCours", annee);
					// The previous year is always annee - 1.
					cmd.SetParam("@AnneePrecedente", annee - 1);
					cmd.SetParam("@Differentiel", differentiel);

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						while (dataReader.Read())
						{
							// A null column becomes 0, or 0.0 for amounts.
							resultat.Value.Add(new DepassementSeuilExportUE
							{
								Annee = dataReader.LitDataReader<int>("Annee", 0),
								Cumul = dataReader.LitDataReader<decimal>("Montant", 0.0M),
								Seuil = dataReader.LitDataReader<decimal>("ChiffreAffaireHT", 0.0M)
							});
						}
					}
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}

		#endregion

		#region Messages

		/// <summary>
		/// Construire la requéte pour sélectionner les résultats dont il y a une demande de ne plus voir le message
		/// </summary>
		/// <returns>La requéte</returns>
		private static string RequeteNePlusVoirMessage()
		{
			// Returns a row only when the message is stored as hidden (0) for that year. When no
			// row exists, the message counts as visible.
			StringBuilder requete = new StringBuilder();
			requete.Append("SELECT VoirMsgDepassementSeuil FROM GCGestCom.ExportTVAUEMessage ETUM");
			requete.Append(" WHERE ETUM.DomaineId = @DomaineId AND ETUM.EntrepriseTiersId = @EntrepriseId AND ETUM.Annee = @AnneeEnCours");
			requete.Append(" and VoirMsgDepassementSeuil = 0");
			return requete.ToString();
		}

		/// <summary>
		/// suite au click sur la case "Ne plus voir" : demande de sauvegarde
		/// </summary>
		/// <param name="entrepriseId">L'identifiant de l'entreprise</param>
		/// <param name="annee">L'année</param>
		/// <returns>Résultat métier</returns>
		public static BusinessResult SauverNePlusVoir(System.Guid entrepriseId, int annee)
		{
			// Passing false stores the message as hidden for this company and year.
			return SauverParametrageAffichageMessage(entrepriseId, annee, false);
		}

		/// <summary>
		/// Enregistrer la demande de ne plus voir le message du dépassement seuil
		/// </summary>
		/// <param name="entrepriseId">L'identifiant entreprise</param>
		/// <param name="annee">L'année</param>
		/// <param name="estMessageVisible">Ne plus Voir si false</param>
		/// <returns>Résultat métier</returns>
		private static BusinessResult SauverParametrageAffichageMessage(System.Guid entrepriseId, int annee, bool estMessageVisible)
		{
			// Used by SauverNePlusVoir, which always passes false.
			BusinessResult resultat = new BusinessResult();
			StringBuilder requete = new StringBuilder();

			// Upsert keyed on domain, company and year: it updates the flag if the row exists,
			// otherwise inserts it.
			requete.AppendLine("MERGE INTO GCGestCom.ExportTVAUEMessage AS Target");
			requete.AppendLine(" USING (Select @DomaineId, @EntrepriseId, @Annee, @VoirMsgDepassementSeuil)");
			requete.AppendLine(" AS Source (DomaineId, EntrepriseTiersId, Annee, VoirMsgDepassementSeuil)");
			requete.AppendLine(" ON Target.DomaineId = Source.DomaineId AND Target.EntrepriseTiersId = Source.EntrepriseTiersId AND Target.Annee = Source.Annee");
			requete.AppendLine(" WHEN MATCHED THEN ");
			requete.AppendLine(" UPDATE SET VoirMsgDepassementSeuil = @VoirMsgDepassementSeuil");
			requete.AppendLine(" WHEN NOT MATCHED BY Target THEN");
			requete.AppendLine(" INSERT (DomaineId, EntrepriseTiersId, Annee, VoirMsgDepassementSeuil)");
			requete.AppendLine(" VALUES (Source.DomaineId, Source.EntrepriseTiersId, Source.Annee, Source.VoirMsgDepassementSeuil);");

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(DocumentExportTVAUECumul)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
				{
					cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					cmd.SetParam("@EntrepriseId", entrepriseId);
					cmd.SetParam("@Annee", annee);
					cmd.SetParam("@VoirMsgDepassementSeuil", estMessageVisible);

					cmd.ExecuteNonQuery();
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}

		/// <summary>
		/// Recherche sur un dossier année si le paramétrage est "ne plus jamais voir"
		/// </summary>
		/// <param name="entrepriseId">L'identifiant entreprise</param>
		/// <param name="annee">L'année</param>
		/// <returns>Résultat métier + (Vrai/Faux)</returns>
		public static BusinessResult<bool> EstAffichageMessage(System.Guid entrepriseId, int annee)
		{
			// Defaults to true, so a missing row or a visible flag means the message is shown.
			BusinessResult<bool> resultat = new BusinessResult<bool> { Value = true };

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(DocumentExportTVAUECumul)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(RequeteNePlusVoirMessage()))
				{
					cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					cmd.SetParam("@EntrepriseId", entrepriseId);
					cmd.SetParam("@AnneeEnCours", annee);

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (dataReader.Read())
						{
							// A hidden-flag row exists, so the message is suppressed.
							resultat.Value = false;
						}
					}
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}

		/// <summary>
		/// Réactiver l'affichage si le seuil est à nouveau dépassé
		/// </summary>
		/// <param name="entrepriseId">Id de l'entreprise</param>
		/// <param name="annee">L'année</param>
		/// <returns>Résultat métier</returns>
		public static BusinessResult ReactivationMessage(System.Guid entrepriseId, int annee)
		{
			BusinessResult resultat = new BusinessResult();
			StringBuilder requete = new StringBuilder();

			// The UPDATE runs only if the current year is stored as hidden and neither the current
			// nor the previous year's stored total reaches its threshold. No pending differential
			// is counted here.
			requete.Append("if exists( ");
			requete.Append(RequeteNePlusVoirMessage());
			requete.Append(") and not exists ( ");

			requete.Append(" SELECT CU.Annee, SUM(CU.MontantHT) AS Montant, SE.ChiffreAffaireHT");
			requete.Append(" FROM GCGestCom.ExportTVAUECumul CU");
			requete.Append(" INNER JOIN GCGestCom.ExportTVAUESeuil SE ON SE.AnneeDebut <= CU.Annee AND (SE.AnneeFin IS NULL OR SE.AnneeFin >= CU.Annee)");
			requete.Append(" WHERE CU.DomaineId = @DomaineId AND CU.EntrepriseTiersId = @EntrepriseId AND (CU.Annee = @AnneeEnCours OR CU.Annee = @AnneePrecedente)");
			requete.Append(" GROUP BY CU.Annee, SE.ChiffreAffaireHT");
			requete.Append(" HAVING SUM(CU.MontantHT) >= SE.ChiffreAffaireHT");

			requete.Append(" )");
			// Sets the flag back to visible (1) for the current year only; the previous year's
			// flag is left as it is.
			requete.Append(" UPDATE GCGestCom.ExportTVAUEMessage");
			requete.Append(" SET VoirMsgDepassementSeuil = 1");
			requete.Append(" FROM GCGestCom.ExportTVAUEMessage ETUM");
			requete.Append(" WHERE ETUM.DomaineId = @DomaineId");
			requete.Append(" AND ETUM.EntrepriseTiersId = @EntrepriseId");
			requete.Append(" AND ETUM.Annee = @AnneeEnCours;");

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(DocumentExportTVAUECumul)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(requete.ToString()))
				{
					cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					cmd.SetParam("@EntrepriseId", entrepriseId);
					cmd.SetParam("@AnneeEnCours", annee);
					// Both year parameters are needed by the threshold test, and @AnneeEnCours is
					// also needed by the shared hidden-flag query.
					cmd.SetParam("@AnneePrecedente", annee - 1);

					cmd.ExecuteNonQuery();
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}
		#endregion
	}
}
