/*
 * Code-behind for a UIControl subclass whose only code builds its XAML-declared content when
 * constructed.
 */
using System;
using Lanlavik.Windows;
using GC.GestionCom.Entities.Utilitaires;

namespace Lanlavik.GC.GestionCom.GRC
{
  public partial class FiltreCampagneControl : UIControl
  {
    #region constructeur

    public FiltreCampagneControl()
    {
      // Without this call the markup-defined elements are never created, leaving the control
      // empty.
      this.InitializeComponent();
    }

    #endregion constructeur
  }
}
