/*
 * Defines a user interface control, a partial class built on UIControl, whose only shown behaviour
 * is building its visual content when it is constructed.
 */
using System;
using Lanlavik.Windows;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.CFGIP.General.Client;
using Lanlavik.GC.GestionCom.Client.Connectors;
using Lanlavik.GC.GestionCom.Client.Connectors.Scripts;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.GC.GestionCom.Entities.HistoriqueSimulation;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class ParamReceptionsConnecteurControl : UIControl
    {
        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public ParamReceptionsConnecteurControl()
        {
            // Loads the markup-defined content of the control; without this call the control shows
            // none of its declared child elements.
            InitializeComponent();
        }
        #endregion Constructeur
    }
}
