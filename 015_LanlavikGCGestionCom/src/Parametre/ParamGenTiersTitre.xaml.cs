using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Gestion du panel 'Titre'
    /// </summary>
    public partial class ParamGenTiersTitre : Lanlavik.GC.Common.UIFormGC
    {
        #region InitializeModule
        /// <summary>
        /// Créée le UIItemModuleManager selon le module
        /// </summary>
        private void InitializeModule()
        {
            // Titles use their own module, not ParamGenTiersModule, so the getter cast must match
            // SaisieTitreModule.
            Module = new SaisieTitreModule();
        }
        #endregion

        #region Property
        /// <summary>
        /// Property exposé en public par la propriété <see cref="UIFormBase.InternalModule" /> qui est en protected.
        /// Permet de définir l'interface des méthodes de la forme accessible en dehors de la forme.
        /// </summary>
        public SaisieTitreModule Module
        {
            get
            {
                return (SaisieTitreModule)InternalModule;
            }            
            set
            {
                InternalModule = value;
            }
        }
        #endregion Property
        
        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public ParamGenTiersTitre()
        {
            InitializeComponent();
            InitializeModule();
            // The handler is attached after the module exists because it calls
            // Module.InitialiserCle.
            PrepareParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(ParamGenTiersTitre_PrepareParamChanged);
        }
        #endregion

        /// ParamGenTiersTitre_PrepareParamChanged : récupère la clé du module.
        /// 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParamGenTiersTitre_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a Titre parameter sets the key; null or another type leaves the module
            // unchanged.
            if (e.Param != null)
            {
                Lanlavik.CFGIP.General.Parametres.Tiers.Titre lCleModule = e.Param as Lanlavik.CFGIP.General.Parametres.Tiers.Titre;
                if (lCleModule != null)
                {
                    Module.InitialiserCle(lCleModule);
                }
            }
        }
    }
}
