/*
 * Stores and reads back, for each domain, the last addition type chosen for chaptalisation, in
 * table Cuverie.ParamChaptalisation. Both methods take the domain from CVInfos.RenvoyerDomaineId()
 * and run one command inside a GCDataAccessSession. They complete the session only while the
 * BusinessResult is still successful. Saving writes the enum as its resource code, and loading
 * parses that code back into the enum.
 */
using System;

using Lanlavik.Data.Scalables;
using Lanlavik.Guard;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Common.ComptaMat.Parametre.DAL;

using Lanlavik.GC.Cuverie.Traçabilite;

using IWDataAccessSession = Lanlavik.GC.Cuverie.DataAccessSession;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.SISEDA.Vinification.Chaptalisation.DAL;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.GestionCom.Stock;
 
namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    public static class ParamChaptalisationDAL
    {
        /// <summary>
        /// A null argument returns an empty, successful result without opening a session or writing
        /// anything.
        /// </summary>
        public static BusinessResult SauverParamChaptalisation(ParamChaptalisation paramChaptalisation)
        {
            BusinessResult br = new BusinessResult();
            if (paramChaptalisation != null)
            {
                // One batch acts as an upsert: the UPDATE runs first and, when @@ROWCOUNT shows it
                // touched no row for the domain, the INSERT creates that row, so a first save
                // creates it and later saves overwrite it.
                string req = @"UPDATE Cuverie.ParamChaptalisation SET DernierTypeAddition = @DernierTypeAddition " +
                             " WHERE DomaineId = @DomaineId IF @@ROWCOUNT=0 BEGIN INSERT INTO Cuverie.ParamChaptalisation(DernierTypeAddition, DomaineId) " +
                             " VALUES(@DernierTypeAddition, @DomaineId) END";

                #region Transaction
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamChaptalisationDAL)))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(req.ToString()))
                    {
                        // The enum is stored by its resource id (its code), and loading parses
                        // that code back into TypeAdditionEnum.
                        cmd.SetParam("DernierTypeAddition", EnumHelper.GetResourceId(paramChaptalisation.DernierTypeAddition));
                        cmd.SetParam("DomaineId", CVInfos.RenvoyerDomaineId());
                        cmd.ExecuteNonQuery();
                    }
                    // Completing only on success ties the write to the result: an error recorded
                    // in br during the command leaves the session uncompleted when the using block
                    // disposes it.
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                #endregion
            }
            return br;
        }
        public static BusinessResult<ParamChaptalisation> ChargerParamChaptalisation()
        {
            BusinessResult<ParamChaptalisation> br = new BusinessResult<ParamChaptalisation>();
            string req = @"SELECT DernierTypeAddition FROM Cuverie.ParamChaptalisation WHERE DomaineId= @DomaineId";

            #region Transaction
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamChaptalisationDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(req.ToString()))
                {
                    cmd.SetParam("DomaineId", CVInfos.RenvoyerDomaineId());
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // When the domain has no row, br.Value stays null, so callers must handle
                        // a successful result that carries no value.
                        if (reader.Read())
                        {
                            br.Value = new ParamChaptalisation();
                            br.Value.DernierTypeAddition = EnumHelper.GetValueOfEnum<TypeAdditionEnum>(DataReaderHelper.GetStringValue(reader, "DernierTypeAddition"));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion
            return br;
        }
    }
}
