/*
 * Code-behind for a WPF form: the constructor loads the XAML-defined controls, then attaches a new
 * SaisieReintegrationModule. The Module property reads and writes the base class's InternalModule,
 * so the form and its base share one module reference.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

using IGC = Lanlavik.GC.Common;
using IGI = Lanlavik.GC.GestionCom.UIEntities;
using IGCC = Lanlavik.GC.Common.Contracts;
using IGCCL = Lanlavik.GC.Common.Client;
using IGGCC = Lanlavik.GC.GestionCom.Client.Contracts;
using IGCE = Lanlavik.GC.ComptaMat.Entities;
using IGCR = Lanlavik.GC.GestionCom.Rules;
using IGCU = Lanlavik.GC.ComptaMat.UIEntities;
using IGGCE = Lanlavik.GC.GestionCom.Client;
using IGGCR = Lanlavik.GC.GestionCom.Rules;
using CG = CFGIP.General;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Interaction logic for SaisieReintegrationForm.xaml
	/// </summary>
	public partial class SaisieReintegrationForm : IGC.UIFormGC
	{
        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>
        /// The module.
        /// </value>
        public SaisieReintegrationModule Module
        {
            // The explicit cast throws InvalidCastException if InternalModule holds an object of
            // another type.
            get { return (SaisieReintegrationModule)InternalModule; }
            set { InternalModule = value; }
        }

        private void InitializeModule()
        {
            this.Module = new SaisieReintegrationModule();
        }

		public SaisieReintegrationForm()
		{
			this.InitializeComponent();
            // Runs after InitializeComponent, so the module is attached only once the XAML
            // controls exist.
            InitializeModule();
        }
	}
}
