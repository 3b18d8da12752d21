/*
 * Saves and loads the disgorging settings stored per domain in Cuverie.ParamDegorgement. Both
 * methods scope the SQL to CVInfos.RenvoyerDomaineId() and complete the GCDataAccessSession only
 * if the BusinessResult is still successful. Saving issues an UPDATE only, so it changes an
 * existing row for the domain and never adds one. Loading always returns a ParamDegorgement,
 * filled from the row when one exists.
 */
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Cuverie.Entities;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ParamDegorgementDAL
    {
        public static BusinessResult SauverParamDegorgement(ParamDegorgement paramDegorgement)
        {
            var result = new BusinessResult();

            // Each @ placeholder built here must match a SetParam name below, which is written
            // without the @ sign.
            StringBuilder query = new StringBuilder();
            query.Append("UPDATE Cuverie.ParamDegorgement");
            query.Append(" SET ConcentrationMCR = @CONCENTRATIONMCR,");
            query.Append(" NumerotationAutomatique = @NUMEROTATIONAUTOMATIQUE,");
            query.Append(" DernierTypeAdditionDegorgementId = @DERNIERTYPEADDITIONDEGORGEMENTID,");
            query.Append(" ExpanderBVD = @EXPANDERBVD, ");
            query.Append(" ExpanderRetourDoseuse = @EXPANDERRETOURDOSEUSE");
            query.Append(" WHERE DomaineId = @DOMAINEID");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamDegorgementDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query.ToString()))
                {
                    // The domain filter is what confines the UPDATE to this domain's row.
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("CONCENTRATIONMCR", paramDegorgement.ConcentrationMCR);
                    cmd.SetParam("NUMEROTATIONAUTOMATIQUE", paramDegorgement.NumerotationAutomatique);
                    // The enum is stored through GetDataValue, and loading turns the text back
                    // with GetValueOfEnum, so both conversions must stay in step.
                    cmd.SetParam("DERNIERTYPEADDITIONDEGORGEMENTID", paramDegorgement.DernierTypeAddition.GetDataValue());
                    cmd.SetParam("EXPANDERBVD", paramDegorgement.ExpanderBVD);
                    cmd.SetParam("EXPANDERRETOURDOSEUSE", paramDegorgement.ExpanderRetourDoseuse);

                    // An UPDATE that matches no row changes nothing, and the code does not check
                    // the affected-row count.
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        public static BusinessResult<ParamDegorgement> ChargerParamDegorgement()
        {
            var result = new BusinessResult<ParamDegorgement>();
            // Created before the query so that Value is never null; with no row, its properties
            // keep their default values.
            var paramDegorgement = new ParamDegorgement();
            var query = "SELECT ConcentrationMCR, NumerotationAutomatique, DernierTypeAdditionDegorgementId, ExpanderBVD, ExpanderRetourDoseuse FROM Cuverie.ParamDegorgement WHERE DomaineId=@DOMAINEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ParamDegorgementDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row for the domain is read.
                        if (reader.Read())
                        {
                            paramDegorgement.NumerotationAutomatique = reader.GetValue<bool>("NumerotationAutomatique");
                            // ConcentrationMCR is the only column read as nullable; the three
                            // flags are read as plain bool.
                            paramDegorgement.ConcentrationMCR = reader.GetNullableValue<double>("ConcentrationMCR");
                            // The stored id is read as text and mapped back to TypeAdditionEnum,
                            // the reverse of GetDataValue in the save method.
                            paramDegorgement.DernierTypeAddition = reader.GetStringValue("DernierTypeAdditionDegorgementId").GetValueOfEnum<TypeAdditionEnum>();
                            paramDegorgement.ExpanderBVD = reader.GetValue<bool>("ExpanderBVD");
                            paramDegorgement.ExpanderRetourDoseuse = reader.GetValue<bool>("ExpanderRetourDoseuse");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

                // Value is set after the completion check, so it is returned even when result
                // carries errors.
                result.Value = paramDegorgement;
            }
            return result;
        }
    }
}
