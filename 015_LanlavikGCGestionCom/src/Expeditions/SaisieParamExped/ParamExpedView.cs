#region Usings

using System;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Contracts;

#endregion

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieParamExped
{
	/// <summary>
	/// Classe UIentity : ParamExpedView
	/// </summary>
	public class ParamExpedView : EntityViewBase<ParamExped>
	{
		#region EntityInstanceProperties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamExped, ParamExpedView> ParamExpedViewInstance = new EntityInstanceProperty<ParamExped, ParamExpedView>();

		#endregion

		#region ValueProperties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Guid> IdProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Guid>("Id");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> OptiRemplissageProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("OptiRemplissage");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, RegrpCondi> RegrpCondiProperty = new EntityValueProperty<ParamExped, ParamExpedView, RegrpCondi>("RegrpCondi");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, RegrpEmballage> RegrpEmballageProperty = new EntityValueProperty<ParamExped, ParamExpedView, RegrpEmballage>("RegrpEmballage");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> BonTranspProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("BonTransp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpBonTranspGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpBonTranspGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpEtiquColActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpEtiquColActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpEtiquColNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpEtiquColNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpEtiquColFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpEtiquColFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpEtiquColGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpEtiquColGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpEtiquPalActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpEtiquPalActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpEtiquPalNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpEtiquPalNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpEtiquPalFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpEtiquPalFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpEtiquPalGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpEtiquPalGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpEtiquArtActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpEtiquArtActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpEtiquArtNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpEtiquArtNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpEtiquArtFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpEtiquArtFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpEtiquArtGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpEtiquArtGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpPropColActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpPropColActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpPropColNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpPropColNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpPropColFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpPropColFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpPropColGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpPropColGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpBordExpActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpBordExpActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpBordExpNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpBordExpNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpBordExpFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpBordExpFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpBordExpGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpBordExpGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpPrepProdActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpPrepProdActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpPrepProdNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpPrepProdNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpPrepProdFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpPrepProdFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpPrepProdGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpPrepProdGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpPackLstActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpPackLstActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpPackLstNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpPackLstNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpPackLstFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpPackLstFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpPackLstGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpPackLstGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpAvisExpActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpAvisExpActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpAvisExpNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpAvisExpNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpAvisExpFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpAvisExpFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpAvisExpGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpAvisExpGrp");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpCMRActifProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpCMRActif");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> ImpCMRNbProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("ImpCMRNb");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, string> ImpCMRFormCodeProperty = new EntityValueProperty<ParamExped, ParamExpedView, string>("ImpCMRFormCode");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>> ImpCMRGrpProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<bool>>("ImpCMRGrp");

		#endregion
		
		#region ListProperties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ParamExped, ParamExpedView, UniteTransporteur, UniteTransporteurView> UniteTransporteurProperty = new EntityListProperty<ParamExped, ParamExpedView, UniteTransporteur, UniteTransporteurView>("UniteTransporteur");

		#endregion
		
		#region Non Compiler-Generated Properties
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>> CompteurExpeditionProperty = new EntityValueProperty<ParamExped, ParamExpedView, System.Nullable<int>>("CompteurExpedition");
		
		#endregion

		#region Constructor

		static ParamExpedView()
		{
			ImpAvisExpNbProperty.FixedInteger = true;
			ImpAvisExpNbProperty.FilterChar = "-";
			ImpAvisExpNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpBordExpNbProperty.FixedInteger = true;
			ImpBordExpNbProperty.FilterChar = "-";
			ImpBordExpNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpCMRNbProperty.FixedInteger = true;
			ImpCMRNbProperty.FilterChar = "-";
			ImpCMRNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpEtiquArtNbProperty.FixedInteger = true;
			ImpEtiquArtNbProperty.FilterChar = "-";
			ImpEtiquArtNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpEtiquColNbProperty.FixedInteger = true;
			ImpEtiquColNbProperty.FilterChar = "-";
			ImpEtiquColNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpEtiquPalNbProperty.FixedInteger = true;
			ImpEtiquPalNbProperty.FilterChar = "-";
			ImpEtiquPalNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpPackLstNbProperty.FixedInteger = true;
			ImpPackLstNbProperty.FilterChar = "-";
			ImpPackLstNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpPrepProdNbProperty.FixedInteger = true;
			ImpPrepProdNbProperty.FilterChar = "-";
			ImpPrepProdNbProperty.FilterCharMode = FilterCharMode.Exclude;
			ImpPropColNbProperty.FixedInteger = true;
			ImpPropColNbProperty.FilterChar = "-";
			ImpPropColNbProperty.FilterCharMode = FilterCharMode.Exclude;
		}

		public ParamExpedView()
		{
			
			FormImpressionLookupModule.LookupEvents[ImpBordExpFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpBordExpFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpEtiquArtFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpEtiquArtFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpEtiquColFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpEtiquColFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpEtiquPalFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpEtiquPalFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpPackLstFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpPackLstFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpPrepProdFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpPrepProdFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpPropColFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpPropColFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpCMRFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpCMRFormCode_Initialize);
			FormImpressionLookupModule.LookupEvents[ImpAvisExpFormCodeProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FormImpressionLookupFilter>>(ImpAvisExpFormCode_Initialize);
			UniteTransporteurView.UniteTransporteurViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<UniteTransporteur, UniteTransporteurView>>(UniteTransporteurViewInstance_Validating);
			ParamExpedViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<ParamExped, ParamExpedView>>(ParamExpedViewInstance_Validating);
			
		}

		#endregion

		#region Methods

		#region Evenements

		#region Lookup FormImprLD

		private void ImpAvisExpFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPAvis;
		
		}

		private void ImpCMRFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPCMR;
		
		}

		private void ImpPropColFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPPropositionColisage;
		
		}

		private void ImpPrepProdFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPPreparationProduits;
		
		}

		private void ImpPackLstFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPPackingList;
		
		}

		private void ImpEtiquPalFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPEtiquettePalette;
		
		}

		private void ImpEtiquColFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPEtiquetteColis;
		
		}

		private void ImpEtiquArtFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPEtiquetteArticle;
		
		}

		private void ImpBordExpFormCode_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormEXPBordereauExpedition;
		
		}

		#endregion
		
		private void ParamExpedViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamExped, ParamExpedView> e)
		{
			if (e.EntityView != this)
				return;
			ParamExped pe = ((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.Entity;

			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpBordExpActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpBordExpFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpBordExpFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpEtiquArtActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpEtiquArtFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpEtiquArtFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpEtiquColActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpEtiquColFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpEtiquColFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpEtiquPalActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpEtiquPalFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpEtiquPalFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpPackLstActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpPackLstFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpPackLstFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpPrepProdActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpPrepProdFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpPrepProdFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpPropColActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpPropColFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpPropColFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpAvisExpActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpAvisExpFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpAvisExpFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
			if (((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpCMRActif.GetValueOrDefault() && string.IsNullOrEmpty(((InputPropertyDescriptorEventArgs<ParamExped, ParamExpedView>)e).EntityView.ImpCMRFormCode))
			{
				e.BusinessResult.AddError(() => pe.ImpCMRFormCode, BusinessErrorKindsCommon.ErreursCommunes.FormeImprObligatoire, BusinessErrorResCommon.ErreursCommunes.FormeImprObligatoire);
			}
		}

		void UniteTransporteurViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UniteTransporteur, UniteTransporteurView> e)
		{
			if (e.EntityView.ParentView != this)
				return;
			UniteTransporteur ut = e.EntityView.Entity;

			if (!ParamExpedRules.VerifierUniciteTransporteurCondi(base.UpdatingEntity.UniteTransporteur))
			{
				e.BusinessResult.AddError(() => ut.ConditionnementId, BusinessErrorKindsGestionCom.ParamExpeditions.CoupleTransporteurConditionnementMultiple, BusinessErrorResGestionCom.ParamExpeditions.CoupleTransporteurConditionnementMultiple);
			}
			if (e.EntityView.Coef <= 0)
			{
				e.BusinessResult.AddError(() => ut.Coef, BusinessErrorKindsGestionCom.ParamExpeditions.CoefficientSupZero, BusinessErrorResGestionCom.ParamExpeditions.CoefficientSupZero);
			}
			if(GuidHelper.IsNullOrEmpty(e.EntityView.ConditionnementId))
			{
				e.BusinessResult.AddError(() => ut.ConditionnementId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.ParamExpeditions.ConditionnementObligatoire);
			}
		}

		#endregion
	
		#endregion
		
		#region DependOnLD
		
		[Lanlavik.Data.DependOnAttribute("ImpEtiquColActif")]
		public RightType ImpEtiquColRightType
		{
			get
			{
				if (ImpEtiquColActif.HasValue)
				{
					if (ImpEtiquColActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpEtiquPalActif")]
		public RightType ImpEtiquPalRightType
		{
			get
			{
				if (ImpEtiquPalActif.HasValue)
				{
					if (ImpEtiquPalActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpEtiquArtActif")]
		public RightType ImpEtiquArtRightType
		{
			get
			{
				if (ImpEtiquArtActif.HasValue)
				{
					if (ImpEtiquArtActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpPropColActif")]
		public RightType ImpPropColRightType
		{
			get
			{
				if (ImpPropColActif.HasValue)
				{
					if (ImpPropColActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpBordExpActif")]
		public RightType ImpBordExpRightType
		{
			get
			{
				if (ImpBordExpActif.HasValue)
				{
					if (ImpBordExpActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpPrepProdActif")]
		public RightType ImpPrepProdRightType
		{
			get
			{
				if (ImpPrepProdActif.HasValue)
				{
					if (ImpPrepProdActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpPackLstActif")]
		public RightType ImpPackLstRightType
		{
			get
			{
				if (ImpPackLstActif.HasValue)
				{
					if (ImpPackLstActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpAvisExpActif")]
		public RightType ImpAvisExpRightType
		{
			get
			{
				if (ImpAvisExpActif.HasValue)
				{
					if (ImpAvisExpActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ImpCMRActif")]
		public RightType ImpCMRRightType
		{
			get
			{
				if (ImpCMRActif.HasValue)
				{
					if (ImpCMRActif.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("BonTransp")]
		public RightType BonTranspRightType
		{
			get
			{
				if (BonTransp.HasValue)
				{
					if (BonTransp.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("OptiRemplissage")]
		public RightType OptiRemplissageRightType
		{
			get
			{
				if (OptiRemplissage.HasValue)
				{
					if (OptiRemplissage.Value)
					{
						return RightType.Enabled;
					}
					else
					{
						return RightType.Disabled;
					}
				}
				else
				{
						return RightType.Disabled;
				}
			}
		}


		#endregion
		
		#region Properties
		
		#region EntityInstanceProperties

		#endregion
		#region Non CompilerGenerated Properties
		#endregion
		#region ValueProperties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> OptiRemplissage
		{
			get { return GetValue(OptiRemplissageProperty); }
			set { SetValue(OptiRemplissageProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RegrpCondi RegrpCondi
		{
			get { return GetValue(RegrpCondiProperty); }
			set { SetValue(RegrpCondiProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public RegrpEmballage RegrpEmballage
		{
			get { return GetValue(RegrpEmballageProperty); }
			set { SetValue(RegrpEmballageProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> BonTransp
		{
			get { return GetValue(BonTranspProperty); }
			set { SetValue(BonTranspProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpBonTranspGrp
		{
			get { return GetValue(ImpBonTranspGrpProperty); }
			set { SetValue(ImpBonTranspGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpEtiquColActif
		{
			get { return GetValue(ImpEtiquColActifProperty); }
			set { SetValue(ImpEtiquColActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpEtiquColNb
		{
			get { return GetValue(ImpEtiquColNbProperty); }
			set { SetValue(ImpEtiquColNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpEtiquColFormCode
		{
			get { return GetValue(ImpEtiquColFormCodeProperty); }
			set { SetValue(ImpEtiquColFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpEtiquColGrp
		{
			get { return GetValue(ImpEtiquColGrpProperty); }
			set { SetValue(ImpEtiquColGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpEtiquPalActif
		{
			get { return GetValue(ImpEtiquPalActifProperty); }
			set { SetValue(ImpEtiquPalActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpEtiquPalNb
		{
			get { return GetValue(ImpEtiquPalNbProperty); }
			set { SetValue(ImpEtiquPalNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpEtiquPalFormCode
		{
			get { return GetValue(ImpEtiquPalFormCodeProperty); }
			set { SetValue(ImpEtiquPalFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpEtiquPalGrp
		{
			get { return GetValue(ImpEtiquPalGrpProperty); }
			set { SetValue(ImpEtiquPalGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpEtiquArtActif
		{
			get { return GetValue(ImpEtiquArtActifProperty); }
			set { SetValue(ImpEtiquArtActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpEtiquArtNb
		{
			get { return GetValue(ImpEtiquArtNbProperty); }
			set { SetValue(ImpEtiquArtNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpEtiquArtFormCode
		{
			get { return GetValue(ImpEtiquArtFormCodeProperty); }
			set { SetValue(ImpEtiquArtFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpEtiquArtGrp
		{
			get { return GetValue(ImpEtiquArtGrpProperty); }
			set { SetValue(ImpEtiquArtGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpPropColActif
		{
			get { return GetValue(ImpPropColActifProperty); }
			set { SetValue(ImpPropColActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpPropColNb
		{
			get { return GetValue(ImpPropColNbProperty); }
			set { SetValue(ImpPropColNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpPropColFormCode
		{
			get { return GetValue(ImpPropColFormCodeProperty); }
			set { SetValue(ImpPropColFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpPropColGrp
		{
			get { return GetValue(ImpPropColGrpProperty); }
			set { SetValue(ImpPropColGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpBordExpActif
		{
			get { return GetValue(ImpBordExpActifProperty); }
			set { SetValue(ImpBordExpActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpBordExpNb
		{
			get { return GetValue(ImpBordExpNbProperty); }
			set { SetValue(ImpBordExpNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpBordExpFormCode
		{
			get { return GetValue(ImpBordExpFormCodeProperty); }
			set { SetValue(ImpBordExpFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpBordExpGrp
		{
			get { return GetValue(ImpBordExpGrpProperty); }
			set { SetValue(ImpBordExpGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpPrepProdActif
		{
			get { return GetValue(ImpPrepProdActifProperty); }
			set { SetValue(ImpPrepProdActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpPrepProdNb
		{
			get { return GetValue(ImpPrepProdNbProperty); }
			set { SetValue(ImpPrepProdNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpPrepProdFormCode
		{
			get { return GetValue(ImpPrepProdFormCodeProperty); }
			set { SetValue(ImpPrepProdFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpPrepProdGrp
		{
			get { return GetValue(ImpPrepProdGrpProperty); }
			set { SetValue(ImpPrepProdGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpPackLstActif
		{
			get { return GetValue(ImpPackLstActifProperty); }
			set { SetValue(ImpPackLstActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpPackLstNb
		{
			get { return GetValue(ImpPackLstNbProperty); }
			set { SetValue(ImpPackLstNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpPackLstFormCode
		{
			get { return GetValue(ImpPackLstFormCodeProperty); }
			set { SetValue(ImpPackLstFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpPackLstGrp
		{
			get { return GetValue(ImpPackLstGrpProperty); }
			set { SetValue(ImpPackLstGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpAvisExpActif
		{
			get { return GetValue(ImpAvisExpActifProperty); }
			set { SetValue(ImpAvisExpActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpAvisExpNb
		{
			get { return GetValue(ImpAvisExpNbProperty); }
			set { SetValue(ImpAvisExpNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpAvisExpFormCode
		{
			get { return GetValue(ImpAvisExpFormCodeProperty); }
			set { SetValue(ImpAvisExpFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpAvisExpGrp
		{
			get { return GetValue(ImpAvisExpGrpProperty); }
			set { SetValue(ImpAvisExpGrpProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpCMRActif
		{
			get { return GetValue(ImpCMRActifProperty); }
			set { SetValue(ImpCMRActifProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> ImpCMRNb
		{
			get { return GetValue(ImpCMRNbProperty); }
			set { SetValue(ImpCMRNbProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ImpCMRFormCode
		{
			get { return GetValue(ImpCMRFormCodeProperty); }
			set { SetValue(ImpCMRFormCodeProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> ImpCMRGrp
		{
			get { return GetValue(ImpCMRGrpProperty); }
			set { SetValue(ImpCMRGrpProperty, value); }
		}


		#endregion
		
		#region ListProperties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<UniteTransporteurView> UniteTransporteur
		{
			get { return GetValue(UniteTransporteurProperty); }
		}

		#endregion
		
		#region Non Compiler-Generated Properties
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> CompteurExpedition
		{
			get { return GetValue(CompteurExpeditionProperty); }
			set { SetValue(CompteurExpeditionProperty, value); }
		}
		
		#endregion

		#endregion
	}
}
