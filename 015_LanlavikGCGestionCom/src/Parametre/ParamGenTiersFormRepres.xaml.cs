using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre
{
    using Lanlavik.Progiciel.Windows;

    /// <summary>
    /// Interaction logic for ParamGenTiersFormRepres.xaml
    /// </summary>
    public partial class ParamGenTiersFormRepres : UIForm
    {

        #region InitializeModule

        /// <summary>
        /// Créée le UIItemModuleManager selon le module
        /// Créée le set d Etat selon le module
        /// </summary>
        private void InitializeModule()
        {
            // Representative print forms are configured for both customers and suppliers.
            Module = new ParamGenTiersModule(TypeTiersEnum.ClientEtFournisseur);
        }
        #endregion

        #region Property

        /// <summary>
        /// Property exposé en public par la propriété <see cref="UIFormBase.InternalModule" /> qui est en protected.
        /// Permet de définir l'interface des méthodes de la forme accessible en dehors de la forme.
        /// </summary>
        public ParamGenTiersModule Module
        {
            get
            {
                // The cast throws if InternalModule holds another module type.
                return (ParamGenTiersModule)InternalModule;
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
        public ParamGenTiersFormRepres()
        {
            InitializeComponent();
            // The module is created after InitializeComponent, so bindings only resolve once it is
            // assigned.
            InitializeModule();
        }
        #endregion

    }
}
