namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation {
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.GC.Common.Graphe;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// Classe DonneeDateValeurNumeriqueView.
	/// </summary>
	public class DonneeDateValeurNumeriqueView : Lanlavik.Windows.Data.EntityViewBase<DonneeDateValeurNumerique> {
		#region static properties

		/// <summary> Propriété DonneeDateValeurNumeriqueViewInstance </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView> DonneeDateValeurNumeriqueViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView>();
		/// <summary> Propriété CodePeriode </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.String> CodePeriodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.String>("CodePeriode");
		/// <summary> Propriété Index </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.Nullable<System.Int32>> IndexProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.Nullable<System.Int32>>("Index");
		/// <summary> Propriété Periode </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.Nullable<System.Int32>> PeriodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.Nullable<System.Int32>>("Periode");
		/// <summary> Propriété Texte </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.String> TexteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.String>("Texte");
		/// <summary> Propriété ValeurNumerique </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.Nullable<System.Double>> ValeurNumeriqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, DonneeDateValeurNumeriqueView, System.Nullable<System.Double>>("ValeurNumerique");
		#endregion

		#region public properties

		/// <summary>
		/// Obtient ou définit la valeur de la propriété CodePeriode.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String CodePeriode
		{
			get { return base.GetValue<System.String>(CodePeriodeProperty); }
			set { base.SetValue<System.String>(CodePeriodeProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Index.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> Index
		{
			get { return base.GetValue<System.Nullable<System.Int32>>(IndexProperty); }
			set { base.SetValue<System.Nullable<System.Int32>>(IndexProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Periode.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> Periode
		{
			get { return base.GetValue<System.Nullable<System.Int32>>(PeriodeProperty); }
			set { base.SetValue<System.Nullable<System.Int32>>(PeriodeProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Texte.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Texte
		{
			get { return base.GetValue<System.String>(TexteProperty); }
			set { base.SetValue<System.String>(TexteProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété ValeurNumerique.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Double> ValeurNumerique
		{
			get { return base.GetValue<System.Nullable<System.Double>>(ValeurNumeriqueProperty); }
			set { base.SetValue<System.Nullable<System.Double>>(ValeurNumeriqueProperty, value); }
		}

		#endregion
	}
}
