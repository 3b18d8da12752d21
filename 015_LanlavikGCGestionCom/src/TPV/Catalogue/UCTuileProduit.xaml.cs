/*
 * Code-behind for a product tile that adds no properties or logic; its constructor only loads the
 * tile's XAML layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.TPV.Main;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;


namespace Lanlavik.GC.GestionCom.TPV.Catalogue {
    /// <summary>
    /// Interaction logic for UCTuileProduit.xaml
    /// </summary>
    public partial class UCTuileProduit : UIControl {
        public UCTuileProduit() {
            InitializeComponent();
        }
    }
}
