namespace Lanlavik.GC.GestionCom.Documents.DAL
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	using Data;
	using Data.SqlClient;

	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.Contracts;
	using Lanlavik.GC.GestionCom.Entities;

	/// <summary>Contient toutes les méthodes d'accès aux données associées à la compression des PDF en BDD</summary>
	[SuppressMessage(
		"Microsoft.Naming",
		"CA1724:TypeNamesShouldNotMatchNamespaces",
		MessageId = "Lanlavik.GC.GestionCom.Documents.DAL",
		Justification = "Obligation de travailler dans le namespace de l'application")]
	public static class UtilitaireCompressionPDFDAL
	{
		/// <summary>Charge le dictionnaire des ID correspondant aux PDF avec les ID d'entreprise facturante associées</summary>
		/// <returns>Le dictionnaire des ID correspondant aux PDF avec les ID d'entreprise facturante associées</returns>
		internal static BusinessResult<Dictionary<Guid, InfosDocumentsACompresser>> ChargerInfosListePDF()
		{
			// The dictionary is keyed on DocumentId, so a duplicate DocumentId in the result set
			// makes Add throw and the load fails.
			var r = new BusinessResult<Dictionary<Guid, InfosDocumentsACompresser>> { Value = new Dictionary<Guid, InfosDocumentsACompresser>() };
			using (var session = new GCDataAccessSession(r, typeof(UtilitaireCompressionPDFDAL)))
			{
				using (var com = session.CreateSqlCommand(
					@"SELECT DocumentId, SocieteId, SiteId FROM GCGestCom.DocumentEdition WHERE DomaineId = @DOMAINEID ORDER BY DtSysteme ASC"))
				{
#pragma warning disable 436
					// The domain filter limits the list to the current domain's documents; the
					// same filter is used by the delete below.
					com.SetParam(@"DOMAINEID", GCService.RenvoyerDomaine());
#pragma warning restore 436
					using (var dr = com.ExecuteReader())
					{
						while (dr.Read())
						{
							// Rows come in DtSysteme order, but Dictionary enumeration order is
							// not guaranteed to follow insertion order.
							r.Value.Add(
								dr.GetGuidValue(@"DocumentId"),
								new InfosDocumentsACompresser { EntrepriseFacturanteId = dr.GetGuidValue(@"SocieteId"), SiteId = dr.GetGuidValue(@"SiteId") });
						}
					}
				}

				if (r.IsSuccess)
				{
					// The session is committed only when the result is still successful; otherwise
					// disposal leaves the work uncommitted.
					session.Complete();
				}
			}

			return r;
		}
		 
		/// <summary>Renvoie la taille de la table des documents d'édition (données et index)</summary>
		/// <returns>La taille de la table des documents d'édition (données et index)</returns>
		internal static BusinessResult<decimal> DonnerTailleTableDocumentEdition()
		{
			var r = new BusinessResult<decimal> { Value = decimal.Zero };
			using (var session = new GCDataAccessSession(r, typeof(UtilitaireCompressionPDFDAL)))
			{
				// sp_spaceused returns sizes as text such as "1234 KB", which is why the value is
				// parsed from a string.
				using (var com = session.CreateStoredProcCommand(@"sp_spaceused"))
				{
					com.SetParam(@"@objname", @"GCGestCom.DocumentEdition");
					using (var dr = com.ExecuteReader())
					{
						if (dr.Read())
						{
							// Keeps the text before the space preceding 'K': "1234 KB" gives
							// "1234", so the value is in kilobytes. If the text has no 'K',
							// IndexOf returns -1 and Substring throws.
							r.Value = Convert.ToDecimal(dr.GetStringValue(@"data").Substring(0, (dr.GetStringValue(@"data").IndexOf('K') - 1)), System.Globalization.CultureInfo.CurrentCulture)
								+ Convert.ToDecimal(dr.GetStringValue(@"index_size").Substring(0, (dr.GetStringValue(@"index_size").IndexOf('K') - 1)), System.Globalization.CultureInfo.CurrentCulture);
						}
					}
				}

				if (r.IsSuccess)
				{
					session.Complete();
				}
			}

			return r;
		}

		/// <summary>Supprime la DocumentEdition liée au document passé en paramètre</summary>
		/// <param name="documentId">L'ID du document dont on veut supprimer le PDF</param>
		/// <returns>Le traitement s'est-il bien déroulé ?</returns>
		internal static BusinessResult SupprimerPDF(Guid documentId)
		{
			var r = new BusinessResult();
			using (var session = new GCDataAccessSession(r, typeof(UtilitaireCompressionPDFDAL)))
			{
				// Matching on DomaineId as well as DocumentId means a document from another domain
				// is never deleted; no match deletes nothing and still reports success.
				using (var com = session.CreateSqlCommand(@"DELETE FROM GCGestCom.DocumentEdition WHERE DomaineId = @DOMAINEID AND DocumentId = @DocumentId"))
				{
#pragma warning disable 436
					com.SetParam(@"DOMAINEID", GCService.RenvoyerDomaine());
#pragma warning restore 436
					com.SetParam(@"DocumentId", documentId);
					com.ExecuteNonQuery();
				}

				if (r.IsSuccess)
				{
					session.Complete();
				}
			}

			return r;
		}
	}
}
