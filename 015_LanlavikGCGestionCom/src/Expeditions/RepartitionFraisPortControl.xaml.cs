/*
 * Code-behind for a XAML-defined control derived from UIControl, whose only logic is a constructor
 * that loads the markup.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Logique d'interaction pour RepartitionFraisPortControl.xaml
    /// </summary>
    public partial class RepartitionFraisPortControl : UIControl
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public RepartitionFraisPortControl()
        {
            // Loads the XAML markup; without this call none of the elements declared there would
            // exist.
            this.InitializeComponent();            
        }
        #endregion

    }
}
