using System;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.GestionCom.Alliance.UIContracts;
using Lanlavik.GC.GestionCom.Balance.Parametre;
using Lanlavik.GC.GestionCom.BalanceXChange;
using Lanlavik.GC.GestionCom.GestionCommerciale.BilanCommercial.UIContracts;
using Lanlavik.GC.GestionCom.GestionCommerciale.Prevision.UIContracts;
using Lanlavik.GC.GestionCom.ImportExportASC;
using Lanlavik.GC.GestionCom.SIP;
using Lanlavik.GC.GestionCom.Statistiques.UIContracts;
using Lanlavik.GC.GestionCom.TIP.UIContracts;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe permettant de fournir l'instance unique d'une interface.
    /// </summary>
    public sealed class ImportStandardInteropUIManagerProxy
    {
        /// <summary>
        /// instance.
        /// </summary>
        private static IImportStandardInteropUIManager _instance = new ImportStandardInteropUIManager();

        /// <summary>
        /// Empêche la création d'une nouvelle instance.
        /// </summary>
        private ImportStandardInteropUIManagerProxy()
        {
        }

        /// <summary>
        /// Obtient l'instance.
        /// </summary>
        public static IImportStandardInteropUIManager Instance
        {
            // A single instance is created when the type is first used and is shared by every
            // caller.
            get { return _instance; }
        }
    }
}
