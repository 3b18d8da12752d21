/*
 * Shows a modal OK/Cancel dialog for one Adresse. The form builds its SaisieAdresseModule in the
 * constructor. ShowDialogAvecPassageDeParametre hands the address to that module before opening
 * the dialog. The module wraps the address in a new AdresseUI and makes it the current entity that
 * the dialog works on.
 */
using System.Windows;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.GestionCom.GRC.SaisieAdresse;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <remarks>
    /// Module associé : SaisieAdresseModule.
    /// </remarks>
    public partial class SaisieAdresseForm : UIFormGC
    {
        #region Constructeurs

        /// <summary>
        /// Construit une nouvelle instance de <see cref="SaisieAdresseForm"/>.
        /// </summary>
        public SaisieAdresseForm()
        {
            InitializeComponent();
            // The module has to exist before ShowDialogAvecPassageDeParametre runs, because that
            // method calls Module.InitialisationContexte straight away.
            InitializeModule();
        }

        #endregion Constructeurs

        #region Méthodes

        public DialogResult ShowDialogAvecPassageDeParametre(Adresse adresse)
        {
            // The context is set first so that the current entity is in place when the dialog
            // shows; the returned value is the DialogResult of the OK/Cancel dialog.
            Module.InitialisationContexte(adresse);
            return base.ShowDialog(DialogHostButton.OKCancel);
        }
        #endregion Méthodes

        #region Propriétés

        /// <summary>Obtient ou définit le module de la vue.</summary>
        public new SaisieAdresseModule Module
        {
            // The cast relies on InitializeModule having stored a SaisieAdresseModule in
            // InternalModule.
            get { return (SaisieAdresseModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion Propriétés

        private void InitializeModule()
        {
            Module = new SaisieAdresseModule();
        }
    }

    /// <remarks>
    /// Vue associée : SaisieAdresseForm.
    /// </remarks>
    public class SaisieAdresseModule : UIItemModule<AdresseUI, AdresseUIView>
    {
        #region Méthodes

        public void InitialisationContexte(Adresse adresse)
        {
            // A new AdresseUI is built on every call, so any previous current entity is replaced
            // rather than updated.
            AdresseUI adresseUI = new AdresseUI();
            adresseUI.AdresseCFGIP = adresse;
            CurrentEntity = adresseUI;
        }

        #endregion Méthodes
    }
}
