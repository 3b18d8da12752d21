/*
 * Reads exit-voucher movement titles (type BON_DE_SORTIE) for the current domain, leaving out
 * cancelled ones and those linked to the MVTSSALARIES register, and writes back their clearing
 * date. ChargerListe builds its SQL by appending optional filters, maps each row through
 * RenseignerApurement, then fills in the display address with AdresseDAL.Charger. Sauver runs one
 * UPDATE per item. Each session is completed only while the shared businessResult still reports
 * success.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Documents.DAL;

namespace Lanlavik.GC.GestionCom.Documents.DAL
{
	/// <summary>
	/// DAL pour les apurements
	/// </summary>
	public static class ApurementDAL
	{
		/// <summary>
		/// Charger une liste d'apurements avec en filtre la période et les apurements non-apurés
		/// </summary>
		/// <param name="dateDebut">Date de début</param>
		/// <param name="dateFin">Date de fin</param>
		/// <param name="nonApure">Non apuré</param>
		/// <param name="businessResult">Erreur métier</param>
		/// <returns>La liste des apurements</returns>
		public static List<Apurement> ChargerListe(DateTime? dateDebut, DateTime? dateFin, bool nonApure, BusinessResult businessResult)
		{
			// Returned in every case, so it is empty when no row matches or when the query fails.
			List<Apurement> listeApurement = new List<Apurement>();

			// The session reports errors into businessResult; it is completed only at the end,
			// once the address lookups are done.
			using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof (ApurementDAL)))
			{
				// Requête avec les inner jointures
				const string SQL_SELECT =
				  " SELECT distinct T.id , DestAdresseId , DestNom , DestPrenom , DestTitre , DtApurement , DtEnlev , NrDocument, NrTitreMvt " +
				  " FROM GCComptaMat.TitreMvt AS T " +
				  " INNER JOIN GCComptaMat.TitreMvtDetail AS TD ON T.DomaineId=TD.DomaineId AND T.Id = TD.TitreMvtId " +
				  " INNER JOIN GCComptaMat.MvtComptaMatDetail AS MD ON MD.TitreMvtDetailId = TD.Id " +
				  " WHERE T.DomaineId=@DOMAINEID And MD.RegistreId <> @REGISTREID And ((T.EstAnnule = 0) or (T.EstAnnule is null)) " +
				  " AND T.TypeTitreMvtId = @TYPETITREMVTID";

				// DISTINCT folds the repeated rows produced when a title has several detail lines
				// in the joins.
				string requete = SQL_SELECT;
				// Lifted comparison on a nullable date: null gives false, so null and
				// DateTime.MinValue both leave the filter out.
				if (dateDebut > DateTime.MinValue)
				{
					requete += " AND DtEnlev >= @DATEDEBUT ";
				}
				if (dateFin > DateTime.MinValue)
				{
					requete += " AND DtEnlev <= @DATEFIN ";
				}
				// Keeps only titles with no clearing date yet.
				if (nonApure)
				{
					requete += " AND DtApurement is null ";
				}

				using (DataAccessCommand cmd = session.CreateSqlCommand(requete))
				{
					cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					// The register and movement type are fixed values, not caller inputs.
					cmd.SetParam(ParametresSQL.Registre.RegistreId.ParameterName, EnumHelper.GetDataValue(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.MVTSSALARIES));
					cmd.SetParam(ParametresSQL.TypeTitreMvt.TypeTitreMvtId.ParameterName, EnumHelper.GetDataValue(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum.BON_DE_SORTIE));
					// These tests must match those at the query build step, so each @DATEDEBUT or
					// @DATEFIN placeholder gets a parameter and no unused parameter is added.
					if (dateDebut > DateTime.MinValue)
					{
						cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.Apurement.DateDebut.ParameterName, dateDebut));
					}
					if (dateFin > DateTime.MinValue)
					{
						cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.Apurement.DateFin.ParameterName, dateFin));
					}

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						Apurement apurement;
						while (dataReader.Read())
						{
							RenseignerApurement(dataReader, out apurement);
							// Builds the name line from the localized "Tier" format with title,
							// last name and first name; Trim removes the spaces left when parts
							// are missing.
							apurement.Adresse = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieApurementForm.Tier", Progiciel.ServiceModel.ServiceContext.Current.Language
								, dataReader.LitDataReader<string>("DestTitre", null), dataReader.LitDataReader<string>("DestNom", null), dataReader.LitDataReader<string>("DestPrenom", null)).Trim();
							// Guid.Empty marks a row with no address, which the enrichment loop
							// skips.
							apurement.AdresseId = dataReader.LitDataReader<Guid>("DestAdresseId", Guid.Empty);
							listeApurement.Add(apurement);
						}
					}
				}

				// On complète avec l'adresse postale
				foreach (Apurement apurement in listeApurement)
				{
					// Runs after the reader is disposed, so each AdresseDAL.Charger call runs
					// while no reader is open on this session.
					Guid adresseId = apurement.AdresseId;
					if (!adresseId.IsEqual(Guid.Empty))
					{
						AdressePostale adressePostale = AdresseDAL.Charger(apurement.AdresseId, businessResult);
						// Replaces the name line with the short address format: the name line
						// followed by postal code, city and country.
						apurement.Adresse = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieApurementForm.AdresseCourte", Progiciel.ServiceModel.ServiceContext.Current.Language, apurement.Adresse, adressePostale.CodePostal, adressePostale.Ville, adressePostale.Pays).Trim();
					}
				}

				// Errors from AdresseDAL.Charger share this businessResult, so they also stop
				// completion.
				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeApurement;
		}

		/// <summary>
		/// Fonction de sauvegarde des apurements
		/// </summary>
		/// <param name="listeApurement">L'apurement</param>
		/// <param name="businessResult">Le résultat métier</param>
		public static void Sauver(IList<Apurement> listeApurement, BusinessResult businessResult)
		{
			// Each item gets its own session and its own completion, so items already completed
			// are not undone by a failure on a later one.
			foreach (Apurement apurement in listeApurement)
			{
				// Once businessResult holds an error, no later session in this loop is completed.
				using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof (ApurementDAL)))
				{
					// la requête de sauvegarde dans la base de données
					const string SQL_UPDATE = "UPDATE GCComptaMat.TitreMvt SET DtApurement=@DTAPUREMENT WHERE DomaineId=@DOMAINEID and Id= @TITREMVTID ";

					using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_UPDATE))
					{
						cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
						cmd.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, apurement.Id);
						cmd.SetParam(ParametresSQLDocument.TitreMouvement.DtApurement.ParameterName, apurement.DateApurement);
						cmd.ExecuteNonQuery();
					}

					if (businessResult.IsSuccess)
					{
						// on fait un flush de la session de base de données.
						session.Complete();
					}
				}
			}
		}

		/// <summary>
		/// Méthode permettant d'instancier un objet métier à partir des données SQL.
		/// </summary>
		/// <param name="dataReader">jeu de données contenant les valeurs à mapper dans l'objet <paramref name="apurement"/>.</param>
		/// <param name="apurement">objet métier instancié par cette méthode.</param>
		private static void RenseignerApurement(DataAccessReaderResult dataReader, out Apurement apurement)
		{
			// Always creates a fresh object; columns that are missing or null fall back to
			// Guid.Empty or null.
			apurement = new Apurement();
			apurement.Id = dataReader.LitDataReader<Guid>("Id", Guid.Empty);
			apurement.DateApurement = dataReader.GetNullableValue<DateTime>("DtApurement");

			// DateTime.MinValue read from the column is treated like a missing date, so callers
			// only test for null.
			if (apurement.DateApurement == DateTime.MinValue)
			{
				apurement.DateApurement = null;
			}

			apurement.DateExpedition = dataReader.GetNullableValue<DateTime>("DtEnlev");

			if (apurement.DateExpedition == DateTime.MinValue)
			{
				apurement.DateExpedition = null;
			}

			// Text columns stay null when the database value is null.
			apurement.NrDocument = dataReader.LitDataReader<string>("NrDocument", null);
			apurement.NrTitreMvt = dataReader.LitDataReader<string>("NrTitreMvt", null);
		}
	}
}
