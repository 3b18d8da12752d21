/*
 * Reads and writes the mail settings row for tickets and invoices in GCGestCom.ParamGRCTPV. The
 * row is identified by the domain id that GCService.RenvoyerDomaine returns. Both methods open a
 * GCDataAccessSession bound to their result. They complete it only when that result still reports
 * success.
 */
using System;
using System.Data;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.GRC;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
	/// <summary>
	/// Every SQL statement here is filtered on DomaineId, so each domain has its own settings row.
	/// </summary>
	public static class ParamMailGRCTPVDAL
	{
		#region Méthodes publiques
		/// <summary>
		/// Permet de charger le paramétrage mail des tickets et factures des docTPV
		/// </summary>
		/// <returns>Objet ParamMailGRCTPV</returns>
		public static BusinessResult<ParamMailGRCTPV> Charger()
		{
			// This result is given to the session when it is created, and success is checked on it
			// before the session is completed.
			BusinessResult<ParamMailGRCTPV> result = new BusinessResult<ParamMailGRCTPV>();
			const string SQL_SELECT = @"SELECT p.ObjetMessage,p.EstEnvoiMailTicketFactureActif, p.CreationRelationTiersAuto "
									+ "FROM GCGestCom.ParamGRCTPV p "
									+ "WHERE p.DomaineId = @DOMAINEID ";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamMailGRCTPVDAL)))
			{
				// Stays null if no row matches the current domain, so a successful Charger can
				// return a null Value.
				ParamMailGRCTPV paramMailGRCTPV = null;

				using (DataAccessCommand command = session.CreateSqlCommand(SQL_SELECT))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						// Only the first row is read. If several rows matched one domain, the rest
						// would be ignored.
						if (reader.Read())
						{
							paramMailGRCTPV = new ParamMailGRCTPV()
							{
								ObjetMessage = DataReaderHelper.GetStringValue(reader, "ObjetMessage"),
								EstEnvoiMailTicketFactureActif = reader.GetValue<bool>("EstEnvoiMailTicketFactureActif"),
								CreationRelationTiersAuto = reader.GetValue<bool>("CreationRelationTiersAuto")
							};
						}
					}

					// The session is completed and Value is set only if result still reports
					// success once the reader is closed.
					if (result.IsSuccess)
					{
						result.Value = paramMailGRCTPV;
						session.Complete();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Permet de sauvegarder le paramétrage mail des tickets et factures des docTPV
		/// </summary>
		/// <param name="paramMailGRCTPV">objet ParamMailGRCTPV qu'on veut mettre en base</param>
		/// <returns>le resultat de la méthode</returns>
		public static BusinessResult Sauver(ParamMailGRCTPV paramMailGRCTPV)
		{
			// Checks the argument before any session or command is created.
			Requires.NotNull(paramMailGRCTPV, "paramMailGRCTPV");
			BusinessResult result = new BusinessResult();

			// This is an UPDATE only. If the domain has no row yet, no row changes and nothing is
			// inserted, yet the method can still report success.
			const string SQL_UPDATE = @"UPDATE GCGestCom.ParamGRCTPV " +
										"SET ObjetMessage = @OBJETMESSAGE, " +
										"EstEnvoiMailTicketFactureActif = @ESTENVOIMAILTICKETFACTUREACTIF, " +
										"CreationRelationTiersAuto = @CREATIONRELATIONTIERSAUTO " +
										"WHERE DomaineId = @DOMAINEID";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamMailGRCTPVDAL)))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(SQL_UPDATE))
				{
					// The parameter names match the SQL placeholders without the @ prefix, so
					// renaming a parameter means changing both places.
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("ESTENVOIMAILTICKETFACTUREACTIF", paramMailGRCTPV.EstEnvoiMailTicketFactureActif);
					command.SetParam("OBJETMESSAGE", paramMailGRCTPV.ObjetMessage);
					command.SetParam("CREATIONRELATIONTIERSAUTO", paramMailGRCTPV.CreationRelationTiersAuto);
					command.ExecuteNonQuery();
				}

				// As in Charger, the session is completed only when result still reports success
				// after the update has run.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}
		#endregion
	}
}
