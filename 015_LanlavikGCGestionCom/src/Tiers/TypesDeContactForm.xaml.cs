/*
 * Hosts a TypesDeContactModule in a dialog form. The constructor builds the component, creates the
 * module through UIModuleFactory, and then listens for PrepareParamChanged. When the parameter is
 * a list of TypeDeContact, that list is handed to the module's RecupererListeDeContactACharger.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TypesDeContactForm : UIFormGC
    {
        #region Constructeurs
        public TypesDeContactForm()
        {
            InitializeComponent();
            InitializeModule();
            //Méthode lancé avant l'appel à this.ShowDialog() permettant d'envoyer les informations
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(TypesDeContactForm_PrepareParamChanged);
        }
        #endregion

        private void TypesDeContactForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a non-null parameter is forwarded. The module is already assigned by the
            // constructor, so Module can be used here.
            if (e.Param != null)
            {
                List<TypeDeContact> listTypeDeContactACharger = e.Param as List<TypeDeContact>;
                Module.RecupererListeDeContactACharger(listTypeDeContactACharger);
            }
        }

        /// <summary>
        /// Initialiser le module
        /// </summary>
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<TypesDeContactModule>();
        }

        /// <summary>
        /// Le module
        /// </summary>
        public TypesDeContactModule Module
        {
            // Reads back through InternalModule. The as cast gives null if a different module type
            // was stored there.
            get { return InternalModule as TypesDeContactModule; }
            set { InternalModule = value; }
        }
    }
}
