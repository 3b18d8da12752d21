/*
 * Code-behind for a UIControl whose visual tree is declared in its paired XAML markup. The partial
 * class only adds a constructor, which loads that markup into the control.
 */
using System;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using System.ComponentModel;
using System.Windows.Controls;
using System;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Client.Contracts;
using Lanlavik.GC.GestionCom.Client.Parameters;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.GestionCom.UIEntities.Transaction;
using Lanlavik.GC.UIContracts;
using Lanlavik.Windows;
using IWDesc = Lanlavik.Windows.Designer;
using IWBase = Lanlavik.Windows.Base;
using IWData = Lanlavik.Windows.Data;
using IWUI = Lanlavik.Windows.UI;
using IWUIBinding = Lanlavik.Windows.UI.Binding;
using IWPreSys = Lanlavik.Windows.Prototype.Sys;
using IWPresentation =Lanlavik.Windows.Prototype.Presentation;
using IWToolkit = Lanlavik.Windows.WPFToolkit;
using IWInterface = Lanlavik.Windows.Prototype.Interface;
using IWData_V3 = Lanlavik.Windows.Data.Structure.V3;
using Lanlavik.Windows.Desktop.Messages;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	/// <summary>
	/// Logique d'interaction pour RegroupementControl.xaml
	/// </summary>
	public partial class RegroupementControl : UIControl
	{
		/// <summary>
		/// Parameterless, so XAML markup and the designer can create the control directly.
		/// </summary>
		public RegroupementControl()
		{
			// Must run before any code touches elements named in the XAML; without it the control
			// shows no content.
			InitializeComponent();
		}
	}
}
