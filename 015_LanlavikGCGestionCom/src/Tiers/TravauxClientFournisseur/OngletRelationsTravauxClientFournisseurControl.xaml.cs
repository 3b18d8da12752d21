/*
 * Code-behind for a UIControl whose only behaviour is its constructor calling InitializeComponent,
 * which loads the layout declared in the matching XAML file; this class adds no logic of its own.
 */
using System;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    /// <summary>
    /// Logique d'interaction pour OngletRelationsTravauxClientFournisseurControl.xaml
    /// </summary>
    public partial class OngletRelationsTravauxClientFournisseurControl : UIControl
    {
        #region appel constructeur
        public OngletRelationsTravauxClientFournisseurControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
