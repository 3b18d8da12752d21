/*
 * Reports whether the current domain has only one company. VerifierMonoSociete reads at most two
 * company ids for the domain given by GCService.RenvoyerDomaine, inside a data session built on
 * the same result it returns, and completes that session only if the result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
namespace Lanlavik.GC.GestionCom.Utilitaires.DAL
{
    public static class DuplicationParametragesDAL
    {
        public static BusinessResult<bool> VerifierMonoSociete()
        {
            BusinessResult<bool> dReturn = new BusinessResult<bool>();

            using (var dataSession = new GCDataAccessSession(dReturn, typeof(DuplicationParametragesDAL)))
            {
                // Two rows are enough to tell one company from several, so TOP 2 avoids reading
                // the whole table.
                string request = @"SELECT TOP 2 Id From Commun.Societe WHERE DomaineId=@DOMAINEID";
                using (var dsDATCmd = dataSession.CreateSqlCommand(request))
                {
                    dsDATCmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = dsDATCmd.ExecuteReader())

                    {
                        // The counter marks which row is being read: with one row the value
                        // becomes true; a second row sets it to false and stops the loop. With no
                        // rows the value is never assigned here.
                        var iCpt = 1;
                        while (reader.Read())
                        {
                            if (iCpt == 1)
                                dReturn.Value = true;
                            else
                            {
                                dReturn.Value = false;
                                break;
                            }
                            iCpt++;
                        }
                    }
                }

                if (dReturn.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return dReturn;
        }


    }
}
