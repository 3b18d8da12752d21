/*
 * Modal dialog that lets the user choose a new delivered third party and returns its id to the
 * caller. The constructor creates a SaisieChangementTiersLivreModule as the form's internal
 * module, and ShowModal reads the chosen TiersLivreId from that module's current entity once the
 * dialog closes.
 */
using System;
using Lanlavik.GC.GestionCom.Expeditions.SaisieChangementTiersLivre;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Interaction logic for SaisieChangementTiersLivreForm.xaml
    /// </summary>
    public partial class SaisieChangementTiersLivreForm : UIForm
    {
        private void InitializeModule()
        {
            Module = new SaisieChangementTiersLivreModule();
        }

        /// <summary>
        /// Accesseur au EntityModuleManager spécialisé
        /// </summary>
        public SaisieChangementTiersLivreModule Module
        {
            get
            {
                return (SaisieChangementTiersLivreModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieChangementTiersLivreForm()
        {
            InitializeComponent();
            InitializeModule();

        }

        /// <summary>
        /// Affichage en mode modal
        /// </summary>
        /// <param name="tiersLivreId"></param>
        public DialogResult ShowModal(out Guid tiersLivreId)
        {
            // Only an OK result reads the entity; any other result returns Guid.Empty, so callers
            // can test the out value as well as the dialog result.
            DialogResult dialogResult = ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                tiersLivreId = Module.CurrentEntity.TiersLivreId;
            }
            else
            {
                tiersLivreId = Guid.Empty;
            }
            return dialogResult;
        }


    }
}
