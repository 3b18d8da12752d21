/*
 * Keeps at least one of two print checkboxes checked: unchecking either one while the other is
 * already unchecked checks it again, so both can never be cleared.
 */
using System;

using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
	/// <summary>
	/// Interaction logic for ConsultStockCarnetCmdParamForm.xaml
	/// </summary>
	public partial class ConsultStockCarnetCmdParamForm : UIFormGC
	{
		#region ConsultStockCarnetCmdParamForm() 
		public ConsultStockCarnetCmdParamForm()
		{
			InitializeComponent();
		} 
		#endregion

        private void xImprimerBonCmd_Unchecked(object sender, RoutedEventArgs e)
        {
            // The other checkbox can still be null while InitializeComponent is wiring up
            // controls, so the rule is skipped then.
            if ( xImprimerBonRes != null )
            {
                if ( !(bool)xImprimerBonRes.IsChecked )
                {
                    xImprimerBonCmd.IsChecked = true;
                }
            }
        }
        #region xImprimerBonRes_Unchecked()
        private void xImprimerBonRes_Unchecked(object sender, RoutedEventArgs e)
        {
            if ( xImprimerBonCmd != null )
            {
                // Same rule as the order handler, with the two checkboxes swapped.
                if ( !(bool)xImprimerBonCmd.IsChecked )
                {
                    xImprimerBonRes.IsChecked = true;
                }
            }
        } 
        #endregion
	}
}
