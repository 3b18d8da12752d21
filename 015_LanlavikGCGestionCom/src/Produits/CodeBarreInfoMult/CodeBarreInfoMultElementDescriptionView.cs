using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Produits.CodeBarreInfoMult
{
    public class CodeBarreInfoMultElementDescriptionView : EntityViewBase<CodeBarreInfoMultElementDescription>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView> CodeBarreInfoMultElementDescriptionViewInstance = new EntityInstanceProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, Guid> IdProperty = new EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, byte> IndexDebutProperty = new EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, byte>("IndexDebut");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, byte> LongueurProperty = new EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, byte>("Longueur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, CodeBarreInfoMultTypeElementDescriptionEnum> TypeElementDescriptionProperty = new EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, CodeBarreInfoMultTypeElementDescriptionEnum>("TypeElementDescription");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, string> UniteCodeProperty = new EntityValueProperty<CodeBarreInfoMultElementDescription, CodeBarreInfoMultElementDescriptionView, string>("UniteCode");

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
		public byte IndexDebut
		{
			get
			{
				return this.GetValue(IndexDebutProperty);
			}
			set
			{
				this.SetValue(IndexDebutProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public byte Longueur
		{
			get
			{
				return this.GetValue(LongueurProperty);
			}
			set
			{
				this.SetValue(LongueurProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public CodeBarreInfoMultTypeElementDescriptionEnum TypeElementDescription
		{
			get
			{
				return this.GetValue(TypeElementDescriptionProperty);
			}
			set
			{
				this.SetValue(TypeElementDescriptionProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string UniteCode
		{
			get
			{
				return this.GetValue(UniteCodeProperty);
			}
			set
			{
				this.SetValue(UniteCodeProperty, value);
			}
		}
	}
}
