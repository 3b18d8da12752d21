using System;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    /// <summary>
    /// Ajout des paramètres SQL des requêtes GC (une valeur nulle est passée en DBNull)
    /// </summary>
    public static class SQLParameterHelper
    {
        /// <summary>
        /// Ajoute à la collection le paramètre de ce nom portant cette valeur
        /// </summary>
        public static void SqlParameterAjouter(string nom, object valeur, IDataParameterCollection parametres)
        {
            parametres.Add(new SqlParameter(nom, valeur ?? DBNull.Value));
        }

        /// <summary>
        /// Ajoute à la commande le paramètre de ce nom portant cette valeur
        /// </summary>
        public static void SqlParameterAjouter(string nom, object valeur, DataAccessCommand commande)
        {
            SqlParameterAjouter(nom, valeur, commande.Parameters);
        }

        /// <summary>
        /// Un paramètre date de ce nom portant cette valeur
        /// </summary>
        public static SqlParameter DeclarerParametreDate(string nom, DateTime valeur)
        {
            return new SqlParameter(nom, SqlDbType.DateTime) { Value = valeur };
        }
    }
}
