// Stands in for the maker's validation of an editable object (Lanlavik.Data.OwnedEditableObjectBase.Validate), which the
// invoicing company screen asks of a list being edited before leaving its section: the object validates itself as its own
// type does (a list view its items being edited, an entity view its rules: their Validate(CultureInfo)); an object that has
// no such validation breaks no rule.
using System.Globalization;
using System.Reflection;

namespace Lanlavik.Data
{
    public static class OwnedEditableObjectBaseValidate
    {
        public static bool Validate(this OwnedEditableObjectBase objet, CultureInfo culture)
        {
            MethodInfo validate = objet.GetType().GetMethod("Validate", BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(CultureInfo) }, null);
            return validate == null || validate.ReturnType != typeof(bool) || (bool)validate.Invoke(objet, new object[] { culture });
        }
    }
}
