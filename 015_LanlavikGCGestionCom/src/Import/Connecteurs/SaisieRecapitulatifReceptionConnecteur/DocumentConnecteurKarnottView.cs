namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur
{
	using System;
	using System.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Data.Validation;

	public class DocumentConnecteurKarnottView : EntityViewBase<DocumentConnecteurKarnott>
	{
        public static readonly ViewBase<DocumentConnecteurKarnott>.ViewValueProperty<DocumentConnecteurKarnottView, ActionDocumentConnecteurEnum> ActionProperty = new ViewBase<DocumentConnecteurKarnott>.ViewValueProperty<DocumentConnecteurKarnottView, ActionDocumentConnecteurEnum>("Action", ActionDocumentConnecteurEnum.Injecter);

        public ActionDocumentConnecteurEnum Action
        {
            get
            {
                return base.GetValue(ActionProperty);
            }
            set
            {
                base.SetValue(ActionProperty, value);
            }
        }
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView> DocumentConnecteurKarnottViewInstance = new EntityInstanceProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView>();
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, string> LibelleDocumentProperty = new EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, string>("LibelleDocument");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, int?> EquipmentSessionIdProperty = new EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, int?>("EquipmentSessionId");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, int?> EquipmentIdProperty = new EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, int?>("EquipmentId");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, Guid> IdProperty = new EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, Guid>("Id");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, DateTime?> FromDateProperty = new EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, DateTime?>("FromDate");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, DateTime?> ToDateProperty = new EntityValueProperty<DocumentConnecteurKarnott, DocumentConnecteurKarnottView, DateTime?>("ToDate");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibelleDocument
		{
			get
			{
				return base.GetValue(LibelleDocumentProperty);
			}
			set
			{
				base.SetValue(LibelleDocumentProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? EquipmentSessionId
		{
			get
			{
				return base.GetValue(EquipmentSessionIdProperty);
			}
			set
			{
				base.SetValue(EquipmentSessionIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? EquipmentId
		{
			get
			{
				return base.GetValue(EquipmentIdProperty);
			}
			set
			{
				base.SetValue(EquipmentIdProperty, value);
			}
		}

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
		public DateTime? FromDate
		{
			get
			{
				return base.GetValue(FromDateProperty);
			}
			set
			{
				base.SetValue(FromDateProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? ToDate
		{
			get
			{
				return base.GetValue(ToDateProperty);
			}
			set
			{
				base.SetValue(ToDateProperty, value);
			}
		}
    }
}
