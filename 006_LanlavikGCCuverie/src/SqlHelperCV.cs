using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Cuverie
{
    /// <summary>
    /// Classe utilitaire pour la cuverie
    /// </summary>
    public static class SqlHelperCV
    {
        /// <summary>
        /// Méthode permettant de renvoyer les valeurs liés à l'enuméré sous forme d'une chaine séparée de virgule permettant de l'utiliser avec la clause IN d'un where SQL, si tous les membres de l'énuméré sont sélectionnés la chaine est vide, pour ne pas limiter le filtre
        /// </summary>
        /// <typeparam name="T">le type de l'enuméré</typeparam>
        /// <param name="enumere">l'énuméré</param>
        /// <returns>la chaine d'énuméré</returns>
        public static string EnumererEnClauseIn<T>(T enumere) where T : struct, IConvertible
        {
            StringBuilder sb = new StringBuilder();
            bool tousSelectionnes = true;

            // The constraint cannot require an enum, so the check is made at run time and anything
            // else throws below.
            if (typeof(T).IsEnum)
            {
                //nous donne la valeur totale correspondant à l'énumé
                Int32 enumereTotal = (Int32)(object)enumere;

                // A member equal to 0 always passes the test below, so it is included whenever it
                // exists.
                foreach (T valeur in Enum.GetValues(typeof(T)))
                {
                    //nous donne la valeur de chacun des énumérés possible
                    Int32 intEnum = (Int32)(object)valeur;

                    // l'opération binaire (&) nous permet de comparer le bit à 1 d'un octet à l'autre
                    // permet de tester si les enumérés sont sélectionnés dans l'enumere passé en paramètre (correpond à un ET logique)
                    if ((enumereTotal & intEnum) == intEnum)
                    {
                        // The comma goes before every value but the first, e.g. 'A','B' with no
                        // trailing separator.
                        if (sb.Length > 0)
                        {
                            sb.Append(",");
                        }

                        // Each value is quoted, so the result is meant for a list of text values
                        // inside IN (...).
                        sb.Append("'" + EnumHelper.GetDataValue<T>(valeur) + "'"); // récupérer la data value de chaque énuméré pour construire la chaine
                    }
                    else
                    {
                        // One unselected member is enough to keep the list as a filter.
                        tousSelectionnes = false;
                    }
                }

                //si on a parcouru toutes les valeurs de l'enuméré c'est que tous les énumérés sont sélectionnés, et on retient donc qu'aucun énuméré (c'est à dire toutes les valeurs de l'énuméré)
                if (tousSelectionnes)
                {
                    // With every member selected the empty string means no filter; callers must
                    // read empty as "all", not "none".
                    sb.Remove(0, sb.Length);
                }
            }
            else
            {
                throw new ArgumentException("Doit être un énum.", "enumere");
            }

            return sb.ToString();
        }
    }
}
