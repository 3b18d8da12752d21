using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    public class ParamNouvelleEntrepriseFacturanteView : EntityViewBase<ParamNouvelleEntrepriseFacturante>
    {
        

		/// <summary>
		/// Accesseur pour l'instance de l'entité associé à la vue (ParamNouvelleEntrepriseFacturante).
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView> ParamNouvelleEntrepriseFacturanteViewInstance = new EntityInstanceProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView>();

		/// <summary>
		/// Accesseur pour la propriété CreerUnSeulExercice.
		/// </summary>
		/// <summary>
		/// Création d'un unique exercice pour l'entreprise facturante de référence
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, bool?> CreerUnSeulExerciceProperty = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, bool?>(nameof(CreerUnSeulExercice));
		/// <summary>
		/// Donner la valeur et l'état de la propriété CreerUnSeulExercice.
		/// </summary>
		/// <summary>
		/// Création d'un unique exercice pour l'entreprise facturante de référence
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? CreerUnSeulExercice
		{
			get
			{
				return GetValue(CreerUnSeulExerciceProperty);
			}
			set
			{
				SetValue(CreerUnSeulExerciceProperty, value);
			}
		}

		/// <summary>
		/// Accesseur pour la propriété DateDebutExo1.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - debut exercice 1 d'une entreprise facturante
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?> DateDebutExo1Property = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?>(nameof(DateDebutExo1));
		/// <summary>
		/// Donner la valeur et l'état de la propriété DateDebutExo1.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - debut exercice 1 d'une entreprise facturante
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateDebutExo1
		{
			get
			{
				return GetValue(DateDebutExo1Property);
			}
			set
			{
				SetValue(DateDebutExo1Property, value);
			}
		}

		/// <summary>
		/// Accesseur pour la propriété DateDebutExo2.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - debut exercice 2 d'une entreprise facturante
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?> DateDebutExo2Property = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?>(nameof(DateDebutExo2));
		/// <summary>
		/// Donner la valeur et l'état de la propriété DateDebutExo2.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - debut exercice 2 d'une entreprise facturante
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateDebutExo2
		{
			get
			{
				return GetValue(DateDebutExo2Property);
			}
			set
			{
				SetValue(DateDebutExo2Property, value);
			}
		}

		/// <summary>
		/// Accesseur pour la propriété DateFinExo1.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - fin  exercice 1 d'une entreprise facturante
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?> DateFinExo1Property = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?>(nameof(DateFinExo1));
		/// <summary>
		/// Donner la valeur et l'état de la propriété DateFinExo1.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - fin  exercice 1 d'une entreprise facturante
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateFinExo1
		{
			get
			{
				return GetValue(DateFinExo1Property);
			}
			set
			{
				SetValue(DateFinExo1Property, value);
			}
		}

		/// <summary>
		/// Accesseur pour la propriété DateFinExo2.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - fin  exercice 2 d'une entreprise facturante
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?> DateFinExo2Property = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, DateTime?>(nameof(DateFinExo2));
		/// <summary>
		/// Donner la valeur et l'état de la propriété DateFinExo2.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - fin  exercice 2 d'une entreprise facturante
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateFinExo2
		{
			get
			{
				return GetValue(DateFinExo2Property);
			}
			set
			{
				SetValue(DateFinExo2Property, value);
			}
		}

		/// <summary>
		/// Accesseur pour la propriété EntrepriseReferenceId.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - reference Id exercice 1 d'une entreprise facturante
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, Guid> EntrepriseReferenceIdProperty = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, Guid>(nameof(EntrepriseReferenceId));
		/// <summary>
		/// Donner la valeur et l'état de la propriété EntrepriseReferenceId.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - reference Id exercice 1 d'une entreprise facturante
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid EntrepriseReferenceId
		{
			get
			{
				return GetValue(EntrepriseReferenceIdProperty);
			}
			set
			{
				SetValue(EntrepriseReferenceIdProperty, value);
			}
		}

		/// <summary>
		/// Accesseur pour la propriété Id.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - Id de l'exercice 1 d'une entreprise facturante
		/// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, Guid> IdProperty = new EntityValueProperty<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, Guid>(nameof(Id));
		/// <summary>
		/// Donner la valeur et l'état de la propriété Id.
		/// </summary>
		/// <summary>
		/// PREM2_R_theme_25 Septembre 2017 - Wokup creation entreprise  - Id de l'exercice 1 d'une entreprise facturante
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}

		static ParamNouvelleEntrepriseFacturanteView()
		{
			DateDebutExo1Property.Changed += DateDebutExo1Property_Changed;
			DateDebutExo2Property.Changed += DateDebutExo2Property_Changed;
			DateFinExo1Property.Changed += DateFinExo1Property_Changed;
		}

		private static void DateDebutExo1Property_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, System.Nullable<System.DateTime>> e)
		{
            DateTime dateFinExo1 = e.EntityView.UpdatingEntity.DateDebutExo1;
            dateFinExo1 = dateFinExo1.AddYears(1);
            e.EntityView.DateFinExo1 = dateFinExo1.AddDays(-1);
        }

        private static void DateFinExo1Property_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, System.Nullable<System.DateTime>> e)
        {
            e.EntityView.DateDebutExo2 = e.EntityView.UpdatingEntity.DateFinExo1.AddDays(1);
        }

        private static void DateDebutExo2Property_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView, System.Nullable<System.DateTime>> e)
        {
            DateTime dateFinExo2 = e.EntityView.UpdatingEntity.DateDebutExo2;
            dateFinExo2 = dateFinExo2.AddYears(1);
            e.EntityView.DateFinExo2 = dateFinExo2.AddDays(-1);
        }





	}
}
