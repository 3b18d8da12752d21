// Stands in for the maker's generated form of an entity view's descriptors (EntityValueProperty,
// EntityReferenceProperty, EntityListProperty, EntityInstanceProperty built from the entity's member, a
// resource number and a flag): the member named by the expression is the one the descriptor reads and
// writes; the resource number (the label) and the flag are kept.
using System;
using System.Linq.Expressions;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    internal static class ExpressionMembre
    {
        internal static string Nom(LambdaExpression expression)
        {
            Expression corps = expression.Body;
            var conversion = corps as UnaryExpression;
            if (conversion != null && (conversion.NodeType == ExpressionType.Convert || conversion.NodeType == ExpressionType.ConvertChecked)) corps = conversion.Operand;
            var membre = corps as MemberExpression;
            if (membre == null) throw new ArgumentException("The expression does not name a member of the entity.", "expression");
            return membre.Member.Name;
        }
    }

    public partial class EntityValueProperty<TEntity, TView, T>
    {
        public EntityValueProperty(Expression<Func<TEntity, object>> member, int resourceId, bool flag) : this(ExpressionMembre.Nom(member)) { ResourceId = resourceId; }
        public int ResourceId { get; private set; }
    }

    public partial class EntityReferenceProperty<TEntity, TView, TRef, TRefView>
    {
        public EntityReferenceProperty(Expression<Func<TEntity, object>> member, int resourceId, bool flag) : this(ExpressionMembre.Nom(member)) { ResourceId = resourceId; }
        public int ResourceId { get; private set; }
    }

    public partial class EntityListProperty<TEntity, TView, TItem, TItemView>
    {
        public EntityListProperty(Expression<Func<TEntity, object>> member, int resourceId, bool flag) : this(ExpressionMembre.Nom(member)) { ResourceId = resourceId; }
        public int ResourceId { get; private set; }
    }

    public partial class EntityInstanceProperty<TEntity, TView>
    {
        /// <summary>The instance description names the view's own static field, which is never read through the lambda.</summary>
        public EntityInstanceProperty() { }

        public EntityInstanceProperty(Func<dynamic, object> self, int resourceId, bool flag) : this() { ResourceId = resourceId; }
        public int ResourceId { get; private set; }
    }
}
