/*
 * Declares that the shipment entry module implements INotifySelectAllChanginOnColisage and defines
 * the event arguments it uses, which carry two independent boolean flags named after the colisage
 * and palettisation tabs.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Client.Estimations;
using Lanlavik.GC.GestionCom.Client.Expedition;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Rules.Expedition;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Messages;
using Lanlavik.GC.Service.UIContracts;
using Lanlavik.GC.Entities;
using Lanlavik.GC.Entities.Tiers;
using Lanlavik.GC.Entities.Catalogue;
using Lanlavik.GC.UIEntities.CFGIP;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DocumentMap;
using Lanlavik.Reporting;
using ReportingLib = Lanlavik.Reporting;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Contitems;
using Lanlavik.Windows.Input.Base;
using Lanlavik.Windows.Data.Utils;
using Lanlavik.GC.GestionCom.Client.CommandeFournisseurs;
using Lanlavik.GC.GestionCom.Entities.Booking;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    #region ModuleUI
    /// <summary>
    /// Module graphique de saisie des expéditions
    /// </summary>
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
    }
    #endregion ModuleUI

    /// <summary>
    /// Plain EventArgs subclass with no constructor, so senders set the flags with property
    /// initialisers; both default to false and nothing links them, so both may be true at once.
    /// </summary>
    public class OnSelectOrUnSelectAllColisageEventArgs : System.EventArgs
    {
        /// <summary>
        /// True when the colisage tab is concerned by the event.
        /// </summary>
        public bool OngletColisage
        {
            get;
            set;
        }
        /// <summary>
        /// True when the palettisation tab is concerned, set independently of OngletColisage.
        /// </summary>
        public bool OngletPalettisation
        {
            get;
            set;
        }
    }
}
