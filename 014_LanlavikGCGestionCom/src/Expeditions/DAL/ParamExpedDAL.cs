/*
 * Reads and writes the shipping parameters of the current domain. These are one row in
 * GCGestCom.EXPParamGen plus its transporter unit rows in GCGestCom.EXPParamGenUniteTransport. The
 * code can also check whether a form code is set in one of that row's form code columns.
 * ChargeParamExped runs two queries in one GCDataAccessSession: the main row is mapped by
 * CreerParamExpedDepuisDataReader, and each child row is mapped by
 * CreerUniteTransporteurDepuisDataReader and added to the parent's UniteTransporteur collection.
 * ModifieParamExped updates the main row by Id, then deletes all child rows and inserts the
 * in-memory ones again. Every method threads one BusinessResult through its steps, stops or skips
 * later steps once it reports failure, and calls Complete on the session only while it still
 * reports success.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
	/// <summary>
	/// DAL de Paramètres d'expeditions
	/// </summary>
	public static class ParamExpedDAL
	{
		#region CreerParamExpedDepuisDataReader
		/// <summary>
		/// Créer un paramétrage d'expédition depuis un DataAccessReaderResult
		/// </summary>
		/// <param name="dataReader">Le dataReader</param>
		/// <returns>Le paramétrage d'expédition créé</returns>
		public static ParamExped CreerParamExpedDepuisDataReader(IDataReader dataReader)
		{
            // The reader must already be positioned on a row, so Read must have returned true
            // before this call. Every column name read here must appear in the SELECT of
            // ChargeParamExped. RegrpCondi and RegrpEmballage are stored as strings and turned
            // back into enums by EnumHelper.GetValueOfEnum, the counterpart of the
            // EnumHelper.GetDataValue calls in ModifieParamExped. The transporter units are not
            // read here; ChargeParamExped adds them afterwards from a second query.
            return new ParamExped()
			{
				Id = dataReader.GetGuidValue("Id"),
				OptiRemplissage = dataReader.GetValue<bool>("OptiRemplissage"),
				BonTransp = dataReader.GetValue<bool>("BonTransp"),
                ImpBonTranspGrp = dataReader.GetValue<bool>("ImpBonTranspGrp"),
				RegrpCondi = EnumHelper.GetValueOfEnum<RegrpCondi>(dataReader.GetStringValue("RegrpCondi")),
				RegrpEmballage = EnumHelper.GetValueOfEnum<RegrpEmballage>(dataReader.GetStringValue("RegrpEmballage")),
                ImpEtiquColActif = dataReader.GetValue<bool>("ImpEtiquColActif"),
                ImpEtiquColNb = dataReader.GetValue<int>("ImpEtiquColNb"),
				ImpEtiquColFormCode = dataReader.GetStringValue("ImpEtiquColFormCode"),
                ImpEtiquColGrp = dataReader.GetValue<bool>("ImpEtiquColGrp"),
                ImpEtiquPalActif = dataReader.GetValue<bool>("ImpEtiquPalActif"),
                ImpEtiquPalNb = dataReader.GetValue<int>("ImpEtiquPalNb"),
                ImpEtiquPalFormCode = dataReader.GetStringValue("ImpEtiquPalFormCode"),
                ImpEtiquPalGrp = dataReader.GetValue<bool>("ImpEtiquPalGrp"),
                ImpEtiquArtActif = dataReader.GetValue<bool>("ImpEtiquArtActif"),
                ImpEtiquArtNb = dataReader.GetValue<int>("ImpEtiquArtNb"),
                ImpEtiquArtFormCode = dataReader.GetStringValue("ImpEtiquArtFormCode"),
                ImpEtiquArtGrp = dataReader.GetValue<bool>("ImpEtiquArtGrp"),
                ImpPropColActif = dataReader.GetValue<bool>("ImpPropColActif"),
                ImpPropColNb = dataReader.GetValue<int>("ImpPropColNb"),
                ImpPropColFormCode = dataReader.GetStringValue("ImpPropColFormCode"),
                ImpPropColGrp = dataReader.GetValue<bool>("ImpPropColGrp"),
                ImpBordExpActif = dataReader.GetValue<bool>("ImpBordExpActif"),
                ImpBordExpNb = dataReader.GetValue<int>("ImpBordExpNb"),
                ImpBordExpFormCode = dataReader.GetStringValue("ImpBordExpFormCode"),
                ImpBordExpGrp = dataReader.GetValue<bool>("ImpBordExpGrp"),
                ImpPrepProdActif = dataReader.GetValue<bool>("ImpPrepProdActif"),
                ImpPrepProdNb = dataReader.GetValue<int>("ImpPrepProdNb"),
                ImpPrepProdFormCode = dataReader.GetStringValue("ImpPrepProdFormCode"),
                ImpPrepProdGrp = dataReader.GetValue<bool>("ImpPrepProdGrp"),
                ImpPackLstActif = dataReader.GetValue<bool>("ImpPackLstActif"),
                ImpPackLstNb = dataReader.GetValue<int>("ImpPackLstNb"),
                ImpPackLstFormCode = dataReader.GetStringValue("ImpPackLstFormCode"),
                ImpPackLstGrp = dataReader.GetValue<bool>("ImpPackLstGrp"),
                ImpAvisExpActif = dataReader.GetValue<bool>("ImpAvisExpActif"),
                ImpAvisExpNb = dataReader.GetValue<int>("ImpAvisExpNb"),
                ImpAvisExpFormCode = dataReader.GetStringValue("ImpAvisExpFormCode"),
                ImpAvisExpGrp = dataReader.GetValue<bool>("ImpAvisExpGrp"),
                ImpCMRActif = dataReader.GetValue<bool>("ImpCMRActif"),
                ImpCMRNb = dataReader.GetValue<int>("ImpCMRNb"),
                ImpCMRFormCode = dataReader.GetStringValue("ImpCMRFormCode"),
                ImpCMRGrp = dataReader.GetValue<bool>("ImpCMRGrp"),
                CompteurExpedition = dataReader.GetValue<int>("CompteurExpedition"),
			};
        }
		#endregion

        #region CreerUniteTransporteurDepuisDataReader
        /// <summary>
        /// Créer un unitée de transporteur depuis un DataAccessReaderResult
        /// </summary>
        /// <param name="dataReader">Le dataReader</param>
        /// <returns>L'unité de transporteur créée</returns>
        public static UniteTransporteur CreerUniteTransporteurDepuisDataReader(IDataReader dataReader)
        {
            // Maps one row of the child query in ChargeParamExped, after the caller has advanced
            // the reader. The result has no Id of its own: the row key is not selected, and
            // ModifieParamExped gives every saved unit a fresh Guid anyway.
            return new UniteTransporteur()
            {
                TransporteurId = dataReader.GetGuidValue("TransporteurId"),
                ConditionnementId = dataReader.GetGuidValue("ConditionnementId"),
                Coef = dataReader.GetValue<double>("Coef"),
            };
        }
        #endregion


        #region ChargeParamExped
        /// <summary>
        /// Chergement des information du paramexped
        /// </summary>
        /// <param name="br">Provides information about the result of a business process.</param>
        public static ParamExped ChargeParamExped(BusinessResult br)
		{
            // Stays null when the domain has no parameter row, and the caller then receives null.
            ParamExped retVal = null;

			// One session holds both queries, so the header and its units are read together and
			// completed together.
			using (var dataContext = new GCDataAccessSession(br, typeof(ParamExpedDAL)))
			{
                // Filtered only by domain, so at most one parameter row per domain is expected; if
                // several match, only the first one read is used.
                using (DataAccessCommand cmd = dataContext.CreateSqlCommand(@"
					SELECT Id, DomaineId, ImpPackLstFormCode, ImpPropColFormCode, ImpBordExpFormCode, ImpEtiquPalFormCode, ImpEtiquArtFormCode, ImpEtiquColFormCode, ImpPrepProdFormCode, ImpAvisExpFormCode, ImpCMRFormCode, OptiRemplissage, RegrpCondi, RegrpEmballage, BonTransp, ImpEtiquColActif, ImpEtiquColNb, ImpEtiquPalActif, ImpEtiquPalNb, ImpEtiquArtActif, ImpEtiquArtNb, ImpPropColActif, ImpPropColNb, ImpBordExpActif, ImpBordExpNb, ImpPrepProdActif, ImpPrepProdNb, ImpPackLstActif, ImpPackLstNb, ImpAvisExpActif, ImpAvisExpNb, ImpCMRActif, ImpCMRNb, ImpBonTranspGrp, ImpEtiquColGrp, ImpEtiquPalGrp, ImpEtiquArtGrp, ImpPropColGrp, ImpBordExpGrp, ImpPrepProdGrp, ImpPackLstGrp, ImpAvisExpGrp, ImpCMRGrp, CompteurExpedition
					FROM GCGestCom.EXPParamGen
                    WHERE DomaineId=@DOMAINEID"))
				{
                    // The domain always comes from GCService.RenvoyerDomaine, not from the caller.
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

					using (var dataReader = cmd.ExecuteReader())
					{
                        // An empty result leaves retVal null, which the check below turns into an
                        // early return.
                        if (dataReader.Read())
						{
                            retVal = CreerParamExpedDepuisDataReader(dataReader);
						}
					}
				}

				// Stops before the child query when the first query failed or found no row.
				// Otherwise retVal.Id below would be read from null. This path returns without
				// calling Complete.
				if(!br.IsSuccess || retVal == null)
				{
					return null;
				}

                // Loads the units of this parameter set, filtered by both the current domain and
                // the Id just read.
                using (DataAccessCommand cmd = dataContext.CreateSqlCommand(@"
        					SELECT TransporteurId, ConditionnementId, Coef	FROM GCGestCom.EXPParamGenUniteTransport
                            WHERE DomaineId=@DOMAINEID AND EXPParamGenId=@Id"))
                {
                    // The Id comes from the first query, which ties the child rows to the header
                    // that was loaded.
                    cmd.SetParam(ParametresSQLExpeditions.EXPParam.Id.ParameterName, retVal.Id);
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // Each row is appended to the collection that ParamExped already holds,
                        // since nothing here creates it. With zero rows, the collection stays as
                        // the constructor left it.
                        while (dataReader.Read())
                        {
                            retVal.UniteTransporteur.Add(CreerUniteTransporteurDepuisDataReader(dataReader));
                        }
                    }
                }


				// If the child query failed, Complete is skipped, but retVal is still returned
				// below with whatever units were added before the failure.
				if(br.IsSuccess)
				{
					dataContext.Complete();
				}
			}

			return retVal;
		}
		#endregion
                
		#region ModifieParamExped
		/// <summary>
		/// Modification du paramExped
		/// </summary>
		/// <param name="paramExped">paramExped</param>
		/// <param name="br">Provides information about the result of a business process.</param>
		public static void ModifieParamExped(ParamExped paramExped, BusinessResult br)
		{
			// The UPDATE, the DELETE and the INSERTs share this session. Complete is called only
			// at the end, when br still reports success after all of them.
			using (var dataContext = new GCDataAccessSession(br, typeof(ParamExpedDAL)))
			{
                // Matches on Id alone and rewrites DomaineId with the current domain.
                // CompteurExpedition is not in the SET list, so a save never changes the counter
                // read by ChargeParamExped.
                using (DataAccessCommand cmd = dataContext.CreateSqlCommand(@"
					UPDATE GCGestCom.EXPParamGen SET DomaineId = @DomaineId, 
                        ImpPropColFormCode = @ImpPropColFormCode, 
                        ImpBordExpFormCode = @ImpBordExpFormCode, 
                        ImpEtiquPalFormCode = @ImpEtiquPalFormCode, 
                        ImpEtiquArtFormCode = @ImpEtiquArtFormCode, 
                        ImpPackLstFormCode = @ImpPackLstFormCode, 
                        ImpEtiquColFormCode = @ImpEtiquColFormCode, 
                        ImpPrepProdFormCode = @ImpPrepProdFormCode, 
                        ImpAvisExpFormCode = @ImpAvisExpFormCode, 
                        ImpCMRFormCode = @ImpCMRFormCode, 
                        OptiRemplissage = @OptiRemplissage, 
                        RegrpCondi = @RegrpCondi, 
                        RegrpEmballage = @RegrpEmballage, 
                        BonTransp = @BonTransp, 
                        ImpBonTranspGrp = @ImpBonTranspGrp, 
                        ImpEtiquColActif = @ImpEtiquColActif, 
                        ImpEtiquColNb = @ImpEtiquColNb, 
                        ImpEtiquColGrp = @ImpEtiquColGrp,
                        ImpEtiquPalActif = @ImpEtiquPalActif, 
                        ImpEtiquPalNb = @ImpEtiquPalNb, 
                        ImpEtiquPalGrp = @ImpEtiquPalGrp,
                        ImpEtiquArtActif = @ImpEtiquArtActif, 
                        ImpEtiquArtNb = @ImpEtiquArtNb, 
                        ImpEtiquArtGrp = @ImpEtiquArtGrp,
                        ImpPropColActif = @ImpPropColActif, 
                        ImpPropColNb = @ImpPropColNb, 
                        ImpPropColGrp = @ImpPropColGrp,
                        ImpBordExpActif = @ImpBordExpActif, 
                        ImpBordExpNb = @ImpBordExpNb,
                        ImpBordExpGrp = @ImpBordExpGrp, 
                        ImpPrepProdActif = @ImpPrepProdActif, 
                        ImpPrepProdNb = @ImpPrepProdNb, 
                        ImpPrepProdGrp = @ImpPrepProdGrp,
                        ImpPackLstActif = @ImpPackLstActif, 
                        ImpPackLstNb = @ImpPackLstNb, 
                        ImpPackLstGrp = @ImpPackLstGrp,
                        ImpAvisExpActif = @ImpAvisExpActif, 
                        ImpAvisExpNb = @ImpAvisExpNb, 
                        ImpAvisExpGrp = @ImpAvisExpGrp,
                        ImpCMRActif = @ImpCMRActif, 
                        ImpCMRNb = @ImpCMRNb,
                        ImpCMRGrp = @ImpCMRGrp
					WHERE Id = @Id"))
				{
                    // Parameters here are built with SqlParameterHelper and added to
                    // cmd.Parameters directly, rather than through SetParam. SqlClient binds by
                    // name, so order does not matter, but every ParameterName must match a
                    // placeholder in the statement above.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPackLstFormCode.ParameterName, paramExped.ImpPackLstFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPropColFormCode.ParameterName, paramExped.ImpPropColFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpBordExpFormCode.ParameterName, paramExped.ImpBordExpFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquPalFormCode.ParameterName, paramExped.ImpEtiquPalFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquArtFormCode.ParameterName, paramExped.ImpEtiquArtFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquColFormCode.ParameterName, paramExped.ImpEtiquColFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPrepProdFormCode.ParameterName, paramExped.ImpPrepProdFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpAvisExpFormCode.ParameterName, paramExped.ImpAvisExpFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpCMRFormCode.ParameterName, paramExped.ImpCMRFormCode));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.OptiRemplissage.ParameterName, paramExped.OptiRemplissage));
                    // The two enums are written through EnumHelper.GetDataValue. The stored
                    // strings must be ones that GetValueOfEnum in CreerParamExpedDepuisDataReader
                    // can read back, or the next load will not round-trip.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.RegrpCondi.ParameterName, EnumHelper.GetDataValue(paramExped.RegrpCondi)));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.RegrpEmballage.ParameterName, EnumHelper.GetDataValue(paramExped.RegrpEmballage)));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.BonTransp.ParameterName, paramExped.BonTransp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpBonTranspGrp.ParameterName, paramExped.ImpBonTranspGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquColActif.ParameterName, paramExped.ImpEtiquColActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquColNb.ParameterName, paramExped.ImpEtiquColNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquColGrp.ParameterName, paramExped.ImpEtiquColGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquPalActif.ParameterName, paramExped.ImpEtiquPalActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquPalNb.ParameterName, paramExped.ImpEtiquPalNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquPalGrp.ParameterName, paramExped.ImpEtiquPalGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquArtActif.ParameterName, paramExped.ImpEtiquArtActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquArtNb.ParameterName, paramExped.ImpEtiquArtNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpEtiquArtGrp.ParameterName, paramExped.ImpEtiquArtGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPropColActif.ParameterName, paramExped.ImpPropColActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPropColNb.ParameterName, paramExped.ImpPropColNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPropColGrp.ParameterName, paramExped.ImpPropColGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpBordExpActif.ParameterName, paramExped.ImpBordExpActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpBordExpNb.ParameterName, paramExped.ImpBordExpNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpBordExpGrp.ParameterName, paramExped.ImpBordExpGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPrepProdActif.ParameterName, paramExped.ImpPrepProdActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPrepProdNb.ParameterName, paramExped.ImpPrepProdNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPrepProdGrp.ParameterName, paramExped.ImpPrepProdGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPackLstActif.ParameterName, paramExped.ImpPackLstActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPackLstNb.ParameterName, paramExped.ImpPackLstNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpPackLstGrp.ParameterName, paramExped.ImpPackLstGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpAvisExpActif.ParameterName, paramExped.ImpAvisExpActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpAvisExpNb.ParameterName, paramExped.ImpAvisExpNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpAvisExpGrp.ParameterName, paramExped.ImpAvisExpGrp));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpCMRActif.ParameterName, paramExped.ImpCMRActif));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpCMRNb.ParameterName, paramExped.ImpCMRNb));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.ImpCMRGrp.ParameterName, paramExped.ImpCMRGrp));

                    // The Id fills the WHERE clause, so it must be the Id of an existing row,
                    // typically the one read by ChargeParamExped.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLExpeditions.EXPParam.Id.ParameterName, paramExped.Id));

                    // The affected-row count is not examined: if no row has this Id, the UPDATE
                    // changes nothing and the method goes on to rewrite the units.
                    cmd.ExecuteNonQuery();
				}


				// The units are replaced only if the UPDATE succeeded.
				if(br.IsSuccess)
				{
                    // Deletes every stored unit of this parameter set in the current domain. The
                    // stored set then becomes exactly paramExped.UniteTransporteur; an empty
                    // collection leaves no units at all.
                    using (DataAccessCommand cmd = dataContext.CreateSqlCommand(@"
        					DELETE FROM GCGestCom.EXPParamGenUniteTransport
        					WHERE DomaineId = @DomaineId AND EXPParamGenId=@EXPParamGenId"))
                    {
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        cmd.SetParam(ParametresSQLExpeditions.EXPParamUniteTransporteur.EXPParamGenId.ParameterName, paramExped.Id);

                        cmd.ExecuteNonQuery();
                    }

                    // Inserts run only if the DELETE succeeded, so a failed delete never leads to
                    // duplicated units.
                    if (br.IsSuccess)
                    {
                        // Each unit gets its own command and INSERT. A failure in one INSERT does
                        // not stop the loop, but it keeps Complete from being called below.
                        foreach (UniteTransporteur unite in paramExped.UniteTransporteur)
                        {
                            using (DataAccessCommand cmd = dataContext.CreateSqlCommand(
                                "INSERT INTO GCGestCom.EXPParamGenUniteTransport(Id, DomaineId, EXPParamGenId, ConditionnementId, TransporteurId, Coef) VALUES (@ID, @DOMAINEID, @EXPParamGenId, @CONDITIONNEMENTID, @TRANSPORTEURID, @COEF)"))
                            {
                                // A fresh Guid is made for every row, so unit row Ids change on
                                // each save. Nothing in this code relies on keeping them.
                                cmd.SetParam("@ID", System.Guid.NewGuid());

                                // ConditionnementId is written as it stands, with no null
                                // handling, unlike TransporteurId below.
                                cmd.SetParam(ParametresSQLExpeditions.EXPParamUniteTransporteur.ConditionnementId.ParameterName, unite.ConditionnementId);
                                
                                // When the transporter Guid fails the IsNullOrEmpty check, a null
                                // is written instead of the value, so an empty transporter is
                                // stored as a null column.
                                if (!unite.TransporteurId.IsNullOrEmpty())
                                {
                                    cmd.SetParam(ParametresSQLExpeditions.EXPParamUniteTransporteur.TransporteurId.ParameterName, unite.TransporteurId);
                                }
                                else
                                {
                                    // The cast gives the null literal the type Guid?, so SetParam
                                    // gets a typed nullable value for this parameter.
                                    cmd.SetParam(ParametresSQLExpeditions.EXPParamUniteTransporteur.TransporteurId.ParameterName, (System.Guid?)null);
                                }
                                // The coefficient is stored as the double read back by
                                // CreerUniteTransporteurDepuisDataReader.
                                cmd.SetParam(ParametresSQLExpeditions.EXPParamUniteTransporteur.Coef.ParameterName, unite.Coef);
                                cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                // Links the new row to the header that was just updated, matching
                                // the filter of the DELETE above.
                                cmd.SetParam(ParametresSQLExpeditions.EXPParamUniteTransporteur.EXPParamGenId.ParameterName, paramExped.Id);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
				}
                
				// Reached even when an earlier step failed, but Complete runs only if the UPDATE,
				// the DELETE and every INSERT left br successful.
				if (br.IsSuccess)
				{
					dataContext.Complete();
				}
			}
        }
		#endregion

        #region Vérification si un code forme est utiliser
		/// <summary>
        /// Vérifie si le code forme est utiliser par le bordereau d'expedition
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormeBordereauExpedition(string codeForme, BusinessResult br)
        {
            // Each public check passes a fixed EXPParamGen column name to EstUtiliserForme. That
            // name is placed directly in the SQL text, so it must stay a real column of that
            // table.
            return EstUtiliserForme("ImpBordExpFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si le code forme est utiliser par l'avis d'expedition
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormeAvisExpedition(string codeForme, BusinessResult br)
        {
            // Same check as the others, against the column that holds the shipping notice form
            // code.
            return EstUtiliserForme("ImpAvisExpFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si le code forme est utiliser par la proposition de colisage
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormePropositionColisage(string codeForme, BusinessResult br)
        {
            return EstUtiliserForme("ImpPropColFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si le code forme est utiliser par la préparations produits
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormePreparationProduits(string codeForme, BusinessResult br)
        {
            // Checks the product preparation form code column. Only seven of the nine form code
            // columns have a check here; ImpPackLstFormCode and ImpCMRFormCode have none.
            return EstUtiliserForme("ImpPrepProdFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si le code forme est utiliser par les étiquettes colis
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormeEtiquetteColis(string codeForme, BusinessResult br)
        {
            // The three label checks (parcel, pallet and item) differ only in the column name they
            // pass.
            return EstUtiliserForme("ImpEtiquColFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si le code forme est utiliser par les étiquettes palettes
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormeEtiquettePalette(string codeForme, BusinessResult br)
        {
            return EstUtiliserForme("ImpEtiquPalFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si le code forme est utiliser par les étiquettes articles
        /// </summary>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>Code forme utiliser</returns>
        public static bool EstUtiliserFormeEtiquetteArticle(string codeForme, BusinessResult br)
        {
            return EstUtiliserForme("ImpEtiquArtFormCode", codeForme, br);
        }

        /// <summary>
        /// Vérifie si un code forme est utiliser
        /// </summary>
        /// <param name="champCodeForme">Champs code forme dans la base de données</param>
        /// <param name="codeForme">Code forme</param>
        /// <param name="br">Provides information about the result of a business process.</param>
        /// <returns>True si le code est utiliser</returns>
        private static bool EstUtiliserForme(string champCodeForme, string codeForme, BusinessResult br)
        {
            // Stays false when the query throws a SqlException or returns no row, so a failed
            // check reads as "not used".
            bool retVal = false;

            using (GCDataAccessSession dataContext = new GCDataAccessSession(br, typeof(ParamExpedDAL)))
            {
                // The column name is concatenated because a SQL parameter cannot stand for a
                // column. For example, EstUtiliserFormeEtiquetteColis builds "... WHERE
                // ImpEtiquColFormCode = @ImpAvisExpFormCode AND DomaineId = @DOMAINEID". The IF
                // EXISTS form always returns a single row holding 1 or 0.
                using (DataAccessCommand cmd = dataContext.CreateSqlCommand("IF EXISTS (SELECT * FROM GCGestCom.EXPParamGen WHERE " + champCodeForme + " = @ImpAvisExpFormCode AND DomaineId = @DOMAINEID) SELECT 1 ELSE SELECT 0"))
                {
                    try
                    {
                        // The form code is bound to the placeholder named after the shipping
                        // notice column, whichever column is being tested. The parameter name must
                        // keep matching the literal @ImpAvisExpFormCode in the SQL above.
                        cmd.SetParam(ParametresSQLExpeditions.EXPParam.ImpAvisExpFormCode.ParameterName, codeForme);
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // SELECT 1 and SELECT 0 return SQL Server int literals, so the
                                // boxed value unboxes directly to int. Example: a match yields 1,
                                // so retVal is true.
                                retVal = (int)dr[0] == 1;
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // Only SqlException is caught. It is handed to
                        // GcSqlExceptionHandler.Analyze together with br, and other exception
                        // types leave the method.
                        GcSqlExceptionHandler.Analyze(typeof(ParamExpedDAL), sqlEx, br);
                    }
                }

                // Complete is called only if br still reports success after the query and any
                // exception analysis.
                if (br.IsSuccess)
                {
                    dataContext.Complete();
                }

            }

            // True only when a row in the current domain holds exactly this form code in the given
            // column.
            return retVal;
        }
        #endregion
	}
}
