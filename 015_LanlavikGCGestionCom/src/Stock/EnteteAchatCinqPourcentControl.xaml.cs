/*
 * Code-behind for a WPF control deriving from UIControl; its constructor only loads the XAML
 * layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Interaction logic for EnteteAchatCinqPourcentControl.xaml
	/// </summary>
	public partial class EnteteAchatCinqPourcentControl : Lanlavik.Windows.UIControl
	{
        public EnteteAchatCinqPourcentControl()
        {
			// Without this call, elements declared in XAML are never created.
			this.InitializeComponent();
		}
	}
}
