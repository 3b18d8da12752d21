using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente
{
	public class RegistreCaveVenteUIView : EntityViewBase<RegistreCaveVenteUI>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<RegistreCaveVenteUI, RegistreCaveVenteUIView> RegistreCaveVenteUIViewInstance = new EntityInstanceProperty<RegistreCaveVenteUI, RegistreCaveVenteUIView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<RegistreCaveVenteUI, RegistreCaveVenteUIView, RegistreCaveVente, RegistreCaveVenteView> RegistreCaveVenteProperty = new EntityReferenceProperty<RegistreCaveVenteUI, RegistreCaveVenteUIView, RegistreCaveVente, RegistreCaveVenteView>("RegistreCaveVente");

		#region Constructor

		public RegistreCaveVenteUIView()
		{
			RegistreCaveVenteUIViewInstance.SetDefaultValues += RegistreCaveVenteUIViewInstance_SetDefaultValues;
		}

		#endregion

		#region Events (Add your view-specified event handlers here if needed)

		#region RegistreCaveVenteUIViewInstance

		private void RegistreCaveVenteUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RegistreCaveVenteUI, RegistreCaveVenteUIView> e)
		{
			var businessResult = ((IObjectProvider)Module).InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement();
			if(CheckBusinessResult(businessResult))
			{
				e.NewEntity.RegistreCaveVente = RegistreCaveVenteRules.InitialiserRegistreCaveVente(InfosDossierUIContext.DefaultContext.DateTravail,InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,businessResult.Value.DepotId); 
			}
		}

		#endregion


		#endregion

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RegistreCaveVenteView RegistreCaveVente
		{
			get { return GetValue<RegistreCaveVenteView>(RegistreCaveVenteProperty); }
		}
	}
}
