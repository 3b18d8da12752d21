// Missing from the first commit, written from its callers (part 014's GRC, customer and supplier list services): the in-memory
// test of a list's rows against an advanced search. The search's elements must all hold; a group holds when all (AND) or one
// (OR) of its elements hold; a condition reads the row's value at its field's BindingPath and compares it with its value
// (text case-blind). A condition on a field the search does not offer filters nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.GC.Common
{
    public static partial class FiltreAvanceeRules
    {
        public static Predicate<T> ConstruitPredicatFiltresAvances<T>(List<FilterElement> elementsFiltrage, List<FilterField> champsFiltrage)
        {
            var champs = (champsFiltrage ?? new List<FilterField>()).Where(c => c.Name != null).GroupBy(c => c.Name).ToDictionary(g => g.Key, g => g.First());
            var elements = elementsFiltrage ?? new List<FilterElement>();
            return ligne => elements.All(element => Verifier(element, ligne, champs));
        }

        private static bool Verifier(FilterElement element, object ligne, Dictionary<string, FilterField> champs)
        {
            if (element.Group != null)
            {
                var filtres = element.Group.Filters ?? new List<FilterElement>();
                return element.Group.Operator == LogicalOperator.Or
                    ? filtres.Count == 0 || filtres.Any(f => Verifier(f, ligne, champs))
                    : filtres.All(f => Verifier(f, ligne, champs));
            }
            FilterField champ;
            if (element.Filter == null || element.Filter.FilterFieldId == null || !champs.TryGetValue(element.Filter.FilterFieldId, out champ))
            {
                return true;
            }
            return Comparer(LireValeur(ligne, champ.BindingPath ?? champ.Name), element.Filter.Operator, element.Filter.Value);
        }

        private static object LireValeur(object ligne, string chemin)
        {
            object valeur = ligne;
            foreach (string membre in chemin.Split('.'))
            {
                if (valeur == null)
                {
                    return null;
                }
                var propriete = valeur.GetType().GetProperty(membre);
                valeur = propriete == null ? null : propriete.GetValue(valeur, null);
            }
            return valeur;
        }

        private static bool Comparer(object valeur, FilterOperator operateur, object attendu)
        {
            switch (operateur)
            {
                case FilterOperator.IsNull:
                    return valeur == null || (valeur is string && ((string)valeur).Length == 0);
                case FilterOperator.IsNotNull:
                    return !Comparer(valeur, FilterOperator.IsNull, attendu);
            }
            if (valeur == null || attendu == null)
            {
                return operateur == FilterOperator.NotEqual ? valeur != attendu : valeur == attendu && operateur == FilterOperator.Equal;
            }
            if (valeur is string || operateur == FilterOperator.Contains || operateur == FilterOperator.StartsWith || operateur == FilterOperator.EndsWith)
            {
                string texte = Convert.ToString(valeur, CultureInfo.InvariantCulture);
                string cherche = Convert.ToString(attendu, CultureInfo.InvariantCulture);
                switch (operateur)
                {
                    case FilterOperator.Contains: return texte.IndexOf(cherche, StringComparison.OrdinalIgnoreCase) >= 0;
                    case FilterOperator.StartsWith: return texte.StartsWith(cherche, StringComparison.OrdinalIgnoreCase);
                    case FilterOperator.EndsWith: return texte.EndsWith(cherche, StringComparison.OrdinalIgnoreCase);
                }
                return Tester(string.Compare(texte, cherche, StringComparison.OrdinalIgnoreCase), operateur);
            }
            Type type = valeur.GetType();
            object converti = type.IsEnum ? Enum.Parse(type, Convert.ToString(attendu, CultureInfo.InvariantCulture)) : Convert.ChangeType(attendu, type, CultureInfo.InvariantCulture);
            return Tester(((IComparable)valeur).CompareTo(converti), operateur);
        }

        private static bool Tester(int comparaison, FilterOperator operateur)
        {
            switch (operateur)
            {
                case FilterOperator.NotEqual: return comparaison != 0;
                case FilterOperator.GreaterThan: return comparaison > 0;
                case FilterOperator.GreaterThanOrEqual: return comparaison >= 0;
                case FilterOperator.LessThan: return comparaison < 0;
                case FilterOperator.LessThanOrEqual: return comparaison <= 0;
                default: return comparaison == 0;
            }
        }
    }
}
