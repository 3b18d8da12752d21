/*
 * Reads and writes sugar-melt records ("FonteSucre") and their detail lines in the GCGestCom
 * schema, all filtered by the current domain from GCService.RenvoyerDomaine(). Each public method
 * opens its own GCDataAccessSession on a BusinessResult, runs its SQL and calls Complete only
 * while that result is still successful. ModifierFonteSucre rewrites the header and then replaces
 * every detail by deleting them and inserting each one again through the other public methods.
 * MettreAJourSuiteValorisation writes valuation prices back to the record, its details and the
 * linked stock-movement lines. The purge methods share one parameter helper and one date and
 * company filter, so the count method matches what the header purge deletes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Progiciel.Data.SqlClient;
using System.Data;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	public static class FonteSucreDAL
	{
		/// <summary>
		/// Loads one record with a single SELECT that joins the product table twice: once on the
		/// liqueur product for its derived-product code, and once on the main product for its
		/// packaging id. Because both are INNER JOINs, a record whose liqueur or main product row
		/// is missing returns no row. In that case Value remains the freshly built, default-filled
		/// FonteSucre. When the flag is true, the first characters of the comment are added to the
		/// select list and a LEFT JOIN is added, so a record without a comment is still returned.
		/// </summary>
		public static BusinessResult<FonteSucre> ChargerFonteSucreParId(Guid fonteSucreId, bool chargerCommentaireCinquantePremierCaractere)
		{
			BusinessResult<FonteSucre> result = new BusinessResult<FonteSucre> { Value = new FonteSucre() };
			using (var session = new GCDataAccessSession(result, typeof(FonteSucreDAL)))
			{
				string query =
					"SELECT fs.DomaineId, fs.Id, fs.MvtStockId, fs.MvtComptaMatId, fs.LotId, fs.NrPiece, fs.Dt, fs.DtSysteme, fs.DepotId, fs.SocieteId, fs.ProduitId, fs.VolumeVinUtilise, fs.ContenantOrigineId, fs.ProduitLiqueurId, fs.ContenantDestinationId, fs.VolumeFonteKgSucre, p.ProduitDeriveId, prd.CondiProduitId, fs.MillesimeId, fs.CuveeId, DetentionDroitId, EtatFiscalLogeId, PMPAProduitUtilise, PrixRevient ";

				string from = " FROM GcGestCom.FonteSucre fs " +
				"INNER JOIN GCGestCom.Produit p ON p.DomaineId = fs.DomaineId AND p.Id = fs.ProduitLiqueurId " +
				"INNER JOIN GCGestCom.Produit prd ON prd.DomaineId = fs.DomaineId AND prd.Id = fs.ProduitId";

				string where = " WHERE fs.DomaineId=@DomaineId AND fs.Id=@Id";

				// The comment column and its join are appended to the separate query and from
				// strings before they are joined, so the select list stays ahead of FROM and the
				// join stays ahead of WHERE.
				if (chargerCommentaireCinquantePremierCaractere)
				{
					query += ", SUBSTRING(c.Commentaire,0,50) AS Commentaire ";
					from += " LEFT JOIN GCGestCom.FonteSucreCommentaire c ON fs.DomaineId = c.DomaineId AND  fs.Id = c.FonteSucreId ";
				}

				query += from + where;

				using (var cmd = session.CreateSqlCommand(query))
				{
					cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					cmd.SetParam("@Id", fonteSucreId);
					using (var reader = cmd.ExecuteReader())
					{
						if (reader.Read())
						{
							// Passes the same flag through so the mapper reads the Commentaire
							// column only when the query selected it.
							AlimenterFonteSucreDepuisDataAccessReaderResult(reader, result.Value, chargerCommentaireCinquantePremierCaractere);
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
		/// Returns only the Ids of matching records, and both date bounds are inclusive. A null
		/// DtDebut or DtFin leaves that side open, and a null or empty container list adds no
		/// container filter, so only the domain condition is always applied. The SQL text and the
		/// parameter setting check the same conditions, so every placeholder in the query gets a
		/// value.
		/// </summary>
		public static BusinessResult<List<Guid>> ChargerListeFonteSucreIdAvecFiltre(FonteSucreFiltre filtre)
		{
			Requires.NotNull(filtre, "filtre");

			string query =
				" SELECT fs.Id " +
				" FROM GcGestCom.FonteSucre fs ";

			string where = " WHERE fs.DomaineId = @DOMAINEID";

			if (filtre.DtDebut != null)
				where += " AND (fs.Dt >= @DTDEBUT) ";

			if (filtre.DtFin != null)
				where += " AND (fs.Dt <= @DTFIN) ";

			// The join goes straight after FROM and before the WHERE text appended below. It
			// matches a record when either its origin or its destination container is in the list.
			if (!EnumerableHelper.IsNullOrEmpty(filtre.Contenants))
				query += "INNER JOIN @CONTENANTS c ON " +
						 " fs.DomaineId = c.DomainId AND " +
						 "(fs.ContenantOrigineId = c.Value OR fs.ContenantDestinationId = c.Value ) ";

			query += where;

			BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
			var listeFonteSucreId = new List<Guid>();

			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				using (var cmd = session.CreateSqlCommand(query))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					if (filtre.DtDebut != null)
						cmd.SetParam("DTDEBUT", filtre.DtDebut);

					if (filtre.DtFin != null)
						cmd.SetParam("DTFIN", filtre.DtFin);

					if (!EnumerableHelper.IsNullOrEmpty(filtre.Contenants))
						SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(filtre.Contenants, "@CONTENANTS", cmd);

					using (var reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							listeFonteSucreId.Add(reader.GetGuidValue("Id"));
						}
					}
				}
				// Value is assigned only on success, so on failure it keeps its default rather
				// than a partial list.
				if (br.IsSuccess)
				{
					session.Complete();
					br.Value = listeFonteSucreId;
				}
			}
			return br;
		}

		/// <summary>
		/// Deletes only the header row. Detail rows have their own delete,
		/// SupprimerFonteSucreDetailParFonteSucreId.
		/// </summary>
		public static BusinessResult SupprimerFonteSucreParId(Guid fonteSucreId)
		{
			BusinessResult br = new BusinessResult();
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				using (var cmd = session.CreateSqlCommand("DELETE FROM GcGestCom.FonteSucre " +
														  " WHERE DomaineId=@DomaineId AND Id=@FonteSucreId "))
				{
					// The command is wrapped in a GCDataAccessSessionDelete scope that is given
					// the schema, the table constant and the record Id around the execution.
					using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FonteSucre, fonteSucreId))
					{
						cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
						cmd.SetParam("@FonteSucreId", fonteSucreId);
						cmd.ExecuteNonQuery();
					}
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Delegates the existence check to AdministrationBDD.ExisterElementDansTable, which
		/// receives the Id, its parameter definition, the lookup query and the result object.
		/// </summary>
		public static BusinessResult<bool> ExisterFonteSucre(Guid fonteSucreId)
		{
			BusinessResult<bool> br = new BusinessResult<bool>();
			br.Value = AdministrationBDD.ExisterElementDansTable(fonteSucreId,
																  ParametresSQLStock.FonteSucre.Id,
																  "SELECT Id " +
																  "FROM GCGestCom.FonteSucre " +
																  "WHERE DomaineId = @DomaineId AND Id = @Id", br);
			return br;
		}

		/// <summary>
		/// Inserts the header row only; details are not written here. DtSysteme comes from the
		/// database clock (CURRENT_TIMESTAMP), not from the object, and all other values are bound
		/// by RenseignerParamCreerModifierTableFonteSucre.
		/// </summary>
		public static BusinessResult AjouterFonteSucre(FonteSucre fonteSucre)
		{
			BusinessResult br = new BusinessResult();
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query =
					"INSERT INTO GcGestCom.FonteSucre(DomaineId, Id, MvtStockId, MvtComptaMatId, NrPiece, Dt, DtSysteme, DepotId, SocieteId, ProduitId, LotId, VolumeVinUtilise, ContenantOrigineId, ProduitLiqueurId, ContenantDestinationId, VolumeFonteKgSucre, MillesimeId, CuveeId, DetentionDroitId, EtatFiscalLogeId, PMPAProduitUtilise, PrixRevient ) " +
					"VALUES(@DomaineId, @Id, @MvtStockId, @MvtComptaMatId, @NrPiece, @Dt, CURRENT_TIMESTAMP, @DepotId, @SocieteId, @ProduitId, @LotId, @VolumeVinUtilise, @ContenantOrigineId, @ProduitLiqueurId, @ContenantDestinationId, @VolumeFonteKgSucre, @MillesimeId, @CuveeId, @DetentionDroitId, @EtatFiscalLogeId, @PMPAPRODUITUTILISE, @PRIXREVIENT) ";
				using (var cmd = session.CreateSqlCommand(query))
				{
					RenseignerParamCreerModifierTableFonteSucre(cmd, fonteSucre);
					cmd.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Writes valuation results inside one session. It stores the PMPA of the product used and
		/// the cost price of the liqueur obtained on the header. It then sets PrixUnitaire on the
		/// stock movement's first entry line for the product to the cost price, and on its first
		/// exit line to the PMPA. Finally it copies each detail's PMPADetail to its own row and to
		/// the matching stock exit line. A null result object makes the method return without doing
		/// anything.
		/// </summary>
		public static void MettreAJourSuiteValorisation(FonteSucre fonteSucre, BusinessResult br)
		{
			if (br is null)
				return;

			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				// The stock movement and its lines are loaded once. Every later line lookup
				// searches this in-memory list rather than querying again.
				MvtStock mvtStock = MvtStockDAL.ChargerMvtStock(fonteSucre.MvtStockId, br);
				// Maps a detail Id to the Id of the stock exit line that mirrors it. The map is
				// filled by the first loop and read by the second. Add throws if two details share
				// the same Id.
				Dictionary<Guid, Guid?> dicoTraduction = new Dictionary<Guid, Guid?>();

				using (var cmd = session.CreateSqlCommand("UPDATE GCGestCom.FonteSucre SET PMPAProduitUtilise=@PMPAPRODUITUTILISE WHERE DomaineId = @DOMAINEID AND Id=@ID"))
				{
					cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, fonteSucre.Id);
					cmd.SetParam("@PMPAPRODUITUTILISE", fonteSucre.PMPAProduitUtilise);

					cmd.ExecuteNonQuery();
				}

				using (var cmd = session.CreateSqlCommand("UPDATE GCGestCom.FonteSucre SET PrixRevient=@PRIXREVIENT WHERE DomaineId = @DOMAINEID AND Id=@ID"))
				{
					cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
					cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, fonteSucre.Id);
					cmd.SetParam("@PRIXREVIENT", fonteSucre.PrixRevientLiqueurObtenu);

					cmd.ExecuteNonQuery();
				}

				// Both header price lookups match on the header product's Id and the movement
				// direction, compared case-insensitively. When no line matches, that price update
				// is skipped.
				MvtStockDetail mvtEntree = mvtStock.MvtStockDetail.FirstOrDefault(mvt => string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase) && object.Equals(fonteSucre.Produit.Id, mvt.ProduitId));

				if (mvtEntree is object)
				{
					using (var cmd = session.CreateSqlCommand("UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id=@ID"))
					{
						cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
						cmd.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, fonteSucre.PrixRevientLiqueurObtenu);
						cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtEntree.Id);
						cmd.ExecuteNonQuery();
					}
				}

				MvtStockDetail mvtSortie = mvtStock.MvtStockDetail.FirstOrDefault(mvt => string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase) && object.Equals(fonteSucre.Produit.Id, mvt.ProduitId));

				if (mvtSortie is object)
				{
					using (var cmd = session.CreateSqlCommand("UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE DomaineId = @DOMAINEID AND Id=@ID"))
					{
						cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
						cmd.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, fonteSucre.PMPAProduitUtilise);
						cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtSortie.Id);
						cmd.ExecuteNonQuery();
					}
				}

				foreach (FonteSucreDetail detail in fonteSucre.Details)
				{

					// A detail is linked to an entry line with the same product, lot and quantity.
					// The decimal quantity is converted to double to compare with the line's
					// double. For example, a detail of 12.5 matches a line holding 12.5 but not
					// one holding 12.49.
					MvtStockDetail corresp = mvtStock.MvtStockDetail.FirstOrDefault(mvt =>
						string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase) &&
						mvt.ProduitId.Equals(detail.ProduitId) &&
						mvt.LotId.Equals(detail.LotId) &&
						mvt.Quantite == Convert.ToDouble(detail.Quantite));

					MvtStockDetail mvtDetailCorresp = null;
					if (corresp is object)
					{
						// The mirrored line is the first exit line whose parent is that entry line
						// and whose product, lot, depot and quantity all equal the detail's. Lot
						// and depot are compared with GuidHelper.IsEqual rather than Equals.
						mvtDetailCorresp = mvtStock.MvtStockDetail.FindAll(mvt =>
							string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase) &&
							mvt.ParentMvtStockDetailId.Equals(corresp.Id)).FirstOrDefault(mvt =>
								mvt.ProduitId.Equals(detail.ProduitId) &&
								GuidHelper.IsEqual(mvt.LotId, detail.LotId) &&
								GuidHelper.IsEqual(mvt.DepotId, detail.DepotId) &&
								mvt.Quantite == Convert.ToDouble(detail.Quantite));
					}


					if (mvtDetailCorresp is object)
					{
						dicoTraduction.Add(detail.Id, mvtDetailCorresp.Id);
					}
				}

				// Every detail's PMPADetail is written to its own row. The stock line is updated
				// only for details the first loop managed to match.
				foreach (FonteSucreDetail detailFonte in fonteSucre.Details)
				{
					using (var cmd = session.CreateSqlCommand("UPDATE GCGestCom.FonteSucreDetail SET PMPADetail=@PMPADETAIL WHERE Id=@ID AND DomaineId = @DOMAINEID"))
					{
						cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
						cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, detailFonte.Id);
						cmd.SetParam("PMPADETAIL", detailFonte.PMPADetail);

						cmd.ExecuteNonQuery();
					}

					if (dicoTraduction.TryGetValue(detailFonte.Id, out Guid? mvtId))
					{
						using (var cmd = session.CreateSqlCommand("UPDATE GCGestCom.MvtStockDetail SET PMPADetail=@PMPADETAIL WHERE Id=@ID AND DomaineId = @DOMAINEID"))
						{
							cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
							cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtId.Value);
							cmd.SetParam("PMPADETAIL", detailFonte.PMPADetail);

							cmd.ExecuteNonQuery();
						}
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Shared by the insert and the update so both bind the same parameter names. The product,
		/// vintage, cuvée, lot, holding-rights and tax-status values come from fonteSucre.Produit,
		/// so Produit must not be null.
		/// </summary>
		private static void RenseignerParamCreerModifierTableFonteSucre(DataAccessCommand commande, FonteSucre fonteSucre)
		{
			commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
			commande.SetParam("@Id", fonteSucre.Id);
			commande.SetParam("@Dt", fonteSucre.Dt);
			commande.SetParam("@NrPiece", fonteSucre.NrPiece);
			commande.SetParam("@SocieteId", fonteSucre.SocieteId);
			commande.SetParam("@DepotId", fonteSucre.DepotId);
			commande.SetParam("@MvtComptaMatId", fonteSucre.MvtComptaMatId);
			commande.SetParam("@MvtStockId", fonteSucre.MvtStockId);
			commande.SetParam("@ProduitId", fonteSucre.Produit.Id);
			commande.SetParam("@MillesimeId", fonteSucre.Produit.MillesimeId);
			commande.SetParam("@CuveeId", fonteSucre.Produit.CuveeId);
			commande.SetParam("@LotId", fonteSucre.Produit.LotId);
			commande.SetParam("@VolumeVinUtilise", fonteSucre.VolumeVinUtilise);
			commande.SetParam("@ProduitLiqueurId", fonteSucre.ProduitLiqueurId);
			commande.SetParam("@ContenantOrigineId", fonteSucre.ContenantOrigineId);
			commande.SetParam("@ContenantDestinationId", fonteSucre.ContenantDestinationId);
			commande.SetParam("@VolumeFonteKgSucre", fonteSucre.VolumeFonteKgSucre);
			commande.SetParam("@DetentionDroitId", fonteSucre.Produit.DetentionDroitId);
			commande.SetParam("@EtatFiscalLogeId", fonteSucre.Produit.EtatFiscalId);
			commande.SetParam("@PMPAPRODUITUTILISE", fonteSucre.PMPAProduitUtilise);
			commande.SetParam("@PRIXREVIENT", fonteSucre.PrixRevientLiqueurObtenu);
		}

		/// <summary>
		/// Replaces the record in three steps: update the header, delete all its details, then
		/// insert each detail from fonteSucre.Details. Each step runs only if the previous ones
		/// succeeded, and their results are merged into br, so a failure stops the later steps and
		/// prevents Complete. LotId, DetentionDroitId and EtatFiscalLogeId are bound but are not in
		/// the SET list, so those columns keep the values stored at insert.
		/// </summary>
		public static BusinessResult ModifierFonteSucre(FonteSucre fonteSucre)
		{
			Requires.NotNull(fonteSucre, "fonteSucre");
			BusinessResult br = new BusinessResult();
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query = "UPDATE GcGestCom.FonteSucre SET MvtStockId = @MvtStockId, " +
								"MvtComptaMatId = @MvtComptaMatId, NrPiece = @NrPiece, Dt = @Dt, DtSysteme = CURRENT_TIMESTAMP, " +
								"DepotId = @DepotId, SocieteId = @SocieteId, ProduitId = @ProduitId, MillesimeId = @MillesimeId, " +
								"CuveeId = @CuveeId, VolumeVinUtilise = @VolumeVinUtilise, ContenantOrigineId = @ContenantOrigineId, " +
								"ProduitLiqueurId = @ProduitLiqueurId, ContenantDestinationId = @ContenantDestinationId, VolumeFonteKgSucre = @VolumeFonteKgSucre, PMPAProduitUtilise = @PMPAPRODUITUTILISE, PrixRevient = @PRIXREVIENT " +
								" WHERE DomaineId = @DomaineId AND Id = @Id";
				using (var cmd = session.CreateSqlCommand(query))
				{
					RenseignerParamCreerModifierTableFonteSucre(cmd, fonteSucre);
					cmd.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					// All existing detail rows are deleted before the current list is inserted, so
					// a detail removed from the object disappears and the kept ones are recreated
					// with the same Ids.
					br.Merge(SupprimerFonteSucreDetailParFonteSucreId(fonteSucre.Id));

				}
				if (br.IsSuccess)
				{
					foreach (FonteSucreDetail detail in fonteSucre.Details)
					{
						br.Merge(AjouterFonteSucreDetail(detail, fonteSucre.Id));
					}
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Turns document numbers into record Ids for the current domain. A null or empty list
		/// returns an empty Value at once, without opening a session. Numbers that match no record
		/// are simply missing from the result, so the output can be shorter than the input.
		/// </summary>
		public static BusinessResult<List<Guid>> DonnerListeIdepuisNrPiece(List<int> listeNrPiece)
		{
			BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
			if (EnumerableHelper.IsNullOrEmpty(listeNrPiece))
			{
				return br;
			}
			Requires.NotNull(listeNrPiece, "listeNrPiece");
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query = " SELECT F.Id " +
								"FROM GcGestCom.FonteSucre F " +
								" INNER JOIN @ListeNrPiece LISTENRPIECE ON LISTENRPIECE.DomainId=F.DomaineId AND LISTENRPIECE.[Value] = F.NrPiece " +
								" WHERE F.DomaineId = @DOMAINEID ";
				// The command is created with empty text. The table parameter and the domain are
				// attached first, and the SQL text is assigned just before execution.
				using (var cmd = session.CreateSqlCommand(""))
				{
					// Each number becomes one row of the table parameter, tagged with the current
					// domain so the join condition on DomainId holds.
					DataAccessTableParameterDomainInt dt = new DataAccessTableParameterDomainInt("@ListeNrPiece");
					foreach (int nrPiece in listeNrPiece)
					{
						dt.AddLine(GCService.RenvoyerDomaine(), nrPiece);
					}
					cmd.SetParam(dt);
					cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					cmd.CommandText = query;
					using (var reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							br.Value.Add(reader.GetGuidValue("Id"));
						}
					}
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Removes every detail of one record; deleting none is not treated as an error here.
		/// </summary>
		public static BusinessResult SupprimerFonteSucreDetailParFonteSucreId(Guid fonteSucreId)
		{
			BusinessResult br = new BusinessResult();
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query = @"DELETE FROM GCGestCom.FonteSucreDetail WHERE DomaineId=@DOMAINEID AND FonteSucreId = @FONTESUCREID";
				using (var cmd = session.CreateSqlCommand(query))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("FONTESUCREID", fonteSucreId);
					cmd.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Inserts one detail under the given record Id instead of any parent reference held by the
		/// detail. PMPADetail is written along with the quantity, so a detail re-added by
		/// ModifierFonteSucre keeps its valuation.
		/// </summary>
		public static BusinessResult AjouterFonteSucreDetail(FonteSucreDetail detail, Guid fonteSucreId)
		{
			Requires.NotNull(detail, "detail");
			BusinessResult br = new BusinessResult();
			string requete = "INSERT INTO GCGestCom.FonteSucreDetail(DomaineId, Id, ProduitId, FonteSucreId, LotId, DepotId, Quantite, PMPADetail) VALUES(@DOMAINEID, @ID, @ProduitID, @FONTESUCREID, @LOTID, @DEPOTID, @QUANTITE, @PMPADETAIL)";
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				using (var cmd = session.CreateSqlCommand(requete))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("ID", detail.Id);
					cmd.SetParam("ProduitID", detail.ProduitId);
					cmd.SetParam("FONTESUCREID", fonteSucreId);
					cmd.SetParam("LOTID", detail.LotId);
					cmd.SetParam("DEPOTID", detail.DepotId);
					cmd.SetParam("QUANTITE", detail.Quantite);
					cmd.SetParam("PMPADETAIL", detail.PMPADetail);
					cmd.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Returns the record's details in whatever order the database yields them. A record
		/// without details gives an empty, non-null list.
		/// </summary>
		public static BusinessResult<List<FonteSucreDetail>> ChargerListeDetailParFonteSucreId(Guid fonteSucreId)
		{
			BusinessResult<List<FonteSucreDetail>> br = new BusinessResult<List<FonteSucreDetail>> { Value = new List<FonteSucreDetail>() };
			StringBuilder query = new StringBuilder();
			query.Append("SELECT Id, ProduitId, LotId, DepotId, Quantite, PMPADetail ");
			query.Append("FROM GCGestCom.FonteSucreDetail ");
			query.Append("WHERE DomaineID = @DOMAINEID AND FonteSucreId = @FONTESUCREID");
			using (var session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				using (var cmd = session.CreateSqlCommand(query.ToString()))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("FONTESUCREID", fonteSucreId);
					using (var reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							FonteSucreDetail detail = new FonteSucreDetail();
							AlimenterFonteSucreDetailDepuisDataAccessReaderResult(reader, detail);
							br.Value.Add(detail);
						}
					}
				}
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Fills an existing FonteSucre from the current reader row. It rebuilds Produit as a new
		/// StockProduit, so any earlier product data on the object is replaced. TypeLiqueur is
		/// parsed from the liqueur product's derived-product code. AppliOrigineSaisie is always set
		/// to GCApp, whatever the stored row holds. The comment column is read only when the caller
		/// selected it.
		/// </summary>
		private static void AlimenterFonteSucreDepuisDataAccessReaderResult(DataAccessReaderResult reader, FonteSucre fonteSucre, bool chargerCommentaireCinquantePremierCaractere)
		{
			fonteSucre.Id = reader.GetGuidValue("Id");
			fonteSucre.NrPiece = reader.GetValue<int>("NrPiece");
			fonteSucre.MvtComptaMatId = reader.GetGuidValue("MvtComptaMatId");
			fonteSucre.MvtStockId = reader.GetGuidValue("MvtStockId");
			fonteSucre.DepotId = reader.GetGuidValue("DepotId");
			fonteSucre.ProduitLiqueurId = reader.GetGuidValue("ProduitLiqueurId");
			fonteSucre.ContenantDestinationId = reader.GetGuidValue("ContenantDestinationId");
			fonteSucre.ContenantOrigineId = reader.GetGuidValue("ContenantOrigineId");
			fonteSucre.Dt = reader.GetValue<DateTime>("Dt");
			fonteSucre.DtSysteme = reader.GetValue<DateTime>("DtSysteme");
			fonteSucre.SocieteId = reader.GetGuidValue("SocieteId");
			fonteSucre.Produit = new StockProduit()
			{
				CondiId = reader.GetGuidValue("CondiProduitId"),
				Id = reader.GetGuidValue("ProduitId"),
				MillesimeId = reader.GetNullableValue<Guid>("MillesimeId"),
				CuveeId = reader.GetNullableValue<Guid>("CuveeId"),
			};
			fonteSucre.VolumeVinUtilise = reader.GetValue<decimal>("VolumeVinUtilise");
			fonteSucre.VolumeFonteKgSucre = reader.GetValue<decimal>("VolumeFonteKgSucre");
			fonteSucre.TypeLiqueur = EnumHelper.GetValueOfEnum<ParametreCst.ProduitDerive>(reader.GetStringValue("ProduitDeriveId"));
			fonteSucre.Produit.DetentionDroitId = reader.GetStringValue("DetentionDroitId");
			fonteSucre.Produit.EtatFiscalId = reader.GetStringValue("EtatFiscalLogeId");
			fonteSucre.Produit.LotId = reader.GetNullableValue<Guid>("LotId");
			fonteSucre.AppliOrigineSaisie = ERPApplicationEnum.GCApp;
			fonteSucre.PrixRevientLiqueurObtenu = reader.GetNullableValue<double>("PrixRevient");
			fonteSucre.PMPAProduitUtilise = reader.GetNullableValue<double>("PMPAProduitUtilise");
			if (chargerCommentaireCinquantePremierCaractere)
			{
				fonteSucre.Commentaire = reader.GetStringValue("Commentaire");
			}
		}

		/// <summary>
		/// Quantite is read as a double and converted to decimal. MettreAJourSuiteValorisation
		/// converts it back to double to compare with stock line quantities.
		/// </summary>
		private static void AlimenterFonteSucreDetailDepuisDataAccessReaderResult(DataAccessReaderResult reader, FonteSucreDetail fonteSucreDetail)
		{
			fonteSucreDetail.Id = reader.GetGuidValue("Id");
			fonteSucreDetail.ProduitId = reader.GetGuidValue("ProduitId");
			fonteSucreDetail.LotId = reader.GetNullableValue<Guid>("LotId");
			fonteSucreDetail.DepotId = reader.GetGuidValue("DepotId");
			double quantite = reader.GetValue<double>("Quantite");
			fonteSucreDetail.Quantite = Convert.ToDecimal(quantite);
			fonteSucreDetail.PMPADetail = reader.GetNullableValue<double>("PMPADetail");
		}

		/// <summary>
		/// Deletes the details of every record of the given company dated on or before
		/// dtSuppression. It finds them through a join on the header table, so it must run before
		/// PurgerHistoriqueFonteSucre: once the headers are gone the join matches nothing.
		/// </summary>
		public static BusinessResult PurgerHistoriqueFonteSucreDetail(DateTime dtSuppression, Guid societeId)
		{
			BusinessResult br = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query = "DELETE fd FROM GCGestCom.FonteSucreDetail fd " +
								"INNER JOIN GCGestCom.FonteSucre f ON f.DomaineId = fd.DomaineId AND f.Id = fd.FonteSucreId " +
								"WHERE fd.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP";

				using (DataAccessCommand cmd = session.CreateSqlCommand(query))
				{
					RenseignerParametrePurge(dtSuppression, societeId, cmd);

					cmd.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Same filter and the same ordering need as the detail purge: the comments are reached
		/// through their header rows, so they must be purged while those rows still exist.
		/// </summary>
		public static BusinessResult PurgerHistoriqueFonteSucreCommentaire(DateTime dtSuppression, Guid societeId)
		{
			BusinessResult br = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query = "DELETE fc FROM GCGestCom.FonteSucreCommentaire fc " +
								"INNER JOIN GCGestCom.FonteSucre f ON f.DomaineId = fc.DomaineId AND f.Id = fc.FonteSucreId " +
								"WHERE fc.DomaineId = @DOMAINEID AND f.SocieteId = @SOCIETEID AND f.Dt <= @DTSUP";

				using (DataAccessCommand cmd = session.CreateSqlCommand(query))
				{
					RenseignerParametrePurge(dtSuppression, societeId, cmd);

					cmd.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Deletes the header rows and returns the affected row count from the command result,
		/// which only this purge method reports.
		/// </summary>
		public static BusinessResult<int> PurgerHistoriqueFonteSucre(DateTime dtSuppression, Guid societeId)
		{
			BusinessResult<int> br = new BusinessResult<int>();

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				string query = "DELETE FROM GCGestCom.FonteSucre WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

				using (DataAccessCommand cmd = session.CreateSqlCommand(query))
				{
					RenseignerParametrePurge(dtSuppression, societeId, cmd);

					br.Value = cmd.ExecuteNonQuery().CommandResult;
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Uses exactly the same WHERE clause as PurgerHistoriqueFonteSucre, so the count gives the
		/// number of rows that purge would delete. A null scalar becomes 0 through
		/// GetValueOrDefault.
		/// </summary>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
		{
			BusinessResult<int> br = new BusinessResult<int>();

			string query = "SELECT COUNT(1) FROM GCGestCom.FonteSucre WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(FonteSucreDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(query))
				{
					RenseignerParametrePurge(dtSuppression, societeId, cmd);

					br.Value = cmd.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Binds the three parameters used by every purge and count query: the current domain, the
		/// inclusive cutoff date and the company.
		/// </summary>
		private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
		{
			commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
			commande.SetParam("@DTSUP", dtSuppression);
			commande.SetParam("@SOCIETEID", societeId);
		}
	}
}
