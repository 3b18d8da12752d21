/*
 * Code-behind for the planning settings form: the constructor builds the XAML content first, then
 * asks UIModuleFactory for a SaisieParamPlanningModule and stores it in the base InternalModule,
 * which the Module property casts back to that type.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    public partial class SaisieParamPlanningForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            base.InternalModule = UIModuleFactory.CreateModule<Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanningModule>();
        }

        public Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanningModule Module
        {
            get
            {
                // The cast throws InvalidCastException if InternalModule holds another module
                // type, while null passes through.
                return (Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanningModule)base.InternalModule;
            }
        }

        public SaisieParamPlanningForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
        }
    }
}
