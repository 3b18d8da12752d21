/*
 * Shows the details of a mailing letter. A ParamCourrierMailing parameter becomes the data context
 * that the XAML bindings read, and the Ok button just closes the window.
 */
namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    using System;
    using Lanlavik.Windows;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Input;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Progiciel.Windows.Actions;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data;
    using Lanlavik.Progiciel.Windows.Triggers;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Introspection;
    using Lanlavik.Progiciel.Windows.Data;

    /// <summary>
    ///   Classe InformationsCourrierForm.xaml
    /// </summary>
    public partial class InformationsCourrierForm : Lanlavik.Progiciel.Windows.UIForm
    {

        public InformationsCourrierForm()
        {
            InitializeComponent();
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(InformationsCourrierForm_PrepareParamChanged);

            x_ExtendedButton_Ok.Click += new RoutedEventHandler(X_ExtendedButton_Ok_Click);
        }

        private void X_ExtendedButton_Ok_Click(object sender, RoutedEventArgs e)
        {
            // No DialogResult is assigned before closing, unlike the input dialogs in this folder.
            Close();
        }

        private void InformationsCourrierForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param is ParamCourrierMailing)
            {
                // Any other parameter type is ignored, so the previous data context stays in
                // place.
                DataContext = e.Param;
            }
        }
    }
}
