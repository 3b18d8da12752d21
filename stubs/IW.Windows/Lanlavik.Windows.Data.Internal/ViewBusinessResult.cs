// Stands in for the maker's checks of a business result on a view (ViewBase.CheckBusinessResult /
// ThrowBusinessResult): the violations a result holds are shown to the user; the check tells whether
// the result is a success.
using System;
using System.Linq;
using System.Windows;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Shows the result's violations; true when it holds no error.</summary>
        public bool CheckBusinessResult(BusinessResult result)
        {
            ThrowBusinessResult(result);
            return result == null || result.IsSuccess;
        }

        /// <summary>Shows the result's violations, if any.</summary>
        public void ThrowBusinessResult(BusinessResult result)
        {
            if (result == null || result.Violations.Count == 0) return;
            if (_resultatAgrege != null) { _resultatAgrege.Merge(result); return; }
            MessageBox.Show(string.Join(Environment.NewLine, result.Violations.Select(v => v.ToString())), string.Empty,
                MessageBoxButton.OK, result.IsSuccess ? MessageBoxImage.Warning : MessageBoxImage.Error);
        }
    }
}
