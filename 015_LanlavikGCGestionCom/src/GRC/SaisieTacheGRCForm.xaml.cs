using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    #region class SaisieTacheGRCForm

    /// <summary>
    /// classe permettant ouvrir l'UI SaisieTacheGRC
    /// </summary>
    public partial class SaisieTacheGRCForm : ScheduleDialogUIFormGC
    {
        #region Constructeur

        /// <summary>
        /// Construire un nouvel objet de type SaisieTacheGRCForm:
        /// initialisation du composant, du module Ui puis association aux évènements de l'UIform
        /// </summary>
        public SaisieTacheGRCForm()
        {
            // Components must exist before the module is created, and the module before
            // ParamChanged can fire, since the handler calls into Module.
            InitializeComponent();
            InitializeModule();
            ParamChanged += SaisieTacheGRCForm_ParamChanged;
        }

        #endregion Constructeur

        #region override Methods

        /// <summary>
        /// Initialisation du UiModule
        /// </summary>
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieTacheGRCModule>();
        }

        /// <summary>
        /// permet d'ouvrir un type de module.
        /// </summary>
        public SaisieTacheGRCModule Module
        {
            get
            {
                // The cast assumes InternalModule was set through this property; any other module
                // type would throw here.
                return (SaisieTacheGRCModule)InternalModule;
            }

            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Méthode à appeler à des fins de tests d'ouverture de fenêtre.
        /// </summary>
        [Lanlavik.ComponentModel.UIFormProxyOpenerInitializeMethodAttribute]
        public void MethodePourTestOuvertureFenetres()
        {
            // Lets ParamChanged open the window with a default prospect context when no
            // ConteneurDonneesGRC parameter is supplied.
            EstTestOuvertureFenetreActif = true;
        }

        #endregion

        #region Private Methodes

        /// <summary>
        /// Permet d'afficher la page.
        /// Check que la variable e n'est pas null et du type ConteneurDonneesGRC, sinon checke que la variable est sur true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieTacheGRCForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Any other parameter, including null, is ignored unless the window-opening test flag
            // is set, so the module context stays uninitialised.
            if (e.Param != null && e.Param is ConteneurDonneesGRC)
            {
                Module.InitialisationContexte(e.Param as ConteneurDonneesGRC);
            }
            else if (EstTestOuvertureFenetreActif)
            {
                // The test path builds a minimal context with only TypeTiers set to Prospect, then
                // cancels the edit so nothing entered is left pending.
                Module.InitialisationContexte(new ConteneurDonneesGRC {
                		TypeTiers = GestionCom.Tiers.TypeTiersEnum.Prospect
                	});
                Module.CancelEdit();
            }
        }

        #endregion

    }
    #endregion class SaisieTacheGRCForm
}
