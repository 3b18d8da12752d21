/*
 * Windows form for entering the Italian document-export parameters. The constructor builds the
 * designer controls, then creates a SaisieParamsDocItalieModule through UIModuleFactory and stores
 * it in InternalModule. The Module property hands that module back by casting it, and
 * FermerFenetre closes the form for callers.
 */
using System;
using Lanlavik.Common.Client;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Internal;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.Server;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    [UIFormProxyOpenerCategoryAttribute(UIFormProxyOpenerCategory.Error, "Provoque une erreur pour un dossier hors du contexte Italie")]
    public partial class SaisieParamsDocItalieForm : UIFormGC
    {
        /// <summary>
        /// Création du module de la feuille Exportation Document Italie
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SaisieParamsDocItalieModule>();
        }

        /// <summary>
        /// Fenetre liée au module SaisieParamsDocItalieModule
        /// </summary>
        public SaisieParamsDocItalieModule Module
        {
            get
            {
                // The cast succeeds because InitializeModule is the code shown here that sets
                // InternalModule, and it stores this module type.
                return (SaisieParamsDocItalieModule)InternalModule;
            }
        }

        public SaisieParamsDocItalieForm()
        {
            InitializeComponent();

            // The module is created after InitializeComponent, so the controls already exist when
            // the module is attached to the form.
            InitializeModule();
        }

        public void FermerFenetre()
        {
            Close();
        }
    }
}
