using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
	namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
	public class CodeOnLineView
		:
		EntityViewBase<CodeOnLine>
	{		
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictifOutils{ 
			get{ 
								return this.GetValue(CodeOnLineView.IdFictifOutilsProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineView.IdFictifOutilsProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public CodeOnLineIdentificationView IdentificationCompte{ 
			get{ 
								return this.GetValue(CodeOnLineView.IdentificationCompteProperty);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public CodeOnLineEtapeCorrespondanceConditionnementView CorrespondanceConditionnement{ 
			get{ 
								return this.GetValue(CodeOnLineView.CorrespondanceConditionnementProperty);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public CodeOnLineSelectionProduitsView SelectionProduits{ 
			get{ 
								return this.GetValue(CodeOnLineView.SelectionProduitsProperty);
								 }
		}
	
		static CodeOnLineView()
		{
			CodeOnLineViewInstance = new EntityInstanceProperty<CodeOnLine, CodeOnLineView>();
			IdFictifOutilsProperty = new EntityValueProperty<CodeOnLine, CodeOnLineView, Guid> ("IdFictifOutils");
			IdentificationCompteProperty = new EntityReferenceProperty<CodeOnLine, CodeOnLineView, CodeOnLineIdentification, CodeOnLineIdentificationView> ("IdentificationCompte");
			CorrespondanceConditionnementProperty = new EntityReferenceProperty<CodeOnLine, CodeOnLineView, CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView> ("CorrespondanceConditionnement");
			SelectionProduitsProperty = new EntityReferenceProperty<CodeOnLine, CodeOnLineView, CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView> ("SelectionProduits");
CodeOnLineViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<CodeOnLine, CodeOnLineView>>(CodeOnLineViewInstance_SetDefaultValues);
		}
		
						static void CodeOnLineViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CodeOnLine, CodeOnLineView> e)
				{
														e.NewEntity.IdentificationCompte = new CodeOnLineIdentification();
														e.NewEntity.CorrespondanceConditionnement = new CodeOnLineEtapeCorrespondanceConditionnement();
														e.NewEntity.SelectionProduits = new CodeOnLineSelectionProduits();
													}public static readonly EntityInstanceProperty<CodeOnLine, CodeOnLineView> CodeOnLineViewInstance;
		public static readonly EntityValueProperty<CodeOnLine, CodeOnLineView, Guid> IdFictifOutilsProperty;
		public static readonly EntityReferenceProperty<CodeOnLine, CodeOnLineView, CodeOnLineIdentification, CodeOnLineIdentificationView> IdentificationCompteProperty;
		public static readonly EntityReferenceProperty<CodeOnLine, CodeOnLineView, CodeOnLineEtapeCorrespondanceConditionnement, CodeOnLineEtapeCorrespondanceConditionnementView> CorrespondanceConditionnementProperty;
		public static readonly EntityReferenceProperty<CodeOnLine, CodeOnLineView, CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView> SelectionProduitsProperty;
	}
}
