/*
 * Hosts the SaisieAutreGRCModule form and feeds it its context from the form parameter. The
 * constructor creates the module through UIModuleFactory and subscribes to ParamChanged. When a
 * ConteneurDonneesGRC parameter arrives, it is passed to the module's InitialisationContexte. If
 * there is no such parameter and MethodePourTestOuvertureFenetres has set the window-opening test
 * flag, a default client container is used instead and the edit is cancelled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Input;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <remarks>
    /// Module associé : SaisieAutreGRCModule.
    /// </remarks>
    public partial class SaisieAutreGRCForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieAutreGRCModule>();
        }

        #region Constructeurs

        public SaisieAutreGRCForm()
        {
            InitializeComponent();

            InitializeModule();

            // The subscription comes after InitializeModule because the handler calls into Module.
            ParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieAutreGRCForm_ParamChanged);
        }

        #endregion Constructeurs

        #region Propriétés

        /// <summary>Obtient ou définit le module de la vue.</summary>
        public new SaisieAutreGRCModule Module
        {
            get { return (SaisieAutreGRCModule)InternalModule; }
            set { InternalModule = value; }
        }

        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            EstTestOuvertureFenetreActif = true;
        }
        #endregion Propriétés

        #region Evenements

        private void SaisieAutreGRCForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            if (e.Param != null && e.Param is ConteneurDonneesGRC)
            {
                this.Module.InitialisationContexte(e.Param as ConteneurDonneesGRC);
            }
            else if (EstTestOuvertureFenetreActif)
            {
                // Test-only path: a container with only TypeTiers set to Client is supplied, and
                // the edit is cancelled right away.
                this.Module.InitialisationContexte(new ConteneurDonneesGRC { TypeTiers = TypeTiersEnum.Client });
                Module.CancelEdit();
            }
        }

        #endregion Evenements
    }
}
