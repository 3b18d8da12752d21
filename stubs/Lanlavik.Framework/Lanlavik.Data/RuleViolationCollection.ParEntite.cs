// Stands in for the maker's business result (Lanlavik.Data): a result's violations read per entity (Violations[entity]),
// those of the entity's own result (EntitiesRef[entity]), which also count in the result. The position indexer is written
// again beside it so that Violations[0] still reads a position.
using System;

namespace Lanlavik.Data
{
    public partial class RuleViolationCollection
    {
        public new BusinessViolation this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        public RuleViolationCollection this[object entity]
        {
            get
            {
                if (Owner == null)
                {
                    throw new InvalidOperationException("The violations are not those of a business result.");
                }
                return Owner.EntitiesRef[entity].Violations;
            }
        }
    }
}
