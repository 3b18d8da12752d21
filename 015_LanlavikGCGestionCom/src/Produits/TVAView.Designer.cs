using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
	public class TVAView : EntityViewBase<TVA>
	{ 
		#region SocieteId
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<TVA, TVAView> TVAViewInstance = new EntityInstanceProperty<TVA, TVAView>();

		/// <summary>
		/// Identifiant de la societe (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TVA, TVAView, Guid> SocieteIdProperty = new EntityValueProperty<TVA, TVAView, Guid>("SocieteId");

		/// <summary>
		/// Identifiant de la societe (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get {return GetValue<System.Guid>(SocieteIdProperty);}
			set {SetValue<System.Guid>(SocieteIdProperty, value);}
		}
		#endregion SocieteId

		#region Exercice
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TVA, TVAView, string> ExerciceProperty = new EntityValueProperty<TVA, TVAView, string>("Exercice");

		/// <summary>
		/// Exercice fiscal auquel se reporte le taux de TVA (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Exercice
		{
			get {return GetValue<System.String>(ExerciceProperty);}
			set {SetValue<System.String>(ExerciceProperty, value);}
		}
		#endregion Exercice

		#region CodeTVA
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TVA, TVAView, string> CodeTVAProperty = new EntityValueProperty<TVA, TVAView, string>("CodeTVA");

		/// <summary>
		/// Code du taux de TVA (PK)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeTVA
		{
			get {return GetValue<System.String>(CodeTVAProperty);}
			set {SetValue<System.String>(CodeTVAProperty, value);}
		}
		#endregion CodeTVA

		#region Libelle
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TVA, TVAView, string> LibelleProperty = new EntityValueProperty<TVA, TVAView, string>("Libelle");

		/// <summary>
		/// Libellé optionnel à destination de l'utilisateur (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get {return GetValue<System.String>(LibelleProperty);}
			set {SetValue<System.String>(LibelleProperty, value);}
		}
		#endregion Libelle

		#region Taux
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TVA, TVAView, Nullable<double>> TauxProperty = new EntityValueProperty<TVA, TVAView, Nullable<double>>("Taux");

		/// <summary>
		/// Taux TVA (Optionnel)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<double> Taux
		{
			get {return GetValue<System.Nullable<double>>(TauxProperty);}
			set {SetValue<System.Nullable<double>>(TauxProperty, value);}
		}
		#endregion Taux
	}
}
