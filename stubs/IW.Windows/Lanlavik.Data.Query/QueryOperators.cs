// Stands in for the maker's named query operators (Lanlavik.Data.Query.QueryOperators), as the representatives' lookup (015)
// gives its search plugin the operator by this name: the search operators of Lanlavik.Data.Expressions.OperatorType.
using Lanlavik.Data.Expressions;

namespace Lanlavik.Data.Query
{
    public static class QueryOperators
    {
        /// <summary>The value holds the text anywhere.</summary>
        public const OperatorType Contains = OperatorType.Contains;
    }
}
