/*
 * Code-behind for a UIControl whose only logic is loading its XAML-declared content on
 * construction.
 */
using System;
using GC.Tx;
using GC.Common.UIEntities;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using GC.GestionCom.UIEntities;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Logique d'interaction pour BanquesControl.xaml
	/// </summary>
	public partial class BanquesControl : UIControl
	{
		public BanquesControl()
		{
			// Without this call the markup's elements and named fields would stay unset.
			this.InitializeComponent();
		}
	}
}
