/*
 * WPF code-behind for a user control derived from UIControl, whose content comes entirely from its
 * paired XAML markup.
 */
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Controls;
using GC.GestionCom.Client;
using System;
using GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Interaction logic for ParamDocItalieDocumentsControl.xaml
    /// </summary>
    public partial class ParamDocItalieDocumentsControl : UIControl
    {
        #region Constructeurs
        public ParamDocItalieDocumentsControl()
        {
            // Loads the XAML and assigns its named elements; without this call the control renders
            // empty and those fields stay null.
            InitializeComponent();
        }
        #endregion
    }
}
