/*
 * Code-behind for a user control whose constructor only loads its XAML layout. It adds no members,
 * so its behaviour comes from the markup and the UIControl base class.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Lanlavik.Application;
using Lanlavik.GC.GestionCom.Common.UI;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Windows.Extensions;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour EntrepriseControl.xaml
    /// </summary>
    public partial class EntrepriseControl : UIControl
    {
        public EntrepriseControl()
        {
            this.InitializeComponent();
        }
    }
}
