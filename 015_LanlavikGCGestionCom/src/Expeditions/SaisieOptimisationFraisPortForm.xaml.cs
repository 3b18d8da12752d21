/*
 * WPF form that hosts a SaisieOptimisationFraisPortModule: the constructor loads the XAML, creates
 * the module, then subscribes to Loaded and PrepareParamChanged. Incoming parameters are
 * dispatched by runtime type to one of two module initialisers, after which the form makes sure
 * the module has a current item. When the form is shown as a dialog its size is fixed at 800 by
 * 500.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Utils;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Entities;
using CFG = Lanlavik.GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Interaction logic for SaisieOptimisationFraisPortForm.xaml
    /// </summary>
    public partial class SaisieOptimisationFraisPortForm : UIFormGC
    {

        #region ctor

        public SaisieOptimisationFraisPortForm()
        {
            InitializeComponent();

            // The module is created before the handlers are attached because PrepareParamChanged
            // dereferences Module.
            InitializeModule();
            Loaded += new RoutedEventHandler(SaisieOptimisationFraisPortForm_Loaded);
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieOptimisationFraisPortForm_PrepareParamChanged);

        }
        #endregion


        #region "Métodes"

        /// <summary>
        /// Initialise un Module par défaut
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieOptimisationFraisPortModule();
        }

        void SaisieOptimisationFraisPortForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Size is forced only in dialog display; otherwise the height and width are left
            // untouched.
            if (UIManager.Instance.IsDialogShowing(this))
            {
                this.Height = 500;
                this.Width = 800;
            }
        }
        #endregion

        #region "propriétés"

        /// <summary>
        /// Module associé à la vue actuelle
        /// </summary>
        public SaisieOptimisationFraisPortModule Module
        {
            get
            {
                // Explicit cast: it throws InvalidCastException if InternalModule holds another
                // module type, and yields null when none is set.
                return ((SaisieOptimisationFraisPortModule)(this.InternalModule));
            }
            set
            {
                this.InternalModule = value;
            }
        }
        #endregion

        #region "Events"

        /// <summary>
        /// Méthode appelée dans le cas ou des paramètres sont passé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieOptimisationFraisPortForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (e.Param is ParamOptimisationFraisPort)
            {
                ParamOptimisationFraisPort paramOptimisationArticle = (ParamOptimisationFraisPort)e.Param;
                Module.InitialisationParametreEchange(paramOptimisationArticle);
            }

            // The two type tests are separate ifs, not else-if, so an object matching both types
            // runs both initialisers in this order.
            if (e.Param is ParamOptimisationFraisPortExpedition)
            {
                ParamOptimisationFraisPortExpedition paramExpedition = (ParamOptimisationFraisPortExpedition)e.Param;
                Module.InitialisationParametreEchangeExpedition(paramExpedition);
            }

            // Reached for every parameter, matched or not; if no item is current after
            // initialisation, the manager adds a new one.
            if (this.Module.CurrentItem == null)
            {
                this.Module.Manager.Add();
            }
        }
        #endregion
     }
}
