/*
 * Reacts to commands sent from the native side about retrieving the client standard: on the
 * import-assistant command it opens the tiers import assistant as a modal dialog.
 */
using System;

using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Import.Tiers;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe d'interopérabilité avec le CFGIP concernant la récupération du standard du client
    /// </summary>
    public class RecupStandardClientInteropUIManager : Lanlavik.GC.Common.Interop.InteropServiceBase
    {
        #region Members

        private const string ClassNameInterop = "TRecupStandardClientInteropUIManager";

        /// <summary>
        /// Commande : ouvre l'assistant d'import client
        /// </summary>
        private const string CommandOuvrirAssistantImportClient = "OuvrirAssistantImportClient";

        #endregion

        #region Methods / private

        /// <summary>
        /// Any command other than the import-assistant one is silently ignored.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // The match is ordinal and case-insensitive, so "ouvrirassistantimportclient" also
            // matches, and a null command compares unequal instead of throwing.
            if (string.Compare(e.Command, CommandOuvrirAssistantImportClient, StringComparison.OrdinalIgnoreCase) == 0)
            {
                ((UIFormProxy)UIFormProxy<AssistantImportTiersFormProxy>.Instance).ShowDialog();
            }
        }

        #endregion
    }
}
