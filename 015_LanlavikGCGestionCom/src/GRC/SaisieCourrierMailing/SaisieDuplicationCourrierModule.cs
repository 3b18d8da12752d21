/*
 * Backs the dialog for copying a letter. The constructor adds a new item, and Initialiser makes
 * the given parameter current after splitting the Word extension off its original file name. The
 * Valider command refuses a new name whose file already exists in the letters folder; otherwise it
 * commits the edit and closes the form with Ok. Annuler closes it with Cancel. The extension kept
 * in _extensionFichier is shared state that the validation appends back to the new name.
 */
using System;
using System.Linq;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;
using System.IO;
using Lanlavik.Progiciel.Windows;
namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    /// <summary>
    ///   Classe du module SaisieDuplicationCourrierModule
    /// </summary>
    public class SaisieDuplicationCourrierModule : UIItemModule<ParamDuplicationCourrierUI, ParamDuplicationCourrierUIView>
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieDuplicationCourrierModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            Manager.Add();
        }

        #endregion

        #region Méthodes

        public void Initialiser(ParamDuplicationCourrierUI param)
        {
            // Contains is a case-sensitive substring test, so a name holding the extension in
            // another case, or not at all, is left whole and _extensionFichier stays null.
            if (param.NomFichierOrigine.Contains(GestionComCst.CourrierMailing.ExtensionWord))
            {
                _extensionFichier = GestionComCst.CourrierMailing.ExtensionWord;
                param.NomFichierOrigine = param.NomFichierOrigine.ReplaceLast(GestionComCst.CourrierMailing.ExtensionWord, string.Empty);
            }

            Manager.MoveCurrentTo(param);
        }

        #endregion
        #region Variables privées & publiques

        /// <summary>
        /// Extension du fichier
        /// </summary>
        private string _extensionFichier { get; set; }

        public static readonly ViewCommandProperty<SaisieDuplicationCourrierModule> ValiderCommandProperty = new ViewCommandProperty<SaisieDuplicationCourrierModule>("ValiderCommand", ValiderCommandProperty_Execute);

        /// <summary>
        /// Command Valider
        /// </summary>
        public Lanlavik.Windows.Input.ViewCommand ValiderCommand { get { return GetValue(ValiderCommandProperty); } }

        /// <summary>
        /// The path joins ProgramPath with the letters folder, a backslash, the new name and the
        /// kept extension. When no extension was kept, the null concatenates as empty and only the
        /// bare name is checked.
        /// </summary>
        private static void ValiderCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieDuplicationCourrierModule> e)
        {
            //Vérifier que le document n'existe pas déjà
            if (File.Exists(Path.Combine(((Lanlavik.Windows.ApplicationBase)Lanlavik.Progiciel.Windows.Application.Current).ProgramPath, GestionComCst.CourrierMailing.Lettres) + @"\" + e.EntityView.CurrentItem.NomNouveauFichier + e.EntityView._extensionFichier))
            {
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.FichierExistant"));
            }
            else
            {
                // The entered name is committed before the dialog reports Ok.
                e.EntityView.EndEdit();

                UIFormProxy<SaisieDuplicationCourrierFormProxy>.Instance.FermerFenetre(true);
            }
        }

        public static readonly ViewCommandProperty<SaisieDuplicationCourrierModule> AnnulerCommandProperty = new ViewCommandProperty<SaisieDuplicationCourrierModule>("AnnulerCommand", AnnulerCommandProperty_Execute);

        /// <summary>
        /// Command Annuler
        /// </summary>
        public Lanlavik.Windows.Input.ViewCommand AnnulerCommand { get { return GetValue(AnnulerCommandProperty); } }

        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieDuplicationCourrierModule> e)
        {
            // No EndEdit is called here, so the pending edit is not committed.
            UIFormProxy<SaisieDuplicationCourrierFormProxy>.Instance.FermerFenetre(false);
        }

        #endregion
    }
}
