/*
 * Loads and saves the letter and mailing settings of the current domain: the text-processing path,
 * its type and a visibility flag. Both methods filter their SQL by the domain that
 * GCService.RenvoyerDomaine returns. Each runs its command inside a GCDataAccessSession built on
 * the result object. Each calls Complete only while that result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.GRC.DAL
{
    public static class CourrierMailingDAL
    {
        public static BusinessResult<ParamCourrierMailing> ChargerParametreCourrierMailing()
        {
            BusinessResult<ParamCourrierMailing> result = new BusinessResult<ParamCourrierMailing>();

            String query = " SELECT CheminTraitementTxt, TypeTraitementDeTexteId, EstVisible " +
                                "FROM GCGestCom.ParamCourrierMailing" + 
                                " WHERE DomaineId = @DOMAINEID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(GRCCategorieDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first row is read. If the domain has no row, Value is never
                        // assigned even though the result may still be successful, so callers must
                        // handle an unset value.
                        if (reader.Read() && result.IsSuccess)
                        {
                            ParamCourrierMailing param = new ParamCourrierMailing();

                            param.CheminDuTraitementDeTexte = Lanlavik.Data.DataReaderHelper.GetStringValue(reader, "CheminTraitementTxt");
                            param.EstVisible = Lanlavik.Data.DataReaderHelper.GetValue<bool>(reader, "EstVisible");
                            // The stored type id is turned back into TypeTraitementDeTexteEnum;
                            // SauverParametreCourrierMailing writes it through
                            // EnumHelper.GetDataValue.
                            param.TypeTraitementDeTexte = reader.GetEnumValue<TypeTraitementDeTexteEnum>("TypeTraitementDeTexteId");

                            result.Value = param;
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

        public static BusinessResult SauverParametreCourrierMailing(ParamCourrierMailing param)
        {
            BusinessResult result = new BusinessResult();

            // Works as an upsert in one batch: the UPDATE targets the domain's row, and when
            // @@ROWCOUNT is 0 the same parameters feed an INSERT. For example, the first save for
            // a domain updates 0 rows and inserts one, and later saves update it. The "\n"
            // separators keep the IF, BEGIN and END statements on their own lines.
            String query = " UPDATE GCGestCom.ParamCourrierMailing " +
                                "SET CheminTraitementTxt = @CHEMINTRAITEMENTDETEXTE, " +
                                    "TypeTraitementDeTexteId = @TypeTraitementDeTexteId, " +
                                    "EstVisible = @ESTVISIBLE" +
	                            " WHERE DomaineId = @DOMAINEID" + "\n" +
                                "IF @@ROWCOUNT=0" + "\n" +
                                "BEGIN" + "\n" +
	                                "INSERT INTO GCGestCom.ParamCourrierMailing (DomaineId, CheminTraitementTxt, TypeTraitementDeTexteId, EstVisible) " +
	                                "VALUES (@DOMAINEID, @CHEMINTRAITEMENTDETEXTE, @TypeTraitementDeTexteId, @ESTVISIBLE) " + "\n" +
                                "END";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(CourrierMailingDAL)))
            {
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("CHEMINTRAITEMENTDETEXTE", param.CheminDuTraitementDeTexte);
                    command.SetParam("TypeTraitementDeTexteId", EnumHelper.GetDataValue(param.TypeTraitementDeTexte));
                    command.SetParam("ESTVISIBLE", param.EstVisible);
                    // The domain comes from the service rather than from param, so a save always
                    // writes the current domain's row.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
    }
}
