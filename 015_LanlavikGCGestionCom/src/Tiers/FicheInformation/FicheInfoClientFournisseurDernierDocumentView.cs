using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	public class FicheInfoClientFournisseurDernierDocumentView : EntityViewBase<FicheInfoClientFournisseurDernierDocument>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView> FicheInfoClientFournisseurDernierDocumentViewInstance = new EntityInstanceProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView>();

		#region DateDernierDocument
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, System.Nullable<System.DateTime>> DateDernierDocumentProperty = new EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, System.Nullable<System.DateTime>>("DateDernierDocument");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateDernierDocument
		{
			get
			{
				return GetValue(DateDernierDocumentProperty);
			}
			set
			{
				SetValue(DateDernierDocumentProperty, value);
			}
		}
		#endregion // DateDernierDocument
		#region NumeroDernierDocument
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, string> NumeroDernierDocumentProperty = new EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, string>("NumeroDernierDocument");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NumeroDernierDocument
		{
			get
			{
				return GetValue(NumeroDernierDocumentProperty);
			}
			set
			{
				SetValue(NumeroDernierDocumentProperty, value);
			}
		}
		#endregion // NumeroDernierDocument
		#region TypeDeDocument
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, TypeDocumentEnum> TypeDeDocumentProperty = new EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, TypeDocumentEnum>("TypeDeDocument");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeDocumentEnum TypeDeDocument
		{
			get
			{
				return GetValue(TypeDeDocumentProperty);
			}
			set
			{
				SetValue(TypeDeDocumentProperty, value);
			}
		}
		#endregion // TypeDeDocument
		#region IdFictifOutils
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<FicheInfoClientFournisseurDernierDocument, FicheInfoClientFournisseurDernierDocumentView, System.Guid>("IdFictifOutils");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid IdFictifOutils
		{
			get
			{
				return GetValue(IdFictifOutilsProperty);
			}
			set
			{
				SetValue(IdFictifOutilsProperty, value);
			}
		}
		#endregion // IdFictifOutils
	}
}
