using System;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents.DAL
{
	/// <summary>
	/// Couche d'accès aux données pour les éditions définitives de document.
	/// </summary>
	public static class DocumentEditionDAL
	{
		/// <summary>
		/// Méthode permettant de charger l'édition définitive d'un document.
		/// </summary>
		/// <param name="documentId">Numéro du document pour lequel on veut charger l'édition</param>
		/// <returns>Edition du document</returns>
		internal static BusinessResult<byte[]> ChargerEdition(Guid documentId)
		{
			// Value stays at its default when the document has no final print.
			BusinessResult<byte[]> businessResult = new BusinessResult<byte[]>();

			using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof (DocumentEditionDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT Image FROM GCGestCom.DocumentEdition WHERE DomaineId = @DOMAINEID AND DocumentId = @DOCUMENTID"))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("DOCUMENTID", documentId);

					using (DataAccessReaderResult reader = cmd.ExecuteReader())
					{
						// Only the first row is read; the key is domain and document.
						if (reader.Read())
						{
							businessResult.Value = (byte[]) reader.GetValue(0);
						}
					}
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Méthode permettant de sauvegarder en base de données l'édition verrouillée d'un document.
		/// </summary>
		/// <param name="documentEdition">Edition du document</param>
		/// <returns>Résultat de l'opération</returns>
		internal static BusinessResult SauverDocumentEdition(DocumentEdition documentEdition)
		{
			BusinessResult resultat = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof (DocumentEditionDAL)))
			{
				// The insert happens only when no row exists for this domain, company, site and
				// document. An existing locked print is never overwritten, and a second call
				// silently does nothing.
				using (DataAccessCommand cmd = session.CreateSqlCommand("IF NOT EXISTS ( SELECT SiteId FROM GCGestCom.DocumentEdition WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND SiteId = @SITEID AND DocumentId=@DOCUMENTID)" +
																		" INSERT INTO GCGestCom.DocumentEdition ( DomaineId, SiteId, SocieteId, DtSysteme, Image, DocumentId)" +
																		" VALUES( @DOMAINEID, @SITEID, @SOCIETEID, @DTSYSTEME, @IMAGE, @DOCUMENTID)"))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("SITEID", documentEdition.SiteId);
					cmd.SetParam("SOCIETEID", documentEdition.SocieteId);
					// The stored system date is the local server time, passed through the SQL date
					// adjustment helper.
					cmd.SetParam("DTSYSTEME", DateTimeHelper.RetraiterDatePourSQL(DateTime.Now));
					cmd.SetParam("DOCUMENTID", documentEdition.DocumentId);
					cmd.SetParam("IMAGE", documentEdition.Image);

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
		/// Méthode permettant de savoir si une édition définitive exitste.
		/// </summary>
		/// <param name="documentId">Numéro du document</param>
		/// <returns>Existe ou pas ?</returns>
		internal static BusinessResult<bool> ExisteEditionDefinitive(Guid documentId)
		{
			BusinessResult<bool> resultat = new BusinessResult<bool>();

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof (DocumentEditionDAL)))
			{
				// TOP 1 is used because only existence matters, not the content of the print.
				using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT TOP 1 SiteId FROM GCGestCom.DocumentEdition WHERE DomaineId = @DOMAINEID AND DocumentId = @DOCUMENTID"))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("DOCUMENTID", documentId);

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						// Read() returns true as soon as one row exists, which gives the existence
						// answer.
						resultat.Value = dataReader.Read();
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
		/// Méthode permettant de savoir si une édition définitive existe pour une société donnée
		/// </summary>
		/// <param name="societeId">Numéro du tiers de la société</param>
		/// <returns>Existe ou pas ?</returns>
		internal static BusinessResult<bool> ExisteAuMoinsUneEditionDefinitiveSurSociete(Guid societeId)
		{
			BusinessResult<bool> resultat = new BusinessResult<bool>();

			using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof (DocumentEditionDAL)))
			{
				// The check is per company across all sites and documents of the current domain.
				using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT TOP 1 SiteId FROM GCGestCom.DocumentEdition WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID"))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("SOCIETEID", societeId);

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						resultat.Value = dataReader.Read();
					}
				}

				if (resultat.IsSuccess)
				{
					session.Complete();
				}
			}

			return resultat;
		}
	}
}
