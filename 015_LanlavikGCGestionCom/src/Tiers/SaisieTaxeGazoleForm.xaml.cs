/*
 * Builds the diesel-tax entry form, creates its module and listens for parameter changes. On each
 * change, a Guid parameter is passed to InitTransporteurId before a new entry is added, while any
 * other parameter adds an entry without it.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Properties;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieTaxeGazoleForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = new SaisieTaxeGazoleModule();
        }

        /// <summary>
        /// Typed access to the base InternalModule; the getter casts, so it expects a
        /// SaisieTaxeGazoleModule there.
        /// </summary>
        public new SaisieTaxeGazoleModule Module
        {
            get { return (SaisieTaxeGazoleModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }
      
        public SaisieTaxeGazoleForm()
        {
            InitializeComponent();
            InitializeModule();
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieTaxeGazoleForm_PrepareParamChanged);
        }

        private void SaisieTaxeGazoleForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if(e.Param is Guid)
                Module.InitTransporteurId((Guid)e.Param);
            Module.Manager.Add();
        }
    }
}
