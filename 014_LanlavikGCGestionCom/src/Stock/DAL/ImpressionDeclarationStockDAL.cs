/*
 * Loads the data behind a stock declaration print-out: the inventory lines of the listed inventory
 * pieces, the fiscal warehouse and campaign header fields, and the reintegration volumes entered
 * during the campaign. Each method opens a GCDataAccessSession tied to its BusinessResult and runs
 * one parameterised query filtered on the current domain. It completes the session only while the
 * result is still a success. The two header methods fill a caller-supplied
 * ImpressionDeclarationStockChampsUniques. ChargerChampsUniquesVolumesReintegration takes its date
 * range from that object's campaign dates, so ChargerChampsUniquesEntrFiscCampagne must fill them
 * first.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.Data.SqlClient.Rules;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.DAL;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.GestionCom.Stock.DataModel;
	using Lanlavik.GC.GestionCom.Stock.Utility.Rules;


	/// <summary>
	///  Classe qui agit en tant que Couche d'accÃ¨s aux donnÃ©es pour l'impression de la Declaration Stock.
	/// </summary>
	public static class ImpressionDeclarationStockDAL
	{
		#region MÃ©thodes publiques

		#region ChargerDonneesDeclarationStock

		/// <summary>
		/// Charge les donnÃ©es des vins alcool&#233;s n&#233;cessaires &#224; l'impression de la d&#233;claration de stock.
		/// </summary>
		/// <param name="listeNrPiece">Liste des num&#233;ros de pi&#232;ces d'inventaire : les donn&#233;es remont&#233;es seront celles communes aux inventaires.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant la <see cref="DataTable" /> des donn&#233;es charg&#233;es.</returns>
		/// <exception cref="SqlException">Exception en relation avec la base de donn&#233;es.</exception>
		public static BusinessResult<DataTable> ChargerDonneesDeclarationStockVinAlc(List<int> listeNrPiece)
		{
			// The result is handed to the session below, and its IsSuccess later decides whether
			// the session is completed.
			BusinessResult<DataTable> result = new BusinessResult<DataTable>();

			// Yes/No codes and container types are constants concatenated into the SQL, not
			// parameters. EstLoge = 0 maps to the CERCLE value and any other value maps to
			// Bouteille. The table parameter @LISTENRPIECE keeps only inventories whose NrPiece
			// and domain appear in it. Vintage and lot are LEFT JOINs, so lines without them still
			// come back with null Millesime and DateTirage. CodeProduitChampenois is always NULL
			// here, so the column exists with no value.
			string sql =
@"SELECT id.VinAlcId
    ,va.CouleurId AS CodeCouleurFamille
    ,CASE WHEN va.EstReserve = 1 THEN '" + CommonCst.CODE_OUI + @"' ELSE '" + CommonCst.CODE_NON + @"' END AS EstReserve
    ,id.QuantiteInventaire AS Quantite
    ,id.VolumeInventaire AS Volume
    ,c.Volume AS Centilisation
    ,CASE WHEN c.EstLoge = 0 THEN '" + EnumHelper.GetDataValue(ParametreCst.TypeContenant.CERCLE) + @"' ELSE '" + EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille) + @"' END AS TypeContenant
    ,m.Code AS Millesime
    ,l.DtTirage AS DateTirage
    ,l.TypeCommercialisationId
    ,CAST (NULL AS VARCHAR) AS CodeProduitChampenois
FROM GCGestCom.InventaireDetail id
INNER JOIN GCGestCom.Inventaire i ON id.DomaineId = i.DomaineId AND id.InventaireId = i.Id
INNER JOIN @LISTENRPIECE lnrp ON lnrp.DomainId = i.DomaineId AND lnrp.Value = i.NrPiece
INNER JOIN GCComptaMat.VinAlc va ON id.DomaineId = va.DomaineId AND id.VinAlcId = va.Id
INNER JOIN GCGestCom.Produit c ON id.DomaineId = c.DomaineId AND id.CondiProduitId = c.Id
LEFT JOIN GCComptaMat.Millesime m ON c.DomaineId = m.DomaineId AND id.MillesimeId = m.Id
LEFT JOIN GCGestCom.Lot l ON id.DomaineId = l.DomaineId AND id.LotId = l.Id
WHERE id.DomaineId = @DOMAINEID";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionDeclarationStockDAL)))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(sql))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					// Fills the LISTENRPIECE table parameter from the piece numbers paired with
					// the domain. Its name must match the @LISTENRPIECE join in the SQL.
					SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainInt(listeNrPiece, "LISTENRPIECE", command);

					using (DataAccessReaderResult res = command.ExecuteReader())
					{
						// Every returned row is copied into a DataTable named
						// TableDeclarationStock, which becomes the result value.
						result.Value = DataTableRules.ConvertDataReaderToDataTable(res, "TableDeclarationStock");
					}
				}

				// The session is completed only on success; otherwise it is disposed without
				// Complete.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Charge les donn&#233;es telles que la date de d&#233;but et de fin de campagne ou l'adresse de l'entrepot fiscal.
		/// </summary>
		/// <param name="champsUniques">Contiendra les donn&#233;es (date de d&#233;but et de fin, adresse de l'EF) des php pour l'impression.</param>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <param name="dtFinCampagne">Date de fin de campagne.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant la valeur de retour du mot cl&#233; protocole du service.</returns>
		/// <exception cref="SqlException">Exception en relation avec la base de donn&#233;es.</exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Ã€ revoir : Suppression de l'avertissement le temps de revoir les mÃ©thodes de services concernÃ©es")]
		public static BusinessResult ChargerChampsUniquesEntrFiscCampagne(ImpressionDeclarationStockChampsUniques champsUniques, Guid entrFiscId, DateTime dtFinCampagne)
		{
			// Rejects a null target before any database work, since the method writes into it.
			Requires.NotNull(champsUniques, "champsUniques");

			BusinessResult result = new BusinessResult();

			// The campaign is matched on an exact end date equal to @DTFIN, so a date that matches
			// no campaign returns no row. The country comes through a LEFT JOIN, so a missing
			// country gives a null Pays, read below as an empty string.
			string sql =
@"SELECT ap.Libelle
    ,ap.CodePostal
    ,ap.Ville
    ,IW.GetResourceString(p.ResourceId, 'FR','FR') AS Pays
    ,c.DtDebut
    ,c.DtFin
    ,ef.NrCVI
    ,ef.NrIdInterprof
FROM GCComptaMat.EntrFisc ef
INNER JOIN Commun.AdrPostale ap ON ef.DomaineId = ap.DomaineId AND ef.AdrPostaleId = ap.Id
INNER JOIN GCComptaMat.Campagne c ON ap.DomaineId = c.DomaineId AND c.EntrFiscId = ef.Id
LEFT JOIN Commun.Pays p ON ap.Pays = p.Id
WHERE ef.DomaineId = @DOMAINEID AND ef.Id = @ENTRFISCID AND c.DtFin = @DTFIN";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionDeclarationStockDAL)))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(sql))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("DTFIN", dtFinCampagne);
					command.SetParam("ENTRFISCID", entrFiscId);

					using (IDataReader res = command.ExecuteReader())
					{
						// Only the first row is read. If none match, champsUniques is left
						// unchanged and the result stays a success.
						if (res.Read())
						{
							// A null date falls back to DateTime.MinValue.
							champsUniques.DtDebutCampagne = LectureEtConversionDonnees.LitDataReader<DateTime>(res, "DtDebut", DateTime.MinValue);
							champsUniques.DtFinCampagne = LectureEtConversionDonnees.LitDataReader<DateTime>(res, "DtFin", DateTime.MinValue);

							// The four address parts are read with empty-string fallbacks and
							// combined into one label by ImpressionDeclarationStockRules.
							champsUniques.AdresseEntrFisc = ImpressionDeclarationStockRules.ConstruireLibelleAdresseEntrFisc(
								LectureEtConversionDonnees.LitDataReader<string>(res, "Libelle", String.Empty),
								LectureEtConversionDonnees.LitDataReader<string>(res, "CodePostal", String.Empty),
								LectureEtConversionDonnees.LitDataReader<string>(res, "Ville", String.Empty),
								LectureEtConversionDonnees.LitDataReader<string>(res, "Pays", String.Empty));

							champsUniques.NrCVI = LectureEtConversionDonnees.LitDataReader<string>(res, "NrCVI", String.Empty);
							champsUniques.NrInterpro = LectureEtConversionDonnees.LitDataReader<string>(res, "NrIdInterprof", String.Empty);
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
		/// Charge les donn&#233;es de volume de r&#233;int&#233;gration.
		/// </summary>
		/// <param name="champsUniques">Contiendra les donn&#233;es (volume de r&#233;int&#233;gration) pour l'impression.</param>
		/// <param name="entrFiscId">L'identifiant unique de l'entrepot fiscal.</param>
		/// <returns>R&#233;sultat m&#233;tier contenant la valeur de retour du mot cl&#233; protocole du service.</returns>
		/// <exception cref="SqlException">Exception en relation avec la base de donn&#233;es.</exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Ã€ revoir : Suppression de l'avertissement le temps de revoir les mÃ©thodes de services concernÃ©es")]
		public static BusinessResult ChargerChampsUniquesVolumesReintegration(ImpressionDeclarationStockChampsUniques champsUniques, Guid entrFiscId)
		{
			Requires.NotNull(champsUniques, "champsUniques");

			BusinessResult result = new BusinessResult();

			// Sums entry ('E') volumes of non-cancelled movements in the TENU_A_JOUR register for
			// this warehouse, limited to the three natures listed. The date range is inclusive at
			// both ends. GROUP BY yields one total per appellation, container type and nature.
			string sql =
@"SELECT va.InaoAppellationId
    ,mcmd.TypeContenantId
    ,mcmd.MvtComptaMatNatureId
    ,SUM(mcmd.Volume) as Volume
FROM GCComptaMat.MvtComptaMatDetail mcmd
INNER JOIN GCComptaMat.MvtComptaMat mcm ON mcmd.DomaineId = mcm.DomaineId AND mcmd.MvtComptaMatId = mcm.Id
INNER JOIN GCComptaMat.VinAlc va ON mcmd.DomaineId = va.DomaineId AND mcmd.VinAlcId = va.Id
INNER JOIN @TABLEINAOAPPELATION tia ON tia.DomainId = va.DomaineId AND tia.Value = va.InaoAppellationId
WHERE mcmd.DomaineId = @DOMAINEID
AND mcm.EstAnnule = 0
AND mcmd.RegistreId = '" + EnumHelper.GetDataValue(ParametreCst.Registre.TENU_A_JOUR) + @"'
AND mcmd.EntrFiscId = @ENTRFISCID
AND mcmd.MvtComptaMatSensId = 'E'
AND (mcmd.MvtComptaMatNatureId = '" + EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Tirage) + @"'
    OR mcmd.MvtComptaMatNatureId = '" + EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.EXPEDITION_BOUTEILLE) + @"'
    OR mcmd.MvtComptaMatNatureId = '" + EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.REMISE_BOUTEILLE) + @"')
AND mcmd.Dt >= @DTDEBUT AND mcmd.Dt <= @DTFIN
GROUP BY va.InaoAppellationId,mcmd.TypeContenantId,mcmd.MvtComptaMatNatureId";

			// These three appellations fill the TABLEINAOAPPELATION parameter, so movements on any
			// other appellation are never returned.
			List<int> listeInaoAppellations = new List<int> { ParametreCst.InaoAppellation.AOP_CHAMPAGNE, ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE, ParametreCst.InaoAppellation.AOP_COTEAUX_CHAMPENOIS };

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionDeclarationStockDAL)))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(sql))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("ENTRFISCID", entrFiscId);
					// Both dates are read from champsUniques, so they must already hold the
					// campaign range loaded by ChargerChampsUniquesEntrFiscCampagne.
					command.SetParam("DTDEBUT", champsUniques.DtDebutCampagne);
					command.SetParam("DTFIN", champsUniques.DtFinCampagne);
					SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainInt(listeInaoAppellations, "TABLEINAOAPPELATION", command);

					using (IDataReader res = command.ExecuteReader())
					{
						while (res.Read())
						{
							int inaoAppellationId = LectureEtConversionDonnees.LitDataReader<int>(res, "InaoAppellationId", 0);
							string typeContenant = LectureEtConversionDonnees.LitDataReader<string>(res, "TypeContenantId", String.Empty);
							// An unreadable nature defaults to Autre, which matches no branch
							// below, so that row adds nothing.
							ParametreCst.MvtComptaMatNature mvtNatureId = LectureEtConversionDonnees.LitDataReaderEnum<ParametreCst.MvtComptaMatNature>(res, "MvtComptaMatNatureId", ParametreCst.MvtComptaMatNature.Autre);

							// REMISE_BOUTEILLE counts only for the base-wine appellation, whatever
							// the container type. Remise rows for the other two appellations are
							// ignored.
							if (mvtNatureId == ParametreCst.MvtComptaMatNature.REMISE_BOUTEILLE && inaoAppellationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE)
							{
								// Each matching row adds to the total, because GROUP BY yields
								// one row per appellation, container and nature.
								champsUniques.VolumeRemiseCercle += LectureEtConversionDonnees.LitDataReader<decimal>(res, "Volume", 0);
							}
							else if (mvtNatureId == ParametreCst.MvtComptaMatNature.EXPEDITION_BOUTEILLE || mvtNatureId == ParametreCst.MvtComptaMatNature.Tirage)
							{
								// Expedition and tirage rows share these branches. For Champagne,
								// two grouped bottle rows of 12 and 8 add 20 to
								// VolumeReintegrationBtChampagne.
								if (inaoAppellationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE)
								{
									// The container type comparison ignores case. Champagne rows
									// in any container other than a bottle are dropped.
									if (String.Equals(EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille), typeContenant, StringComparison.OrdinalIgnoreCase))
									{
										champsUniques.VolumeReintegrationBtChampagne += LectureEtConversionDonnees.LitDataReader<decimal>(res, "Volume", 0);
									}
								}
								else if (inaoAppellationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE)
								{
									// Only CERCLE rows count for the base wine. Bottle rows of
									// that appellation add nothing.
									if (String.Equals(EnumHelper.GetDataValue(ParametreCst.TypeContenant.CERCLE), typeContenant, StringComparison.OrdinalIgnoreCase))
									{
										champsUniques.VolumeReintegrationCercleChampagne += LectureEtConversionDonnees.LitDataReader<decimal>(res, "Volume", 0);
									}
								}
								else if (inaoAppellationId == ParametreCst.InaoAppellation.AOP_COTEAUX_CHAMPENOIS)
								{
									// For Coteaux, any container type that is not a bottle,
									// including an empty one, goes to the cercle total. Rows of
									// bottle 10.5 and cercle 3 give 10.5 and 3.
									if (String.Equals(EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille), typeContenant, StringComparison.OrdinalIgnoreCase))
									{
										champsUniques.VolumeReintegrationBtCoteaux += LectureEtConversionDonnees.LitDataReader<decimal>(res, "Volume", 0);
									}
									else
									{
										// All totals use +=, so the amounts add to whatever the
										// object already held. Calling this method twice on the
										// same object counts each volume twice.
										champsUniques.VolumeReintegrationCercleCoteaux += LectureEtConversionDonnees.LitDataReader<decimal>(res, "Volume", 0);
									}
								}
							}
						}
					}
				}

				// The session is committed only while no failure has been recorded in the result.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		#endregion ChargerDonneesDeclarationStock
		#endregion MÃ©thodes publiques
	}
}
