/*
 * Builds the tax entry control and shows the xColonneCVIEVV column only when the application
 * context reports the France flag. Otherwise the column stays collapsed.
 */
using System.Windows;

using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class SaisieEntrFiscControl
    {
        #region - CONSTRUCTEUR -

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SaisieEntrFiscControl()
        {
            InitializeComponent();
            FunctionManager.SetOverrideVisibility(xColonneCVIEVV, InfosAppliUIContext.DefaultContext.EstAppliFrance ? Visibility.Visible : Visibility.Collapsed);
        }

        #endregion
    }
}
