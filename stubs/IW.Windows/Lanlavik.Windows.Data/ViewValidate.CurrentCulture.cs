// Stands in for the maker's validation of a whole view (Lanlavik.Windows.Data.EntityViewBase.Validate()): as
// Validate(CultureInfo), with the messages in the current UI culture.
using System.Globalization;

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public bool Validate()
        {
            return Validate(CultureInfo.CurrentUICulture);
        }
    }
}
