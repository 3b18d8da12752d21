/*
 * Builds the purge form with a module created by UIModuleFactory, then passes every parameter
 * change on to that module. A DateTime parameter goes to InitialiserAccesEtape as is, and any
 * other value goes as null. The typed Module property only reads InternalModule, so the module is
 * set only in InitializeModule.
 */
using System;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.XmlSerialization;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.UI.Properties;
using Lanlavik.Progiciel.Windows.Controls.HelpVideos;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    public partial class SaisiePurgeHistoriqueForm : UIFormGC
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SaisiePurgeHistoriqueModule>();
        }

        public new SaisiePurgeHistoriqueModule Module
        {
            get { return (SaisiePurgeHistoriqueModule) InternalModule; }            
        }

        public SaisiePurgeHistoriqueForm()
        {
            InitializeComponent();
            InitializeModule();
            // The handler is attached after InitializeModule, so Module is already set whenever it
            // runs.
            this.PrepareParamChanged += SaisiePurgeHistoriqueForm_PrepareParamChanged;
        }

        void SaisiePurgeHistoriqueForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A boxed DateTime unboxes to DateTime?, so a date passes through unchanged, while a
            // string or a null parameter results in InitialiserAccesEtape(null).
            if (e.Param != null && e.Param is DateTime)
                Module.InitialiserAccesEtape((DateTime?)e.Param);
            else
                Module.InitialiserAccesEtape(null);
        }
    }
}
