/*
 * Code-behind for a user control that only loads its XAML layout in the constructor, which leaves
 * all its behaviour to the markup and the UIControl base class.
 */
using System;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows;
using IWindow = Lanlavik.Windows.IWindow;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour FormesDocumentsControl.xaml
    /// </summary>
    public partial class FormesDocumentsControl : UIControl
    {
        public FormesDocumentsControl()
        {
            this.InitializeComponent();
        }
    }
}
