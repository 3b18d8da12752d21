/*
 * Wraps a module in a modal dialog. The constructor builds the XAML view, creates the module and
 * hooks the dialog button event. ShowModal adds two buttons, one of them a print button tied to
 * Response1, and shows the dialog. When that button is clicked, the manager saves the module's
 * executed defaults and ShowModal returns the module's list. Any other outcome yields a new empty
 * list.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Wpf;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Logique d'interaction pour SaisieDRMLibCielBordeauxForm.xaml
    /// </summary>
    public partial class SaisieDRMLibCielBordeauxForm : UIFormGC
    {
        #region Initialize

        private void InitializeModule()
        {
            // Module casts this field back, so it must be set before Module is read; the
            // constructor sets it right after InitializeComponent.
            InternalModule = UIModuleFactory.CreateModule<SaisieDRMLibCielBordeauxModule>();
        }

        /// <summary>
        /// Get the type module of the current business UI element.
        /// </summary>
        /// <value>the module type</value>
        public SaisieDRMLibCielBordeauxModule Module
        {
            // A direct cast, so it throws if InternalModule holds another module type.
            get { return (SaisieDRMLibCielBordeauxModule)InternalModule; }
        }

        #endregion

        public SaisieDRMLibCielBordeauxForm()
        {
            InitializeComponent();
            InitializeModule();
            DialogButtonClick += SaisieDRMLibCielBordeauxForm_DialogButtonClick;
        }

        private void SaisieDRMLibCielBordeauxForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            // Only the print button triggers the save; the other buttons do not save.
            if (e.Action == DialogHostFlags.Response1)
            {
                Module.Manager.SaveExecutedDefault(Module);   
            }            
        }
          
        /// <summary>
        /// Affiche la boite de dialogue modale.
        /// </summary>        
        /// <returns>Liste des lignes renvoyées par le module, vide si l'impression n'a pas été demandée.</returns>
        public List<DRMLibCielBordeauxUI> ShowModal()
        {
            SpecificButtonDescriptions.Add(new DialogButtonDescription { Button = DialogHostFlags.Response2 });
            // The label comes from the resource key and the icon from the application resource
            // "IconeImprimer"; the as-cast leaves Icon null if that resource is not an
            // ImageSource.
            SpecificButtonDescriptions.Add(new DialogButtonDescription { Button = DialogHostFlags.Response1, Content = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieDRMLibCielBordeauxForm.Imprimer"), Icon = Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeImprimer"] as ImageSource, WindowDialogResult = true });

            // OK is passed as the standard button set, but only Response1, the print button,
            // counts as a request to return data.
            if (base.ShowDialog(DialogHostButton.OK) == DialogResult.Response1)
            {
                return this.Module.ListeARenvoyer;            
            }

            // A fresh list rather than null, so callers can iterate the result without a null
            // check.
            return new List<DRMLibCielBordeauxUI>();
        }

        #region MIBEVIOFormContainer Members
        public override bool IsScrollableDefault
        {
            get
            {
                // Turns off the container's default scrolling for this form.
                return false;
            }
        }

        #endregion
    }
}
