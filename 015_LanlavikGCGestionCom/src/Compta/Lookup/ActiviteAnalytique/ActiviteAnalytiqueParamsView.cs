using System;
using System.CodeDom.Compiler;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.ActiviteAnalytique
{
	/// <summary>
	/// Tiers en charge du stockage des paramètres de la page de recherche pour la gestion des Activites analytiques.
	/// </summary>
	public class ActiviteAnalytiqueParamsView : EntityViewBase<ActiviteAnalytiqueParams>
  {
		
		/// <summary>
		/// Définition de l'objet ActiviteAnalytiqueParamsView occupant la fonction d'instance.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView> ActiviteAnalytiqueParamsViewInstance = new EntityInstanceProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView>();

		
		/// <summary>
		/// Définition de propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Guid>> SocieteIdProperty = new EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Guid>>("SocieteId");
		
		/// <summary>
		/// Valeur de la propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public new System.Nullable<System.Guid> SocieteId {
			get {
				return base.GetValue(SocieteIdProperty);
			}
			set {
				base.SetValue(SocieteIdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Int32>> ExerciceProperty = new EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Int32>>("Exercice");
		
		/// <summary>
		/// Valeur de la propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> Exercice {
			get {
				return base.GetValue(ExerciceProperty);
			}
			set {
				base.SetValue(ExerciceProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Boolean>> EtalonVisibleProperty = new EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Boolean>>("EtalonVisible");
		
		/// <summary>
		/// Valeur de la propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> EtalonVisible {
			get {
				return base.GetValue(EtalonVisibleProperty);
			}
			set {
				base.SetValue(EtalonVisibleProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Boolean>> ChangementSocieteInterditProperty = new EntityValueProperty<ActiviteAnalytiqueParams, ActiviteAnalytiqueParamsView, System.Nullable<System.Boolean>>("ChangementSocieteInterdit");
		
		/// <summary>
		/// Valeur de la propriété.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> ChangementSocieteInterdit {
			get {
				return base.GetValue(ChangementSocieteInterditProperty);
			}
			set {
				base.SetValue(ChangementSocieteInterditProperty, value);
			}
		}
	}
}
