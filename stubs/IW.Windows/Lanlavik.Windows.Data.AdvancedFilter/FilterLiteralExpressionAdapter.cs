// Stands in for the maker's text of an advanced search (Lanlavik.Windows.Data.AdvancedFilter.FilterLiteralExpressionAdapter):
// the conditions of a filter written out for the screens' summary, each field by its label, groups in brackets joined by
// their operator ("ET"/"OU"), a value still to be asked shown as "?".
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Windows.Data.AdvancedFilter
{
    public partial class FilterLiteralExpressionAdapter
    {
        public static readonly ObjectDescription<FilterLiteralExpressionAdapter> Description = new ObjectDescription<FilterLiteralExpressionAdapter>(ObjectScope.Application);

        /// <summary>The conditions of these elements (joined by ET), the fields named by their labels.</summary>
        public string GetLiteralExpression(IEnumerable<FilterElement> elements, IEnumerable<FilterField> fields)
        {
            var champs = (fields ?? Enumerable.Empty<FilterField>()).Where(f => f != null && f.Name != null)
                .GroupBy(f => f.Name).ToDictionary(g => g.Key, g => g.First());
            return Ecrire(elements, LogicalOperator.And, champs);
        }

        private static string Ecrire(IEnumerable<FilterElement> elements, LogicalOperator operateur, IDictionary<string, FilterField> champs)
        {
            var parties = (elements ?? Enumerable.Empty<FilterElement>()).Where(e => e != null).Select(e => Ecrire(e, champs)).Where(t => t.Length > 0);
            return string.Join(operateur == LogicalOperator.Or ? " OU " : " ET ", parties);
        }

        private static string Ecrire(FilterElement element, IDictionary<string, FilterField> champs)
        {
            if (element.Group != null)
            {
                string groupe = Ecrire(element.Group.Filters, element.Group.Operator, champs);
                return groupe.Length == 0 ? string.Empty : "(" + groupe + ")";
            }
            if (element.Filter == null)
            {
                return string.Empty;
            }
            FilterField champ;
            string nom = element.Filter.FilterFieldId != null && champs.TryGetValue(element.Filter.FilterFieldId, out champ) && !string.IsNullOrEmpty(champ.Label)
                ? champ.Label : element.Filter.FilterFieldId;
            string valeur = element.Filter.ToBeDefined ? "?" : (element.Filter.Value == null ? string.Empty : element.Filter.Value.ToString());
            switch (element.Filter.Operator)
            {
                case FilterOperator.IsNull: return nom + " est vide";
                case FilterOperator.IsNotNull: return nom + " n'est pas vide";
                case FilterOperator.NotEqual: return nom + " <> " + valeur;
                case FilterOperator.Contains: return nom + " contient " + valeur;
                case FilterOperator.StartsWith: return nom + " commence par " + valeur;
                case FilterOperator.EndsWith: return nom + " finit par " + valeur;
                case FilterOperator.GreaterThan: return nom + " > " + valeur;
                case FilterOperator.GreaterThanOrEqual: return nom + " >= " + valeur;
                case FilterOperator.LessThan: return nom + " < " + valeur;
                case FilterOperator.LessThanOrEqual: return nom + " <= " + valeur;
                default: return nom + " = " + valeur;
            }
        }
    }
}
