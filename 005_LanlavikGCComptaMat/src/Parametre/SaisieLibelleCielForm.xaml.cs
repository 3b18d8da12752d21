using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Interaction logic for SaisieLibelleCielForm.xaml
    /// </summary>
    public partial class SaisieLibelleCielForm
    {
        #region - PROPRIETES PUBLIQUES -
        public SaisieLibelleCielModule Module
        {
            get { return (SaisieLibelleCielModule)InternalModule; }
        }

        #endregion

        #region - CONSTRUCTEUR-
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SaisieLibelleCielForm() : base()
        {
            InitializeComponent();
            InitializeModule();
        }
        #endregion

        #region - METHODES PRIVEES -

        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // Created through the factory, which the Module getter then casts back to
            // SaisieLibelleCielModule.
            InternalModule = UIModuleFactory.CreateModule<SaisieLibelleCielModule>();
        }

        #endregion

        #region - METHODE PUBLIQUES -

        /// <summary>
        /// Crée la form en mode ajout
        /// </summary>
        /// <param name="libelleCiel">Libellé saisi par l'utilisateur</param>
        /// <returns>Le résultat de la fenêtre de dialogue</returns>
        public DialogResult Gerer(out DRMDematLibelleCiel libelleCiel)
        {
            // A new object is always returned, even when the dialog is cancelled, so callers must
            // check the result before using it.
            libelleCiel = new DRMDematLibelleCiel();

            var resultat = ShowDialog(DialogHostButton.OkCancel);
            // The label is read after the dialog closes, whichever button was pressed.
            libelleCiel.Libelle = Module.Libelle;

            return resultat;
        }

        #endregion
    }
}
