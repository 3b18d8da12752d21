// Missing from the first commit, written for the DALs its services call and no file holds (FabricationDAL, HabillageDAL,
// ExpeditionDAL, PmpaDAL's reads): parameterised commands on the caller's session, always on the current domain, and the
// copy of a row's columns into the entity properties of the same name (a column a property names otherwise is given).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    internal static class EntiteSql
    {
        /// <summary>Parameters from name/value pairs.</summary>
        internal static Dictionary<string, object> P(params object[] nomsValeurs)
        {
            var parametres = new Dictionary<string, object>();
            for (int i = 0; i + 1 < nomsValeurs.Length; i += 2)
            {
                parametres[(string)nomsValeurs[i]] = nomsValeurs[i + 1];
            }
            return parametres;
        }

        /// <summary>The values of the named properties, keyed by column (the property's name).</summary>
        internal static Dictionary<string, object> Valeurs(object entite, params string[] proprietes)
        {
            return proprietes.ToDictionary(nom => nom, nom => ValeurColonne(entite.GetType().GetProperty(nom).GetValue(entite)));
        }

        /// <summary>The values of the properties keyed by their columns (colonnes: property, column).</summary>
        internal static Dictionary<string, object> Valeurs(object entite, IDictionary<string, string> colonnes)
        {
            return colonnes.ToDictionary(c => c.Value, c => ValeurColonne(entite.GetType().GetProperty(c.Key).GetValue(entite)));
        }

        /// <summary>The column value of a property value: an enum is written as its data value.</summary>
        internal static object ValeurColonne(object valeur)
        {
            return valeur is Enum ? EnumHelper.GetDataValue<object>(valeur) : valeur;
        }

        internal static void Inserer(DataAccessSession session, string table, IDictionary<string, object> valeurs)
        {
            Executer(session, string.Format("INSERT INTO {0} (DomaineId, {1}) VALUES (@DOMAINEID, {2})", table,
                string.Join(", ", valeurs.Keys), string.Join(", ", valeurs.Keys.Select(c => "@" + c.ToUpperInvariant()))), valeurs);
        }

        /// <summary>UPDATE of the row whose Id is valeurs["Id"].</summary>
        internal static void Modifier(DataAccessSession session, string table, IDictionary<string, object> valeurs)
        {
            Executer(session, string.Format("UPDATE {0} SET {1} WHERE DomaineId = @DOMAINEID AND Id = @ID", table,
                string.Join(", ", valeurs.Keys.Where(c => c != "Id").Select(c => c + " = @" + c.ToUpperInvariant()))), valeurs);
        }

        internal static int Executer(DataAccessSession session, string sql, IDictionary<string, object> parametres)
        {
            using (DataAccessCommand command = Commande(session, sql, parametres))
            {
                return command.ExecuteNonQuery().CommandResult;
            }
        }

        internal static object Scalaire(DataAccessSession session, string sql, IDictionary<string, object> parametres)
        {
            using (DataAccessCommand command = Commande(session, sql, parametres))
            {
                object valeur = command.ExecuteScalar().CommandResult;
                return valeur is DBNull ? null : valeur;
            }
        }

        internal static List<T> Lire<T>(DataAccessSession session, string sql, IDictionary<string, object> parametres, Func<DataAccessReaderResult, T> lire)
        {
            var liste = new List<T>();
            using (DataAccessCommand command = Commande(session, sql, parametres))
            using (DataAccessReaderResult lecteur = command.ExecuteReader())
            {
                while (lecteur.Read())
                {
                    liste.Add(lire(lecteur));
                }
            }
            return liste;
        }

        /// <summary>Sets each named property from its column (a null column leaves the property as it is).</summary>
        internal static T Renseigner<T>(T entite, DataAccessReaderResult lecteur, IEnumerable<string> proprietes, IDictionary<string, string> colonnes = null)
        {
            foreach (string nom in proprietes)
            {
                string colonne;
                object valeur = lecteur[colonnes != null && colonnes.TryGetValue(nom, out colonne) ? colonne : nom];
                if (valeur is DBNull)
                {
                    continue;
                }
                var propriete = entite.GetType().GetProperty(nom);
                Type type = Nullable.GetUnderlyingType(propriete.PropertyType) ?? propriete.PropertyType;
                propriete.SetValue(entite, type.IsInstanceOfType(valeur) ? valeur
                    : type.IsEnum ? (valeur is string ? Enum.GetValues(type).Cast<object>().FirstOrDefault(v => EnumHelper.GetDataValue(v) == (string)valeur)
                        : Enum.ToObject(type, valeur))
                    : Convert.ChangeType(valeur, type, System.Globalization.CultureInfo.InvariantCulture));
            }
            return entite;
        }

        /// <summary>A table-valued parameter of the ids, named @nom.</summary>
        internal static void ListeGuid(DataAccessCommand command, string nom, IEnumerable<Guid> ids)
        {
            var table = new DataAccessTableParameterGuid("@" + nom);
            foreach (Guid id in ids)
            {
                table.AddLine(id);
            }
            command.SetParam(table);
        }

        internal static DataAccessCommand Commande(DataAccessSession session, string sql, IDictionary<string, object> parametres)
        {
            DataAccessCommand command = session.CreateSqlCommand(sql);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            if (parametres != null)
            {
                foreach (var parametre in parametres)
                {
                    if (parametre.Value is IEnumerable<Guid>)
                    {
                        ListeGuid(command, parametre.Key.ToUpperInvariant(), (IEnumerable<Guid>)parametre.Value);
                    }
                    else
                    {
                        command.SetParam(parametre.Key.ToUpperInvariant(), parametre.Value);
                    }
                }
            }
            return command;
        }
    }
}
