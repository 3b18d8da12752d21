/*
 * Code-behind for a XAML control derived from UIControl; it adds no logic beyond building its
 * markup.
 */
using Lanlavik.Windows;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class TransporteurBlocNotesControl : UIControl
    {
        #region Constructeurs

        public TransporteurBlocNotesControl()
        {
            // Builds the elements declared in the paired XAML, without which the control stays
            // empty.
            InitializeComponent();
        }

        #endregion
    }
}
