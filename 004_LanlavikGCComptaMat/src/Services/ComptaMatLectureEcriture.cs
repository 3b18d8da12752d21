using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.DAL
{
    /// <summary>
    /// Lit et écrit les colonnes des tables GCComptaMat qui portent le nom d'une propriété de l'entité
    /// (une colonne par propriété nommée ; les autres colonnes sont nommées dans le dictionnaire du DAL appelant).
    /// </summary>
    internal static class ComptaMatLectureEcriture
    {
        /// <summary>Renseigne chaque propriété nommée depuis sa colonne (colonne = nom dans colonnes, sinon nom de la propriété).</summary>
        internal static T Lire<T>(DataAccessReaderResult lecteur, IEnumerable<string> proprietes, IDictionary<string, string> colonnes = null) where T : new()
        {
            var entite = new T();
            foreach (string nom in proprietes)
            {
                PropertyInfo propriete = typeof(T).GetProperty(nom);
                object valeur = lecteur[Colonne(nom, colonnes)];
                if (valeur is DBNull)
                {
                    continue;
                }
                Type type = Nullable.GetUnderlyingType(propriete.PropertyType) ?? propriete.PropertyType;
                propriete.SetValue(entite, type.IsInstanceOfType(valeur) ? valeur : type.IsEnum ? Enum.ToObject(type, valeur) : Convert.ChangeType(valeur, type));
            }
            return entite;
        }

        /// <summary>INSERT INTO table (DomaineId, colonnes...) VALUES (@DOMAINEID, @colonne...) avec les valeurs de l'entité.</summary>
        internal static void Inserer(DataAccessSession session, string table, object entite, IEnumerable<string> proprietes, IDictionary<string, string> colonnes = null)
        {
            List<string> noms = proprietes.ToList();
            string sql = string.Format("INSERT INTO {0} (DomaineId, {1}) VALUES (@DOMAINEID, {2})", table,
                string.Join(", ", noms.Select(n => Colonne(n, colonnes))), string.Join(", ", noms.Select(n => "@" + n.ToUpperInvariant())));
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                foreach (string nom in noms)
                {
                    command.SetParam(nom.ToUpperInvariant(), entite.GetType().GetProperty(nom).GetValue(entite));
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Liste SQL des colonnes lues : « alias.Colonne ».</summary>
        internal static string ListeColonnes(string alias, IEnumerable<string> proprietes, IDictionary<string, string> colonnes = null)
        {
            return string.Join(", ", proprietes.Select(n => alias + "." + Colonne(n, colonnes)));
        }

        private static string Colonne(string propriete, IDictionary<string, string> colonnes)
        {
            string colonne;
            return colonnes != null && colonnes.TryGetValue(propriete, out colonne) ? colonne : propriete;
        }
    }
}
