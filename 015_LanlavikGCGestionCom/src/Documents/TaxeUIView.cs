using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.Services;
using Lanlavik.GC.GestionCom.Documents.UI;
using Lanlavik.GC.GestionCom.Documents.UIServices;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Parametres.ModuleUI;
using Lanlavik.GC.UIContracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Utilities.Framework;
using Lanlavik.Windows.Utilities.V1;

namespace Lanlavik.GC.GestionCom.Documents
{
	public class TaxeUIView : EntityViewBase<TaxeUI>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get { return GetValue(CodeProperty); }
			set { SetValue(CodeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get { return GetValue(LibelleProperty); }
			set { SetValue(LibelleProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstSelectionne
		{
			get { return GetValue(EstSelectionneProperty); }
			set { SetValue(EstSelectionneProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictifOutils
		{
			get { return GetValue(IdFictifOutilsProperty); }
			set { SetValue(IdFictifOutilsProperty, value); }
		}

		public TaxeUIView()
		{
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<TaxeUI, TaxeUIView> TaxeUIViewInstance = new EntityInstanceProperty<TaxeUI, TaxeUIView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TaxeUI, TaxeUIView, string> CodeProperty = new EntityValueProperty<TaxeUI, TaxeUIView, string>("Code");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TaxeUI, TaxeUIView, string> LibelleProperty = new EntityValueProperty<TaxeUI, TaxeUIView, string>("Libelle");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TaxeUI, TaxeUIView, bool?> EstSelectionneProperty = new EntityValueProperty<TaxeUI, TaxeUIView, bool?>("EstSelectionne");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TaxeUI, TaxeUIView, Guid> IdFictifOutilsProperty = new EntityValueProperty<TaxeUI, TaxeUIView, Guid>("IdFictifOutils");
	}
}
