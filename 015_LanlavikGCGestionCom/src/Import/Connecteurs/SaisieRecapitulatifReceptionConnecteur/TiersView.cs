namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
	using System;
	using System.Data;
    using Lanlavik.GC.GestionCom.Tiers;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Data.Validation;

	public class TiersView : EntityViewBase<Tiers>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Tiers, TiersView> TiersViewInstance = new EntityInstanceProperty<Tiers, TiersView>();
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Tiers, TiersView, Guid> IdProperty = new EntityValueProperty<Tiers, TiersView, Guid>("Id");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Tiers, TiersView, string> CodeProperty = new EntityValueProperty<Tiers, TiersView, string>("Code");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Tiers, TiersView, string> EMailProperty = new EntityValueProperty<Tiers, TiersView, string>("EMail");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Tiers, TiersView, Guid> CoordonneesIdProperty = new EntityValueProperty<Tiers, TiersView, Guid>("CoordonneesId");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return base.GetValue(IdProperty);
			}
			set
			{
				base.SetValue(IdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
			get
			{
				return base.GetValue(CodeProperty);
			}
			set
			{
				base.SetValue(CodeProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string EMail
		{
			get
			{
				return base.GetValue(EMailProperty);
			}
			set
			{
				base.SetValue(EMailProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid CoordonneesId
		{
			get
			{
				return base.GetValue(CoordonneesIdProperty);
			}
			set
			{
				base.SetValue(CoordonneesIdProperty, value);
			}
		}
    }
}
