/*
 * WPF form that builds its XAML controls and then attaches a new SaisieMvtDiversModule, exposing
 * it through a typed Module property and turning off default scrolling.
 */
using Lanlavik.GC.Common;
using System;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour SaisieMvtDiversForm.xaml
    /// </summary>
    public partial class SaisieMvtDiversForm : UIFormGC
    {
        #region Constructeur
        public SaisieMvtDiversForm()
        {
            InitializeComponent();
            // The module is created only after InitializeComponent has built the XAML controls.
            InitializeModule();
        }
        #endregion;

        #region Override UIFormGC
        public override bool IsScrollableDefault
        {
            get { return false; }
        }
        #endregion;
        #region Propriétés
        public new SaisieMvtDiversModule Module
        {
            // The cast throws InvalidCastException if InternalModule holds another module type.
            get { return (SaisieMvtDiversModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion;
        #region Méthodes privées
        private void InitializeModule()
        {
            Module = new SaisieMvtDiversModule();
        }
        #endregion;
    }
}
