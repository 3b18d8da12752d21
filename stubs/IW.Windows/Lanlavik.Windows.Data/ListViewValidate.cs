// Stands in for the maker's validation of a list view's edit (Lanlavik.Windows.Data.ListView<TView>.Validate): each item being
// edited is validated as its view validates itself (EntityViewBase.Validate); true when none breaks a rule.
using System.Globalization;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public bool Validate(CultureInfo culture)
        {
            bool valide = true;
            foreach (var vue in this.OfType<OwnedEditableObjectBase>().Where(v => v.IsEditing).ToList())
            {
                var validate = vue.GetType().GetMethod("Validate", new[] { typeof(CultureInfo) });
                if (validate != null && !(bool)validate.Invoke(vue, new object[] { culture }))
                {
                    valide = false;
                }
            }
            return valide;
        }
    }
}
