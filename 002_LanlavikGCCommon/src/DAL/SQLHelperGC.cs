using System;
using System.Collections.Generic;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    /// <summary>
    /// Paramètres table (listes de valeurs) des requêtes GC : chaque valeur devient une ligne (DomainId, Value) portant
    /// le domaine du service, que la requête joint sur la table de ce domaine.
    /// </summary>
    public static partial class SQLHelperGC
    {
        public static DataAccessTableParameterDomainGuid AlimenterSqlParameterpourJointureTypeTableDomainGuid(this IEnumerable<Guid> liste, string nom)
        {
            return Alimenter(new DataAccessTableParameterDomainGuid(nom), liste);
        }

        public static DataAccessTableParameterDomainInt AlimenterSqlParameterpourJointureTypeTableDomainInt(IEnumerable<int> liste, string nom)
        {
            return Alimenter(new DataAccessTableParameterDomainInt(nom), liste);
        }

        public static DataAccessTableParameterDomainString AlimenterSqlParameterpourJointureTypeTableDomainString(IEnumerable<string> liste, string nom)
        {
            return Alimenter(new DataAccessTableParameterDomainString(nom), liste);
        }

        /// <summary>Ajoute à la commande le paramètre table de ce nom portant les identifiants.</summary>
        public static void AlimenterSqlDataRecordTypeTableDomainGuid(IEnumerable<Guid> liste, string nom, DataAccessCommand commande)
        {
            commande.SetParam(AlimenterSqlParameterpourJointureTypeTableDomainGuid(liste, nom));
        }

        /// <summary>
        /// Ajoute à la commande le paramètre table de ce nom portant les identifiants, sans domaine (liste d'identifiants des
        /// procédures CFGIP : table de type TypeTableGuid du cadre, colonne Value).
        /// </summary>
        public static void AlimenterSqlDataRecordCFGIPGuidList(IEnumerable<Guid> liste, string nom, DataAccessCommand commande)
        {
            DataAccessTableParameterGuid table = new DataAccessTableParameterGuid(nom);
            foreach (Guid valeur in liste)
            {
                table.AddLine(valeur);
            }
            commande.SetParam(table);
        }

        /// <summary>Ajoute à la commande le paramètre table de ce nom portant les entiers.</summary>
        public static void AlimenterSqlDataRecordTypeTableDomainInt(IEnumerable<int> liste, string nom, DataAccessCommand commande)
        {
            commande.SetParam(AlimenterSqlParameterpourJointureTypeTableDomainInt(liste, nom));
        }

        /// <summary>
        /// Ajoute à la commande le paramètre table de ce nom (table SQL TypeTable, colonne Id, et DomainId portant le
        /// domaine du service quand inclureDomaine), une ligne par valeur, que la requête joint sur sa colonne Id.
        /// </summary>
        public static void AlimenterSqlParameterPourJointureTypeTable<T>(IEnumerable<T> liste, DataAccessCommand commande, string nom, bool inclureDomaine = false)
        {
            commande.SetParam(CreerTableIds(liste, nom, inclureDomaine));
        }

        private static TableIds<T> CreerTableIds<T>(IEnumerable<T> liste, string nom, bool inclureDomaine)
        {
            TableIds<T> table = new TableIds<T>(nom, inclureDomaine);
            foreach (T valeur in liste)
            {
                if (inclureDomaine)
                {
                    table.Table.Rows.Add(GCService.RenvoyerDomaine(), valeur);
                }
                else
                {
                    table.Table.Rows.Add(valeur);
                }
            }
            return table;
        }

        private sealed class TableIds<T> : DataAccessTableParameterBase
        {
            public TableIds(string nom, bool inclureDomaine)
                : base(nom, "TypeTable" + (inclureDomaine ? "Domain" : string.Empty) + typeof(T).Name + "Id", inclureDomaine ? new[] { Column<int>("DomainId"), Column<T>("Id") } : new[] { Column<T>("Id") })
            {
            }
        }

        private static TParam Alimenter<TParam, T>(TParam parametre, IEnumerable<T> liste) where TParam : DataAccessTableParameterDomain<T>
        {
            int domaine = GCService.RenvoyerDomaine();
            foreach (T valeur in liste)
            {
                parametre.AddLine(domaine, valeur);
            }
            return parametre;
        }
    }
}
