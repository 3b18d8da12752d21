using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional
{
	/// <summary>EntityView for Parametrage regionale</summary>
	public class ParamEntrFiscView : EntityViewBase<ParamEntrFisc>
	{
		#region Focus
		/// <summary>Focus sur ligne</summary>
		public static readonly ViewValueProperty<ParamEntrFisc, ParamEntrFiscView, int> FocusDetailProperty = new ViewValueProperty<ParamEntrFisc, ParamEntrFiscView, int>("FocusDetail");
		/// <summary>Focus sur ligne</summary>
		public static readonly ViewValueProperty<ParamEntrFisc, ParamEntrFiscView, int> FocusLigneProperty = new ViewValueProperty<ParamEntrFisc, ParamEntrFiscView, int>("FocusLigne");
		/// <summary>Focus sur ligne</summary>
		public int FocusDetail
		{
			get { return GetValue(FocusDetailProperty); }
			set { SetValue(FocusDetailProperty, value); }
		}
		/// <summary>Focus sur ligne</summary>
		public int FocusLigne
		{
			get { return GetValue(FocusLigneProperty); }
			set { SetValue(FocusLigneProperty, value); }
		}
		#endregion Focus
	
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamEntrFisc, ParamEntrFiscView> ParamEntrFiscViewInstance = new EntityInstanceProperty<ParamEntrFisc, ParamEntrFiscView>();
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> AdressePortailDematDRMProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("AdressePortailDematDRM");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> CodeIIEEProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("CodeIIEE");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> DetailResumCentiProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("DetailResumCenti");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> DRMDematLoginProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("DRMDematLogin");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> DRMDematMailProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("DRMDematMail");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> DRMDematNomProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("DRMDematNom");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> DRMDematPasswordProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("DRMDematPassword");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> DRMDematPrenomProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("DRMDematPrenom");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> DRMDematUtiliserWebServiceProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("DRMDematUtiliserWebService");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EditerBalanceDeclarantProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EditerBalanceDeclarant");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EditerBalanceDouaneProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EditerBalanceDouane");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EditerBalanceInterprof1Property = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EditerBalanceInterprof1");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EditerBalanceInterprof2Property = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EditerBalanceInterprof2");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EstDematDRMProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EstDematDRM");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> FormDAAProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("FormDAA");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> FormDSAProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("FormDSA");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, Guid> IdProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> LigneResumCentiProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("LigneResumCenti");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, decimal?> MargeGaucheProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, decimal?>("MargeGauche");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, int?> NbExemplaireDAAProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, int?>("NbExemplaireDAA");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, int?> NbExemplaireDSAProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, int?>("NbExemplaireDSA");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, ParametreCst.TypeDRMPortailDemat> PortailDematDRMProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, ParametreCst.TypeDRMPortailDemat>("PortailDematDRM");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> RegESArtsNonMvtProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("RegESArtsNonMvt");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> RegESTriMillesimeProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("RegESTriMillesime");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string> RepertoireExportDRMDematProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, string>("RepertoireExportDRMDemat");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ParamEntrFisc, ParamEntrFiscView, string> SurchargesProduitDeriveLibelleCielProperty = new EntityListPrimitiveProperty<ParamEntrFisc, ParamEntrFiscView, string>("SurchargesProduitDeriveLibelleCiel");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EstRegroupeProduitDeriveProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EstRegroupeProduitDerive");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, ParametreCst.TypeDRMPortailDemat> PortailEditionDematDRMProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, ParametreCst.TypeDRMPortailDemat>("PortailEditionDematDRM");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> EditerBalanceDematProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("EditerBalanceDemat");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?> DRMDematAfficherVentilationsProperty = new EntityValueProperty<ParamEntrFisc, ParamEntrFiscView, bool?>("DRMDematAfficherVentilations");

		static ParamEntrFiscView()
		{
			MargeGaucheProperty.FormatText = "0,0.00";
			MargeGaucheProperty.FixedDecimal = true;
			DRMDematNomProperty.MaxLength = 40;
			DRMDematPrenomProperty.MaxLength = 30;
			DRMDematMailProperty.MaxLength = 90;
			CodeIIEEProperty.CharacterCasing = CharacterCasing.Upper;
			CodeIIEEProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
		}

		public ParamEntrFiscView()
		{
			ParamEntrFiscViewInstance.SetDefaultValues += ParamEntrFiscViewInstance_SetDefaultValues;
			NbExemplaireDAAProperty.Changing += NbExemplaireDAAProperty_Changing;
			NbExemplaireDSAProperty.Changing += NbExemplaireDSAProperty_Changing;
			EstDematDRMProperty.Changed += EstDematDRMProperty_Changed;
			PortailDematDRMProperty.Changed += PortailDematDRMProperty_Changed;
			FormImpressionLookupModule.LookupEvents[FormDAAProperty].Initialize += ParamEntrFiscView_Initialize;
			FormImpressionLookupModule.LookupEvents[FormDSAProperty].Initialize += ParamEntrFiscView_Initialize;
		}

		private void ParamEntrFiscViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamEntrFisc, ParamEntrFiscView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
		}

		private void NbExemplaireDSAProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamEntrFisc, ParamEntrFiscView, int?> e)
		{
			if (e.ProposedValue < 0)
			{
				e.CancelValue = true;
			}
		}

		private void NbExemplaireDAAProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamEntrFisc, ParamEntrFiscView, int?> e)
		{
			if (e.ProposedValue < 0)
			{
				e.CancelValue = true;
			}
		}

		private void ParamEntrFiscView_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypForm_DAA;
		}

		private void EstDematDRMProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEntrFisc, ParamEntrFiscView, bool?> e)
		{
			if (e.CurrentValue.HasValue)
			{
				if (!e.CurrentValue.Value)
				{
					PortailDematDRM = default(ParametreCst.TypeDRMPortailDemat);
					AdressePortailDematDRM = string.Empty;
					EditerBalanceDeclarant = false;
					return;
				}
				EditerBalanceDeclarant = true;
			}
		}

		private void PortailDematDRMProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEntrFisc, ParamEntrFiscView, ParametreCst.TypeDRMPortailDemat> e)
		{
			if (e.CurrentValue != default(ParametreCst.TypeDRMPortailDemat))
			{
				DRMPortailDematUIService service = ((IObjectProvider)e.EntityView.Module).InstanceFor<DRMPortailDematUIService>(DRMPortailDematUIService.DefaultDescription);
				BusinessResult<DRMPortailDemat> resultat = service.DonnerElement(e.CurrentValue);
				if (e.EntityView.CheckBusinessResult(resultat) && resultat.Value != null)
				{
					e.EntityView.AdressePortailDematDRM = resultat.Value.Adresse;
				}
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string AdressePortailDematDRM
		{
			get { return GetValue(AdressePortailDematDRMProperty); }
			set { SetValue(AdressePortailDematDRMProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeIIEE
		{
			get { return GetValue(CodeIIEEProperty); }
			set { SetValue(CodeIIEEProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DetailResumCenti
		{
			get { return GetValue(DetailResumCentiProperty); }
			set { SetValue(DetailResumCentiProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DRMDematLogin
		{
			get { return GetValue(DRMDematLoginProperty); }
			set { SetValue(DRMDematLoginProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DRMDematMail
		{
			get { return GetValue(DRMDematMailProperty); }
			set { SetValue(DRMDematMailProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DRMDematNom
		{
			get { return GetValue(DRMDematNomProperty); }
			set { SetValue(DRMDematNomProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DRMDematPassword
		{
			get { return GetValue(DRMDematPasswordProperty); }
			set { SetValue(DRMDematPasswordProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DRMDematPrenom
		{
			get { return GetValue(DRMDematPrenomProperty); }
			set { SetValue(DRMDematPrenomProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? DRMDematUtiliserWebService
		{
			get { return GetValue(DRMDematUtiliserWebServiceProperty); }
			set { SetValue(DRMDematUtiliserWebServiceProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EditerBalanceDeclarant
		{
			get { return GetValue(EditerBalanceDeclarantProperty); }
			set { SetValue(EditerBalanceDeclarantProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EditerBalanceDouane
		{
			get { return GetValue(EditerBalanceDouaneProperty); }
			set { SetValue(EditerBalanceDouaneProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EditerBalanceInterprof1
		{
			get { return GetValue(EditerBalanceInterprof1Property); }
			set { SetValue(EditerBalanceInterprof1Property, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EditerBalanceInterprof2
		{
			get { return GetValue(EditerBalanceInterprof2Property); }
			set { SetValue(EditerBalanceInterprof2Property, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstDematDRM
		{
			get { return GetValue(EstDematDRMProperty); }
			set { SetValue(EstDematDRMProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string FormDAA
		{
			get { return GetValue(FormDAAProperty); }
			set { SetValue(FormDAAProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string FormDSA
		{
			get { return GetValue(FormDSAProperty); }
			set { SetValue(FormDSAProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LigneResumCenti
		{
			get { return GetValue(LigneResumCentiProperty); }
			set { SetValue(LigneResumCentiProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? MargeGauche
		{
			get { return GetValue(MargeGaucheProperty); }
			set { SetValue(MargeGaucheProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NbExemplaireDAA
		{
			get { return GetValue(NbExemplaireDAAProperty); }
			set { SetValue(NbExemplaireDAAProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NbExemplaireDSA
		{
			get { return GetValue(NbExemplaireDSAProperty); }
			set { SetValue(NbExemplaireDSAProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.TypeDRMPortailDemat PortailDematDRM
		{
			get { return GetValue(PortailDematDRMProperty); }
			set { SetValue(PortailDematDRMProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? RegESArtsNonMvt
		{
			get { return GetValue(RegESArtsNonMvtProperty); }
			set { SetValue(RegESArtsNonMvtProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? RegESTriMillesime
		{
			get { return GetValue(RegESTriMillesimeProperty); }
			set { SetValue(RegESTriMillesimeProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string RepertoireExportDRMDemat
		{
			get { return GetValue(RepertoireExportDRMDematProperty); }
			set { SetValue(RepertoireExportDRMDematProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<string> SurchargesProduitDeriveLibelleCiel
		{
			get { return GetValue(SurchargesProduitDeriveLibelleCielProperty); }
			set { SetValue(SurchargesProduitDeriveLibelleCielProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstRegroupeProduitDerive
		{
			get { return GetValue(EstRegroupeProduitDeriveProperty); }
			set { SetValue(EstRegroupeProduitDeriveProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.TypeDRMPortailDemat PortailEditionDematDRM
		{
			get { return GetValue(PortailEditionDematDRMProperty); }
			set { SetValue(PortailEditionDematDRMProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EditerBalanceDemat
		{
			get { return GetValue(EditerBalanceDematProperty); }
			set { SetValue(EditerBalanceDematProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? DRMDematAfficherVentilations
		{
			get { return GetValue(DRMDematAfficherVentilationsProperty); }
			set { SetValue(DRMDematAfficherVentilationsProperty, value); }
		}
	}
}
