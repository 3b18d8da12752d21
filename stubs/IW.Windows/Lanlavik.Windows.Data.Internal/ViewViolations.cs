// Stands in for the maker's violations kept on a view (ViewBase.Violations, the view's own, and ViewBase.PropertiesViolations,
// those the checks of each property's last change left): a screen reads them to tell whether it is in error.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        private readonly BusinessViolationCollection _violations = new BusinessViolationCollection();
        private readonly Dictionary<string, BusinessViolationCollection> _violationsProprietes = new Dictionary<string, BusinessViolationCollection>();

        /// <summary>The violations of the view itself.</summary>
        public BusinessViolationCollection Violations
        {
            get { return _violations; }
        }

        /// <summary>Per property, the violations the checks of its last change left (and whether they are in force: always).</summary>
        public IEnumerable<KeyValuePair<BusinessViolationCollection, bool>> PropertiesViolations
        {
            get { return _violationsProprietes.Values.Select(v => new KeyValuePair<BusinessViolationCollection, bool>(v, true)).ToList(); }
        }

        /// <summary>Keeps the violations the checks of a property's change left (none when the change passed).</summary>
        internal void RetenirViolationsPropriete(string propriete, BusinessResult resultat)
        {
            _violationsProprietes[propriete] = new BusinessViolationCollection(resultat.Violations);
        }
    }
}
