using System;
using System.CodeDom.Compiler;
using Lanlavik.Build.Objects.Coding;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;
using Lanlavik.GC.GestionCom.Tiers.Mandataires.Mandat;
using Lanlavik.GC.Common.ComptaMat;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
	public partial class ParamDocItalieSocieteView : EntityViewBase<ParamDocItalieSociete>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamDocItalieSociete, ParamDocItalieSocieteView> ParamDocItalieSocieteViewInstance = new EntityInstanceProperty<ParamDocItalieSociete, ParamDocItalieSocieteView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, Guid?> ClientIdProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, Guid?>("ClientId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?> EstConcerneExportDocProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?>("EstConcerneExportDoc");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?> EstInscritRegistreSocieteProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?>("EstInscritRegistreSociete");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?> EstNonResidenteItalieProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?>("EstNonResidenteItalie");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, Guid> IdProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, string> NrEnregistrementRegistreProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, string>("NrEnregistrementRegistre");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, string> NrSectionDefautProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, string>("NrSectionDefaut");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, ITANombreMembreDirecteurEnum?> NombreMembreDirecteurProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, ITANombreMembreDirecteurEnum?>("NombreMembreDirecteur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, string> ProvinceOfficeRegistreProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, string>("ProvinceOfficeRegistre");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, ITATypeRegimeFiscalEnum?> RegimeFiscalProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, ITATypeRegimeFiscalEnum?>("RegimeFiscal");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, Guid?> SocieteIdProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, Guid?>("SocieteId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, ITATypeLiquidationEnum?> TypeLiquidationProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, ITATypeLiquidationEnum?>("TypeLiquidation");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?> UtiliseRepresentantFiscalProperty = new EntityValueProperty<ParamDocItalieSociete, ParamDocItalieSocieteView, bool?>("UtiliseRepresentantFiscal");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? ClientId
		{
			get { return this.GetValue<Guid?>(ClientIdProperty); }
			set { this.SetValue<Guid?>(ClientIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstConcerneExportDoc
		{
			get { return this.GetValue<bool?>(EstConcerneExportDocProperty); }
			set { this.SetValue<bool?>(EstConcerneExportDocProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstInscritRegistreSociete
		{
			get { return this.GetValue<bool?>(EstInscritRegistreSocieteProperty); }
			set { this.SetValue<bool?>(EstInscritRegistreSocieteProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstNonResidenteItalie
		{
			get { return this.GetValue<bool?>(EstNonResidenteItalieProperty); }
			set { this.SetValue<bool?>(EstNonResidenteItalieProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return this.GetValue<Guid>(IdProperty); }
			set { this.SetValue<Guid>(IdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrEnregistrementRegistre
		{
			get { return this.GetValue<string>(NrEnregistrementRegistreProperty); }
			set { this.SetValue<string>(NrEnregistrementRegistreProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrSectionDefaut
		{
			get { return this.GetValue<string>(NrSectionDefautProperty); }
			set { this.SetValue<string>(NrSectionDefautProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ITANombreMembreDirecteurEnum? NombreMembreDirecteur
		{
			get { return this.GetValue<ITANombreMembreDirecteurEnum?>(NombreMembreDirecteurProperty); }
			set { this.SetValue<ITANombreMembreDirecteurEnum?>(NombreMembreDirecteurProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ProvinceOfficeRegistre
		{
			get { return this.GetValue<string>(ProvinceOfficeRegistreProperty); }
			set { this.SetValue<string>(ProvinceOfficeRegistreProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ITATypeRegimeFiscalEnum? RegimeFiscal
		{
			get { return this.GetValue<ITATypeRegimeFiscalEnum?>(RegimeFiscalProperty); }
			set { this.SetValue<ITATypeRegimeFiscalEnum?>(RegimeFiscalProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? SocieteId
		{
			get { return this.GetValue<Guid?>(SocieteIdProperty); }
			set { this.SetValue<Guid?>(SocieteIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ITATypeLiquidationEnum? TypeLiquidation
		{
			get { return this.GetValue<ITATypeLiquidationEnum?>(TypeLiquidationProperty); }
			set { this.SetValue<ITATypeLiquidationEnum?>(TypeLiquidationProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? UtiliseRepresentantFiscal
		{
			get { return this.GetValue<bool?>(UtiliseRepresentantFiscalProperty); }
			set { this.SetValue<bool?>(UtiliseRepresentantFiscalProperty, value); }
		}
	}
}
