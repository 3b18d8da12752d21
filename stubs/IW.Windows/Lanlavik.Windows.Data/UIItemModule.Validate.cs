// Stands in for the maker's validation of an item module (Lanlavik.Windows.Data.UIItemModule.Validate): the module's
// current item view is validated (its Validating handlers run, their violations are shown).
using System.Globalization;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>True when the current item breaks no rule.</summary>
        public bool Validate(CultureInfo culture)
        {
            var vue = CurrentItem as EntityViewBase<TEntity>;
            return vue == null || vue.Validate(culture);
        }
    }
}
