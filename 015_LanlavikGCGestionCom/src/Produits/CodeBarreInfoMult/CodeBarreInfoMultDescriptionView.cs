using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Produits.CodeBarreInfoMult
{
    public class CodeBarreInfoMultDescriptionView : EntityViewBase<CodeBarreInfoMultDescription>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView> CodeBarreInfoMultDescriptionViewInstance = new EntityInstanceProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, Nullable<bool>> EstImportNormeProperty = new EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, Nullable<bool>>("EstImportNorme");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, Guid> IdProperty = new EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, byte> LongueurCodeBarreProperty = new EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, byte>("LongueurCodeBarre");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, string> PrefixeProperty = new EntityValueProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, string>("Prefixe");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView> ElementsDescriptionProperty = new EntityListProperty<CodeBarreInfoMultDescription, CodeBarreInfoMultDescriptionView, CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView>("ElementsDescription");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> EstImportNorme
		{
			get
			{
				return this.GetValue(EstImportNormeProperty);
			}
			set
			{
				this.SetValue(EstImportNormeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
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
		public byte LongueurCodeBarre
		{
			get
			{
				return this.GetValue(LongueurCodeBarreProperty);
			}
			set
			{
				this.SetValue(LongueurCodeBarreProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Prefixe
		{
			get
			{
				return this.GetValue(PrefixeProperty);
			}
			set
			{
				this.SetValue(PrefixeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CodeBarreInfoMultElementDescriptionView> ElementsDescription
		{
			get
			{
				return this.GetValue(ElementsDescriptionProperty);
			}
		}
	}
}
