using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    /// <summary>
    /// Contrôle gérant les relations clients pour la saisie des tiers
    /// </summary>
    public partial class GestionRelationContactsControl : Lanlavik.Windows.UIControl
    {
        public GestionRelationContactsControl()
        {
            // Builds the XAML tree; the named panels and group boxes stay null until this call has
            // run.
            InitializeComponent();
        }
    }
}
