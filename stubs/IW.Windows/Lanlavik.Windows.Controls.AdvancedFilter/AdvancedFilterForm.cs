// Stands in for the maker's advanced search editor (Lanlavik.Windows.Controls.AdvancedFilter: AdvancedFilterForm, the dialog
// that edits a filter's conditions in place; AdvancedFilterFunctions, the right given to the conditions with parameters;
// AdvancedFilterParametersHelper, which asks the values of the conditions left to be defined). The maker's editor is not
// available: the dialog edits nothing and answers Cancel, and a filter whose values are still to be asked is not completed.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    public partial class AdvancedFilterForm : IDisposable
    {
        public AdvancedFilterForm(object owner)
        {
            Owner = owner;
        }

        /// <summary>The module or view the dialog is opened for.</summary>
        public object Owner { get; private set; }

        /// <summary>Edits these conditions on these fields (the grouping allowed or not); Cancel leaves them as they are.</summary>
        public DialogResult ShowDialog(List<FilterElement> elements, List<FilterField> fields, bool allowGroups)
        {
            return DialogResult.Cancel;
        }

        public void Dispose()
        {
        }
    }

    public static partial class AdvancedFilterFunctions
    {
        private static readonly Function _rightAccessToAdvancedFiltersWithParametersFunction = new Function { Id = "AdvancedFiltersWithParameters", RightType = RightType.Full };

        /// <summary>The right on the conditions with parameters (set by each screen before it opens the editor).</summary>
        public static Function RightAccessToAdvancedFiltersWithParametersFunction
        {
            get { return _rightAccessToAdvancedFiltersWithParametersFunction; }
        }
    }

    public static partial class AdvancedFilterParametersHelper
    {
        /// <summary>
        /// The filter ready to run: when none of its conditions waits for a value, the elements themselves (true); when some
        /// do, their values cannot be asked here and the filter is not completed (false).
        /// </summary>
        public static bool TryCompleteFilter(List<FilterElement> elements, string message, List<FilterField> fields, ref IList<FilterElement> completedElements)
        {
            if (Conditions(elements).Any(f => f.ToBeDefined))
            {
                return false;
            }
            completedElements = elements;
            return true;
        }

        /// <summary>The same, the completed elements given back as an out value (null when the filter is not completed).</summary>
        public static bool TryCompleteFilter(IList<FilterElement> elements, string message, IList<FilterField> fields, out IList<FilterElement> completedElements)
        {
            completedElements = null;
            if (Conditions(elements).Any(f => f.ToBeDefined))
            {
                return false;
            }
            completedElements = elements;
            return true;
        }

        private static IEnumerable<Filter> Conditions(IEnumerable<FilterElement> elements)
        {
            foreach (var element in elements ?? Enumerable.Empty<FilterElement>())
            {
                if (element == null) continue;
                if (element.Filter != null) yield return element.Filter;
                if (element.Group != null)
                {
                    foreach (var f in Conditions(element.Group.Filters)) yield return f;
                }
            }
        }
    }
}
