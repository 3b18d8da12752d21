/*
 * Code-behind for a UIControl that does nothing beyond loading its XAML-declared content when
 * built.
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
	/// Logique d'interaction pour MandatsControl.xaml
	/// </summary>
	public partial class MandatsControl : UIControl
	{
		public MandatsControl()
		{
			// Builds the elements declared in the markup; skipping it leaves the control empty.
			this.InitializeComponent();
		}
	}
}
