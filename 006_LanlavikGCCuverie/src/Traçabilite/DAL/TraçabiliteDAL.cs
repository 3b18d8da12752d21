/*
 * Reads and summarizes the content genealogy stored in Cuverie.Arc, where each arc links a father
 * content (PereId) to a child content (FilsId) through a movement (MvtId). ChargerAscendance and
 * ChargerDescendance walk that graph level by level inside one T-SQL batch. They read each content
 * they reach together with its newest ContenuDescription row, then add interventions and stock and
 * écart quantities. Both build their select and group lists through
 * DonnerChampsRequeteTraçabilite. The other methods answer narrower questions about one content,
 * container or movement. Every query is limited to the domain from CVInfos.RenvoyerDomaineId(),
 * and each method that runs a query opens its own GCDataAccessSession bound to a BusinessResult
 * and calls Complete only while that result is still successful.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;

#endregion

namespace Lanlavik.GC.Cuverie.Traçabilite.DAL
{
	/// <summary>
	/// The class has no fields; each method builds its own dictionaries, result and session, so
	/// calls share no state through this class.
	/// </summary>
	public static class TraçabiliteDAL
	{
		/// <summary>
		/// Returns the starting content and its ancestors, with the arcs that connect them.
		/// profondeurMax caps the number of arc levels followed, and null means no cap. When
		/// chargerInterventions is true, one InterventionListe is added for each distinct movement
		/// found on those arcs.
		/// </summary>
		public static BusinessResult<Traça> ChargerAscendance(Guid contenuId, int? profondeurMax, Boolean chargerInterventions)
		{
			// Value is created up front so the early return below still hands back a Traça object.
			var br = new BusinessResult<Traça> { Value = new Traça() };

			// Keyed by content id, so a father reached through several arcs or at several depths
			// is read from the reader only once.
			var contenus = new Dictionary<Guid, Contenu>();
			// Keyed by MvtId so arcs that share a movement trigger a single intervention lookup.
			var interventions = new Dictionary<Guid, InterventionListe>();

			// On charge le contenu de départ à partir duquel toute la traçabilité va être renvoyée.
			var brContenu = new BusinessResult();
			Contenu contenu = ContenuDAL.ChargerContenu(contenuId, DateTime.MaxValue, brContenu);
			br.Merge(brContenu);
			// When the starting content is not found, the method returns without querying the
			// arcs; the result can still be successful in that case.
			if (!br.IsSuccess || contenu == null)
			{
				return br;
			}

			// On ajoute le contenu à la liste des contenus.
			contenus.Add(contenu.Id, contenu);

			// The aliases must match the ones used in the query: a for Cuverie.Arc, c for
			// Cuverie.Contenu, infos for the latest description and cmb for
			// Cuverie.ContenuModeleBarrique. The same list is reused after GROUP BY, so every
			// plain column of the SELECT is also grouped.
			String champsContenu = DonnerChampsRequeteTraçabilite("a", "c", "infos", "cmb");

			// Depth 1 holds the arcs whose child is the start. Each loop pass inserts only the
			// arcs whose child is a father found at the previous depth. Example with X, its father
			// P, P's father G and profondeurMax 2: depth 1 gets X-P, the test 1 < 2 passes and
			// depth 2 gets P-G, then 2 < 2 fails. With profondeurMax null, ISNULL yields the
			// current depth plus one, so the loop stops only when an insert adds no row
			// (@@ROWCOUNT 0).
			String requete = 

			// On va selectionner tous les arcs qui ont comme FilsId le contenuId et on va les insérer dans la table temporaire.
			" DECLARE @ArbreTemp TABLE (DomaineId int, FilsId UniqueIdentifier, PereId UniqueIdentifier, Profondeur int);" +
			" DECLARE @vProfondeurCourante int = 1;" +
			" INSERT INTO @ArbreTemp(DomaineId, FilsId, PereId, Profondeur)" +
			" SELECT a.DomaineId, a.FilsId, a.PereId, @vProfondeurCourante" +
			" FROM Cuverie.Arc a" +
			" WHERE (a.DomaineId = @DOMAINEID)" +
			       " AND (a.FilsId = @FILSID);" +

			// On va selectionner de manière récursive tous les arcs qui ont comme FilsId les PereId des arcs déjà présents dans la table temporaire.
			" WHILE (@@ROWCOUNT > 0) AND (@vProfondeurCourante < ISNULL(@PROFONDEURMAX, @vProfondeurCourante + 1))" +
			" BEGIN" +
				" SET @vProfondeurCourante = @vProfondeurCourante + 1" +
				" INSERT INTO @ArbreTemp(DomaineId, FilsId, PereId, Profondeur)" +
				" SELECT DISTINCT arcPere.DomaineId, arcPere.FilsId, arcPere.PereId, @vProfondeurCourante" +
				" FROM Cuverie.Arc arcPere" +
				" INNER JOIN @ArbreTemp Arbre ON (Arbre.PereId = arcPere.FilsId)" +
					" WHERE (arcPere.DomaineId = @DOMAINEID)" +
				      " AND (Arbre.Profondeur = @vProfondeurCourante - 1)" +
			" END;" +

			//On selectionne tous les arcs de la table temporaire avec pour chacun d'eux le contenu père associé (incluant le contenu de départ b.ContenuT1Id),
			//ainsi que leur intervention associée. On selectionne également le nombre de pères et de fils de chaque contenu.
			" SELECT " + champsContenu +
				" ,infos.DtCreation AS DateModif" +
				" , MAX(at.Profondeur) ProfondeurMax" +
				" , COUNT(DISTINCT ascendance.PereId) as NbPeres" +
				" , COUNT(DISTINCT descendance.FilsId) as NbFils" +
			" FROM @ArbreTemp at" +
			" INNER JOIN Cuverie.Arc a ON (a.DomaineId = at.DomaineId) AND (a.FilsId = at.FilsId) AND (a.PereId = at.PereId)" +
			" INNER JOIN Cuverie.Contenu c ON (c.DomaineId = a.DomaineId) AND (c.Id = a.PereId)" +
			" INNER JOIN " +
			" (SELECT infos.DomaineId, infos.ContenuId, infos.DtCreation, infos.DtHeureSaisie, infos.UniteId, infos.ProduitId, infos.MillesimeId, infos."
			+ "ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.Prix,"
			+ "  RANK() OVER "
			+ "  (PARTITION BY infos.ContenuId ORDER BY infos.DtCreation DESC) AS rang "
			+ "  FROM Cuverie.ContenuDescription AS infos"
			+ "  WHERE DomaineId = @DOMAINEID "
			+ "  ) "
			+ "  AS infos ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id AND infos.rang = 1 "
			+ "  LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId"

			+ " LEFT JOIN Cuverie.Arc ascendance ON (ascendance.DomaineId=at.DomaineId) AND (ascendance.FilsId=at.PereId)" +
			" LEFT JOIN Cuverie.Arc descendance ON (descendance.DomaineId=at.DomaineId) AND (descendance.PereId=at.PereId)" +
			" GROUP BY " + champsContenu + " ,cmb.ModeleBarriqueId ,infos.DtCreation";
			// All the work below shares this session, which is handed br; the session is completed
			// at the end only if every step left br successful.
			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requete))
				{
					// The query text refers to @DOMAINEID, @FILSID and @PROFONDEURMAX, so the
					// three parameters must carry those names.
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.FilsId.ParameterName, contenuId));
					// A null profondeurMax removes the depth limit through the loop's ISNULL. A
					// value of 0 or 1 keeps only depth 1, since the first loop test (1 < 0 or 1 <
					// 1) already fails.
					cmd.Parameters.Add(SqlParameterHelper.GetParameter("PROFONDEURMAX", profondeurMax));

					// The final SELECT returns one row per distinct arc of @ArbreTemp, joined to
					// the father content and to its description rows ranked 1 by newest
					// DtCreation. An arc whose father has no description row is dropped by the
					// INNER JOIN. GROUP BY merges an arc reached at several depths, and MAX keeps
					// its deepest level. The LEFT JOINs on Cuverie.Arc count the father's own
					// distinct fathers and children, giving 0 when there are none.
					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						while (daResult.Read())
						{
							//On charge l'arc.
							var arc = ArcDAL.ChargerArcDepuisDataReader(daResult);
							// Every row adds its arc, even when its father was already loaded from
							// an earlier row.
							br.Value.Arcs.Add(arc);

							//On ne charge pas de contenu déjà présent dans le dictionnaire.
							if (!contenus.ContainsKey(arc.PereId))
							{
								//On charge le contenu.
								var pere = ContenuDAL.ChargerContenuDepuisDataReader(daResult);

								// On valorise les propriétes de filiations.
								ContenuDAL.ValoriserProprietesFiliationDepuisDataReader(daResult, pere);
								
								// The starting content was added before the loop, so a father
								// carrying the start's id is not read again here.
								contenus.Add(pere.Id, pere);
							}
						}
					}

					// On charge les interventions si la propriété est à vrai
					if (br.IsSuccess && chargerInterventions)
					{
						// Only distinct movements are queried. The first failed lookup stops the
						// loop, leaves the remaining arcs unassigned and makes br unsuccessful, so
						// the quantity step and Complete are both skipped.
						foreach (var arc in br.Value.Arcs)
						{
							if (interventions.ContainsKey(arc.MvtId))
							{
								arc.InterventionId = interventions[arc.MvtId].Id;
							}
							else
							{
								BusinessResult<InterventionListe> brIntervention = InterventionDAL.ChargerInterventionListeParMouvementId (arc.MvtId);
								br.Merge (brIntervention);
								if (!brIntervention.IsSuccess)
								{
									break;
								}
								arc.InterventionId = brIntervention.Value.Id;
								// Cached for the later arcs of the same movement, which then take
								// the branch above.
								interventions.Add (arc.MvtId, brIntervention.Value);
							}
						}
					}

					// Chargement des quantites mouvementées en stock
					if (br.IsSuccess)
					{
						// Contents and interventions enter the result only here; if an earlier
						// step failed, the caller gets the arcs without them.
						br.Value.Contenus.AddRange(contenus.Values);
						br.Value.Interventions.AddRange(interventions.Values);
						// Each content needs two more lookups. The first failure ends the loop, so
						// the contents after it keep their quantities unset and the session is not
						// completed.
						foreach (Contenu contenuTrace in br.Value.Contenus)
						{
							// Quantité en mouvement de stock
							BusinessResult<decimal> brQuantiteStock = StockContenantDAL.DonnerQuantiteMvtStockParContenuId(contenuTrace.Id, contenuTrace.DtCreation, DateTime.Today);
							br.Merge(brQuantiteStock);
							if (!br.IsSuccess)
							{
								break;
							}

							contenuTrace.QuantiteMvtStockTotale = brQuantiteStock.Value;

							// Quantité en écart total
							BusinessResult<decimal> brQuantiteEcart = EcartDAL.DonnerQuantiteEcartTotaleParContenuId(contenuTrace.Id);
							br.Merge(brQuantiteEcart);
							if (!br.IsSuccess)
							{
								break;
							}

							contenuTrace.QuantiteEcartTotale = brQuantiteEcart.Value;
						}

						if (br.IsSuccess)
						{
							dac.Complete();
						}
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Mirror of ChargerAscendance with the direction reversed: the start is matched as a
		/// father, each pass follows arcs whose father is a child found at the previous depth, and
		/// the contents returned are the children at the far end of each arc. profondeurMax and
		/// chargerInterventions behave the same way.
		/// </summary>
		public static BusinessResult<Traça> ChargerDescendance(Guid contenuId, int? profondeurMax, Boolean chargerInterventions)
		{
			var br = new BusinessResult<Traça> { Value = new Traça() };

			var contenus = new Dictionary<Guid, Contenu>();
			var interventions = new Dictionary<Guid, InterventionListe>();

			// On charge le contenu de départ à partir duquel toute la traçabilité va être renvoyée.
			var brContenu = new BusinessResult();
			Contenu contenu = ContenuDAL.ChargerContenu(contenuId, DateTime.MaxValue, brContenu);
			br.Merge(brContenu);
			// Same early exit as in ChargerAscendance: with no starting content, no arc query
			// runs.
			if (!br.IsSuccess || contenu == null)
			{
				return br;
			}

			// On ajoute le contenu à la liste des contenus.
			contenus.Add(contenu.Id, contenu);

			// Same aliases and the same SELECT and GROUP BY pairing as in ChargerAscendance.
			String champsContenu = DonnerChampsRequeteTraçabilite("a", "c", "infos", "cmb");

			// The temp table lists PereId before FilsId, unlike in ChargerAscendance; the INSERTs
			// name their columns, so the order does not matter. Example with X, its child F and
			// F's child S, and profondeurMax null: depth 1 gets X-F, depth 2 gets F-S, and depth 3
			// adds nothing, so @@ROWCOUNT 0 ends the loop.
			String requete =
			
				// On va selectionner tous les arcs qui ont comme PereId le contenuId et on va les insérer dans la table temporaire.
				" DECLARE @ArbreTemp TABLE (DomaineId int, PereId UniqueIdentifier, FilsId UniqueIdentifier, Profondeur int);" +
				" DECLARE @vProfondeurCourante int = 1;" +
				" INSERT INTO @ArbreTemp(DomaineId, PereId, FilsId, Profondeur)" +
				" SELECT a.DomaineId, a.PereId, a.FilsId, @vProfondeurCourante" +
				" FROM Cuverie.Arc a" +
				" WHERE (a.DomaineId = @DOMAINEID)" +
				" AND (a.PereId = @PEREID);" +

				// On va selectionner de manière récursive tous les arcs qui ont comme PereId les FilsId des arcs déjà présents dans la table temporaire.
				" WHILE (@@ROWCOUNT > 0) AND (@vProfondeurCourante < ISNULL(@PROFONDEURMAX, @vProfondeurCourante + 1)) BEGIN" +
				" SET @vProfondeurCourante = @vProfondeurCourante + 1" +
				" INSERT INTO @ArbreTemp(DomaineId, PereId, FilsId, Profondeur) SELECT DISTINCT arcFils.DomaineId, arcFils.PereId, arcFils.FilsId, @vProfondeurCourante " +
				" FROM Cuverie.Arc arcFils " +
				" INNER JOIN @ArbreTemp Arbre ON (Arbre.FilsId = arcFils.PereId) " +
					" WHERE (arcFils.DomaineId = @DOMAINEID) " +
					" AND (Arbre.Profondeur = @vProfondeurCourante - 1) " +
				" END;" +

				//On selectionne tous les arcs de la table temporaire avec pour chacun d'eux le contenu fils associé (incluant le contenu de départ c.Id),
				//ainsi que leur intervention associée. On selectionne également le nombre de pères et de fils de chaque contenu.
				" SELECT " + champsContenu +
					" ,infos.DtCreation AS DateModif" +
					" , MAX(at.Profondeur) ProfondeurMax" +
					" , COUNT(DISTINCT ascendance.PereId) as NbPeres" +
					" , COUNT(DISTINCT descendance.FilsId) as NbFils" +
				" FROM @ArbreTemp at" +
				" INNER JOIN Cuverie.Arc a ON (a.DomaineId = at.DomaineId) AND (a.FilsId = at.FilsId) AND (a.PereId = at.PereId)" +
				" INNER JOIN Cuverie.Contenu c ON (c.DomaineId = a.DomaineId) AND (c.Id = a.FilsId)" +

				" INNER JOIN " +
				" (SELECT infos.DomaineId, infos.ContenuId, infos.DtCreation, infos.DtHeureSaisie, infos.UniteId, infos.ProduitId, infos.MillesimeId, infos."
				+ "ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, infos.Prix,"
				+ "  RANK() OVER "
				+ "  (PARTITION BY infos.ContenuId ORDER BY infos.DtCreation DESC) AS rang "
				+ "  FROM Cuverie.ContenuDescription AS infos"
				+ "  WHERE DomaineId = @DOMAINEID "
				+ "  ) "
				+ "  AS infos ON infos.DomaineId = c.DomaineId AND infos.ContenuId = c.Id AND infos.rang = 1 "
			+ "  LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId"

				+ " LEFT JOIN Cuverie.Arc ascendance ON (ascendance.DomaineId=at.DomaineId) AND (ascendance.FilsId=at.FilsId)" +
				" LEFT JOIN Cuverie.Arc descendance ON (descendance.DomaineId=at.DomaineId) AND (descendance.PereId=at.FilsId)" +
				" GROUP BY " + champsContenu + " ,cmb.ModeleBarriqueId , infos.DtCreation";

			using (var dac = new GCDataAccessSession (br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requete))
				{
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					// The start goes into @PEREID here because the first INSERT matches it as a
					// father.
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.PereId.ParameterName, contenuId));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter("PROFONDEURMAX", profondeurMax));

					// Rows are joined to the child content and its newest description, and NbPeres
					// and NbFils are counted for that child (at.FilsId).
					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						while (daResult.Read())
						{
							//On charge l'arc.
							var arc = ArcDAL.ChargerArcDepuisDataReader(daResult);
							br.Value.Arcs.Add(arc);

							//On ne charge pas de contenu déjà présent dans le dictionnaire.
							if (!contenus.ContainsKey(arc.FilsId))
							{
								//On charge le contenu.
								var fils = ContenuDAL.ChargerContenuDepuisDataReader(daResult);

								// On valorise les propriétes de filiations.
								ContenuDAL.ValoriserProprietesFiliationDepuisDataReader(daResult, fils);

								contenus.Add(fils.Id, fils);
							}
						}
					}

					// On charge les interventions si la propriété est à vrai
					if (br.IsSuccess && chargerInterventions)
					{
						// Same per-movement caching and stop-on-failure as in ChargerAscendance.
						foreach (var arc in br.Value.Arcs)
						{
							if (interventions.ContainsKey(arc.MvtId))
							{
								arc.InterventionId = interventions[arc.MvtId].Id;
							}
							else
							{
								BusinessResult<InterventionListe> brIntervention = InterventionDAL.ChargerInterventionListeParMouvementId (arc.MvtId);
								br.Merge (brIntervention);
								if (!brIntervention.IsSuccess)
								{
									break;
								}
								arc.InterventionId = brIntervention.Value.Id;
								interventions.Add (arc.MvtId, brIntervention.Value);
							}
						}
					}

					// Chargement des quantites mouvementées en stock
					if (br.IsSuccess)
					{
						br.Value.Contenus.AddRange(contenus.Values);
						br.Value.Interventions.AddRange(interventions.Values);
						// Same stock and écart quantities as in ChargerAscendance, with the same
						// early stop on the first failure.
						foreach (Contenu contenuTrace in br.Value.Contenus)
						{
							// Quantité en mouvement de stock
							BusinessResult<decimal> brQuantiteStock = StockContenantDAL.DonnerQuantiteMvtStockParContenuId(contenuTrace.Id, contenuTrace.DtCreation, DateTime.Today);
							br.Merge(brQuantiteStock);
							if (!br.IsSuccess)
							{
								break;
							}

							contenuTrace.QuantiteMvtStockTotale = brQuantiteStock.Value;

							// Quantité en écart total
							BusinessResult<decimal> brQuantiteEcart = EcartDAL.DonnerQuantiteEcartTotaleParContenuId(contenuTrace.Id);
							br.Merge(brQuantiteEcart);
							if (!br.IsSuccess)
							{
								break;
							}

							contenuTrace.QuantiteEcartTotale = brQuantiteEcart.Value;
						}

						if (br.IsSuccess)
						{
							dac.Complete();
						}
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Reads the arcs of one movement without any recursion, then loads every content found at
		/// either end of them. This method adds nothing to the Interventions list of the result.
		/// </summary>
		public static BusinessResult<Traça> ChargerTraçabiliteParMouvementId(Guid mvtId)
		{
			var br = new BusinessResult<Traça> { Value = new Traça() };
			
			// Only arc columns are selected, so contents come from separate ChargerContenu calls
			// below rather than from this reader.
			const String requeteEvenements =
				"SELECT arc.FilsId, arc.PereId, arc.GroupeContenuFilsId, arc.GroupeContenuPereId, arc.UniteId, arc.Quantite, arc.MvtId "+
				" FROM Cuverie.Arc arc "+
				" WHERE (arc.DomaineId = @DOMAINEID) AND (arc.MvtId = @MvtId)";

			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requeteEvenements))
				{
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.MvtId.ParameterName, mvtId));

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						while (daResult.Read())
						{
							var arc = ArcDAL.ChargerArcDepuisDataReader (daResult);

							br.Value.Arcs.Add(arc);
						}
					}
					/* Charger les contenus */
					if (br.IsSuccess)
					{
						// Fathers and children are merged into one set of ids: arcs A-B and A-C
						// give A, B and C, each loaded by its own call. br is passed to
						// ChargerContenu and checked after each call; the first failure stops the
						// loop and leaves the session uncompleted.
						foreach (Guid contenuId in br.Value.Arcs.Select(arc => arc.PereId).Union(br.Value.Arcs.Select(arc => arc.FilsId)).Distinct())
						{
							Contenu contenu = ContenuDAL.ChargerContenu(contenuId, DateTime.MaxValue, true, br);
							if (!br.IsSuccess)
							{
								break;
							}
							br.Value.Contenus.Add(contenu);
						}
					}

					if (br.IsSuccess)
					{
						dac.Complete();
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Returns the earliest creation date among the children of a content. It keeps only
		/// movements that have no Perte row, or whose joined Perte row has both DegorgementId and
		/// MiseBtId null. Errors go into the caller's br, and the method returns null both on
		/// failure and when no child qualifies, so callers must check br to tell these apart.
		/// </summary>
		public static DateTime? DonnerDateVidageContenu(Guid contenuId, BusinessResult br)
		{
			DateTime? date = null;

			// The LEFT JOIN on Cuverie.Perte lets movements without a loss row through, since
			// their p columns are NULL and pass both IS NULL tests.
			const String requeteEvenements = "SELECT MIN(cont.DtCreation) AS DtCreationMin " +
			                                 "FROM Cuverie.Contenu cont " +
			                                 "INNER JOIN Cuverie.Arc arc ON (arc.DomaineId = cont.DomaineId) AND (arc.FilsId = cont.Id) " +
			                                 "INNER JOIN Cuverie.Mvt m ON (m.DomaineId = arc.DomaineId) AND (m.Id = arc.MvtId) " +
			                                 "LEFT JOIN Cuverie.Perte p ON (p.DomaineId = m.DomaineId) AND (p.MvtId = m.Id) " +
			                                 "WHERE (arc.DomaineId = @DOMAINEID) " +
			                                 "AND (arc.PereId = @PEREID) " +
			                                 "AND (p.DegorgementId IS NULL) " +
			                                 "AND (p.MiseBtId IS NULL)";
			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requeteEvenements))
				{
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.PereId.ParameterName, contenuId));

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						// MIN without GROUP BY yields exactly one row even when nothing matches,
						// so an empty descendance shows up as a NULL DtCreationMin rather than as
						// no row.
						if (daResult.Read())
						{
							date = DataReaderHelper.GetNullableValue<DateTime>(daResult, "DtCreationMin");
						}
					}
				}
				if (br.IsSuccess)
				{
					dac.Complete();
				}
			}

			return date;
		}

		/// <summary>
		/// Looks for a child of the content that stays in the father's container and returns that
		/// child's creation date. estDescendanceVide tells whether another content with a positive
		/// initial quantity was created in that container after the father. Only the first row the
		/// reader returns is used.
		/// </summary>
		public static BusinessResult<DateTime?> DonnerDateDescendanceContenuDansUnContenant(Guid contenuId, out Boolean estDescendanceVide)
		{
			var br = new BusinessResult<DateTime?>();

			// Set before any query so the out parameter stays false whenever no row comes back,
			// including when the father has no child in its own container; br.Value is then left
			// unset.
			estDescendanceVide = false;

			// The refill join requires a content created on or after the father. When the father
			// has an hour and the refill is on the same day, its hour must also be strictly later. A missing refill gives a NULL
			// QuantiteInitiale.
			const String requeteEvenements = 
			"SELECT TOP 1 contFils.DtCreation, contFilsRempli.QuantiteInitiale "+

            "FROM Cuverie.Arc arc "+
            "INNER JOIN Cuverie.Contenu contPere ON (contPere.DomaineId=arc.DomaineId) AND (contPere.Id=arc.PereId) "+
            "INNER JOIN Cuverie.Contenu contFils ON (contFils.DomaineId=arc.DomaineId) AND (contFils.Id=arc.FilsId) "+
            "LEFT JOIN Cuverie.Contenu contFilsRempli ON contFilsRempli.DomaineId = contPere.DomaineId "+ 
            "AND contFilsRempli.ContenantId = contPere.ContenantId " +
            "AND contFilsRempli.DtCreation >= contPere.DtCreation "+ 
	            "AND (contFilsRempli.DtCreation > contPere.DtCreation OR contPere.HeureCreation IS NULL OR contFilsRempli.HeureCreation > contPere.HeureCreation) " +
            "AND contFilsRempli.QuantiteInitiale > 0  " +
            "AND contFilsRempli.id <> contPere.id "+
             "WHERE (arc.DomaineId = @DOMAINEID) " +
             "AND (arc.PereId=@PEREID) " +
			 "AND (contPere.ContenantId=contFils.ContenantId) " ;

			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requeteEvenements))
				{
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter("@PEREID", contenuId));

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						if (daResult.Read())
						{
							br.Value = daResult.GetValue<DateTime>("DtCreation");
							// With the father created on day D at 10:00, a refill in the same
							// container on day D at 09:00 is rejected, while one at 11:00 or on
							// day D+1 is accepted. With no father hour, any same-day refill is
							// accepted. The child itself can satisfy that join, since only the
							// father's id is excluded. When no refill is accepted,
							// QuantiteInitiale is NULL and the flag becomes true.
							estDescendanceVide = !daResult.GetNullableValue<decimal>("QuantiteInitiale").HasValue || daResult.GetNullableValue<decimal>("QuantiteInitiale").Value <= 0;
						}
					}
				}

				if (br.IsSuccess)
				{
					dac.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// True when at least one arc has this content as father. COUNT always returns one row, so
		/// a content without children gives 0 and false.
		/// </summary>
		public static BusinessResult<Boolean> IndiquerSiUnContenuAUneDescendance(Guid contenuId)
		{
			// Starts at false so the result stays false if the reader returns no row.
			var br = new BusinessResult<Boolean> {Value = false };

			const String requeteEvenements =
			"SELECT COUNT(arc.FilsId) AS NbFils "+
			"FROM Cuverie.Arc arc " + 
			"WHERE (arc.DomaineId = @DOMAINEID) " +
			 "AND (arc.PereId = @PEREID)";

			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requeteEvenements))
				{
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.PereId.ParameterName, contenuId));

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						if (daResult.Read())
						{
							int? nbFils = daResult.GetNullableValue<int>("NbFils");

							br.Value = (nbFils.GetValueOrDefault() > 0);
						}
					}
				}

				if (br.IsSuccess)
				{
					dac.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Counts the contents of the container created on or after the given date. estCircuitVide
		/// becomes true as soon as that count is at least 1, and that value is what the caller
		/// receives.
		/// </summary>
		public static BusinessResult<Boolean> IndiquerSiUnContenantAUnContenu(Guid contenantId, DateTime date)
		{
			var br = new BusinessResult<Boolean>();

			var estCircuitVide = false;

			const String requeteEvenements =
			"SELECT COUNT(c.Id) AS NbContenus "+
			"FROM Cuverie.Contenu c "+
			"WHERE (c.DomaineId = @DOMAINEID) " +
			"AND (c.ContenantId = @CONTENANTID) " +
			"AND (c.DtCreation >= @DATE)";

			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requeteEvenements))
				{
					cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
					cmd.SetParam("CONTENANTID", contenantId);
					cmd.SetParam("DATE", date);

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						if (daResult.Read())
						{
							int? nbContenus = DataReaderHelper.GetNullableValue<int>(daResult, "NbContenus");

							estCircuitVide = (nbContenus.GetValueOrDefault() > 0);
						}
					}
				}

				if (br.IsSuccess)
				{
					dac.Complete();
				}
				// Assigned even when br failed, in which case it is still false.
				br.Value = estCircuitVide;
			}

			return br;
		}

		/// <summary>
		/// Lists the contents of one type, optionally limited to a creation window, each joined to
		/// its newest description within that same window. Example with both bounds set:
		/// descriptions created between dtDebut and dtFin are ranked per content and the newest is
		/// kept. Only contents created in that window that also have such a description are
		/// returned. Errors are written to the caller's br.
		/// </summary>
		internal static List<Contenu> DonnerListeContenusParTypeContenuId(DateTime? dtDebut, DateTime? dtFin, TypeContenuEnum typeContenu, BusinessResult br)
		{
			var listeContenus = new List<Contenu>();

			var requeteContenus = "SELECT c.Id, c.ContenantId, c.DtCreation, c.HeureCreation, c.QuantiteInitiale, infos.ProduitId," +
				" infos.MillesimeId, infos.DtCreation AS DateModif, c.TypeContenuId, infos.UniteId, infos.ZoneLibre1Id, infos.ZoneLibre2Id, infos.ZoneLibre3Id, infos.ZoneLibre4Id, infos.ZoneLibre5Id, cmb.ModeleBarriqueId " +
				"FROM Cuverie.Contenu c " +
				"INNER JOIN " +
			" (SELECT infosDescription.DomaineId, infosDescription.ContenuId, infosDescription.DtCreation, infosDescription.DtHeureSaisie, infosDescription.UniteId, infosDescription.ProduitId, infosDescription.MillesimeId, infosDescription.ZoneLibre1Id, infosDescription.ZoneLibre2Id, infosDescription.ZoneLibre3Id, infosDescription.ZoneLibre4Id, infosDescription.ZoneLibre5Id, infosDescription.Prix," +
			"  RANK() OVER " +
			"  (PARTITION BY infosDescription.ContenuId ORDER BY infosDescription.DtCreation DESC) AS rang " +
			"  FROM Cuverie.ContenuDescription AS infosDescription";

			//contition des dates
			if (dtFin.HasValue && !dtDebut.HasValue)
			{
				// Only an upper bound: descriptions created after dtFin are left out before
				// ranking, so rang = 1 picks the newest description up to dtFin.
				requeteContenus += " WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN" +
					"  ) " +
					"  AS infos ON infos.DomaineId = c.DomaineId AND infos.rang = 1 AND infos.ContenuId = c.Id ";
			}
			else if (dtDebut.HasValue && !dtFin.HasValue)
			{
				// Only a lower bound: rang = 1 picks the newest description, and contents whose
				// descriptions are all older than dtDebut find no match in the INNER JOIN.
				requeteContenus += " WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation >= @DTDEBUT" +
					"  ) " +
					"  AS infos ON infos.DomaineId = c.DomaineId AND infos.rang = 1 AND infos.ContenuId = c.Id ";
			}
			else if (dtDebut.HasValue)
			{
				// Reached only when both bounds are set, since the two branches above cover each
				// single bound.
				requeteContenus += " WHERE infosDescription.DomaineId = @DOMAINEID AND infosDescription.DtCreation <= @DTFIN AND infosDescription.DtCreation >= @DTDEBUT" +
					"  ) " +
					"  AS infos ON infos.DomaineId = c.DomaineId AND infos.rang = 1 AND infos.ContenuId = c.Id ";
			}
			else
			{
				// No bounds: every description of the domain is ranked and the newest one per
				// content is kept.
				requeteContenus += " WHERE infosDescription.DomaineId = @DOMAINEID" +
					"  ) " +
					"  AS infos ON infos.DomaineId = c.DomaineId AND infos.rang = 1 AND infos.ContenuId = c.Id ";
			}
			
			requeteContenus += "  LEFT JOIN Cuverie.ContenuModeleBarrique cmb on c.DomaineId = cmb.DomaineId AND c.Id = cmb.ContenuId";	    
			// {0} is replaced by the content date conditions through string.Format, so the query
			// text must not contain any other brace.
			requeteContenus += " WHERE (c.DomaineId = @DOMAINEID) " +  
				"AND (c.TypeContenuId = @TYPECONTENUID) {0}";

			var conditionsDate = new StringBuilder();
			// Each clause names a parameter that is added below under the same condition; the two
			// must stay in step so that every parameter named in the query is supplied.
			if (dtDebut.HasValue)
			{
				conditionsDate.Append(" AND (c.DtCreation >= @DTDEBUT)");
			}

			if (dtFin.HasValue)
			{
				conditionsDate.Append(" AND (c.DtCreation <= @DTFIN)");
			}

			using (var dac = new GCDataAccessSession(br, typeof(TraçabiliteDAL)))
			{
				// The StringBuilder is formatted through its ToString, which gives an empty string
				// when no bound is set.
				using (DataAccessCommand cmd = dac.CreateSqlCommand(string.Format(requeteContenus, conditionsDate)))
				{
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Contenu.TypeContenuId.ParameterName, typeContenu.GetDataValue()));
					if (dtDebut.HasValue)
					{
						cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTDEBUT", dtDebut.Value));
					}

					if (dtFin.HasValue)
					{
						cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTFIN", dtFin.Value));
					}

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						while (daResult.Read())
						{
							// Each row becomes one Contenu; this select carries no arc columns,
							// unlike the traversal queries that feed the same reader helper.
							listeContenus.Add(ContenuDAL.ChargerContenuDepuisDataReader(daResult));
						}
					}
				}

				if (br.IsSuccess)
				{
					dac.Complete();
				}
			}

			return listeContenus;
		}

		/// <summary>
		/// Builds the comma-separated column list shared by the SELECT and GROUP BY of the
		/// traversal queries. It holds six arc columns, the content's Id, ContenantId, dates,
		/// QuantiteInitiale and TypeContenuId, the description's ProduitId, MillesimeId, UniteId
		/// and ZoneLibre1Id to ZoneLibre5Id, and ModeleBarriqueId. With ("a","c","infos","cmb") it
		/// starts "a.FilsId,a.PereId" and ends "cmb.ModeleBarriqueId". There is no leading or
		/// trailing comma, so callers add their own.
		/// </summary>
		internal static string DonnerChampsRequeteTraçabilite(string aliasTableArc, string aliasTableContenu, string aliasTableContenuDescription, string aliasTableContenuModeleBarrique)
		{
			return aliasTableArc + ".FilsId," + aliasTableArc + ".PereId," + aliasTableArc + ".GroupeContenuFilsId," + aliasTableArc + ".GroupeContenuPereId,"
				+ aliasTableArc + ".Quantite," + aliasTableArc + ".MvtId,"
				+ aliasTableContenu + ".Id," + aliasTableContenu + ".ContenantId," + aliasTableContenu + ".DtCreation," + aliasTableContenu + ".HeureCreation,"
				+ aliasTableContenu + ".DtHeureSaisie," + aliasTableContenu + ".QuantiteInitiale," 
				+ aliasTableContenuDescription + ".ProduitId," + aliasTableContenuDescription + ".MillesimeId," + aliasTableContenu + ".TypeContenuId,"
				+ aliasTableContenuDescription + ".UniteId," + aliasTableContenuDescription + ".ZoneLibre1Id," + aliasTableContenuDescription + ".ZoneLibre2Id,"
				+ aliasTableContenuDescription + ".ZoneLibre3Id," + aliasTableContenuDescription + ".ZoneLibre4Id," + aliasTableContenuDescription + ".ZoneLibre5Id, "
				+ aliasTableContenuModeleBarrique + ".ModeleBarriqueId";
		}

		/// <summary>
		/// Charge la liste de tous les produits additionnels ayant compse les vendanges dans le contenant et pour lesquelles 
		/// </summary>
		/// <param name="listeContenus">Liste des contenus dans le contenant</param>
		/// <returns>Bilan des reussites ou eventuels messages d'erreurs</returns>
		internal static BusinessResult<List<ContenuPdtAdditionnel>> ChargerContenusPdtsAdditionnelsParContenus(List<Contenu> listeContenus)
		{

			// The list is created empty, so input without LotVendange or Apport contents returns
			// success with no rows and runs no query.
			var brRetour = new BusinessResult<List<ContenuPdtAdditionnel>> { Value = new List<ContenuPdtAdditionnel>() };

			// recuperation de tous les contenus de types vendanges ou apport puis de leur ID sauvegardé
			var listeIdsContenusVendanges = listeContenus.Where(contenu => (contenu.TypeContenu == TypeContenuEnum.LotVendange ||
			                                                                contenu.TypeContenu == TypeContenuEnum.Apport))
			                                             .Select(contenu => contenu.Id).ToList();

			// si la liste des Id n'est pas vide on recherhce les données des produits additionnels sur la base de vendange
			if (listeIdsContenusVendanges.Any())
			{
				// The ids travel as the table parameter @CONTENUIDS and are joined on Id, so one
				// query covers all the selected contents, whatever their number.
				const String requete =
					"SELECT mlpa.ContenuId, mlpa.PdtAdditionnelId, mlpa.LotId, mlpa.Quantite " +
					"FROM Cuverie.MvtLotPdtAdditionnel AS mlpa " +
					"INNER JOIN @CONTENUIDS AS ctnuIds ON ctnuIds.Id = mlpa.ContenuId " +
					"WHERE mlpa.DomaineId = @DOMAINEID";

				// création de la session et de la procédure sql
				using (var dac = new GCDataAccessSession(brRetour, typeof (TraçabiliteDAL)))
				{
					using (DataAccessCommand cmd = dac.CreateSqlCommand(requete))
					{
						// ajout des paramètres de la proc
						cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId());
						// Fills @CONTENUIDS from the id list, so the INNER JOIN keeps only the
						// rows of those contents.
						SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeIdsContenusVendanges, cmd, "@CONTENUIDS", false);
						// parcours des rows remontées par la requete
						DataAccessReaderResult daResult = cmd.ExecuteReader();
						// Each row becomes one ContenuPdtAdditionnel; a content with several
						// products or lots yields several entries.
						while (daResult.Read()) 
						{
							// récupération des données à partir du résultat de la requete 
							var contenuPdtsAdditionnel = new ContenuPdtAdditionnel
							{
								ContenuId = daResult.GetGuidValue("ContenuId"),
								LotId = daResult.GetGuidValue("LotId"),
								ProduitAdditionnelId = daResult.GetGuidValue("PdtAdditionnelId"),
								Quantite = Convert.ToDecimal(daResult.GetValue<Double>("Quantite"))
							};
							brRetour.Value.Add(contenuPdtsAdditionnel);
						}
					}
					if (brRetour.IsSuccess)
					{
						dac.Complete();
					}
				}
			}

			return brRetour;
		}

		/// <summary>
		/// retourne la vendange de l'apport par le mouvementId
		/// </summary>
		internal static BusinessResult<Guid> DonnerApportVendangeContenuIdPourMvtId(Guid mvtId)
		{
			// Returns the id of a LotVendange or Apport content that is the father in an arc of
			// the given movement. When no arc matches, Value is not set; when several match, only
			// the first row the reader returns is used.
			var retour = new BusinessResult<Guid>();

			// Both type ids are passed as parameters, so the OR accepts either type; only the
			// father side of each arc is examined.
			const string requete = "SELECT C.Id " +
			                       " FROM Cuverie.Arc A " +
			                       " INNER JOIN Cuverie.Contenu C ON C.DomaineId = A.DomaineId AND C.Id = A.PereId " +
			                       " WHERE A.DomaineId = @DomaineId AND A.MvtId = @MvtId AND (C.TypeContenuId = @TypeContenuIdVendange OR C.TypeContenuId = @TypeContenuIdApport)";

			using (var dac = new GCDataAccessSession(retour, typeof(TraçabiliteDAL)))
			{
				using (DataAccessCommand cmd = dac.CreateSqlCommand(requete))
				{
					cmd.SetParam("DomaineId", CVInfos.RenvoyerDomaineId());
					cmd.SetParam("MvtId", mvtId);
					cmd.SetParam("TypeContenuIdVendange", TypeContenuEnum.LotVendange.GetDataValue());
					cmd.SetParam("TypeContenuIdApport", TypeContenuEnum.Apport.GetDataValue());

					using (DataAccessReaderResult daResult = cmd.ExecuteReader())
					{
						if (daResult.Read())
						{
							retour.Value = daResult.GetGuidValue("Id");
						}
					}
				}

				if (retour.IsSuccess)
				{
					dac.Complete();
				}
			}

			return retour;
		}
	}
}
