namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	using System;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Text;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.DAL;
	using Lanlavik.GC.GestionCom.Stock.DataModel;

	/// <summary>
	///  Classe qui agit en tant que Couche d'acc&#232;s aux donn&#233;es pour l'impression de la D&#233;claration de tirage.
	/// </summary>
	public static class ImpressionDeclarationTirageDAL
	{
		#region M&#233;thodes publiques
		#region ChargerDonneesDeclarationTirage

		/// <summary>
		/// Charge les donn&#233;es telles que l'adresse de l'entrepot fiscal ou les num&#233;ro d'accise de l'EF.
		/// </summary>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant les champs uniques.</returns>
		/// <exception cref="SqlException">Exception en relation avec la base de donn&#233;es.</exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Ã€ revoir : Suppression de l'avertissement le temps de revoir les mÃ©thodes de services concernÃ©es")]
		public static BusinessResult<ImpressionDeclarationTirageChampsUniques> ChargerDonneesDeclarationTirageChampsUniques(Guid entrFiscId)
		{
			// Value stays null when the warehouse is not found, yet the result still reports
			// success.
			var result = new BusinessResult<ImpressionDeclarationTirageChampsUniques>();

			using (var session = new GCDataAccessSession(result, typeof(ImpressionDeclarationTirageDAL)))
			{
				using (var command = session.CreateSqlCommand(ConstruireRequeteChampsUniques()))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("ENTRFISCID", entrFiscId);

					using (var reader = command.ExecuteReader())
					{
						// Only the first row is mapped; several addresses or companies for one
						// warehouse would leave the rest unread.
						if (reader.Read())
						{
							result.Value = ValoriserChampsUniques(reader);
						}
					}
				}

				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Charge les donn&#233;es de d&#233;tail de la d&#233;claration du tirage.
		/// </summary>
		/// <param name="dateDebut">Date de d&#233;but de la p&#233;riode excel du pdf.</param>
		/// <param name="dateFin">Date de fin de la p&#233;riode excel du pdf.</param>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant <see cref="DataTable" />.</returns>
		/// <exception cref="SqlException">Exception en relation avec la base de donn&#233;es.</exception>
		public static BusinessResult<DataTable> ChargerDonneesDeclarationTirageDetails(DateTime dateDebut, DateTime dateFin, Guid entrFiscId)
		{
			// Detail rows are not aggregated: one row per bottling line.
			return RemplirDataTableDepuisBDD(dateDebut, dateFin, entrFiscId, ConstruireRequeteDetails(), "TableDeclarationTirageDetails");
		}

		/// <summary>
		/// Charge les donn&#233;es de synth&#232;se de la d&#233;claration du tirage.
		/// </summary>
		/// <param name="dateDebut">Date de d&#233;but de la p&#233;riode excel du pdf.</param>
		/// <param name="dateFin">Date de fin de la p&#233;riode excel du pdf.</param>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant <see cref="DataTable" />.</returns>
		/// <exception cref="SqlException">Exception en relation avec la base de donn&#233;es.</exception>
		public static BusinessResult<DataTable> ChargerDonneesDeclarationTirageSynthese(DateTime dateDebut, DateTime dateFin, Guid entrFiscId)
		{
			return RemplirDataTableDepuisBDD(dateDebut, dateFin, entrFiscId, ConstruireRequeteSynthese(), "TableDeclarationTirageSynthese");
		}
		#endregion ChargerDonneesDeclarationTirage
		#endregion M&#233;thodes publiques

		#region M&#233;thodes priv&#233;es

		#region ChargerDonneesDeclarationTirage

		/// <summary>
		/// Construit la requ&#234;te d'acc&#232;s aux donn&#233;es pour les champs uniques de la d&#233;claration du tirage.
		/// </summary>
		/// <returns>Requ&#234;te de la base de donn&#233;es.</returns>
		private static string ConstruireRequeteChampsUniques()
		{
			// The INNER JOIN on Societe only filters: a warehouse without a matching company
			// returns no row even though no company column is selected.
			var result = new StringBuilder("SELECT ");
			result.Append("ap.Libelle, ");
			result.Append("ap.CodePostal, ");
			result.Append("ap.Ville, ");
			result.Append("ap.NrTel1, ");
			result.Append("ef.NrCVI, ");
			result.Append("ef.NrAccise, ");
			result.Append("ef.NrIdInterprof, ");
			result.Append("ef.StatutDeclarantId ");
			result.Append("FROM GCComptaMat.EntrFisc ef ");
			result.Append("INNER JOIN Commun.Societe s ON ef.DomaineId = s.DomaineId AND ef.SocieteId = s.Id ");
			result.Append("INNER JOIN Commun.AdrPostale ap ON ef.DomaineId = ap.DomaineId AND ef.AdrPostaleId = ap.Id ");
			result.Append("WHERE ef.DomaineId = @DOMAINEID AND ef.Id = @ENTRFISCID");

			return result.ToString();
		}

		/// <summary>
		/// Valorise et exporte les donn&#233;es vers <see cref="ImpressionDeclarationTirageChampsUniques" />.
		/// </summary>
		/// <param name="reader">Le retour de la requ&#234;te SquLd sous forme de <see cref="DataAccessReaderResult" />.</param>
		/// <returns>Retourne les champs uniques de d&#233;claration du tirage du <see cref="DataAccessReaderResult" /> mapp&#233; vers l'object <see cref="ImpressionDeclarationTirageChampsUniques" />.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Ã€ revoir : Suppression de l'avertissement le temps de revoir les mÃ©thodes de services concernÃ©es")]
		private static ImpressionDeclarationTirageChampsUniques ValoriserChampsUniques(DataAccessReaderResult reader)
		{
			Requires.NotNull(reader, "reader");

			ImpressionDeclarationTirageChampsUniques result = new ImpressionDeclarationTirageChampsUniques();

			// Address here is built without country, unlike the stock declaration.
			result.AdresseEntrFisc = AdresseRules.ConstruireAdresseEntrFisc(
				LectureEtConversionDonnees.LitDataReader<string>(reader, "Libelle", String.Empty),
				LectureEtConversionDonnees.LitDataReader<string>(reader, "CodePostal", String.Empty),
				LectureEtConversionDonnees.LitDataReader<string>(reader, "Ville", String.Empty));

			// NrAccise and NrIdInterprof use DataReaderHelper while NrCVI uses LitDataReader with
			// an empty-string default, so a NULL may map differently between them.
			result.NumeroAccise = DataReaderHelper.GetStringValue(reader, "NrAccise");

			result.NumeroCIVC = DataReaderHelper.GetStringValue(reader, "NrIdInterprof");
			result.NumeroEVV = LectureEtConversionDonnees.LitDataReader<string>(reader, "NrCVI", String.Empty);
			result.StatutDeclarant = DataReaderHelper.GetStringValue(reader, "StatutDeclarantId");
			result.Telephone = DataReaderHelper.GetStringValue(reader, "NrTel1");
			result.VilleEntrFisc = DataReaderHelper.GetStringValue(reader, "Ville");

			return result;
		}

		/// <summary>
		/// Construit la requ&#234;te d'acc&#232;s aux donn&#233;es pour les d&#233;tail de la d&#233;claration du tirage.
		/// </summary>
		/// <returns>Requ&#234;te de la base de donn&#233;es.</returns>
		private static string ConstruireRequeteDetails()
		{
			// Both bottling dates are inclusive. The warehouse comes from the depot of the product
			// used, through DepotSociete. The claim is taken from VinAlc via the product family of
			// the claimed product, not the packaging product.
			var result = new StringBuilder("SELECT ");
			result.Append("mbd.Qualite AS Qualite, ");
			result.Append("pCondi.Volume AS Centilisation, ");
			result.Append("mbd.Quantite AS NbFlacons, ");
			result.Append("va.RevendicCruId AS Revendication ");
			result.Append("FROM GCGestCom.MiseBt mb ");
			result.Append("INNER JOIN (SELECT DISTINCT DomaineId, MiseBtId FROM GCGestCom.MiseBtTirageDetail) mbtd ON mb.DomaineId = mbtd.DomaineId AND mb.Id = mbtd.MiseBtId ");
			result.Append("INNER JOIN GCGestCom.MiseBtDetail mbd ON mb.DomaineId = mbd.DomaineId AND mb.Id = mbd.MiseBtId ");
			result.Append("INNER JOIN GCGestCom.DepotSociete ds ON mb.DomaineId = ds.DomaineId AND mb.ProduitUtiliseDepotId = ds.DepotId ");
			result.Append("INNER JOIN GCGestCom.Produit pCondi ON mbd.DomaineId = pCondi.DomaineId AND mbd.CondiProduitId = pCondi.Id ");
			result.Append("INNER JOIN GCGestCom.Produit pRevendic ON mbd.DomaineId = pRevendic.DomaineId AND mbd.ProduitId = pRevendic.Id ");
			result.Append("INNER JOIN GCGestCom.FamPdt fp ON pRevendic.DomaineId = fp.DomaineId AND pRevendic.FamPdtId = fp.Id ");
			result.Append("INNER JOIN GCComptaMat.VinAlc va ON fp.DomaineId = va.DomaineId AND fp.VinAlcId = va.Id ");
			result.Append("WHERE mb.DomaineId = @DOMAINEID ");
			result.Append("AND mb.Dt >= @DATEDEBUT AND mb.Dt <= @DATEFIN ");
			result.Append("AND ds.EntrFiscId = @ENTRFISCID ");

			return result.ToString();
		}

		/// <summary>
		/// Construit la requ&#234;te d'acc&#232;s aux donn&#233;es pour les champs de synth&#232;se de la d&#233;claration du tirage.
		/// </summary>
		/// <returns>Requ&#234;te de la base de donn&#233;es.</returns>
		private static string ConstruireRequeteSynthese()
		{
			// Bottle counts are summed per bottling. The tirage-detail quantities are summed per
			// bottling before the join, so each bottling gives one row.
			var result = new StringBuilder("SELECT ");
			result.Append("mb.NrPiece AS NrPiece, ");
			result.Append("mb.Dt AS DateTirage, ");
			result.Append("mb.VolUtilise AS VolCercles, ");
			result.Append("mbtd.Quantite AS VolSucres, ");
			result.Append("mb.Degre AS Degre, ");
			result.Append("SUM(mbd.Quantite) AS TotalFlacons ");
			result.Append("FROM GCGestCom.MiseBt mb ");
			result.Append("INNER JOIN (SELECT DomaineId, MiseBtId, SUM(Quantite) AS Quantite FROM GCGestCom.MiseBtTirageDetail GROUP BY DomaineId, MiseBtId) mbtd ON mb.DomaineId = mbtd.DomaineId AND mb.Id = mbtd.MiseBtId ");
			result.Append("INNER JOIN GCGestCom.MiseBtDetail mbd ON mb.DomaineId = mbd.DomaineId AND mb.Id = mbd.MiseBtId ");
			result.Append("INNER JOIN GCGestCom.DepotSociete ds ON mb.DomaineId = ds.DomaineId AND mb.ProduitUtiliseDepotId = ds.DepotId ");
			result.Append("WHERE mb.DomaineId = @DOMAINEID ");
			result.Append("AND mb.Dt >= @DATEDEBUT AND mb.Dt <= @DATEFIN ");
			result.Append("AND ds.EntrFiscId = @ENTRFISCID ");
			result.Append("GROUP BY mb.NrPiece, mb.Dt, mb.VolUtilise, mbtd.Quantite, mb.Degre ");

			return result.ToString();
		}

		/// <summary>
		/// Effectue un remplissage d'un <see cref="DataTable" /> &#224; partir des informations de la BDD.
		/// </summary>
		/// <param name="dateDebut">Date de d&#233;but de la p&#233;riode excel du pdf.</param>
		/// <param name="dateFin">Date de fin de la p&#233;riode excel du pdf.</param>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <param name="requete">Requ&#234;te BDD &#224; ex&#233;cuter.</param>
		/// <param name="nomDataTable">Le nom du <see cref="DataTable" />.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant un <see cref="DataTable" />.</returns>
		private static BusinessResult<DataTable> RemplirDataTableDepuisBDD(DateTime dateDebut, DateTime dateFin, Guid entrFiscId, string requete, string nomDataTable)
		{
			// Shared by detail and summary; both queries must use exactly the parameters set by
			// ValoriserParametresIterations.
			var result = new BusinessResult<DataTable>();

			using (var session = new GCDataAccessSession(result, typeof(ImpressionDeclarationTirageDAL)))
			{
				using (var command = session.CreateSqlCommand(requete))
				{
					ValoriserParametresIterations(dateDebut, dateFin, entrFiscId, command);

					using (var res = command.ExecuteReader())
					{
						result.Value = DataTableRules.ConvertDataReaderToDataTable(res, nomDataTable);
					}
				}

				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// D&#233;signe les attributs de la d&#233;claration du tirage non disponibles en SQL.
		/// </summary>
		/// <param name="dateDebut">Date de d&#233;but de la p&#233;riode excel du pdf.</param>
		/// <param name="dateFin">Date de fin de la p&#233;riode excel du pdf.</param>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <param name="commande">La commande SQL &#224; laquelle on ajoute ses param&#232;tres.</param>
		private static void ValoriserParametresIterations(
			DateTime dateDebut,
			DateTime dateFin,
			Guid entrFiscId,
			DataAccessCommand commande)
		{
			// The parameter names must match the @ markers in ConstruireRequeteDetails and
			// ConstruireRequeteSynthese; the domain always comes from the service, never the
			// caller.
			commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
			commande.SetParam("DATEDEBUT", dateDebut);
			commande.SetParam("DATEFIN", dateFin);
			commande.SetParam("ENTRFISCID", entrFiscId);
		}
		#endregion ChargerDonneesDeclarationTirage
		#endregion M&#233;thodes priv&#233;es
	}
}
