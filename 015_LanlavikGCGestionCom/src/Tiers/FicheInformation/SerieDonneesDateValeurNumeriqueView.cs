using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.Common.Graphe;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Cette classe permet de décrire la vue associée à l'entité SerieDonneesDateValeurNumerique
	/// </summary>
	public class SerieDonneesDateValeurNumeriqueView : EntityViewBase<SerieDonneesDateValeurNumerique>
	{
		#region SerieDonneesDateValeurNumeriqueView properties
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SerieDonneesDateValeurNumerique, SerieDonneesDateValeurNumeriqueView> SerieDonneesDateValeurNumeriqueViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SerieDonneesDateValeurNumerique, SerieDonneesDateValeurNumeriqueView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.SerieDonneesDateValeurNumeriqueView, global::System.String> CouleurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.SerieDonneesDateValeurNumeriqueView, global::System.String>("Couleur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.SerieDonneesDateValeurNumeriqueView, global::System.String> TexteLegendeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.SerieDonneesDateValeurNumeriqueView, global::System.String>("TexteLegende");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.SerieDonneesDateValeurNumeriqueView, Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.DonneeDateValeurNumeriqueView> DonneesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.Common.Graphe.SerieDonneesDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.SerieDonneesDateValeurNumeriqueView, Lanlavik.GC.Common.Graphe.DonneeDateValeurNumerique, Lanlavik.GC.GestionCom.Tiers.FicheInformation.DonneeDateValeurNumeriqueView>("Donnees");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.String Couleur
		{
			get { return GetValue(CouleurProperty); }
			set { SetValue(CouleurProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.String TexteLegende
		{
			get { return GetValue(TexteLegendeProperty); }
			set { SetValue(TexteLegendeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Tiers.FicheInformation.DonneeDateValeurNumeriqueView> Donnees
		{
			get { return GetValue(DonneesProperty); }
		}
		#endregion
	}
}
