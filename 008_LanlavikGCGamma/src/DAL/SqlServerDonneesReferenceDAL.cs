/*
 * Supplies the SQL Server connection and commands used by DonneesReferenceDAL. The connection is
 * opened through Lanlavik.Progiciel.Data.Connect. The commands are SELECTs on
 * GCGamma.DonneesReference that return Code plus a label computed by Commun.RenvoyerLibelle for
 * the client's country and language. The base class calls CreerConnexion first, passes that
 * connection into one of the command builders, and disposes the connection when done.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.DAL;

namespace Lanlavik.GC.Gamma.DAL
{
    internal class SqlServerDonneesReferenceDAL : DonneesReferenceDAL
    {
        #region Méthodes Abstraites
        /// <summary>
        /// The connection is already open when returned, and the caller's using block is what
        /// disposes it.
        /// </summary>
        protected override IDbConnection CreerConnexion()
        {
            Lanlavik.Progiciel.Data.Connect connection = new Lanlavik.Progiciel.Data.Connect();
            connection.Open();
            return connection.CurrentConnection;
        }
        protected override IDbCommand CreerCommand_ChargerListe(IDbConnection connexion, TypeDonneeReference typeDonnees)
        {
            // The cast requires the SqlConnection produced by CreerConnexion; any other
            // IDbConnection makes it throw InvalidCastException.
            SqlCommand cmd = ((SqlConnection)connexion).CreateCommand();
            // Attention : Il faut les "space" sinon la requête échoue.
            cmd.CommandText =
                "SELECT Code, " +
                "Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) as Libelle " +
                "FROM " +
                "GCGamma.DonneesReference" +
                " WHERE CodeTable=@CodeTable";

            // The table is filtered by the enum's data value from EnumHelper.GetDataValue, not by
            // its name.
            SqlParameter sqlCodeTable = SqlParameterHelper.GetParameter("@CodeTable", EnumHelper.GetDataValue<TypeDonneeReference>(typeDonnees));
            cmd.Parameters.Add(sqlCodeTable);
            // Parameters.Add returns the added parameter, so its Value is set in the same
            // statement, with values from GCService.RenvoyerPaysClient and RenvoyerLangueClient.
            cmd.Parameters.Add(ParametresSQLCommun.Commun_ObtientParam_PaysId).Value = GCService.RenvoyerPaysClient();
            cmd.Parameters.Add(ParametresSQLCommun.Commun_ObtientParam_LangueId).Value = GCService.RenvoyerLangueClient();

            return cmd;
        }

        /// <summary>
        /// Same query narrowed by Code. The base class reads only Libelle from the first row, so
        /// the selected Code column goes unused there.
        /// </summary>
        protected override IDbCommand CreerCommand_DonnerLibelle(IDbConnection connexion, TypeDonneeReference typeDonnees, string codeDonnee)
        {
            SqlCommand cmd = ((SqlConnection)connexion).CreateCommand();
            // Attention : Il faut les "space" sinon la requête échoue.
            cmd.CommandText =
                "SELECT Code, " +
                "Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) as Libelle " +
                "FROM " +
                "GCGamma.DonneesReference" +
                " WHERE CodeTable=@CodeTable AND Code=@Code";

            SqlParameter sqlCodeTable = SqlParameterHelper.GetParameter("@CodeTable", EnumHelper.GetDataValue<TypeDonneeReference>(typeDonnees));
            SqlParameter sqlCode = SqlParameterHelper.GetParameter("@Code", codeDonnee);
            cmd.Parameters.Add(sqlCodeTable);
            cmd.Parameters.Add(sqlCode);
            cmd.Parameters.Add(ParametresSQLCommun.Commun_ObtientParam_PaysId).Value = GCService.RenvoyerPaysClient();
            cmd.Parameters.Add(ParametresSQLCommun.Commun_ObtientParam_LangueId).Value = GCService.RenvoyerLangueClient();

            return cmd;
        }

        #endregion
    }
}
