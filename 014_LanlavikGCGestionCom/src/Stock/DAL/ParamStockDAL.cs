/*
 * Reads and writes the stock settings row that GCGestCom.ParamStock holds for the current domain.
 * It also handles the simplified stock-edition settings in GCGestCom.ParamEditionSimpl, which that
 * row points to through ParamEditionSimplId. Every method opens its own GCDataAccessSession bound
 * to a BusinessResult, filters by the domain id from GCService.RenvoyerDomaine(), and calls
 * Complete on the session only when that result still reports success. Most methods record errors
 * in a BusinessResult passed in by the caller, while the effervescent and beer message methods
 * create and return their own. ChargerParamStock and SauverParamStock call the ParamEditionSimpl
 * load and save methods while their own session is open, and ControlerParametresModifies compares
 * a modified ParamStock with the stored one before it is saved.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Gamma.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Holds no fields, so no state carries over between calls; each method builds its command,
    /// runs it and disposes its session before returning.
    /// </summary>
    public static class ParamStockDAL
    {
        #region Méthodes d'accès aux données

        /// <summary>
        /// Hands out the next piece number for the domain. The UPDATE with OUTPUT INSERTED
        /// increments the counter and returns the new value in one statement, so another caller
        /// cannot slip in between the read and the increment. Example: a stored NrPiece of 41
        /// becomes 42 and 42 is returned. If the domain has no ParamStock row, nothing is updated,
        /// no row is read and 0 is returned.
        /// </summary>
        public static int RenvoyerEtIncrementerNrPiece(BusinessResult businessResult)
        {
            // Stays 0 when no row comes back, and callers then receive 0 as the piece number.
            int nrPiece = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_NR_PIECE = "UPDATE GCGestCom.ParamStock SET NrPiece = (NrPiece + 1) OUTPUT INSERTED.NrPiece WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_NR_PIECE))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            // OUTPUT INSERTED yields the value after the increment, not the value
                            // before it.
                            nrPiece = LectureEtConversionDonnees.LitDataReader<int>(readerResult, "NrPiece", 0);
                        }
                    }
                }

                // Marking the session complete only on success means that an error recorded in
                // businessResult during the command leaves the session uncompleted when the using
                // block disposes it; every method in this class ends the same way.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return nrPiece;
        }

        /// <summary>
        /// Reads the VoirMsgMiseBtHabillage flag for the current domain. Returns false when no
        /// ParamStock row exists, since the variable is then never assigned; false is also the
        /// fallback given to LitDataReader for the column.
        /// </summary>
        public static bool VoirMsgMiseBtHabillage(BusinessResult businessResult)
        {
            bool voirMsgMiseBtHabillage = false;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                // Only the first returned row is read; the DomaineId filter is what picks the
                // current domain's row.
                const string SELECT_IMPRIMER_CONS = "SELECT VoirMsgMiseBtHabillage FROM GCGestCom.ParamStock WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(SELECT_IMPRIMER_CONS))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            voirMsgMiseBtHabillage = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "VoirMsgMiseBtHabillage", false);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return voirMsgMiseBtHabillage;
        }

        /// <summary>
        /// Writes valeurParam into VoirMsgMiseBtHabillage for the current domain. The affected row
        /// count is not checked, so with no ParamStock row for the domain the call changes nothing
        /// and records no error here.
        /// </summary>
        public static void SauverVoirMsgMiseBtHabillage(bool valeurParam, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_IMPRIMER_CONS = "UPDATE GCGestCom.ParamStock Set VoirMsgMiseBtHabillage = @VOIRMSGMISEBTHABILLAGE WHERE DomaineId = @DOMAINEID";


                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_IMPRIMER_CONS))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The parameter name comes from ParametresSQLStock and has to match the
                    // @VOIRMSGMISEBTHABILLAGE placeholder in the statement text.
                    command.SetParam(ParametresSQLStock.ParamStock.VoirMsgMiseBtHabillage.ParameterName, valeurParam);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Same read pattern as VoirMsgMiseBtHabillage, applied to the VoirMsgMiseBtVracCial
        /// column: false when no row is found or when the fallback applies.
        /// </summary>
        public static bool VoirMsgMiseBtVracCial(BusinessResult businessResult)
        {
            bool voirMsgMiseBtVracCial = false;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string SELECT_IMPRIMER_CONS = "SELECT VoirMsgMiseBtVracCial FROM GCGestCom.ParamStock WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(SELECT_IMPRIMER_CONS))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            voirMsgMiseBtVracCial = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "VoirMsgMiseBtVracCial", false);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return voirMsgMiseBtVracCial;
        }

        /// <summary>
        /// Counterpart of VoirMsgMiseBtVracCial: stores valeurParam for the current domain and
        /// ignores the affected row count.
        /// </summary>
        public static void SauverVoirMsgMiseBtVracCial(bool valeurParam, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_IMPRIMER_CONS = "UPDATE GCGestCom.ParamStock Set VoirMsgMiseBtVracCial = @VOIRMSGMISEBTVRACCIAL WHERE DomaineId = @DOMAINEID";


                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_IMPRIMER_CONS))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.ParamStock.VoirMsgMiseBtVracCial.ParameterName, valeurParam);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Reads VoirMsgMiseBtAdditionEffervescent without a caller-supplied result. The method
        /// creates a BusinessResult&lt;bool&gt;, uses it both as the session's error holder and as
        /// the return value, and puts the flag in its Value, so callers read IsSuccess and Value
        /// from the same object.
        /// </summary>
        public static BusinessResult<bool> VoirMsgMiseBtEffervescentSansAddition()
        {
            BusinessResult<bool> voirMsgMiseBtEffervescentSansAddition = new BusinessResult<bool>();
            // Preset so that Value is false when no row is found.
            voirMsgMiseBtEffervescentSansAddition.Value = false;

            using (GCDataAccessSession session = new GCDataAccessSession(voirMsgMiseBtEffervescentSansAddition, typeof(ParamStockDAL)))
            {
                // The column is aliased VoirMsg, so the read below must use the alias, not the
                // column name.
                const string SELECT_IMPRIMER_CONS = "SELECT VoirMsgMiseBtAdditionEffervescent AS VoirMsg FROM GCGestCom.ParamStock WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(SELECT_IMPRIMER_CONS))
                {
                    // The parameter name is a literal here rather than a ParametresSQLCommun
                    // constant, and it must keep matching @DOMAINEID.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            voirMsgMiseBtEffervescentSansAddition.Value = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "VoirMsg", false);
                        }
                    }
                }

                if (voirMsgMiseBtEffervescentSansAddition.IsSuccess)
                {
                    session.Complete();
                }
            }

            return voirMsgMiseBtEffervescentSansAddition;
        }

        /// <summary>
        /// Stores the flag in VoirMsgMiseBtAdditionEffervescent, the column read by
        /// VoirMsgMiseBtEffervescentSansAddition, and returns a new BusinessResult carrying any
        /// error the session recorded.
        /// </summary>
        public static BusinessResult SauverVoirMsgMiseBtEffervescentSansAddition(bool valeurParam)
        {
            // Created before the session so the session has a result to record errors into.
            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_IMPRIMER_CONS = "UPDATE GCGestCom.ParamStock Set VoirMsgMiseBtAdditionEffervescent = @VOIRMSG WHERE DomaineId = @DOMAINEID";


                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_IMPRIMER_CONS))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // "VOIRMSG" must match the @VOIRMSG placeholder in the UPDATE text.
                    command.SetParam("VOIRMSG", valeurParam);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Updates only ValorisationStock for the current domain and leaves every other ParamStock
        /// column untouched.
        /// </summary>
        public static void SauverValorisationStock(bool valeurParam, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_VALORISATION_STOCK = "UPDATE GCGestCom.ParamStock Set ValorisationStock = @VALORISATIONSTOCK WHERE DomaineId = @DOMAINEID";


                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_VALORISATION_STOCK))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.ParamStock.ValorisationStock.ParameterName, valeurParam);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Shorthand for the partial load, which does not fetch the linked ParamEditionSimpl.
        /// </summary>
        public static ParamStock ChargerParamStock(BusinessResult businessResult)
        {
            return ChargerParamStock(false, businessResult);
        }

        /// <summary>
        /// Builds a ParamStock from the domain's row, or returns null when there is none. With
        /// chargementComplet true, the linked ParamEditionSimpl is loaded too, through a second
        /// session opened inside this one with the same businessResult.
        /// </summary>
        public static ParamStock ChargerParamStock(bool chargementComplet, BusinessResult businessResult)
        {
            ParamStock paramStock = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string SELECT_PARAM_STOCK = "SELECT Id, GestStockVrac, GestStockBtCom, GestStockTirBou, AutoStockVinCondiCuvee, UtilArtGererStockTirBou, StockPhyBtParFisca, CapsStockPhyAppo, CapsStockPhyLivVte, EmbalStockSaisieDoc, CondiStockSaisieDoc, PalStockSaisieDoc, FormImpressionId, NbExemplaire, ValorisationStock, TypeCalcPmpaId, TypeValFabricationId, ParamEditionSimplId FROM GCGestCom.ParamStock WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(SELECT_PARAM_STOCK))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            // The object is created only when a row exists, so a null return
                            // separates "no settings stored" from a row whose flags are all false.
                            paramStock = new ParamStock();
                            paramStock.Id = LectureEtConversionDonnees.LitDataReader<Guid>(readerResult, "Id", Guid.Empty);
                            paramStock.GestStockVrac = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "GestStockVrac", false);
                            paramStock.GestStockBtCom = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "GestStockBtCom", false);
                            paramStock.GestStockTirBou = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "GestStockTirBou", false);
                            paramStock.AutoStockVinCondiCuvee = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "AutoStockVinCondiCuvee", false);
                            paramStock.UtilArtGererStockTirBou = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "UtilArtGererStockTirBou", false);
                            paramStock.StockPhyBtParFisca = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "StockPhyBtParFisca", false);
                            paramStock.CapsStockPhyAppo = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "CapsStockPhyAppo", false);
                            paramStock.CapsStockPhyLivVte = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "CapsStockPhyLivVte", false);
                            paramStock.EmbalStockSaisieDoc = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "EmbalStockSaisieDoc", false);
                            paramStock.CondiStockSaisieDoc = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "CondiStockSaisieDoc", false);
                            paramStock.PalStockSaisieDoc = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "PalStockSaisieDoc", false);
                            // FormImpressionId falls back to null and NbExemplaire to 0 when the
                            // column gives no value.
                            paramStock.FormImpressionId = LectureEtConversionDonnees.LitDataReader<string>(readerResult, "FormImpressionId", null);
                            paramStock.NbExemplaire = LectureEtConversionDonnees.LitDataReader<int>(readerResult, "NbExemplaire", 0);
                            paramStock.ValorisationStock = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "ValorisationStock", false);
                            // Enum columns go through LitDataReaderEnum with a fallback: Moyenne
                            // for the PMPA calculation type and SelonPmpa for the manufacturing
                            // valuation.
                            paramStock.TypeCalcPmpa = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.TypeCalcPmpaEnum>(readerResult, "TypeCalcPmpaId", StockCst.TypeCalcPmpaEnum.Moyenne);
                            paramStock.TypeValFabrication = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.TypeValFabricationEnum>(readerResult, "TypeValFabricationId", StockCst.TypeValFabricationEnum.SelonPmpa);
                            // Guid.Empty is the fallback here, and the IsNullOrEmpty check below
                            // treats it the same as a missing id.
                            paramStock.ParamEditionSimplId = LectureEtConversionDonnees.LitDataReader<Guid>(readerResult, "ParamEditionSimplId", Guid.Empty);
                        }
                    }
                }

                // The nested load runs only for a full load, for a row that was found, and for an
                // id that is neither null nor empty; otherwise ParamEditionSimpl keeps whatever
                // the ParamStock constructor gave it.
                if (chargementComplet && paramStock != null && !paramStock.ParamEditionSimplId.IsNullOrEmpty())
                {
                    // The nested load shares businessResult and runs before the success check
                    // below. If it leaves the result unsuccessful, this session is not completed
                    // either.
                    paramStock.ParamEditionSimpl = ChargerParamEditionSimplParId(paramStock.ParamEditionSimplId.Value, businessResult);
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return paramStock;
        }

        /// <summary>
        /// Permet de modifier le paramèrtre  EmbalStockSaisieDoc dans la table GCGestCom.ParamStock
        /// </summary>
        /// <param name="embalStockSaisieDoc"></param>
        /// <param name="gestionErreurs"></param>
        public static void ModifierEmbalStockSaisieDoc(bool embalStockSaisieDoc, BusinessResult gestionErreurs)
        {
            // Unlike the SetParam-based methods above, this builds its parameters with
            // SqlParameterHelper.GetParameter and adds them to the command's collection. Only
            // EmbalStockSaisieDoc changes, and the affected row count is not checked.
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(ParamStockDAL)))
            {

                // The leading and trailing spaces in each fragment keep the concatenated keywords
                // apart.
                const string MODIF_DONNEE = " UPDATE GCGestCom.ParamStock "
                                          + " SET EmbalStockSaisieDoc=@EMBALSTOCKSAISIEDOC "
                                          + " WHERE DomaineId=@DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(MODIF_DONNEE))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.EmbalStockSaisieDoc.ParameterName, embalStockSaisieDoc));

                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet de modifier le paramèrtre  CondiStockSaisieDoc dans la table GCGestCom.ParamStock
        /// </summary>
        /// <param name="condiStockSaisieDoc"></param>
        /// <param name="gestionErreurs"></param>
        public static void ModifierCondiStockSaisieDoc(bool condiStockSaisieDoc, BusinessResult gestionErreurs)
        {
            // Same pattern as ModifierEmbalStockSaisieDoc, changing only CondiStockSaisieDoc for
            // the current domain.
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(ParamStockDAL)))
            {

                const string MODIF_DONNEE = " UPDATE GCGestCom.ParamStock "
                                          + " SET CondiStockSaisieDoc=@CONDISTOCKSAISIEDOC "
                                          + " WHERE DomaineId=@DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(MODIF_DONNEE))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.CondiStockSaisieDoc.ParameterName, condiStockSaisieDoc));

                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet de modifier le paramèrtre  PalStockSaisieDoc dans la table GCGestCom.ParamStock
        /// </summary>
        /// <param name="palStockSaisieDoc"></param>
        /// <param name="gestionErreurs"></param>
        public static void ModifierPalStockSaisieDoc(bool palStockSaisieDoc, BusinessResult gestionErreurs)
        {
            // Same pattern as ModifierEmbalStockSaisieDoc, changing only PalStockSaisieDoc for the
            // current domain.
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(ParamStockDAL)))
            {

                const string MODIF_DONNEE = " UPDATE GCGestCom.ParamStock "
                                          + " SET PalStockSaisieDoc=@PALSTOCKSAISIEDOC "
                                          + " WHERE DomaineId=@DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(MODIF_DONNEE))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.PalStockSaisieDoc.ParameterName, palStockSaisieDoc));

                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Writes every setting of paramStock to the domain's row in one UPDATE, then saves the
        /// linked ParamEditionSimpl when there is one. ParamEditionSimplId is not part of the first
        /// statement and is only rewritten by the second UPDATE. A ParamStock whose
        /// ParamEditionSimpl is null therefore leaves the stored link as it is.
        /// </summary>
        public static void SauverParamStock(ParamStock paramStock, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                // Sixteen columns are set here. The ConsultStock columns and the VoirMsg flags are
                // left to their own save methods.
                const string UPDATE_PARAM_STOCK = "UPDATE GCGestCom.ParamStock Set GestStockVrac = @GESTSTOCKVRAC, GestStockBtCom = @GESTSTOCKBTCOM, GestStockTirBou = @GESTSTOCKTIRBOU, AutoStockVinCondiCuvee = @AUTOSTOCKVINCONDICUVEE, UtilArtGererStockTirBou = @UTILARTGERERSTOCKTIRBOU, StockPhyBtParFisca = @STOCKPHYBTPARFISCA, CapsStockPhyAppo = @CAPSSTOCKPHYAPPO, CapsStockPhyLivVte = @CAPSSTOCKPHYLIVVTE, EmbalStockSaisieDoc = @EMBALSTOCKSAISIEDOC, CondiStockSaisieDoc = @CONDISTOCKSAISIEDOC, PalStockSaisieDoc = @PALSTOCKSAISIEDOC, FormImpressionId = @FORMIMPRESSIONID, NbExemplaire = @NBEXEMPLAIRE, ValorisationStock = @VALORISATIONSTOCK, TypeCalcPmpaId = @TYPECALCPMPAID, TypeValFabricationId = @TYPEVALFABRICATIONID WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_PARAM_STOCK))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.ParamStock.GestStockVrac.ParameterName, paramStock.GestStockVrac);
                    command.SetParam(ParametresSQLStock.ParamStock.GestStockBtCom.ParameterName, paramStock.GestStockBtCom);
                    command.SetParam(ParametresSQLStock.ParamStock.GestStockTirBou.ParameterName, paramStock.GestStockTirBou);
                    command.SetParam(ParametresSQLStock.ParamStock.AutoStockVinCondiCuvee.ParameterName, paramStock.AutoStockVinCondiCuvee);
                    command.SetParam(ParametresSQLStock.ParamStock.UtilArtGererStockTirBou.ParameterName, paramStock.UtilArtGererStockTirBou);
                    command.SetParam(ParametresSQLStock.ParamStock.StockPhyBtParFisca.ParameterName, paramStock.StockPhyBtParFisca);
                    command.SetParam(ParametresSQLStock.ParamStock.CapsStockPhyAppo.ParameterName, paramStock.CapsStockPhyAppo);
                    command.SetParam(ParametresSQLStock.ParamStock.CapsStockPhyLivVte.ParameterName, paramStock.CapsStockPhyLivVte);
                    command.SetParam(ParametresSQLStock.ParamStock.EmbalStockSaisieDoc.ParameterName, paramStock.EmbalStockSaisieDoc);
                    command.SetParam(ParametresSQLStock.ParamStock.CondiStockSaisieDoc.ParameterName, paramStock.CondiStockSaisieDoc);
                    command.SetParam(ParametresSQLStock.ParamStock.PalStockSaisieDoc.ParameterName, paramStock.PalStockSaisieDoc);
                    command.SetParam(ParametresSQLStock.ParamStock.FormImpressionId.ParameterName, paramStock.FormImpressionId);
                    command.SetParam(ParametresSQLStock.ParamStock.NbExemplaire.ParameterName, paramStock.NbExemplaire);
                    command.SetParam(ParametresSQLStock.ParamStock.ValorisationStock.ParameterName, paramStock.ValorisationStock);
                    // Enum values are converted with EnumHelper.GetDataValue before being stored
                    // in the TypeCalcPmpaId and TypeValFabricationId columns.
                    command.SetParam(ParametresSQLStock.ParamStock.TypeCalcPmpaId.ParameterName, EnumHelper.GetDataValue<StockCst.TypeCalcPmpaEnum>(paramStock.TypeCalcPmpa));
                    command.SetParam(ParametresSQLStock.ParamStock.TypeValFabricationId.ParameterName, EnumHelper.GetDataValue<StockCst.TypeValFabricationEnum>(paramStock.TypeValFabrication));

                    command.ExecuteNonQuery();
                }

                //On sauvegarde le param edition simplifiée et on update le id avec le nouveau paramètre ou le param modifié
                if (!paramStock.ParamEditionSimplId.IsNullOrEmpty() && paramStock.ParamEditionSimpl != null)
                {
                    // The edition settings are saved first, in a session opened inside this one
                    // that shares businessResult. A failure there skips the link update below and
                    // leaves this session uncompleted.
                    SauverParamEditionSimpl(paramStock.ParamEditionSimpl, businessResult);
                    if (businessResult.IsSuccess)
                    {
                        // Writes the edition settings' id back into ParamStock.
                        // SauverParamEditionSimpl will already have inserted a row with that id if
                        // none existed.
                        const string UPDATE_PARAM_STOCK_PARAM_EDITION_SIMPL = "UPDATE GCGestCom.ParamStock SET ParamEditionSimplId = @PARAMEDITIONSIMPLID WHERE DomaineId = @DOMAINEID";

                        using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_PARAM_STOCK_PARAM_EDITION_SIMPL))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.SetParam(ParametresSQLStock.ParamStock.ParamEditionSimplId.ParameterName, paramStock.ParamEditionSimplId.IsNullOrEmpty() ? default(Guid?) : paramStock.ParamEditionSimplId);

                            command.ExecuteNonQuery();
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Stores the stock consultation preferences: unit, calculation mode, sort criteria, column
        /// width and digit count. The sort criteria are kept as an XML string built by
        /// RenvoyerFluxXMLAPartirListeCritereStock. The print flags ConsultStockImprCmd and
        /// ConsultStockImprRes are not written here; SauverParamImpressionCarnetCmd handles them.
        /// </summary>
        public static void SauverConsultStockParam(ConsultStockParam consultStockParam, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_CONSULT_STOCK = "UPDATE GCGestCom.ParamStock Set ConsultStockUnite = @CONSULTSTOCKUNITE,  ConsultStockModeCalc = @CONSULTSTOCKMODECALC, ConsultStockCritere = @CONSULTSTOCKCRITERE "
                                                  + " ,ConsultStockLargCol = @CONSULTSTOCKLARGCOL, ConsultStockNbChif=@CONSULTSTOCKNBCHIF "
                                                  + " WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_CONSULT_STOCK))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockUnite.ParameterName, consultStockParam.UniteStockId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockModeCalc.ParameterName, EnumHelper.GetDataValue<ConsultStockModeCalcul>(consultStockParam.ConsultStockModeCalcul)));
                    // Serialisation happens while the parameters are built, so an exception from
                    // DataContractSerializer leaves the method before ExecuteNonQuery runs.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockCritere.ParameterName, RenvoyerFluxXMLAPartirListeCritereStock(consultStockParam)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockLargCol.ParameterName, consultStockParam.LargeurColonnes));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockNbChif.ParameterName, consultStockParam.NbrChiffres));

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Stores the two order-book print flags, ConsultStockImprCmd and ConsultStockImprRes,
        /// which ChargerConsultStockParam reads back as ImprimerCommandesCarnetCmd and
        /// ImprimerReservationsCarnetCmd. Both are always written together.
        /// </summary>
        public static void SauverParamImpressionCarnetCmd(bool imprimerBonCommande, bool imprimerBonReservation, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_CONSULT_STOCK = "UPDATE GCGestCom.ParamStock Set ConsultStockImprCmd = @CONSULTSTOCKIMPRCMD,  ConsultStockImprRes = @CONSULTSTOCKIMPRRES " + " WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_CONSULT_STOCK))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockImprCmd.ParameterName, imprimerBonCommande));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.ConsultStockImprRes.ParameterName, imprimerBonReservation));
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Rebuilds a ConsultStockParam from the consultation columns of the domain's row, or
        /// returns null when there is no row. Each column has its own fallback: EnValeur for the
        /// mode, StockCst.UniteStockCode.Quantite for the unit, 75 for the column width, true for
        /// both print flags and 0 for the digit count.
        /// </summary>
        public static ConsultStockParam ChargerConsultStockParam(BusinessResult businessResult)
        {
            ConsultStockParam consultStockParam = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string SELECT_CONSULT_STOCK = "SELECT ConsultStockUnite,  ConsultStockModeCalc, ConsultStockCritere, ConsultStockLargCol, ConsultStockImprCmd, ConsultStockImprRes, ConsultStockNbChif "
                                                  + " FROM GCGestCom.ParamStock WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(SELECT_CONSULT_STOCK))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            consultStockParam = new ConsultStockParam();
                            consultStockParam.ConsultStockModeCalcul = LectureEtConversionDonnees.LitDataReaderEnum<ConsultStockModeCalcul>(readerResult, "ConsultStockModeCalc", ConsultStockModeCalcul.EnValeur);
                            consultStockParam.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(readerResult, "ConsultStockUnite", StockCst.UniteStockCode.Quantite);
                            // The empty-string fallback for the criteria column yields an empty
                            // list. Stored XML is deserialised into ConsultStockCritere items,
                            // which AddRange appends to CriteresTri.
                            consultStockParam.CriteresTri.AddRange(RenvoyerListeCritereStockAPartirFluxXML(LectureEtConversionDonnees.LitDataReader<string>(readerResult, "ConsultStockCritere", "")));
                            consultStockParam.LargeurColonnes = LectureEtConversionDonnees.LitDataReader<int>(readerResult, "ConsultStockLargCol", 75);
                            consultStockParam.ImprimerCommandesCarnetCmd = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "ConsultStockImprCmd", true);
                            consultStockParam.ImprimerReservationsCarnetCmd = LectureEtConversionDonnees.LitDataReader<bool>(readerResult, "ConsultStockImprRes", true);
                            consultStockParam.NbrChiffres = LectureEtConversionDonnees.LitDataReader<int>(readerResult, "ConsultStockNbChif", 0);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return consultStockParam;
        }

        /// <summary>
        /// Turns the XML stored in ConsultStockCritere back into a list. Null or empty input
        /// returns an empty list without touching the serializer. Other text is encoded as UTF-8
        /// into a MemoryStream and read by a DataContractSerializer for
        /// List&lt;ConsultStockCritere&gt;, the same type RenvoyerFluxXMLAPartirListeCritereStock
        /// writes.
        /// </summary>
        private static List<ConsultStockCritere> RenvoyerListeCritereStockAPartirFluxXML(string fluxAEtudier)
        {
            List<ConsultStockCritere> criteres = new List<ConsultStockCritere>();

            if (string.IsNullOrEmpty(fluxAEtudier))
            {
                return criteres;
            }

            using (MemoryStream streamFlux = new MemoryStream())
            {
                byte[] infoFlux = Encoding.UTF8.GetBytes(fluxAEtudier);
                streamFlux.Write(infoFlux, 0, infoFlux.Length);
                DataContractSerializer serializer = new DataContractSerializer(typeof(List<ConsultStockCritere>));
                // Writing leaves the stream position at the end; without rewinding to 0,
                // ReadObject would find no data to read.
                streamFlux.Seek(0, SeekOrigin.Begin);
                // Text that is not valid XML for this contract makes ReadObject throw. Nothing
                // here catches it, so the exception propagates out of ChargerConsultStockParam.
                criteres = (List<ConsultStockCritere>)serializer.ReadObject(streamFlux);
            }

            return criteres;
        }

        /// <summary>
        /// Serialises consultStockParam.CriteresTri to an XML string with DataContractSerializer,
        /// for storage in ConsultStockCritere. An empty list still produces a root element, not an
        /// empty string.
        /// </summary>
        private static string RenvoyerFluxXMLAPartirListeCritereStock(ConsultStockParam consultStockParam)
        {
            string info = "";

            DataContractSerializer serializer = new DataContractSerializer(typeof(List<ConsultStockCritere>));

            using (MemoryStream streamFlux = new MemoryStream())
            {
                serializer.WriteObject(streamFlux, consultStockParam.CriteresTri);
                // ToArray copies the whole buffer whatever the stream position is, so no rewind is
                // needed before decoding the bytes as UTF-8.
                info = Encoding.UTF8.GetString(streamFlux.ToArray());
            }

            return info;
        }

        /// <summary>
        /// Compares a modified ParamStock with the stored one before it is saved and reports,
        /// through out parameters, which stock change it implies. Both outputs start as false and
        /// null, and they stay that way when paramStockModifie is null, when no stored row exists
        /// or when loading fails. Turning on UtilArtGererStockTirBou can also add a warning to
        /// businessResult.
        /// </summary>
        public static void ControlerParametresModifies(ParamStock paramStockModifie, BusinessResult businessResult, out bool modificationStockParEtatFiscal, out StockCst.ChangementOptionStockEtPMP? changementOptionStockEtPMP)
        {
            modificationStockParEtatFiscal = false;
            changementOptionStockEtPMP = null;

            if (paramStockModifie != null)
            {
                // The partial load is enough, because only flags of ParamStock itself are
                // compared.
                ParamStock paramStockExistant = ChargerParamStock(false, businessResult);

                if (businessResult.IsSuccess && paramStockExistant != null)
                {
                    // A change of ValorisationStock takes priority. Example: stored false and
                    // modified true gives ValidationOptionStockPMP; stored true and modified false
                    // gives AnnulationOptionStockPMP.
                    if (paramStockExistant.ValorisationStock != paramStockModifie.ValorisationStock)
                    {
                        if (!paramStockExistant.ValorisationStock)
                        {
                            changementOptionStockEtPMP = StockCst.ChangementOptionStockEtPMP.ValidationOptionStockPMP;
                        }
                        else
                        {
                            changementOptionStockEtPMP = StockCst.ChangementOptionStockEtPMP.AnnulationOptionStockPMP;
                        }
                    }

                    if (!changementOptionStockEtPMP.HasValue)
                    {
                        // Checked only when ValorisationStock did not change and is on in the
                        // modified settings. Example: stored StockPhyBtParFisca false and modified
                        // true gives MiseEnPlacePMPStockMagasin; stored true and modified false
                        // gives MiseEnPlacePMPStockMethodeFiscale. With ValorisationStock off, a
                        // change of this flag sets no value here.
                        if (paramStockModifie.ValorisationStock && paramStockExistant.StockPhyBtParFisca != paramStockModifie.StockPhyBtParFisca)
                        {
                            if (!paramStockExistant.StockPhyBtParFisca)
                            {
                                changementOptionStockEtPMP = StockCst.ChangementOptionStockEtPMP.MiseEnPlacePMPStockMagasin;
                            }
                            else
                            {
                                changementOptionStockEtPMP = StockCst.ChangementOptionStockEtPMP.MiseEnPlacePMPStockMethodeFiscale;
                            }
                        }                        
                    }

                    // Runs only when UtilArtGererStockTirBou goes from off to on. Turning it off,
                    // or leaving it unchanged, skips the stock check.
                    if (!paramStockExistant.UtilArtGererStockTirBou && paramStockModifie.UtilArtGererStockTirBou)
                    {
                        bool isTrancheAttributReference = false;

                        // A separate session using the same businessResult, opened after the
                        // stored settings were loaded in their own session.
                        using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
                        {
                            // The batch returns 1 when the domain has at least one stock line with
                            // a non-zero QuantitePhysique, QuantiteBRVente, QuantiteBCVente or
                            // QuantiteBCAchat whose product has type
                            // ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC and whose
                            // conditioning product code is not ProduitCst.CodeCondiCst.Vrac.
                            // Otherwise it returns 0. The two constants are spliced into the text
                            // as quoted literals rather than passed as parameters.
                            const string SELECT_TBREF_STOCK = " IF EXISTS(  SELECT S.Id " +
                                                              " FROM GcGestCom.Stock S inner join GCGestCom.Produit P on P.DomaineId=S.DomaineId AND P.Id = S.ProduitId inner join GCGestCom.Produit C on C.DomaineId=S.DomaineId AND C.Id = S.CondiProduitId " +
                                                              " WHERE S.DomaineId=@DOMAINEID AND (S.QuantitePhysique <> 0 OR QuantiteBRVente <> 0 OR QuantiteBCVente <> 0 OR QuantiteBCAchat <> 0)  " +
                                                              " AND P.TypeProduitId='" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC + "' AND C.Code <> '" + ProduitCst.CodeCondiCst.Vrac + "' ) SELECT 1 ELSE SELECT 0 ";

                            using (DataAccessCommand command = session.CreateSqlCommand(SELECT_TBREF_STOCK))
                            {
                                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                                using (DataAccessReaderResult readerResult = command.ExecuteReader())
                                {
                                    if (readerResult.Read())
                                    {
                                        // SELECT 1 and SELECT 0 yield int values, which is the
                                        // type the cast expects.
                                        isTrancheAttributReference = (int)readerResult[0] == 1;
                                    }
                                }
                            }

                            if (businessResult.IsSuccess)
                            {
                                session.Complete();
                            }
                        }

                        // A match is reported as a Warning violation of kind TBEnStock on
                        // paramStockModifie through businessResult.EntitiesRef. This method does
                        // nothing else to stop the change.
                        if (isTrancheAttributReference)
                        {
                            businessResult.EntitiesRef[paramStockModifie].Violations.Add(BusinessErrorKindsGestionCom.ParamStock.TBEnStock, Lanlavik.Data.BusinessViolationLevel.Warning, BusinessErrorResGestionCom.ParamStock.TBEnStock);
                        }
                    }

                    // Set whenever StockPhyBtParFisca differs, independent of ValorisationStock
                    // and of the PMP outcome above. Example: stored true and modified false gives
                    // true here even with valuation off.
                    modificationStockParEtatFiscal = (paramStockExistant.StockPhyBtParFisca != paramStockModifie.StockPhyBtParFisca);
                }
            }
        }

        /// <summary>
        /// Loads one ParamEditionSimpl row by id within the current domain, or returns null when
        /// none matches. An empty id is sent as a null parameter; under standard null comparison Id
        /// = NULL matches no row, so the result is null.
        /// </summary>
        public static ParamEditionSimpl ChargerParamEditionSimplParId(Guid paramEditionSimplId, BusinessResult br)
        {
            ParamEditionSimpl paramEditionSimpl = null;

            // The shared SELECT text ends with a space, which keeps the table name apart from the
            // appended WHERE.
            string selectParamEditionSimpl = DonnerRequeteSelectionParamEditionSimpl() + "WHERE DomaineId = @DOMAINEID AND Id=@Id";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(selectParamEditionSimpl))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, (!paramEditionSimplId.IsNullOrEmpty() ? paramEditionSimplId : default(Guid?)));

                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            // ValoriserParamEditionSimpl reads the columns listed in
                            // DonnerRequeteSelectionParamEditionSimpl, so the two must stay in
                            // step.
                            paramEditionSimpl = ValoriserParamEditionSimpl(readerResult);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return paramEditionSimpl;
        }

        public static void SauverParamEditionSimpl(ParamEditionSimpl paramEditionSimpl, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamStockDAL)))
            {
                // The update and insert texts use the same placeholder names, so the single set of
                // parameters below serves both statements of the batch. The domain id is needed by
                // both the WHERE clause and the INSERT.
                string updateParamEditionSimpl = DonnerRequeteUpdateParamEditionSimpl() + " WHERE DomaineId = @DOMAINEID AND Id=@ID "
                                               + " IF @@ROWCOUNT=0 "
                                               + " BEGIN " + DonnerRequeteInsertParamEditionSimpl() + " END ";

                using (DataAccessCommand command = session.CreateSqlCommand(updateParamEditionSimpl))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, (!paramEditionSimpl.Id.IsNullOrEmpty() ? paramEditionSimpl.Id : default(Guid?)));

                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.AffArtNonVis.ParameterName, paramEditionSimpl.AfficherArtNonVisibles);
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.AffArtStockFinZero.ParameterName, paramEditionSimpl.AfficherArtStockFinZero);
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.AffFamNonVis.ParameterName, paramEditionSimpl.AfficherFamNonVisibles);
                    // Enum values are converted with EnumHelper.GetDataValue before being stored.
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.ChoixLibArticles.ParameterName, EnumHelper.GetDataValue<StockCst.ChoixLibelleEditionEnum>(paramEditionSimpl.ChoixLibArticles));
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.ChoixLibDepots.ParameterName, EnumHelper.GetDataValue<StockCst.ChoixLibelleEditionEnum>(paramEditionSimpl.ChoixLibDepots));                    
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.RuptureDepot.ParameterName, paramEditionSimpl.RuptureDepot);
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.ChoixValorisation.ParameterName, EnumHelper.GetDataValue<StockCst.ValorisationEnum>(paramEditionSimpl.ChoixValorisation));
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.DetailArticle.ParameterName, paramEditionSimpl.DetailArticle);
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.DetailLot.ParameterName, paramEditionSimpl.DetailLot);
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.SelectArtNonMvt.ParameterName, paramEditionSimpl.SelectionArtNonMvt);
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.UniteTotalisation.ParameterName, EnumHelper.GetDataValue<StockCst.VolAExprimerEnum>(paramEditionSimpl.UniteTotalisation));
                    command.SetParam(ParametresSQLStock.ParamEditionSimpl.AfficherLotsStockZero.ParameterName, paramEditionSimpl.AfficherLotsStockZero);

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Shared SELECT text with no WHERE clause. Callers append their own filter and rely on the
        /// trailing space.
        /// </summary>
        public static string DonnerRequeteSelectionParamEditionSimpl()
        {
            return "SELECT Id, ChoixLibArticles, ChoixLibDepots, DetailArticle, DetailLot, AffArtNonVis, AffFamNonVis, UniteTotalisation, SelectArtNonMvt, ChoixValorisation, AffArtStockFinZero, RuptureDepot, AfficherLotsStockZero " +
                   "FROM GCGestCom.ParamEditionSimpl ";
        }

        public static string DonnerRequeteUpdateParamEditionSimpl()
        {
            return "UPDATE GCGestCom.ParamEditionSimpl SET Id=@ID, ChoixLibArticles=@CHOIXLIBARTICLES, ChoixLibDepots=@CHOIXLIBDEPOTS, DetailArticle=@DETAILARTICLE, DetailLot=@DETAILLOT, AffArtNonVis=@AFFARTNONVIS, AffFamNonVis=@AFFFAMNONVIS, UniteTotalisation=@UNITETOTALISATION, SelectArtNonMvt=@SELECTARTNONMVT, ChoixValorisation=@CHOIXVALORISATION, AffArtStockFinZero=@AFFARTSTOCKFINZERO, RuptureDepot=@RUPTUREDEPOT, AfficherLotsStockZero = @AFFICHERLOTSSTOCKZERO ";
        }

        /// <summary>
        /// The column list mirrors the update's placeholders and adds DomaineId, which the UPDATE
        /// leaves alone because its WHERE clause already scopes by domain.
        /// </summary>
        public static string DonnerRequeteInsertParamEditionSimpl()
        {
            return "INSERT INTO GCGestCom.ParamEditionSimpl(Id, ChoixLibArticles, ChoixLibDepots, DetailArticle, DetailLot, AffArtNonVis, AffFamNonVis, UniteTotalisation, SelectArtNonMvt, ChoixValorisation, AffArtStockFinZero, RuptureDepot, AfficherLotsStockZero, DomaineId) " +
                   "VALUES (@ID, @CHOIXLIBARTICLES, @CHOIXLIBDEPOTS, @DETAILARTICLE, @DETAILLOT, @AFFARTNONVIS, @AFFFAMNONVIS, @UNITETOTALISATION, @SELECTARTNONMVT, @CHOIXVALORISATION, @AFFARTSTOCKFINZERO, @RUPTUREDEPOT, @AFFICHERLOTSSTOCKZERO, @DOMAINEID)";
        }

        /// <summary>
        /// Builds a ParamEditionSimpl from the current row of any IDataRecord, such as a
        /// DataAccessReaderResult positioned by Read. Column names differ from property names:
        /// AffArtNonVis becomes AfficherArtNonVisibles and SelectArtNonMvt becomes
        /// SelectionArtNonMvt. Fallbacks are LibelleCourt for article labels, CodeSeul for depot
        /// labels, SansValorisation for valuation and Convert for the totalisation unit.
        /// </summary>
        public static ParamEditionSimpl ValoriserParamEditionSimpl(System.Data.IDataRecord reader)
        {
            return new ParamEditionSimpl()
            {
                Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty),
                AfficherArtNonVisibles = LectureEtConversionDonnees.LitDataReader<bool>(reader, "AffArtNonVis", false),
                AfficherArtStockFinZero = LectureEtConversionDonnees.LitDataReader<bool>(reader, "AffArtStockFinZero", false),
                AfficherFamNonVisibles = LectureEtConversionDonnees.LitDataReader<bool>(reader, "AffFamNonVis", false),
                ChoixLibArticles = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.ChoixLibelleEditionEnum>(reader, "ChoixLibArticles", StockCst.ChoixLibelleEditionEnum.LibelleCourt),
                ChoixLibDepots = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.ChoixLibelleEditionEnum>(reader, "ChoixLibDepots", StockCst.ChoixLibelleEditionEnum.CodeSeul),
                RuptureDepot = LectureEtConversionDonnees.LitDataReader<bool>(reader, "RuptureDepot", false),
                ChoixValorisation = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.ValorisationEnum>(reader, "ChoixValorisation", StockCst.ValorisationEnum.SansValorisation),
                DetailArticle = LectureEtConversionDonnees.LitDataReader<bool>(reader, "DetailArticle", false),
                DetailLot = LectureEtConversionDonnees.LitDataReader<bool>(reader, "DetailLot", false),
                SelectionArtNonMvt = LectureEtConversionDonnees.LitDataReader<bool>(reader, "SelectArtNonMvt", false),
                UniteTotalisation = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.VolAExprimerEnum>(reader, "UniteTotalisation", StockCst.VolAExprimerEnum.Convert),
                AfficherLotsStockZero = LectureEtConversionDonnees.LitDataReader<bool>(reader, "AfficherLotsStockZero", false)
            };
        }

        /// <summary>
        /// Reads VoirMsgMiseBtBiere into the Value of a BusinessResult&lt;bool&gt; that the method
        /// creates and returns. Unlike the effervescent reader, Value is not preset before the
        /// read, and the column is read through DataReaderHelper.GetValue, which takes no fallback
        /// value.
        /// </summary>
        public static BusinessResult<bool> VoirMsgMiseBtBiere()
        {
            BusinessResult<bool> recupererMsgERRBTBiere = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(recupererMsgERRBTBiere, typeof(ParamStockDAL)))
            {

                const string SELECT_ERRBTBiere_CONS = "SELECT VoirMsgMiseBtBiere FROM GcGestCom.ParamStock WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(SELECT_ERRBTBiere_CONS))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerResult = command.ExecuteReader())
                    {
                        if (readerResult.Read())
                        {
                            recupererMsgERRBTBiere.Value = DataReaderHelper.GetValue<bool>(readerResult, "VoirMsgMiseBtBiere");
                        }
                    }
                }

                if (recupererMsgERRBTBiere.IsSuccess)
                {
                    session.Complete();
                }
            }

            return recupererMsgERRBTBiere;
        }

        /// <summary>
        /// Stores the beer message flag in VoirMsgMiseBtBiere for the current domain and returns a
        /// new BusinessResult with any error the session recorded.
        /// </summary>
        public static BusinessResult SauverVoirMsgMiseBtBiere(bool valeurParam)
        {
            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamStockDAL)))
            {
                const string UPDATE_VoirMsgMiseBtBiere_CONS = "UPDATE GcGestCom.ParamStock SET VoirMsgMiseBtBiere=@VoirMsgMiseBtBiere WHERE DomaineId = @DOMAINEID";


                using (DataAccessCommand command = session.CreateSqlCommand(UPDATE_VoirMsgMiseBtBiere_CONS))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // "VoirMsgMiseBtBiere" must match the @VoirMsgMiseBtBiere placeholder in the
                    // statement text.
                    command.SetParam("VoirMsgMiseBtBiere", valeurParam);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }
        #endregion Méthodes d'accès aux données
    }
}
