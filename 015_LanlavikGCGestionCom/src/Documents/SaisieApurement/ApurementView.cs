#region using directives

using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.GC.GestionCom.Declarations;
using Lanlavik.GC.GestionCom.Documents.Contracts;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.ComptaMat.Declarations;

#endregion


namespace Lanlavik.GC.GestionCom.Documents.SaisieApurement
{
	public class ApurementView : EntityViewBase<Apurement>
	{
		public ApurementView()
		{
			ApurementViewInstance.Validating += ApurementViewInstance_Validating;
			DateApurementProperty.Changing += DateApurementProperty_Changing;
		}

		#region Validation

		void ApurementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Apurement, ApurementView> e)
		{
			DateTime? dateApurement = DateApurement;
			DateTime? dateExpe = DateExpedition;
			if (dateApurement.HasValue && dateExpe.HasValue && (dateApurement) < (dateExpe))
			{
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DateApurementProperty.Name].Violations.
					Add(BusinessErrorKindsGestionCom.TitreMouvement.DateApInfDateEnlev, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.TitreMouvement.DateApInfDateEnlev);
			}
		}

		void DateApurementProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Apurement, ApurementView, DateTime?> e)
		{
			DateTime? dateApurement = e.ProposedValue;
			DateTime? dateExpe = DateExpedition;
			if (dateApurement.HasValue && dateExpe.HasValue && (dateApurement) < (dateExpe))
			{
				e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.
					Add(BusinessErrorKindsGestionCom.TitreMouvement.DateApInfDateEnlev, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.TitreMouvement.DateApInfDateEnlev);
			}
		}

		#endregion

		#region Computed Properties

		[DependOn("Adresse")]
		[DependOn("DateApurement")]
		public ImageSource ImageAvert
		{
			get
			{
				ImageSource imgSource = null;

				if (!DateApurement.HasValue && DateLimiteApurementDepassee(Convert.ToDateTime(DateExpedition, CultureInfo.CurrentUICulture)))
				{
					imgSource = System.Windows.Application.Current.Resources["IconeAvertissement"] as ImageSource;
				}

				return imgSource;
			}
		}

        private static bool DateLimiteApurementDepassee(DateTime dateExpe)
        {
           return MvtComptaMatRules.DateLimiteApurementDAA(dateExpe).CompareTo(DateTime.Now) < 0;
        }

		#endregion

		#region Catalog

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Apurement, ApurementView> ApurementViewInstance = new EntityInstanceProperty<Apurement, ApurementView>();
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{ 
			get
			{ 
				return this.GetValue(IdProperty); 
				 
			} 
			set
			{ 
				this.SetValue(IdProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.Guid> IdProperty = new EntityValueProperty<Apurement, ApurementView, System.Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrDocument
		{ 
			get
			{ 
				return this.GetValue(NrDocumentProperty); 
				 
			} 
			set
			{ 
				this.SetValue(NrDocumentProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.String> NrDocumentProperty = new EntityValueProperty<Apurement, ApurementView, System.String>("NrDocument");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrTitreMvt
		{ 
			get
			{ 
				return this.GetValue(NrTitreMvtProperty); 
				 
			} 
			set
			{ 
				this.SetValue(NrTitreMvtProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.String> NrTitreMvtProperty = new EntityValueProperty<Apurement, ApurementView, System.String>("NrTitreMvt");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Adresse
		{ 
			get
			{ 
				return this.GetValue(AdresseProperty); 
				 
			} 
			set
			{ 
				this.SetValue(AdresseProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.String> AdresseProperty = new EntityValueProperty<Apurement, ApurementView, System.String>("Adresse");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid AdresseId
		{ 
			get
			{ 
				return this.GetValue(AdresseIdProperty); 
				 
			} 
			set
			{ 
				this.SetValue(AdresseIdProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.Guid> AdresseIdProperty = new EntityValueProperty<Apurement, ApurementView, System.Guid>("AdresseId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateExpedition
		{ 
			get
			{ 
				return this.GetValue(DateExpeditionProperty); 
				 
			} 
			set
			{ 
				this.SetValue(DateExpeditionProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.Nullable<System.DateTime>> DateExpeditionProperty = new EntityValueProperty<Apurement, ApurementView, System.Nullable<System.DateTime>>("DateExpedition");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateApurement
		{ 
			get
			{ 
				return this.GetValue(DateApurementProperty); 
				 
			} 
			set
			{ 
				this.SetValue(DateApurementProperty, value); 
			} 
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Apurement, ApurementView, System.Nullable<System.DateTime>> DateApurementProperty = new EntityValueProperty<Apurement, ApurementView, System.Nullable<System.DateTime>>("DateApurement");

		#endregion
	}
}
