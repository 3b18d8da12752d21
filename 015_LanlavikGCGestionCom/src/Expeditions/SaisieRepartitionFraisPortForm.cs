using System;
using Lanlavik;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using CommonFrameworkGC = Lanlavik.GC.GestionCom.CommonFrameworkGC;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Expeditions.SaisieRepartitionFraisPort;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Compta;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Fenêtre de saisie de la répartition des frais de port.
    /// </summary>
    public partial class SaisieRepartitionFraisPortForm : UIFormGC
    {
        #region Public & Protected

        /// <summary>
        /// Identifie que la fenêtre ne se suffit pas à elle-même et a besoin d'un UIContentPanel au parent
        /// </summary>
        public override bool DialogHostWithBorder
        {
            // Returning false means the form has no border of its own and relies on a parent
            // UIContentPanel to host it.
            get { return false; }
        }
        #endregion

        #region Privé

        private void InitializeModule()
        {
            // The module must exist before any parameter reaches the form, since the Module
            // property casts InternalModule to this type.
            Module = new SaisieRepartitionFraisPortModule();
        }
        #endregion

        #region Public

        /// <summary>
        /// Propriété retournant le Module associé à la fenêtre
        /// Permet d'accéder à la propriété Entity contenant les données du Module
        /// </summary>
        public SaisieRepartitionFraisPortModule Module
        {
            get { return (SaisieRepartitionFraisPortModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Crée une nouvelle instance de <see cref="SaisieRepartitionFraisPortForm"/>.
        /// </summary>
        public SaisieRepartitionFraisPortForm()
        {
            InitializeComponent();
            InitializeModule();
            // The handler is empty, so parameters passed to this form are not read here; the
            // module gets its data through ParamEchangeRepartition.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieRepartitionFraisPortForm_PrepareParamChanged);
        }

        void SaisieRepartitionFraisPortForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        { 
        }
        #endregion
    }
}
