// Stands in for the maker's query operators (Lanlavik.Data.Expressions.OperatorType): how a search compares a column's
// value with the text searched.
namespace Lanlavik.Data.Expressions
{
    public enum OperatorType
    {
        /// <summary>The value holds the text anywhere (case ignored).</summary>
        Contains = 0,
        /// <summary>The value starts with the text (case ignored). Named by the collaborators' lookup (015); no file shows its code: the next free value.</summary>
        StartsWith = 1,
        /// <summary>Named by the customer and supplier lookups (015): the same starts-with operator under another spelling.</summary>
        StartWith = StartsWith,
    }
}
