// file generated
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription; // the generated initialisers name it by its last part
using Lanlavik.Windows.Data.UITypeConverter;
using Lanlavik.Windows.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using System.Windows;



namespace Lanlavik.GC.GestionCom.Stock.MiseBtMsgVrac
{
	public partial class MsgNePlusVoirUIView : Lanlavik.Windows.Data.EntityViewBase<MsgNePlusVoirUI>
	{
		///<summary>Instance property for %{PropertyDescription}</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<MsgNePlusVoirUI, MsgNePlusVoirUIView> MsgNePlusVoirUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<MsgNePlusVoirUI, MsgNePlusVoirUIView>();
		
		///<summary>Property NePlusVoir</summary>
		[DependOnDocumentation(MsgNePlusVoirUIProperty.Documentation.DepNePlusVoirMessage)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> NePlusVoir { get { return GetValue(NePlusVoirProperty); } set { SetValue(NePlusVoirProperty, value); } }

		/// <summary>Property descriptor for NePlusVoir</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MsgNePlusVoirUI, MsgNePlusVoirUIView, System.Nullable<bool>> NePlusVoirProperty = new PropertyDescription.EntityValueProperty<MsgNePlusVoirUI, MsgNePlusVoirUIView, System.Nullable<bool>>("NePlusVoir");
		
	}
}
