/*
 * Dialog for naming a mailing letter template. A ParamDocumentCourrierMailingUI parameter becomes
 * the module's current item, and a close with Ok is checked in the Closing handler. That handler
 * refuses an empty name. When a file of the same name already exists in the letters folder, it
 * asks whether to replace it: Yes deletes the file, No keeps the window open.
 */
namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik;
    using IPEntities = Lanlavik.GC.GestionCom.Entities;
    using System.ComponentModel;
    using Lanlavik.Windows;
    using System.IO;

    /// <summary>
    ///   Classe du formulaire SaisieParamModeleCourrierMailing
    /// </summary>
    public partial class SaisieParamModeleCourrierMailing : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Variables privées & publiques

        /// <summary>
        /// module
        /// </summary>
        public SaisieParamModeleCourrierMailingModule Module
        {
            get { return this.InternalModule as SaisieParamModeleCourrierMailingModule; }
            set { this.InternalModule = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// instancie le module
        /// </summary>
        private void IntializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieParamModeleCourrierMailingModule>();
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieParamModeleCourrierMailing()
        {
            InitializeComponent();
            IntializeModule();
            PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieParamModeleCourrierMailing_PrepareParamChanged);
            Closing += new CancelEventHandler(SaisieParamModeleCourrierMailing_Closing);
        }

        void SaisieParamModeleCourrierMailing_Closing(object sender, CancelEventArgs e)
        {
            // Only an Ok close is checked; any other close goes through untouched.
            if (this.DialogResult == Lanlavik.Windows.DialogResult.Ok)
            {
                if (string.IsNullOrEmpty(Module.CurrentItem.NomDocument))
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierHTMLEditor.NomFichierVide"), MessageBoxButton.OK);
                    // Cancelling the close keeps the dialog open with the empty name still in
                    // place.
                    e.Cancel = true;
                }
                else
                {
                    //Tester si le fichier n'existe pas déjà
                    string cheminFichier = ((Lanlavik.Windows.ApplicationBase)Lanlavik.Progiciel.Windows.Application.Current).ApplicationPath.Replace(GestionComCst.CourrierMailing.Client, GestionComCst.CourrierMailing.Lettres) + @"\" + Module.CurrentItem.NomDocument;

                    // The path swaps the client folder segment of ApplicationPath for the letters
                    // folder. Any word-processor type other than Aucun, not only Word, gets the
                    // Word extension appended, so with Aucun the bare name is tested.
                    if (Module.CurrentItem.TypeTraitementDeTexte != TypeTraitementDeTexteEnum.Aucun)
                    {
                            cheminFichier += GestionComCst.CourrierMailing.ExtensionWord;
                    }
                    if (File.Exists(cheminFichier))
                    {
                        if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierHTMLEditor.FichierExistant", Module.CurrentItem.NomDocument), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // The file is deleted inside the Closing handler, so it is already
                            // gone before the caller reads the dialog result.
                            File.Delete(cheminFichier);
                        }
                        else
                        {
                            // Declining keeps the dialog open with the name unchanged, so another
                            // name can be entered.
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PrepareParamChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieParamModeleCourrierMailing_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param != null && e.Param is ParamDocumentCourrierMailingUI)
            {
                // Other parameter types are ignored and the current item stays as it was.
                Module.Manager.MoveCurrentTo(e.Param);
            }
        }
        #endregion
    }
}
