// Stands in for the maker's notice that a view's validation has run (Lanlavik.Windows.Data.EntityViewBase), which the
// view's commands declared with CanExecuteTrigger.ValidationChecked follow.
using System;

namespace Lanlavik.Windows.Data
{
    internal interface IValidationChecked
    {
        event EventHandler ValidationChecked;
    }

    public partial class EntityViewBase<TEntity> : IValidationChecked
    {
        private EventHandler _validationChecked;

        event EventHandler IValidationChecked.ValidationChecked
        {
            add { _validationChecked += value; }
            remove { _validationChecked -= value; }
        }

        private void OnValidationChecked()
        {
            var handler = _validationChecked;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
