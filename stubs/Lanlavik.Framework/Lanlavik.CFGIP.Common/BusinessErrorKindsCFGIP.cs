// Stand-in for the maker's CFGIP error kinds (Lanlavik.CFGIP.Common.BusinessErrorKindsCFGIP): the refusals of the directory
// (a SQL constraint or foreign key refusing a write or a deletion, an entity not found), in a range of their own.
using Lanlavik.Data;

namespace Lanlavik.CFGIP.Common
{
    public partial class BusinessErrorKindsCFGIP : BusinessErrorKinds
    {
        public static readonly int SqlConstraint = GetNewId(993000, 1);
        public static readonly int SqlForeignKey = GetNewId(993000, 2);
        public static readonly int EntiteNonTrouvee = GetNewId(993000, 3);
    }
}
