// Stands in for the maker's HandlerHelper (Lanlavik.Windows.Input): a command property is named after the member that
// reads it, given as an expression (() => new Module().XxxCommand gives "XxxCommand").
using System;
using System.Linq.Expressions;

namespace Lanlavik.Windows.Input
{
    public static class HandlerHelper
    {
        /// <summary>The name of the member the expression reads.</summary>
        public static string GetControlerName<T>(Expression<Func<T>> membre)
        {
            var corps = membre.Body;
            if (corps is UnaryExpression unaire) corps = unaire.Operand;
            var acces = corps as MemberExpression;
            if (acces == null) throw new ArgumentException("The expression does not read a member.", nameof(membre));
            return acces.Member.Name;
        }
    }
}
