/*
 * Code-behind for a UIControl whose layout is declared in its paired XAML markup; this partial
 * class only adds the constructor that loads that markup.
 */
using System.Windows.Controls;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities.Tiers;
using Lanlavik.GC.UIContracts;
using Lanlavik.Windows;
using System;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	/// <summary>
	/// Logique d'interaction pour ListeAdressesLivraisonsControl.xaml
	/// </summary>
	public partial class ListeAdressesLivraisonsControl : UIControl
	{
		public ListeAdressesLivraisonsControl()
		{
			// Builds the element tree from the XAML; the fields for named elements stay null until
			// this runs.
			InitializeComponent();
		}
	}
}
