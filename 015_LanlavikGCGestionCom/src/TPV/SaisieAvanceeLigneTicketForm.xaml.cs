/*
 * Form for advanced entry on a ticket line. It creates its SaisieAvanceeLigneTicketModule at
 * construction and passes each incoming ParamAvanceeLigneTicketUI parameter to the module's
 * SaisieDepuisTickets. Parameters of any other type are ignored. Module is a typed view over
 * InternalModule.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    using Common = Lanlavik.GC.Common;
    public partial class SaisieAvanceeLigneTicketForm : Common.UIFormGC
    {
        public SaisieAvanceeLigneTicketForm()
        {
            InitializeComponent();
            InitializeModule();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieAvanceeLigneTicketForm_PrepareParamChanged);
        }

        void SaisieAvanceeLigneTicketForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param is ParamAvanceeLigneTicketUI)
            {
                ParamAvanceeLigneTicketUI param = (ParamAvanceeLigneTicketUI)e.Param;

                Module.SaisieDepuisTickets(param);
            }
        }

        private void InitializeModule()
        {
            Module = new SaisieAvanceeLigneTicketModule();
        }

        public SaisieAvanceeLigneTicketModule Module
        {
            get
            {
                return (SaisieAvanceeLigneTicketModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }
    }
}
