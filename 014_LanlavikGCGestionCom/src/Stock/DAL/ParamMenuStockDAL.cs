/*
 * Reads and writes the per-domain row of GCGestCom.ParamMenuStock, which holds a stock menu
 * preference and one visibility flag per stock operation. Loading selects the row for the domain
 * returned by GCService.RenvoyerDomaine and maps its columns onto a ParamMenuStock. Saving copies
 * a ParamMenuStock into a temporary table and merges it into the real table on DomaineId. The save
 * reuses a single command whose text is rewritten by the Construire helpers, so they must run in
 * the order create, fill, merge, drop. Both operations report their outcome through a
 * BusinessResult handed to the data access session, and complete the session only while that
 * result is still successful.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.GC.Common;

	/// <summary>
	/// Couche d'accès aux données du paramètre d'écran des stocks 
	/// </summary>
	public static class ParamMenuStockDAL
	{
		/// <summary>
		/// Charger le paramètre d'écran des stocks
		/// </summary>
		/// <returns>Le paramètre d'écran des stocks</returns>
		public static BusinessResult<ParamMenuStock> ChargerParamMenuStock()
		{
			// The result is created before the session because the session is built with it; the
			// caller gets this same object back whether or not a row was found.
			BusinessResult<ParamMenuStock> result = new BusinessResult<ParamMenuStock>();
			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamMenuStockDAL)))
			{
				// This column list must stay in step with the names read in
				// CreerParamMenuStockDepuisDataReader; DomaineId is used only as a filter and is
				// not selected.
				string strSql = @"SELECT PreferenceMenuStockId, EstVentesRCAVisible, EstMiseBtVisible, EstDeconditionnementVisible, EstReconditionnementVisible, EstDegorgementVisible, EstCapsuleAchatVisible, EstHabillageVisible, EstReceptionFournitureVisible, EstRecolteVisible, EstAchatCinqPourCentVisible, EstDegustationVisible, EstReceptionSucreVisible, EstChaptalisationVisible, EstFonteSucreVisible, EstCoupageVisible, EstMutageVisible, EstPerteVisible, EstDistillerieVisible, EstTravailAFaconVisible, EstReintegrationCooperativeVisible, EstDeclassementRepliVisible, EstVinBloqueVisible, EstCapsuleDestructionVisible, EstReintegrationVisible, EstMvtProduitOenoVisible, EstMouvementDiversVisible FROM GCGestCom.ParamMenuStock 	WHERE DomaineId = @DOMAINEID";
				using (DataAccessCommand cmd = session.CreateSqlCommand(strSql))
				{
					// The domain comes from the same GCService.RenvoyerDomaine call that the save
					// uses for DomaineId, so the row a save writes is the one read back here.
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					var myReader = cmd.ExecuteReader();
					// Only the first row is read; the merge keys on DomaineId, so one row per
					// domain is expected. When the domain has no row yet, result.Value is left
					// unset and the caller has to handle that case.
					if (myReader.Read())
					{
						result.Value = CreerParamMenuStockDepuisDataReader(myReader);
					}
				}

				// Complete is reached only while result reports success, so a failed load leaves
				// the session uncompleted.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Créer un objet ParamMenuStock depuis un datareader
		/// </summary>
		/// <param name="reader">Le datareader</param>
		/// <returns>Un objet ParamMenuStock</returns>
		private static ParamMenuStock CreerParamMenuStockDepuisDataReader(DataAccessReaderResult reader)
		{
			// Each property is read by column name, so the order of the SELECT list does not
			// matter but every name used here must appear in it. PreferenceMenuStockId is
			// converted to PreferenceMenuStockEnum by the reader; the save turns it back into a
			// number with EnumHelper.GetNumericValue, so the column holds the enum's numeric
			// value. Every flag is read as a non-nullable bool.
			ParamMenuStock parameters = new ParamMenuStock {
				PreferenceMenuStock = reader.GetValue<PreferenceMenuStockEnum>("PreferenceMenuStockId"),
				EstVentesRCAVisible = reader.GetValue<bool>("EstVentesRCAVisible"),
				EstMiseBtVisible = reader.GetValue<bool>("EstMiseBtVisible"),
				EstDeconditionnementVisible = reader.GetValue<bool>("EstDeconditionnementVisible"),
				EstReconditionnementVisible = reader.GetValue<bool>("EstReconditionnementVisible"),
				EstDegorgementVisible = reader.GetValue<bool>("EstDegorgementVisible"),
				EstCapsuleAchatVisible = reader.GetValue<bool>("EstCapsuleAchatVisible"),
				EstHabillageVisible = reader.GetValue<bool>("EstHabillageVisible"),
				EstReceptionFournitureVisible = reader.GetValue<bool>("EstReceptionFournitureVisible"),
				EstRecolteVisible = reader.GetValue<bool>("EstRecolteVisible"),
				EstAchatCinqPourCentVisible = reader.GetValue<bool>("EstAchatCinqPourCentVisible"),
				EstDegustationVisible = reader.GetValue<bool>("EstDegustationVisible"),
				EstReceptionSucreVisible = reader.GetValue<bool>("EstReceptionSucreVisible"),
				EstChaptalisationVisible = reader.GetValue<bool>("EstChaptalisationVisible"),
				EstFonteSucreVisible = reader.GetValue<bool>("EstFonteSucreVisible"),
				EstCoupageVisible = reader.GetValue<bool>("EstCoupageVisible"),
				EstMutageVisible = reader.GetValue<bool>("EstMutageVisible"),
				EstPerteVisible = reader.GetValue<bool>("EstPerteVisible"),
				EstDistillerieVisible = reader.GetValue<bool>("EstDistillerieVisible"),
				EstTravailAFaconVisible = reader.GetValue<bool>("EstTravailAFaconVisible"),
				EstReintegrationCooperativeVisible = reader.GetValue<bool>("EstReintegrationCooperativeVisible"),
				EstDeclassementRepliVisible = reader.GetValue<bool>("EstDeclassementRepliVisible"),
				EstVinBloqueVisible = reader.GetValue<bool>("EstVinBloqueVisible"),
				EstCapsuleDestructionVisible = reader.GetValue<bool>("EstCapsuleDestructionVisible"),
				EstReintegrationVisible = reader.GetValue<bool>("EstReintegrationVisible"),
				EstMvtProduitOenoVisible = reader.GetValue<bool>("EstMvtProduitOenoVisible"),
				EstMouvementDiversVisible = reader.GetValue<bool>("EstMouvementDiversVisible")
			};
			return parameters;
		}

		/// <summary>
		/// Sauver les préférences de paramétrage d'écran des stocks
		/// </summary>
		/// <returns>un BusinessResult</returns>
		internal static BusinessResult SauverParamMenuStock(ParamMenuStock param)
		{
			// Saving goes through a temporary table and a MERGE, so the same path covers a domain
			// that already has a row and one that does not.
			BusinessResult result = new BusinessResult();
			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamMenuStockDAL)))
			{
				// The command starts with empty text, and each Construire helper replaces
				// CommandText before the next ExecuteNonQuery. One command therefore carries all
				// four statements, which the temporary table needs, because a # table is visible
				// only to the connection that created it.
				using (DataAccessCommand cmd = session.CreateSqlCommand(""))
				{

					// SELECT INTO with the always-false WHERE 1 = 0 copies the column layout of
					// GCGestCom.ParamMenuStock into #tParamMenuStock without copying any rows, so
					// the temporary table follows the real table's columns.
					ConstruireCommandeCreationTableTemporaire(cmd);
					cmd.ExecuteNonQuery();
					// Each later step runs only if every earlier step left result successful, so a
					// failed create skips both the fill and the merge.
					if(result.IsSuccess)
					{
						// The fill inserts exactly one row, for the current domain, holding every
						// value taken from param.
						ConstruireCommandeRemplissageTableTemporaire(cmd, param);
						cmd.ExecuteNonQuery();
						// Parameters set for the insert are cleared before the merge, because the
						// MERGE text uses no parameters and reads its values from the temporary
						// table.
						cmd.ClearParams();
						if (result.IsSuccess)
						{
							// The merge is the only statement here that changes
							// GCGestCom.ParamMenuStock; ConstruireCommandeMergeParamMenuStock
							// decides whether the domain's row is updated or inserted.
							ConstruireCommandeMergeParamMenuStock(cmd);
							cmd.ExecuteNonQuery();
						}
					}
					// The drop sits outside the success checks, so it is attempted after a
					// successful save as well as after a failed fill or merge.
					ConstruireCommandeSuppressionTableTemporaire(cmd);
					cmd.ExecuteNonQuery();
				}

				// The session is completed only when every executed step, the drop included, left
				// result successful.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Construire la commande en base de création d'une table temporaire
		/// </summary>
		/// <param name="command">La commande SQL</param>
		private static void ConstruireCommandeCreationTableTemporaire(DataAccessCommand command)
		{
			// Because the table comes from SELECT INTO, it has the DomaineId column that the fill
			// sets and the merge joins on.
			command.CommandText = @"SELECT * INTO #tParamMenuStock FROM GCGestCom.ParamMenuStock WHERE 1 = 0";
		}

		/// <summary>
		/// Construire la commande en base de remplissage d'une table temporaire
		/// </summary>
		/// <param name="command">La commande SQL</param>
		/// <param name="param">Le paramètre d'écran des stocks</param>
		private static void ConstruireCommandeRemplissageTableTemporaire(DataAccessCommand command, ParamMenuStock param)
		{
			// The INSERT names DomaineId, the preference and all 26 flag columns; each @name here
			// must match a SetParam name below, and no other column of the copied layout is set by
			// this insert.
			command.CommandText = @"INSERT INTO #tParamMenuStock ( DomaineId, PreferenceMenuStockId, EstVentesRCAVisible, EstMiseBtVisible, EstDeconditionnementVisible, EstReconditionnementVisible, EstDegorgementVisible, EstCapsuleAchatVisible, EstHabillageVisible, EstReceptionFournitureVisible, EstRecolteVisible, EstAchatCinqPourCentVisible, EstDegustationVisible, EstReceptionSucreVisible, EstChaptalisationVisible, EstFonteSucreVisible, EstCoupageVisible, EstMutageVisible, EstPerteVisible, EstDistillerieVisible, EstTravailAFaconVisible, EstReintegrationCooperativeVisible, EstDeclassementRepliVisible, EstVinBloqueVisible, EstCapsuleDestructionVisible, EstReintegrationVisible, EstMvtProduitOenoVisible, EstMouvementDiversVisible ) VALUES (     @DomaineId,     @PreferenceMenuStockId, @EstVentesRCAVisible, @EstMiseBtVisible, @EstDeconditionnementVisible, @EstReconditionnementVisible, @EstDegorgementVisible,     @EstCapsuleAchatVisible, @EstHabillageVisible, @EstReceptionFournitureVisible, @EstRecolteVisible, @EstAchatCinqPourCentVisible,     @EstDegustationVisible, @EstReceptionSucreVisible, @EstChaptalisationVisible, @EstFonteSucreVisible, @EstCoupageVisible, @EstMutageVisible, @EstPerteVisible,     @EstDistillerieVisible, @EstTravailAFaconVisible, @EstReintegrationCooperativeVisible, @EstDeclassementRepliVisible, @EstVinBloqueVisible,     @EstCapsuleDestructionVisible, @EstReintegrationVisible, @EstMvtProduitOenoVisible, @EstMouvementDiversVisible )";
			// DomaineId comes from GCService.RenvoyerDomaine, not from param, so a ParamMenuStock
			// is always saved under the current domain.
			command.SetParam("DomaineId", GCService.RenvoyerDomaine());
			// The enum is stored as its numeric value, the form that the load turns back into
			// PreferenceMenuStockEnum.
			command.SetParam("PreferenceMenuStockId", EnumHelper.GetNumericValue<PreferenceMenuStockEnum>(param.PreferenceMenuStock));
			// Flags are passed one by one as bool values; a new flag has to be added here, to the
			// INSERT text, to the MERGE update and insert lists, and to the load's SELECT and
			// mapping.
			command.SetParam("EstVentesRCAVisible", param.EstVentesRCAVisible);
			command.SetParam("EstMiseBtVisible", param.EstMiseBtVisible);
			command.SetParam("EstDeconditionnementVisible", param.EstDeconditionnementVisible);
			command.SetParam("EstReconditionnementVisible", param.EstReconditionnementVisible);
			command.SetParam("EstDegorgementVisible", param.EstDegorgementVisible);
			command.SetParam("EstCapsuleAchatVisible", param.EstCapsuleAchatVisible);
			command.SetParam("EstHabillageVisible", param.EstHabillageVisible);
			command.SetParam("EstReceptionFournitureVisible", param.EstReceptionFournitureVisible);
			command.SetParam("EstRecolteVisible", param.EstRecolteVisible);
			command.SetParam("EstAchatCinqPourCentVisible", param.EstAchatCinqPourCentVisible);
			command.SetParam("EstDegustationVisible", param.EstDegustationVisible);
			command.SetParam("EstReceptionSucreVisible", param.EstReceptionSucreVisible);
			command.SetParam("EstChaptalisationVisible", param.EstChaptalisationVisible);
			command.SetParam("EstFonteSucreVisible", param.EstFonteSucreVisible);
			command.SetParam("EstCoupageVisible", param.EstCoupageVisible);
			command.SetParam("EstMutageVisible", param.EstMutageVisible);
			command.SetParam("EstPerteVisible", param.EstPerteVisible);
			command.SetParam("EstDistillerieVisible", param.EstDistillerieVisible);
			command.SetParam("EstTravailAFaconVisible", param.EstTravailAFaconVisible);
			command.SetParam("EstReintegrationCooperativeVisible", param.EstReintegrationCooperativeVisible);
			command.SetParam("EstDeclassementRepliVisible", param.EstDeclassementRepliVisible);
			command.SetParam("EstVinBloqueVisible", param.EstVinBloqueVisible);
			command.SetParam("EstCapsuleDestructionVisible", param.EstCapsuleDestructionVisible);
			command.SetParam("EstReintegrationVisible", param.EstReintegrationVisible);
			command.SetParam("EstMvtProduitOenoVisible", param.EstMvtProduitOenoVisible);
			command.SetParam("EstMouvementDiversVisible", param.EstMouvementDiversVisible);
		}

		/// <summary>
		/// Construire la commande en base de merge d'un paramètre d'écran des stocks
		/// </summary>
		/// <param name="command">La commande SQL</param>
		private static void ConstruireCommandeMergeParamMenuStock(DataAccessCommand command)
		{
			// The temporary table holds one row, so the ON clause on DomaineId matches at most the
			// current domain's row. If that row exists, every non-key column is overwritten;
			// otherwise a new row is inserted with the domain id. There is no WHEN NOT MATCHED BY
			// SOURCE clause, so rows of other domains are left untouched. SQL Server requires a
			// MERGE statement to end with a semicolon, which is why this one has it.
			command.CommandText = @"MERGE INTO GCGestCom.ParamMenuStock	AS Target USING #tParamMenuStock AS Source ON Source.DomaineId = Target.DomaineId WHEN MATCHED THEN UPDATE SET Target.PreferenceMenuStockId = Source.PreferenceMenuStockId, Target.EstVentesRCAVisible = Source.EstVentesRCAVisible, Target.EstMiseBtVisible = Source.EstMiseBtVisible, Target.EstDeconditionnementVisible = Source.EstDeconditionnementVisible, Target.EstReconditionnementVisible = Source.EstReconditionnementVisible, Target.EstDegorgementVisible = Source.EstDegorgementVisible,Target.EstCapsuleAchatVisible = Source.EstCapsuleAchatVisible, Target.EstHabillageVisible = Source.EstHabillageVisible, Target.EstReceptionFournitureVisible = Source.EstReceptionFournitureVisible, Target.EstRecolteVisible = Source.EstRecolteVisible, Target.EstAchatCinqPourCentVisible = Source.EstAchatCinqPourCentVisible, Target.EstDegustationVisible = Source.EstDegustationVisible, Target.EstReceptionSucreVisible = Source.EstReceptionSucreVisible, Target.EstChaptalisationVisible = Source.EstChaptalisationVisible, Target.EstFonteSucreVisible = Source.EstFonteSucreVisible, Target.EstCoupageVisible = Source.EstCoupageVisible, Target.EstMutageVisible = Source.EstMutageVisible, Target.EstPerteVisible = Source.EstPerteVisible,Target.EstDistillerieVisible = Source.EstDistillerieVisible, Target.EstTravailAFaconVisible = Source.EstTravailAFaconVisible, Target.EstReintegrationCooperativeVisible = Source.EstReintegrationCooperativeVisible, Target.EstDeclassementRepliVisible = Source.EstDeclassementRepliVisible, Target.EstVinBloqueVisible = Source.EstVinBloqueVisible, Target.EstCapsuleDestructionVisible = Source.EstCapsuleDestructionVisible, Target.EstReintegrationVisible = Source.EstReintegrationVisible, Target.EstMvtProduitOenoVisible = Source.EstMvtProduitOenoVisible, Target.EstMouvementDiversVisible = Source.EstMouvementDiversVisible WHEN NOT MATCHED BY TARGET THEN                                                                                                                                                                                                                                                               INSERT                                                                                                                                                                                                                                                                                        (                                                                                                                                                                                                                                                                                             DomaineId,                                                                                                                                                                                                                                                                                 PreferenceMenuStockId, EstVentesRCAVisible, EstMiseBtVisible, EstDeconditionnementVisible, EstReconditionnementVisible, EstDegorgementVisible,                                                                                                                                             EstCapsuleAchatVisible, EstHabillageVisible, EstReceptionFournitureVisible, EstRecolteVisible, EstAchatCinqPourCentVisible,                                                                                                                                                                EstDegustationVisible, EstReceptionSucreVisible, EstChaptalisationVisible, EstFonteSucreVisible, EstCoupageVisible, EstMutageVisible, EstPerteVisible,                                                                                                                                     EstDistillerieVisible, EstTravailAFaconVisible, EstReintegrationCooperativeVisible, EstDeclassementRepliVisible, EstVinBloqueVisible,                                                                                                                                                      EstCapsuleDestructionVisible, EstReintegrationVisible, EstMvtProduitOenoVisible, EstMouvementDiversVisible                                                                                                                                                                                 )                                                                                                                                                                                                                                                                                             VALUES                                                                                                                                                                                                                                                                                        (                                                                                                                                                                                                                                                                                             Source.DomaineId,                                                                                                                                                                                                                                                                         Source.PreferenceMenuStockId, Source.EstVentesRCAVisible, Source.EstMiseBtVisible, Source.EstDeconditionnementVisible, Source.EstReconditionnementVisible, Source.EstDegorgementVisible,                                                                                                  Source.EstCapsuleAchatVisible, Source.EstHabillageVisible, Source.EstReceptionFournitureVisible, Source.EstRecolteVisible, Source.EstAchatCinqPourCentVisible,                                                                                                                                   Source.EstDegustationVisible, Source.EstReceptionSucreVisible, Source.EstChaptalisationVisible, Source.EstFonteSucreVisible, Source.EstCoupageVisible, Source.EstMutageVisible, Source.EstPerteVisible,                                                                                   Source.EstDistillerieVisible, Source.EstTravailAFaconVisible, Source.EstReintegrationCooperativeVisible, Source.EstDeclassementRepliVisible, Source.EstVinBloqueVisible,                                                                                                                         Source.EstCapsuleDestructionVisible, Source.EstReintegrationVisible, Source.EstMvtProduitOenoVisible, Source.EstMouvementDiversVisible                                                                                                                                                    );";
		}

		/// <summary>
		/// Construire la commande en base de suppression d'une table temporaire
		/// </summary>
		/// <param name="command">La commande SQL</param>
		private static void ConstruireCommandeSuppressionTableTemporaire(DataAccessCommand command)
		{
			// Dropping the table lets a later save on the same connection create #tParamMenuStock
			// again, since SELECT INTO fails when the table already exists.
			command.CommandText = @"DROP TABLE #tParamMenuStock";
		}
	}
}
