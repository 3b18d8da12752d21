/*
 * Builds display labels for stock rows, restricts the depot lookup to the current company, and
 * exposes commands that reload the detail grids. When a viticulture info view or a stock element
 * view is initialized, its quantities and volumes are formatted with the digit count from
 * ConsultStockParam.NbrChiffres. The two filter commands are stored in the module's property bag
 * and hand execution back to the module instance, which reloads either the document detail or the
 * per-depot detail.
 */
using System;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Architecture;
using Lanlavik.Windows.Data.EventAggregation;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.UIServices;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.PropertyPaths;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.ViewDescription;
using Lanlavik.Windows.Workflow;
using Lanlavik.Windows.Validation;
using GC.Common.Entities.ValidationResult;
using GC.GestionCom.Entities;
using GC.Common.Contracts;
using GC.GestionCom.Contracts;
using Lanlavik.Windows.Reporting.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.UI.Detention;
using Lanlavik.GC.GestionCom.Stock.ConsultStock.DetailDepot;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.GC.GestionCom.Stock.Regroupement;
using Entities = GC.GestionCom.Entities;
using IToolsCommon = Tools.IP.GC.IToolsCommon;
using Lanlavik.Windows.Lookups.Adapters;
using GC.GestionCom.Entities.Computes;
using GC.GestionCom.Entities.GestionCommercialeMessages;
using Lanlavik.GC.Common.UI.Validation;
using Lanlavik.GC.GestionCom.Balance.Messages;
using Lanlavik.Reporting;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
    {
        /// <summary>
        /// Fills the label properties of a viticulture info view. For each figure, the label is
        /// built from the volume (with quantity 0) when bulk stock is involved, and from the
        /// quantity (with volume 0) otherwise.
        /// </summary>
        private void ConsultStockInfosVitiViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ConsultStockInfosViti, ConsultStock.ConsultStockInfosVitiView> e)
        {
            // Assigned first because every formatting call below reads NbChiffresApresVirgule.
            e.EntityView.NbChiffresApresVirgule = ConsultStockParam.NbrChiffres.Value;
            e.EntityView.QteCRDLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteCRD.Value, 0, e.EntityView.NbChiffresApresVirgule);
            e.EntityView.QteNeutreLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteNeutre.Value, 0, e.EntityView.NbChiffresApresVirgule);
            e.EntityView.QteNonCapsuleLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteNonCapsule.Value, 0, e.EntityView.NbChiffresApresVirgule);
            // Bulk stock is only expressed as a volume, so the quantity argument is always 0.
            e.EntityView.QteVracLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(0, e.EntityView.VolVrac.Value, e.EntityView.NbChiffresApresVirgule);
            // A non-zero bulk volume switches the total to a volume sum, e.g. VolVrac 10,
            // VolNonCapsule 2, VolNeutre 0, VolCRD 3 gives volume 15. Otherwise the CRD, neutral
            // and non-capsule quantities are summed, and VolVrac is ignored.
            if (e.EntityView.VolVrac != 0)  e.EntityView.QteStockLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(0, e.EntityView.VolVrac.Value + e.EntityView.VolNonCapsule.Value + e.EntityView.VolNeutre.Value + e.EntityView.VolCRD.Value, e.EntityView.NbChiffresApresVirgule);
            else e.EntityView.QteStockLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteCRD.Value + e.EntityView.QteNeutre.Value + e.EntityView.QteNonCapsule.Value, 0, e.EntityView.NbChiffresApresVirgule);
            // If either the paid or the suspended holding contains bulk, the detention total is
            // the sum of both volumes; only when neither does it fall back to the sum of the two
            // quantities.
            if (e.EntityView.PossedeVracAcquitte.Value == true || e.EntityView.PossedeVracSuspendu.Value == true) e.EntityView.QteStockDetentionLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(0, e.EntityView.VolAcquitte.Value + e.EntityView.VolSuspendu.Value, e.EntityView.NbChiffresApresVirgule);
            else e.EntityView.QteStockDetentionLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteSuspendu.Value + e.EntityView.QteAcquitte.Value, 0, e.EntityView.NbChiffresApresVirgule);
            // Each holding is judged by its own bulk flag, so the paid and suspended labels can
            // use different bases.
            if (e.EntityView.PossedeVracAcquitte.Value == true) e.EntityView.QteAcquitteLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(0, e.EntityView.VolAcquitte.Value, e.EntityView.NbChiffresApresVirgule);
            else e.EntityView.QteAcquitteLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteAcquitte.Value, 0, e.EntityView.NbChiffresApresVirgule);
            if (e.EntityView.PossedeVracSuspendu.Value == true) e.EntityView.QteSuspenduLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(0, e.EntityView.VolSuspendu.Value, e.EntityView.NbChiffresApresVirgule);
            else e.EntityView.QteSuspenduLib = ConsultStockInfosVitiView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteSuspendu.Value, 0, e.EntityView.NbChiffresApresVirgule);
        }

        /// <summary>
        /// Prepares the depot lookup filter in company/depot mode before the lookup runs.
        /// </summary>
        private void ConsultStockModule_Initialize(object sender, InitializeLookupModuleEventArgs<Lookup.DepotLookupFilter> e)
        {
            e.Params.Mode = ModeSocieDepotEmpltEnum.SocieDepot;
            // With no company selected, the company list is left as it is instead of receiving an
            // empty identifier.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(SocieteId))
            {
                e.Params.LstSocietesId.Add(SocieteId.Value);
            }
        }

        /// <summary>
        /// Formats the reserved, purchase-order, order and stock figures of a stock element, then
        /// derives and formats the available figures. Each call passes the stock unit and product
        /// type along with quantity and volume.
        /// </summary>
        private void ConsultStockElementViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ConsultStockElement, ConsultStock.ConsultStockElementView> e)
        {
            e.EntityView.NbrChiffresApresVirgule = ConsultStockParam.NbrChiffres.Value;

            e.EntityView.QteReserveLib = ConsultStockElementView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteReserve.Value, e.EntityView.VolReserve.Value, e.EntityView.UniteStockId, e.EntityView.ConsultStockTypeProduit, ConsultStockParam.NbrChiffres.Value);
            e.EntityView.QteCommandeAchatLib = ConsultStockElementView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteCommandeAchat.Value, e.EntityView.VolCommandeAchat.Value, e.EntityView.UniteStockId, e.EntityView.ConsultStockTypeProduit, ConsultStockParam.NbrChiffres.Value);
            e.EntityView.QteCommandeLib = ConsultStockElementView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteCommande.Value, e.EntityView.VolCommande.Value, e.EntityView.UniteStockId, e.EntityView.ConsultStockTypeProduit, ConsultStockParam.NbrChiffres.Value);
            e.EntityView.QteStockLib = ConsultStockElementView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteStock.Value, e.EntityView.VolStock.Value, e.EntityView.UniteStockId, e.EntityView.ConsultStockTypeProduit, ConsultStockParam.NbrChiffres.Value);

            // Available = stock − ordered − reserved + on purchase order. For example, stock 100,
            // ordered 30, reserved 10 and purchase 5 give 65. Both values must be set before
            // QteDispoLib is built below.
            e.EntityView.VolDispo = e.EntityView.VolStock.Value - e.EntityView.VolCommande.Value - e.EntityView.VolReserve.Value + e.EntityView.VolCommandeAchat.Value;
            e.EntityView.QteDispo = e.EntityView.QteStock.Value - e.EntityView.QteCommande.Value - e.EntityView.QteReserve.Value + e.EntityView.QteCommandeAchat.Value;
            e.EntityView.QteDispoLib = ConsultStockElementView.RenvoyerQuantiteVolumeAAfficher(e.EntityView.QteDispo, e.EntityView.VolDispo, e.EntityView.UniteStockId, e.EntityView.ConsultStockTypeProduit, ConsultStockParam.NbrChiffres.Value);
        }

        /// <summary>
        /// Declares that this command depends on the selection-change flag and on the selected
        /// element's product type.
        /// </summary>
        [Lanlavik.Data.DependOn("EstChangementElementSelectionne")]
        [Lanlavik.Data.DependOn("ElementSelectionne.ConsultStockTypeProduit")]
		public ViewCommand EtatStockCommand
        {
            get
            {
				// The command instance is read from the module's property store rather than
				// created here.
				ViewCommand cmpd = GetValue<ViewCommand>(EtatStockCommandProperty);
                return cmpd;
            }
        }

        public ViewCommand AppliquerFiltreCmdResCommand
        {
            get
            {
                ViewCommand cmpd = GetValue<ViewCommand>(AppliquerFiltreCmdResCommandProperty);
                return cmpd;
            }
        }

        /// <summary>
        /// The handler is static, so it reaches the module through e.EntityView and reloads the
        /// document detail, passing true.
        /// </summary>
        private static void AppliquerFiltreCmdResCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
        {
            e.EntityView.ChargerDetailDocument(true);
        }

        public ViewCommand AppliquerFiltreDetailDepotCommand
        {
            get
            {
                ViewCommand cmpd = GetValue<ViewCommand>(AppliquerFiltreDetailDepotCommandProperty);
                return cmpd;
            }
        }

        /// <summary>
        /// Like the order/reservation filter, this reloads the per-depot detail on the module
        /// instance, passing true.
        /// </summary>
        private static void AppliquerFiltreDetailDepotCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultStockModule> e)
        {
            e.EntityView.ChargerDetailParDepot(true);
        }
    }
}
