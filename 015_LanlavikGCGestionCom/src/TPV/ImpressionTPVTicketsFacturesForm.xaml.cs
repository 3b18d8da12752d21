/*
 * Builds a WPF form whose typed Module property wraps the base class's InternalModule storage; the
 * constructor loads the XAML layout, then attaches a new module instance.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Forms;
using Lanlavik.Windows.Data.Interfaces;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interaction logic for ImpressionTPVTicketsFacturesForm.xaml
    /// </summary>
    public partial class ImpressionTPVTicketsFacturesForm : UIFormGC
    {
        private void InitializeModule()
        {
            // Each call replaces any module already held in InternalModule.
            Module = new ImpressionTPVTicketsFacturesModule();
        }

        /// <summary>
        /// Module MVC
        /// </summary>
        public ImpressionTPVTicketsFacturesModule Module
        {
            // Returns null when nothing is set; throws InvalidCastException if InternalModule
            // holds another module type.
            get { return (ImpressionTPVTicketsFacturesModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ImpressionTPVTicketsFacturesForm()
        {
            InitializeComponent();
            // The module is attached only after the XAML layout is built.
            InitializeModule();
        }

    }
}
