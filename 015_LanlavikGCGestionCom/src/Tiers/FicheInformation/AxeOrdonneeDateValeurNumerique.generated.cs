namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation {
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.GC.Common.Graphe;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// Classe AxeOrdonneeDateValeurNumeriqueView.
	/// </summary>
	public class AxeOrdonneeDateValeurNumeriqueView : Lanlavik.Windows.Data.EntityViewBase<AxeOrdonneeDateValeurNumerique> {
		#region static properties

		/// <summary> Propriété AxeOrdonneeDateValeurNumeriqueViewInstance </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView> AxeOrdonneeDateValeurNumeriqueViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView>();
		/// <summary> Propriété Intervalle </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Double>> IntervalleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Double>>("Intervalle");
		/// <summary> Propriété TitreAxe </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.String> TitreAxeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.String>("TitreAxe");
		/// <summary> Propriété ValeurMax </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Double>> ValeurMaxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Double>>("ValeurMax");
		/// <summary> Propriété ValeurMin </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Double>> ValeurMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Double>>("ValeurMin");
		/// <summary> Propriété Visible </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Boolean>> VisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, System.Nullable<System.Boolean>>("Visible");
		/// <summary> Propriété SerieDonnees </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, SerieDonneesDateValeurNumeriqueView> SerieDonneesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique, AxeOrdonneeDateValeurNumeriqueView, Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, SerieDonneesDateValeurNumeriqueView>("SerieDonnees");
		#endregion

		#region public properties

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Intervalle.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Double> Intervalle
		{
			get { return base.GetValue<System.Nullable<System.Double>>(IntervalleProperty); }
			set { base.SetValue<System.Nullable<System.Double>>(IntervalleProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété TitreAxe.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String TitreAxe
		{
			get { return base.GetValue<System.String>(TitreAxeProperty); }
			set { base.SetValue<System.String>(TitreAxeProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété ValeurMax.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Double> ValeurMax
		{
			get { return base.GetValue<System.Nullable<System.Double>>(ValeurMaxProperty); }
			set { base.SetValue<System.Nullable<System.Double>>(ValeurMaxProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété ValeurMin.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Double> ValeurMin
		{
			get { return base.GetValue<System.Nullable<System.Double>>(ValeurMinProperty); }
			set { base.SetValue<System.Nullable<System.Double>>(ValeurMinProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Visible.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> Visible
		{
			get { return base.GetValue<System.Nullable<System.Boolean>>(VisibleProperty); }
			set { base.SetValue<System.Nullable<System.Boolean>>(VisibleProperty, value); }
		}

		/// <summary>
		/// Obtient la valeur de la propriété SerieDonnees.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public SerieDonneesDateValeurNumeriqueView SerieDonnees
		{
			get { return base.GetValue<SerieDonneesDateValeurNumeriqueView>(SerieDonneesProperty); }
		}

		#endregion
	}
}
