#region

using System;

using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;

using IW.Data.Common;
using IW.Windows;
using IW.Windows.Data.Internal;
using IW.Windows.EntryPoints;
using Lanlavik.Windows.Data.Internal;

#endregion

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Fenêtre de saisie des paramètres de tpv
    /// </summary>
    public partial class SaisieParamTPVSDForm
    {
        #region "-- Constructeurs --"

        /// <summary>
        /// Initialiser les paramètres TPV enregistrés en base de données
        /// </summary>
        public SaisieParamTPVSDForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML elements exist when the module is
            // assigned.
            InitializeModule();
        }

        #endregion

        /// <summary>
        /// Initialiser le module associé à la fenêtre
        /// </summary>
        private void InitializeModule()
        {
            Module = new SaisieParamTPVSDModule();
        }

        /// <summary>
        /// Accès en lecture au module associé à la fenêtre de Saisie
        /// </summary>
        public new SaisieParamTPVSDModule Module
        {
            // A null module gives null here; a module of any other type throws
            // InvalidCastException.
            get { return (SaisieParamTPVSDModule) InternalModule; }
            // Stored through the base InternalModule, so the base class and this typed property
            // share one module.
            set { InternalModule = value; }
        }
    }

    /// <summary>
    /// Classe pour permettre d'utiliser une ZoneFocus dans un EventArgs
    /// </summary>
    public class FocusEventArgs : EventArgs
    {
        /// <summary>
        /// Spécifie la zone focus visé
        /// </summary>
        public TPVCst.ZoneFocusEnum Zone { get; set; }
    }
}
