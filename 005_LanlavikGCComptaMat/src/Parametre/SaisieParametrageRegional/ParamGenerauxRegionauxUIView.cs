using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.IW.Reporting.Publication;
using Lanlavik.IW.Reporting.Rendering;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.DataView;
using Lanlavik.Windows.LinkedViews;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.CodeDom.Compiler;
using System.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional
{
	public class ParamGenerauxRegionauxUIView : EntityViewBase<ParamGenerauxRegionauxUI>
	{
		public static readonly ViewBase<ParamGenerauxRegionauxUI>.ViewValueProperty<ParamGenerauxRegionauxUIView, bool> RegularisationDematAlcoolNecessaireProperty = new ViewBase<ParamGenerauxRegionauxUI>.ViewValueProperty<ParamGenerauxRegionauxUIView, bool>("RegularisationDematAlcoolNecessaire", false);

		public bool RegularisationDematAlcoolNecessaire
		{
			get
			{
				return base.GetValue<bool>(ParamGenerauxRegionauxUIView.RegularisationDematAlcoolNecessaireProperty);
			}
			set
			{
				base.SetValue<bool>(ParamGenerauxRegionauxUIView.RegularisationDematAlcoolNecessaireProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView> ParamGenerauxRegionauxUIViewInstance = new EntityInstanceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, string> DescriptionEntrFiscProperty = new EntityValueProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, string>("DescriptionEntrFisc");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DescriptionEntrFisc
		{
			get
			{
				return base.GetValue<string>(ParamGenerauxRegionauxUIView.DescriptionEntrFiscProperty);
			}
			set
			{
				base.SetValue<string>(ParamGenerauxRegionauxUIView.DescriptionEntrFiscProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, EntrFisc, EntrFiscView> EntrFiscProperty = new EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, EntrFisc, EntrFiscView>("EntrFisc");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public EntrFiscView EntrFisc
		{
			get
			{
				return base.GetValue<EntrFiscView>(ParamGenerauxRegionauxUIView.EntrFiscProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, ParamRegion, ParamRegionView> ParametrageRegionalProperty = new EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, ParamRegion, ParamRegionView>("ParametrageRegional");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamRegionView ParametrageRegional
		{
			get
			{
				return base.GetValue<ParamRegionView>(ParamGenerauxRegionauxUIView.ParametrageRegionalProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, ParamDomaine, ParamDomaineView> ParamDomaineProperty = new EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, ParamDomaine, ParamDomaineView>("ParamDomaine");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamDomaineView ParamDomaine
		{
			get
			{
				return base.GetValue<ParamDomaineView>(ParamGenerauxRegionauxUIView.ParamDomaineProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, ParamEntrFisc, ParamEntrFiscView> ParamEntrFiscProperty = new EntityReferenceProperty<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, ParamEntrFisc, ParamEntrFiscView>("ParamEntrFisc");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamEntrFiscView ParamEntrFisc
		{
			get
			{
				return base.GetValue<ParamEntrFiscView>(ParamGenerauxRegionauxUIView.ParamEntrFiscProperty);
			}
		}

		public ParamGenerauxRegionauxUIView() : base()
		{
			ParamEntrFiscView.AdressePortailDematDRMProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ParamEntrFisc, ParamEntrFiscView, string>> (this.AdressePortailDematDRMProperty_Changing);
			ParamEntrFiscView.EstDematDRMProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ParamEntrFisc, ParamEntrFiscView, bool?>> (this.EstDematDRMProperty_Changed);
			ParamRegionView.IdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ParamRegion, ParamRegionView, string>> (this.IdProperty_Changed);
			ParamRegionView.ParamRegionViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ParamRegion, ParamRegionView>> (this.ParamRegionViewInstance_Initialized);
			ParamRegionView.ParamRegionViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<ParamRegion, ParamRegionView>> (this.ParamRegionViewInstance_Validating);
			UILookupModuleBase<DRMPortailDematLookupModule, DRMPortailDemat, EntityViewBase<DRMPortailDemat>, ParametreCst.TypeDRMPortailDemat, DRMPortailDematFilter, EntityViewBase<DRMPortailDematFilter>>.LookupEvents[ParamEntrFiscView.PortailDematDRMProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<DRMPortailDematFilter>>(this.ParamGenerauxRegionauxUIView_Initialize);
		}

		private void AdressePortailDematDRMProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ParamEntrFisc, ParamEntrFiscView, string> e)
		{
			if (string.IsNullOrWhiteSpace(e.ProposedValue))
			{
				bool flag = e.EntityView.EstDematDRM.HasValue;
				if (flag && e.EntityView.EstDematDRM.Value && MessageBoxResult.Yes == Lanlavik.Windows.DialogBox.Warning("ComptaMat.Parametre.Erreur.ParametrageRegional.PropositionAdressePortailDematObligatoire", MessageBoxButton.YesNo))
				{
					Lanlavik.Data.BusinessResult<DRMPortailDemat> businessResult = this.Module.InstanceFor<DRMPortailDematUIService>().DonnerElement(e.EntityView.PortailDematDRM);
					bool flag2 = base.CheckBusinessResult(businessResult);
					if (flag2 && businessResult.Value != null)
					{
						e.EntityView.AdressePortailDematDRM = businessResult.Value.Adresse;
						e.CancelValue = true;
						return;
					}
					e.BusinessResult.AddError(() => e.EntityView.AdressePortailDematDRM, BusinessErrorKindsComptaMat.ParamRegion.AdressePortailObligatoire, "ComptaMat.Parametre.Erreur.ParametrageRegional.AdressePortailDematObligatoire", new object[0]);
				}
			}
		}

		private void EstDematDRMProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamEntrFisc, ParamEntrFiscView, bool?> e)
		{
			this.MiseAJourPortail();
		}

		private void IdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamRegion, ParamRegionView, string> e)
		{
			this.MiseAJourPortail();
		}

		private void MiseAJourPortail()
		{
			bool flag = string.Compare(this.ParametrageRegional.Id, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.OrdinalIgnoreCase) != 0;
			if (flag)
			{
				bool flag2 = this.ParamEntrFisc.EstDematDRM.HasValue;
				if (flag2)
				{
					bool value = this.ParamEntrFisc.EstDematDRM.Value;
					if (value)
					{
						bool flag3 = !((Lanlavik.Data.OwnedEditableObjectBase)this.ParamEntrFisc).IsEditing;
						if (flag3)
						{
							((Lanlavik.Data.OwnedEditableObjectBase)this.ParamEntrFisc).BeginEdit();
						}
						ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat = ParamRegionRules.DonnerPortail(this.ParametrageRegional.Id, this.EntrFisc.StatutDeclarant);
						bool flag4 = typeDRMPortailDemat != ParametreCst.TypeDRMPortailDemat.Aucun;
						if (flag4)
						{
							this.ParamEntrFisc.PortailDematDRM = typeDRMPortailDemat;
						}
						else
						{
							DialogBox.Warning("ComptaMat.Parametre.SaisieParametrageRegional.PortailNonDispo");
							this.ParamEntrFisc.PortailDematDRM = ParametreCst.TypeDRMPortailDemat.AHieronyme;
						}
					}
				}
			}
		}

		private void ParamRegionViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ParamRegion, ParamRegionView> e)
		{
			e.BusinessResult.Merge(ParamRegionRules.ControlerParametresRegion(this.ParamEntrFisc.EstDematDRM, ((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamRegion, ParamRegionView>)e).EntityView.UpdatingEntity));
		}

		private void ParamGenerauxRegionauxUIView_Initialize(object sender, InitializeLookupModuleEventArgs<DRMPortailDematFilter> e)
		{
			e.Params.CodeRegion = ParametrageRegional.Id;
		}

		private void ParamRegionViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<ParamRegion, ParamRegionView> e)
		{
			((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamRegion, ParamRegionView>)e).EntityView.ProvideValueRegistreES += new EventHandler<ProvideValueEventArgs<string>>(this.ProvideValueRegistreES);
		}

		private void ProvideValueRegistreES(object sender, ProvideValueEventArgs<string> e)
		{
			e.Value = ParamRegionRules.DonnerRegistreES(this.ParametrageRegional.UpdatingEntity, this.ParamEntrFisc.UpdatingEntity);
		}
	}
}
