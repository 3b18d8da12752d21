// Missing from the first commit, written from its caller (part 014 SaisieVinBloqueService): the excise side of a blocked or
// released wine (GCComptaMat.VinBloque, CommonCst.TablesGC.GCComptaMat.VinBloque), one column per member of VinBloqueComptaMat
// (the enum members by their code, as the stock side GCGestCom.VinBloque stores them).
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class VinBloqueComptaMatService
    {
        private const string Colonnes = "EntrFiscId = @ENTRFISCID, MillesimeId = @MILLESIMEID, VinAlcId = @VINALCID, TypeDeBlocageId = @TYPEDEBLOCAGEID,"
            + " TypeActionId = @TYPEACTIONID, Dt = @DT, DtEcheance = @DTECHEANCE, Volume = @VOLUME, Reference = @REFERENCE";

        /// <summary>Writes the record under a new id, handed back in vinBloqueComptaMatId.</summary>
        public static void Ajouter(VinBloqueComptaMat vinBloqueComptaMat, ref Guid vinBloqueComptaMatId, BusinessResult gestionErreur)
        {
            vinBloqueComptaMat.Id = Guid.NewGuid();
            Executer("INSERT INTO " + CommonCst.TablesGC.GCComptaMat.CheminBDD(CommonCst.TablesGC.GCComptaMat.VinBloque)
                + " (Id, DomaineId, EntrFiscId, MillesimeId, VinAlcId, TypeDeBlocageId, TypeActionId, Dt, DtEcheance, Volume, Reference)"
                + " VALUES (@ID, @DOMAINEID, @ENTRFISCID, @MILLESIMEID, @VINALCID, @TYPEDEBLOCAGEID, @TYPEACTIONID, @DT, @DTECHEANCE, @VOLUME, @REFERENCE)",
                vinBloqueComptaMat.Id, vinBloqueComptaMat, gestionErreur);
            if (gestionErreur.IsSuccess)
            {
                vinBloqueComptaMatId = vinBloqueComptaMat.Id;
            }
        }

        public static void Modifier(VinBloqueComptaMat vinBloqueComptaMat, BusinessResult gestionErreur)
        {
            Executer("UPDATE " + CommonCst.TablesGC.GCComptaMat.CheminBDD(CommonCst.TablesGC.GCComptaMat.VinBloque) + " SET " + Colonnes + " WHERE DomaineId = @DOMAINEID AND Id = @ID",
                vinBloqueComptaMat.Id, vinBloqueComptaMat, gestionErreur);
        }

        public static void SupprimerParId(Guid vinBloqueComptaMatId, BusinessResult gestionErreur)
        {
            Executer("DELETE FROM " + CommonCst.TablesGC.GCComptaMat.CheminBDD(CommonCst.TablesGC.GCComptaMat.VinBloque) + " WHERE DomaineId = @DOMAINEID AND Id = @ID",
                vinBloqueComptaMatId, null, gestionErreur);
        }

        private static void Executer(string sql, Guid id, VinBloqueComptaMat vinBloque, BusinessResult gestionErreur)
        {
            using (var session = new GCDataAccessSession(gestionErreur, typeof(VinBloqueComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", id);
                    if (vinBloque != null)
                    {
                        command.SetParam("ENTRFISCID", vinBloque.EntrFiscId);
                        command.SetParam("MILLESIMEID", vinBloque.MillesimeId);
                        command.SetParam("VINALCID", vinBloque.VinAlcId);
                        command.SetParam("TYPEDEBLOCAGEID", EnumHelper.GetDataValue(vinBloque.TypeDeBlocageId));
                        command.SetParam("TYPEACTIONID", EnumHelper.GetDataValue(vinBloque.TypeActionId));
                        command.SetParam("DT", vinBloque.Dt);
                        command.SetParam("DTECHEANCE", vinBloque.DtEcheance);
                        command.SetParam("VOLUME", vinBloque.Volume);
                        command.SetParam("REFERENCE", vinBloque.Reference);
                    }
                    command.ExecuteNonQuery();
                }
                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}
