using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Permet de choisir les parametres d'impression du formulaire DRM
    /// </summary>
    public partial class ImpressionDRMUIParamForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = new ImpressionDRMUIParamModule();
        }

        /// <summary>
        /// Module propre au formulaire
        /// </summary>
        public ImpressionDRMUIParamModule Module
        {
            // The cast throws if InternalModule holds a module of another type, so it should only
            // be set through this setter.
            get { return (ImpressionDRMUIParamModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Indicateur que le formulaire est scrollable par défaut.
        /// </summary>
        /// <remarks>
        /// Les classes dérivées peuvent redéfinir le comportement par défaut en surchargeant la propriété IsScrollableDefault.
        /// </remarks>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// constructeur du formulaire
        /// </summary>
        public ImpressionDRMUIParamForm()
        {
            this.InitializeComponent();
            // The module is created after InitializeComponent, so the XAML controls already exist
            // when it is attached.
            this.InitializeModule();
        }

        /// <summary>
        /// Permet d'afficher la fenêtre sur l'initialiseur passé en parametres
        /// </summary>
        /// <param name="param">les paramètres </param>
        /// <returns>le code resultat de la boite de dialogue</returns>
        public Lanlavik.Windows.DialogResult ShowModal(ImpressionDRMUIParametre param)
        {
            // Loads the form's controls from param before the dialog opens, so the user starts
            // from the current settings.
            this.Module.Initialiser(param);

            Lanlavik.Windows.DialogResult drResult = this.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.OKCancel);
            if (drResult == Lanlavik.Windows.DialogResult.OK)
            {
                // The chosen options are written back into param only on OK; on Cancel or any
                // other result, param keeps its values from before the dialog.
                this.Module.SauverEtRenseigner(param);
            }

            return drResult;
        }
    }
}
