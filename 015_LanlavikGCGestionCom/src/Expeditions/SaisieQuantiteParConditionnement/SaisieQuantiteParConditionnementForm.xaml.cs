/*
 * Hosts the packaging quantity entry screen. The constructor builds the view, attaches a
 * SaisieQuantiteParConditionnementModule and listens for parameter changes. When a
 * ParamDetailParConditionnement arrives, it is handed to the module before the data load. After
 * the load, a running total named TotalQuantite is set up over the QuantiteEqui75 column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Data.Totalization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement.SaisieQuantiteParConditionnement;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement
{
    /// <summary>
    /// Logique d'interaction pour SaisieQuantiteParConditionnementForm.xaml
    /// </summary>
    public partial class SaisieQuantiteParConditionnementForm : UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = new SaisieQuantiteParConditionnementModule();
        }
        /// <summary>
        /// Typed access to the base InternalModule: the getter casts, so any other module type
        /// stored there fails with an InvalidCastException.
        /// </summary>
        public new SaisieQuantiteParConditionnementModule Module
        {
            get
            {
                return (SaisieQuantiteParConditionnementModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }


        public SaisieQuantiteParConditionnementForm()
        {

            InitializeComponent();

            this.InitializeModule();



            this.PrepareParamChanged += SaisieQuantiteParConditionnementForm_PrepareParamChanged;



        }

        void SaisieQuantiteParConditionnementForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param is ParamDetailParConditionnement)
            {

                ParamDetailParConditionnement param = (ParamDetailParConditionnement)e.Param;
                // Must come before LoadExecutedDefault, because the module's load handler reads
                // this parameter to prefill each row's quantity and transport unit.
                this.Module.Initialisation(param);

            }
            this.Module.Manager.LoadExecutedDefault(this);

            // The sum name registered here is the one the module's TotalQuantite property reads
            // back.
            this.Module.CurrentItems.DataTotal.AddSum("TotalQuantite", "QuantiteEqui75");
            this.Module.CurrentItems.InitTotals();
            Module.CurrentItems.InitDataTotalSelectedItems();

        }





    }
}
