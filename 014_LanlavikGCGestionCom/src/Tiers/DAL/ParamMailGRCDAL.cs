/*
 * Reads and writes the GRC mail settings row of the current domain in GCGestCom.ParamGRC. The
 * settings are the automatic tiers-relation flag, the attachment form and the message subject.
 * Both methods take the domain from GCService.RenvoyerDomaine, so each domain has its own row and
 * loading and saving use the same key. Each method builds its SQL text and opens a
 * GCDataAccessSession bound to its BusinessResult. It then runs one command and calls Complete
 * only while that result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static class ParamMailGRCDAL
    {
        public static BusinessResult<ParamMailGRC> ChargerParamMailGRC()
        {
            BusinessResult<ParamMailGRC> br = new BusinessResult<ParamMailGRC>();
            // Value is filled before the query so a domain with no ParamGRC row still yields an
            // object, rather than a null Value. Its fields then keep whatever the ParamGRC
            // constructor gives them.
            br.Value = new ParamMailGRC();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT p.CreationRelationTiersAuto, p.FormePieceJointe, p.ObjetMessage ");
            sql.Append("FROM GCGestCom.ParamGRC p ");
            sql.Append("WHERE p.DomaineId = @DOMAINEID ");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamMailGRCDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult result = cmd.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            // Only the first row is read; a NULL flag column maps to false.
                            br.Value.CreationRelationTiersAuto = DataReaderHelper.GetValue<bool>(result, "CreationRelationTiersAuto", false);
                            br.Value.FormePieceJointe = DataReaderHelper.GetStringValue(result, "FormePieceJointe");
                            br.Value.ObjetMessage = DataReaderHelper.GetStringValue(result, "ObjetMessage");
                        }
                    }
                }
                if (br.IsSuccess) session.Complete();
            }

            return br;
        }

        public static BusinessResult SauverParamMailGRC(ParamMailGRC paramMailGRC)
        {
            BusinessResult br = new BusinessResult();

            StringBuilder sql = new StringBuilder();
            sql.AppendLine("UPDATE GCGestCom.ParamGRC ");
            sql.AppendLine("SET CreationRelationTiersAuto = @CREATIONRELATIONTIERSAUTO, ");
            sql.AppendLine("FormePieceJointe = @FORMEPIECEJOINTE, ");
            sql.AppendLine("ObjetMessage = @OBJETMESSAGE ");
            sql.AppendLine("WHERE DomaineId = @DOMAINEID ");
            // When the UPDATE touched no row for this domain, the same parameters are inserted as
            // a new row. The first save therefore creates the settings and later saves overwrite
            // them.
            sql.AppendLine("IF @@ROWCOUNT=0 ");
            sql.AppendLine("BEGIN ");
            sql.AppendLine("INSERT INTO GCGestCom.ParamGRC ");
            sql.AppendLine("(CreationRelationTiersAuto, FormePieceJointe, ObjetMessage, DomaineId) ");
            sql.AppendLine("VALUES ");
            sql.AppendLine("(@CREATIONRELATIONTIERSAUTO, @FORMEPIECEJOINTE, @OBJETMESSAGE, @DOMAINEID) ");
            sql.AppendLine("END");

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamMailGRCDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CREATIONRELATIONTIERSAUTO", paramMailGRC.CreationRelationTiersAuto);
                    cmd.SetParam("FORMEPIECEJOINTE", paramMailGRC.FormePieceJointe);
                    cmd.SetParam("OBJETMESSAGE", paramMailGRC.ObjetMessage);
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess) session.Complete();
            }

            return br;
        }
    }
}
