namespace Lanlavik.GC.GestionCom.TPV
{
	using System;
	using System.Windows;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.GC.Common;
	/// <summary>
	/// Permet de définir les imprimantes par défaut pour chaque poste actif 
	/// </summary>
	public partial class ParamChoixImprimanteTPVControl : UIControl
	{
		/// <summary>
		/// Gets ou Sets le nom de l'imprimante par défaut pour les tickets.
		/// </summary>
		public static readonly DependencyProperty NomImprimanteTicketProperty =
			DependencyProperty.Register(
				"NomImprimanteTicket",
				typeof(string),
				typeof(ParamChoixImprimanteTPVControl),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// Gets ou Sets le nom de l'imprimante par défaut pour les factures.
		/// </summary>
		public static readonly DependencyProperty NomImprimanteFactureProperty =
			DependencyProperty.Register(
				"NomImprimanteFacture",
				typeof(string),
				typeof(ParamChoixImprimanteTPVControl),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// Initializes a new instance of the ParamChoixImprimanteTPVControl class.
		/// </summary>
		public ParamChoixImprimanteTPVControl()
		{
			// The inner content uses this control as its DataContext so the links below resolve
			// against its own properties.
			this.InitializeComponent();
			(this.Content as FrameworkElement).DataContext = this;
			
			// The lookup's selected key is the printer name and is bound two-way by default, so
			// choosing a printer updates the bound value.
			this.CreateDataLink(this.xLkChoixImprimanteTicket, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "NomImprimanteTicket");
			this.CreateDataLink(this.xLkChoixImprimanteFacture, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "NomImprimanteFacture");
		}

		/// <summary>
		/// Gets ou Sets le nom de l'imprimante par défaut pour les tickets.
		/// </summary>
		public string NomImprimanteTicket
		{
			get { return (string)this.GetValue(NomImprimanteTicketProperty); }
			set { this.SetValue(NomImprimanteTicketProperty, value); }
		}

		/// <summary>
		/// Gets ou Sets le nom de l'imprimante par défaut pour les factures.
		/// </summary>
		public string NomImprimanteFacture
		{
			get { return (string)this.GetValue(NomImprimanteFactureProperty); }
			set { this.SetValue(NomImprimanteFactureProperty, value); }
		}
	}
}
