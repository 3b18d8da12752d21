using System;
using System.CodeDom.Compiler;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailHistoriqueView : EntityViewBase<DocumentDetailHistorique>
    {
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityInstanceProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView> DocumentDetailHistoriqueViewInstance = new        EntityInstanceProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView>();		

		#region Public Entity properties

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.Guid> DocumentIdProperty = new        EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.Guid>("DocumentId");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DocumentId
		{
			get {return GetValue(DocumentIdProperty);}
			set {SetValue(DocumentIdProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.Guid> DocumentDetailIdProperty = new        EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.Guid>("DocumentDetailId");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DocumentDetailId
		{
			get {return GetValue(DocumentDetailIdProperty);}
			set {SetValue(DocumentDetailIdProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.String> OrigineNrDocProperty = new        EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.String>("OrigineNrDoc");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String OrigineNrDoc
		{
			get {return GetValue(OrigineNrDocProperty);}
			set {SetValue(OrigineNrDocProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.String> OrigineTypeDocProperty = new        EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.String>("OrigineTypeDoc");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String OrigineTypeDoc
		{
			get {return GetValue(OrigineTypeDocProperty);}
			set {SetValue(OrigineTypeDocProperty, value);}
		}	
		
	   [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	   public static readonly EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.Int32?> OrigineNrLigneProperty = new        EntityValueProperty<DocumentDetailHistorique, DocumentDetailHistoriqueView, System.Int32?>("OrigineNrLigne");        

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Int32? OrigineNrLigne
		{
			get {return GetValue(OrigineNrLigneProperty);}
			set {SetValue(OrigineNrLigneProperty, value);}
		}	
		

		#endregion

		#region Public references
		

		#endregion

		#region Public lists
		

		#endregion
    }
}
