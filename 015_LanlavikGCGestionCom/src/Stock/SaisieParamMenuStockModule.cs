/*
 * Loads and saves the single stock-menu parameter record through IParamMenuStockService.
 * LoadEntity fetches the record and wraps it in a ParamMenuStockUI for the view. The manager's
 * save command then sends the edited ParamMenuStock back to the service through
 * Manager_SaveExecuted. After a successful save, the DroitsExtensionRegistreDeCave rights
 * extension is reset and the InfosDossierUIContext refreshes its modules and notifies rights.
 * Feature codes are declared only for consultation and modification; creation and deletion return
 * empty codes.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.DataGridCommands;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.ChangeHandlers;
using Lanlavik.Windows.Data.DynamicViewHandlers;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using GC.Common.Droits;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using GC.Common.Entities;
using GC.ComptaMat.Client;
using GC.GestionCom.Client;
using System.Windows;
using GC.GestionCom.Entities;
using GC.GestionCom.UIEntities;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Prototype.ExternalBrowser;
using Lanlavik.Windows.Prototype.ExternalBrowser.Contracts;
using GC.GestionCom.Entities.Enumerations;
using GC.ComptaMat.Entities.Enumerations;
using System.Net.NetworkInformation;
using System.Resources;
using GC.ComptaMat.Entities;
using Lanlavik.Windows.Threading;
using Lanlavik.GC.Common.UI;
using GC.GestionCom.UI;
using GC.GestionCom.Client.Preferences;
using IW.WPFToolkit;
using GC.GestionCom.Stock;
using GC.Common.UIEntities.Localization;
using Lanlavik.GC.GestionCom.Stock.SaisieParamMenuStock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The module edits one item rather than a list: LoadEntity produces the item outside any
    /// collection.
    /// </summary>
    public class SaisieParamMenuStockModule : UIParamItemModule<Lanlavik.GC.GestionCom.Stock.ParamMenuStockUI, ParamMenuStockUIView>
    {
        #region Implémentation des propriétés abstraites

        /// <inheritdoc />
        public override string CodeFonctionnaliteModification
        {
            get
            {
                // Modification is gated by the stock-menu parameter modification feature code.
                return IdentifiantsFonctionnalites.Stocks.ParamMenusStockModification;
            }
        }

        /// <inheritdoc />
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.Stocks.ParamMenusStockConsultation; }
        }

        /// <inheritdoc />
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // The code is empty, so no creation feature code is declared for this item.
                return string.Empty;
            }
        }

        /// <inheritdoc />
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                // The code is empty, so no deletion feature code is declared either.
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// </summary>
        public SaisieParamMenuStockModule()
        {
            // The handler is subscribed in the constructor so every save executed by the manager
            // reaches the service.
            this.Manager.SaveExecuted += Manager_SaveExecuted;
        }

        /// <summary>
        /// Saves the ParamMenuStock of CurrentItem.UpdatingEntity, the edited copy, and continues
        /// only when CheckBusinessResult accepts the service result.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Appel de la méthode d'enregistrement du service
            if (this.CheckBusinessResult(ServiceProviderHelper<IParamMenuStockService>.Instance.SauverParamMenuStock(this.CurrentItem.UpdatingEntity.ParamMenuStock)))
            {
                // This runs only after a successful save, so a rejected save leaves the rights
                // extension as it was.
                DroitsExtensionsManager.Reinitialiser(typeof(DroitsExtensionRegistreDeCave));
                // The refresh result is also checked, but nothing further depends on it.
                this.CheckBusinessResult(UIContextBase<InfosDossierUIContext>.DefaultContext.MettreAJourModulesEtNotifierDroits());
            }
        }

        /// <summary>
        /// Action de chargement d’une Entity non liée à une collection.
        /// </summary>
        /// <param name="br">Rapport d'exécution de l'accès au service.</param>
        /// <returns><c>Entity</c> chargée.</returns>
        public override ParamMenuStockUI LoadEntity(out BusinessResult br)
        {
            // br is always returned as a fresh BusinessResult; service failures are handled by
            // CheckBusinessResult below rather than passed back through br.
            br = new BusinessResult();

            BusinessResult<ParamMenuStock> pBrParamMenuStock = ServiceProviderHelper<IParamMenuStockService>.Instance.ChargerParamMenuStock();
            // This default ensures a non-null, empty record is wrapped when the load fails.
            ParamMenuStock pParamMenuStock = new ParamMenuStock();
            if (this.CheckBusinessResult(pBrParamMenuStock))
            {
                // The default is replaced only when the service result passes the check.
                pParamMenuStock = pBrParamMenuStock.Value;
            }
            
            // A new UI wrapper is built on every load.
            return new ParamMenuStockUI { ParamMenuStock = pParamMenuStock };

        }
    }
}
