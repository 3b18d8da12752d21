// Stand-in for the maker's framework (Lanlavik.Data.RuleViolationCollection.Add with several message keys): a violation whose
// message is made of several resource keys, the values given as its arguments.
namespace Lanlavik.Data
{
    public partial class RuleViolationCollection
    {
        public BusinessViolation Add(int errorKind, BusinessViolationLevel level, string[] messages, string[] values)
        {
            return Add(errorKind, level, string.Join(" ", messages), (object[])values);
        }
    }
}
