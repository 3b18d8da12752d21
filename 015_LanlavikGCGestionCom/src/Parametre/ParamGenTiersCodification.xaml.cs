using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.CFGIP.Common.Client.Interfaces;
using Lanlavik.GC.Common.Client;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre
{
    using Lanlavik.Progiciel.Windows;

    /// <summary>
    /// Interaction logic for ParamGenTiersCodification.xaml
    /// </summary>
    public partial class ParamGenTiersCodification : UIFormGC
    {

        #region InitializeModule

        /// <summary>
        /// Créée le UIItemModuleManager selon le module
        /// Créée le set d Etat selon le module
        /// </summary>
        private void InitializeModule()
        {
            // ClientEtFournisseur makes this codification page apply to both customers and
            // suppliers.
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
                // The cast throws if InternalModule was set to anything other than a
                // ParamGenTiersModule.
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
        public ParamGenTiersCodification()
        {
            InitializeComponent();
            // InitializeModule runs after InitializeComponent, so XAML bindings see the module
            // only once it is assigned.
            InitializeModule();
        }
        #endregion
    }
}
