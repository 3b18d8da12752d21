/*
 * Code-behind for a control that adds no behaviour of its own; the constructor only builds the
 * elements declared in its XAML.
 */
#region Système

using System;
using System.Windows;
using Lanlavik.Windows.Controls;

#endregion

#region Lanlavik

using Lanlavik.Windows;
using Lanlavik.Windows.Data;

using Lanlavik.GC.GestionCom.UIEntities;

#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OngletDocumentControl : Lanlavik.Windows.UIControl
    {
        #region Méthodes publiques

        #region Constructeurs

        public OngletDocumentControl()
        {
            // Without this call the XAML-declared elements are never created or attached to this
            // instance.
            InitializeComponent();
        }

        #endregion

        #endregion

    }
}
