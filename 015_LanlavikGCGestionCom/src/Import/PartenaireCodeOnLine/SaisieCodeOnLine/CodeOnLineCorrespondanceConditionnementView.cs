using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
	namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
	public class CodeOnLineCorrespondanceConditionnementView
		:
		EntityViewBase<CodeOnLineCorrespondanceConditionnement>
	{		
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ConditionnementCodeOnLineCode{ 
			get{ 
								return this.GetValue(CodeOnLineCorrespondanceConditionnementView.ConditionnementCodeOnLineCodeProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineCorrespondanceConditionnementView.ConditionnementCodeOnLineCodeProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ConditionnementIsaVigneId{ 
			get{ 
								return this.GetValue(CodeOnLineCorrespondanceConditionnementView.ConditionnementIsaVigneIdProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineCorrespondanceConditionnementView.ConditionnementIsaVigneIdProperty, value);
								 }
		}
	
   		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictifOutils{ 
			get{ 
								return this.GetValue(CodeOnLineCorrespondanceConditionnementView.IdFictifOutilsProperty);
								 }
			set{ 
								this.SetValue(CodeOnLineCorrespondanceConditionnementView.IdFictifOutilsProperty, value);
								 }
		}
	
		static CodeOnLineCorrespondanceConditionnementView()
		{
			CodeOnLineCorrespondanceConditionnementViewInstance = new EntityInstanceProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView>();
			ConditionnementCodeOnLineCodeProperty = new EntityValueProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView, string> ("ConditionnementCodeOnLineCode");
			ConditionnementIsaVigneIdProperty = new EntityValueProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView, Guid> ("ConditionnementIsaVigneId");
			IdFictifOutilsProperty = new EntityValueProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView, Guid> ("IdFictifOutils");
		}
		
		public static readonly EntityInstanceProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView> CodeOnLineCorrespondanceConditionnementViewInstance;
		public static readonly EntityValueProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView, string> ConditionnementCodeOnLineCodeProperty;
		public static readonly EntityValueProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView, Guid> ConditionnementIsaVigneIdProperty;
		public static readonly EntityValueProperty<CodeOnLineCorrespondanceConditionnement, CodeOnLineCorrespondanceConditionnementView, Guid> IdFictifOutilsProperty;
	}
}
