/*
 * Code-behind for a client information control: its constructor only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows;

using Lanlavik.GC.Common.UIEntities;
using Lanlavik.Windows;
using System;
using System.Windows.Controls;



namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Interaction logic for FicheInformationClientControl.xaml
	/// </summary>
    public partial class FicheInformationClientControl : UIControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
        public FicheInformationClientControl()
		{
			this.InitializeComponent();            
		}       
	}
}
