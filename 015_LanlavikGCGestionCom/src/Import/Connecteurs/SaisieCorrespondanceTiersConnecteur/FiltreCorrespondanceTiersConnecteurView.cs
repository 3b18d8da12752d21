using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondanceTiersConnecteur
{
	public class FiltreCorrespondanceTiersConnecteurView : EntityViewBase<FiltreCorrespondanceTiersConnecteur>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FiltreCorrespondanceTiersConnecteur, FiltreCorrespondanceTiersConnecteurView> FiltreCorrespondanceTiersConnecteurViewInstance =
						new EntityInstanceProperty<FiltreCorrespondanceTiersConnecteur, FiltreCorrespondanceTiersConnecteurView>();

        static FiltreCorrespondanceTiersConnecteurView()
		{
			FiltreCorrespondanceTiersConnecteurViewInstance.Validating += (sender, e) => e.EntityView.FiltreCorrespondanceTiersConnecteurViewInstance_Validating(sender, e);
		}

		void FiltreCorrespondanceTiersConnecteurViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<FiltreCorrespondanceTiersConnecteur, FiltreCorrespondanceTiersConnecteurView> e)
		{
			FiltreCorrespondanceTiersConnecteur filtre = UpdatingEntity;

			if (GuidHelper.IsNullOrEmpty(filtre.ConnecteurId))
			{
				e.BusinessResult.AddError(() => filtre.ConnecteurId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FiltreCorrespondanceTiersConnecteur, FiltreCorrespondanceTiersConnecteurView, System.Guid>
			ConnecteurIdProperty = new EntityValueProperty<FiltreCorrespondanceTiersConnecteur, FiltreCorrespondanceTiersConnecteurView, System.Guid>("ConnecteurId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ConnecteurId
		{
			get
			{
				return GetValue<System.Guid>(ConnecteurIdProperty);
			}
			set
			{
				SetValue<System.Guid>(ConnecteurIdProperty, value);
			}
		}
	}
}
