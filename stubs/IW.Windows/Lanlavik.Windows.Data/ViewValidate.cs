// Stands in for the maker's validation of a whole view (Lanlavik.Windows.Data.EntityViewBase.Validate): the Validating
// handlers of the view's instance descriptions (its static EntityInstanceProperty fields) run, their violations are shown.
using System.Globalization;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        /// <summary>True when the view's entity breaks no rule (the culture is the one the messages are given in).</summary>
        public bool Validate(CultureInfo culture)
        {
            BeforeValidate();
            var result = new BusinessResult();
            foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                var type = field.FieldType;
                if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(PropertyDescription.EntityInstanceProperty<,>)) continue;
                if (!type.GetGenericArguments()[1].IsInstanceOfType(this)) continue;
                var instance = field.GetValue(null);
                if (instance == null) continue;
                result.Merge((BusinessResult)type.GetMethod("Validate").Invoke(instance, new object[] { this }));
            }
            bool valide = CheckBusinessResult(result);
            Validated = valide;
            OnValidationChecked();
            return valide;
        }
    }
}
