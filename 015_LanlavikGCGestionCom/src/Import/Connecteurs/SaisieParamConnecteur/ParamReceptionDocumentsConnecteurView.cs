using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.GestionCom.Documents.DocumentCst;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public partial class ParamReceptionDocumentsConnecteurView: EntityViewBase<ParamReceptionDocumentsConnecteur>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView> ParamReceptionDocumentsConnecteurViewInstance = new EntityInstanceProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid> DepotAffecteIdProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid>("DepotAffecteId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid> EntrepriseAffecteeIdProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid>("EntrepriseAffecteeId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid> ListeEtatIdProperty = new EntityListPrimitiveProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid>("ListeEtatId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<Guid>> EtatAffecteProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<Guid>>("EtatAffecte");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<bool>> GenererReglementProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<bool>>("GenererReglement");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid> SiteAffecteIdProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid>("SiteAffecteId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, TypeDocumentEnum> TypeDocumentGenereProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, TypeDocumentEnum>("TypeDocumentGenere");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<Guid>> TransporteurIdProperty = new EntityValueProperty<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<Guid>>("TransporteurId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotAffecteId
		{
			get { return GetValue<Guid>(DepotAffecteIdProperty); }
			set { SetValue<Guid>(DepotAffecteIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid EntrepriseAffecteeId
		{
			get { return GetValue<Guid>(EntrepriseAffecteeIdProperty); }
			set { SetValue<Guid>(EntrepriseAffecteeIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeEtatId
		{
			get { return GetValue<IList<Guid>>(ListeEtatIdProperty); }
			set { SetValue<IList<Guid>>(ListeEtatIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> EtatAffecte
		{
			get { return GetValue<Nullable<Guid>>(EtatAffecteProperty); }
			set { SetValue<Nullable<Guid>>(EtatAffecteProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> GenererReglement
		{
			get { return GetValue<Nullable<bool>>(GenererReglementProperty); }
			set { SetValue<Nullable<bool>>(GenererReglementProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SiteAffecteId
		{
			get { return GetValue<Guid>(SiteAffecteIdProperty); }
			set { SetValue<Guid>(SiteAffecteIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeDocumentEnum TypeDocumentGenere
		{
			get { return GetValue<TypeDocumentEnum>(TypeDocumentGenereProperty); }
			set { SetValue<TypeDocumentEnum>(TypeDocumentGenereProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> TransporteurId
		{
			get { return GetValue<Nullable<Guid>>(TransporteurIdProperty); }
			set { SetValue<Nullable<Guid>>(TransporteurIdProperty, value); }
		}
	}
}
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	/// <summary>
	/// Module de liaison objet-vue pour l'entité ParamReceptionDocumentsConnecteurView.
	/// </summary>
	public partial class ParamReceptionDocumentsConnecteurView
	{
		public ParamReceptionDocumentsConnecteurView()
		{
			ParamReceptionDocumentsConnecteurViewInstance.SetDefaultValues += ParamReceptionDocumentsConnecteurViewInstance_SetDefaultValues;
			ListeEtatIdProperty.ItemsChanging += ListeEtatIdProperty_ItemsChanging;
			EtatAffecteProperty.Changing += EtatAffecteProperty_Changing;
			EntrepriseAffecteeIdProperty.Changed += EntrepriseAffecteeIdProperty_Changed;
		}

		private void EntrepriseAffecteeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Guid> e)
		{
			if (!e.CurrentValue.IsEqual(e.OldValue))
			{
				var listeVisible = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerListeVisible();
				if (CheckBusinessResult(listeVisible) && !listeVisible.Value.IsNullOrEmpty())
				{
					var listeTrieeParSociete = listeVisible.Value.Where(x => x.SocieteId.IsEqual(e.CurrentValue));
					var autreSocieteBonneEntreprise = listeTrieeParSociete.FirstOrDefault(x => x.DepotId.IsEqual(e.EntityView.DepotAffecteId));
					if (autreSocieteBonneEntreprise == null)
					{
						autreSocieteBonneEntreprise = listeTrieeParSociete.FirstOrDefault();
						if (autreSocieteBonneEntreprise != null)
						{
							e.EntityView.BeginEdit();
							e.EntityView.DepotAffecteId = autreSocieteBonneEntreprise.DepotId;
							e.EntityView.EndEdit();
						}
					}
				}
			}
		}

		private void ParamReceptionDocumentsConnecteurViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView> e)
		{
			ConnecteurRules.InitialiserReceptionDocuments(e.NewEntity, InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, InfosDossierUIContext.DefaultContext.SiteId);
		}

		private void EtatAffecteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamReceptionDocumentsConnecteur, ParamReceptionDocumentsConnecteurView, Nullable<Guid>> e)
		{
			if (e.ProposedValue.HasValue && ListeEtatId.Any(x => Equals(x, e.ProposedValue)))
			{
				e.BusinessResult.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.Connecteur.EtatAffecteDocumentUnique);
			}
		}

		private void ListeEtatIdProperty_ItemsChanging(object sender, PrimitiveItemsChangingEventArgs<Guid> e)
		{
			BusinessResult result = new BusinessResult();
			if (e.ProposedItems != null && e.ProposedItems.Any(x => Equals(x, this.EtatAffecte)))
			{
				result.AddError(() => ListeEtatId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.Connecteur.EtatDocumentUnique);
				this.CheckBusinessResult(result);
			}
		}
	}
}
