using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Media;
namespace Lanlavik.GC.GestionCom.TPV
{
    public class AutresActionsUIView : EntityViewBase<AutresActionsUI>
    {
        public AutresActionsUIView()
        {
        }
        
        /// <summary>
        /// Utility field to ease access to the AutresActionsUI instance of this view by code.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<AutresActionsUI, AutresActionsUIView> AutresActionsUIViewInstance = new EntityInstanceProperty<AutresActionsUI, AutresActionsUIView>();
    }
}
