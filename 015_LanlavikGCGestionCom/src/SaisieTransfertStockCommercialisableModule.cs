/*
 * Screen module for entering a commercialisable stock transfer. It exposes export, clipboard and
 * print commands that delegate to the attached ISaisieTransfertStockCommercialisable, and a title
 * built from the transfer date. Saving is handled in the SaveExecuted handler as a chain of
 * service calls. First the transfer is saved. Then any returned lots are registered and the lot
 * cache invalidated. Finally, lots left at zero on the transfer date are looked up and made
 * unusable. All results are merged into one BusinessResult that is checked at the end. The saved
 * dialog appears afterwards via AfterSaveExecuted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisable;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom
{
    using DialogBox = Lanlavik.Windows.DialogBox;
	public class SaisieTransfertStockCommercialisableModule : UIItemModule<TransfertStockCommercialisable, TransfertStockCommercialisableView>
	{
		/// <summary>
		/// Each command property is registered under the name the view binds to. Its handler
		/// reaches the module's ISaisieTransfertStockCommercialisable through e.EntityView, so that
		/// property must be set before the command runs.
		/// </summary>
		public static readonly ViewBase<ItemOfEntity<TransfertStockCommercialisable>>.ViewCommandProperty<SaisieTransfertStockCommercialisableModule> ExporterVersExcelCommandProperty
			= new ViewBase<ItemOfEntity<TransfertStockCommercialisable>>.ViewCommandProperty<SaisieTransfertStockCommercialisableModule>("ExporterVersExcelCommand", (o, e) => e.EntityView.ISaisieTransfertStockCommercialisable.ExporterDansExcel());

		public static readonly ViewBase<ItemOfEntity<TransfertStockCommercialisable>>.ViewCommandProperty<SaisieTransfertStockCommercialisableModule> ExporterVersPressePapierCommandProperty
			= new ViewBase<ItemOfEntity<TransfertStockCommercialisable>>.ViewCommandProperty<SaisieTransfertStockCommercialisableModule>("ExporterVersPressePapierCommand", (o, e) => e.EntityView.ISaisieTransfertStockCommercialisable.ExporterDansPressePapiers());

		public static readonly ViewBase<ItemOfEntity<TransfertStockCommercialisable>>.ViewCommandProperty<SaisieTransfertStockCommercialisableModule> ImprimerCommandProperty
			= new ViewBase<ItemOfEntity<TransfertStockCommercialisable>>.ViewCommandProperty<SaisieTransfertStockCommercialisableModule>("ImprimerCommand", (o, e) => e.EntityView.ISaisieTransfertStockCommercialisable.Imprimer());

		public ViewCommand ExporterVersExcelCommand
		{
			get { return this.GetValue<ViewCommand>(ExporterVersExcelCommandProperty); }
		}

		public ViewCommand ExporterVersPressePapierCommand
		{
			get { return this.GetValue<ViewCommand>(ExporterVersPressePapierCommandProperty); }
		}

		public ViewCommand ImprimerCommand
		{
			get { return this.GetValue<ViewCommand>(ImprimerCommandProperty); }
		}

		public DateTime? DateTransfert { get; set; }

		/// <summary>
		/// The title is refreshed whenever DateTransfert changes. With no date, the placeholder
		/// receives an empty string. Otherwise it receives the date's short form in the current
		/// culture.
		/// </summary>
		[DependOn("DateTransfert")]
		public string TitreFmt
		{ 
			get
			{
				string date = string.Empty;
				if (this.DateTransfert.HasValue)
				{
					date = this.DateTransfert.Value.ToShortDateString();
				}
				
				return string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTransfertStockCommercialisableForm.TitreFmt"), date);
			} 
		}

		public ISaisieTransfertStockCommercialisable ISaisieTransfertStockCommercialisable { get; set; }
 
		/// <summary>
		/// Subscribing in the constructor ties the save behaviour to this module's Manager for its
		/// whole lifetime.
		/// </summary>
		public SaisieTransfertStockCommercialisableModule()
            : base(UIModuleBaseOptions.ValidationScopeStable)
        {           
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);               
            Manager.AfterSaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_AfterSaveExecuted);
        }       

        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            DialogBox.ShowSaved();
        }

        /// <summary>
        /// Later steps run only while the merged result is still a success. One failing service
        /// call therefore stops the chain, but its violations still reach CheckBusinessResult.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            Wait.ShowWaitStatus();
            BusinessResult finalViolations = new BusinessResult();

            BusinessResult<List<Guid>> violations = ServiceProviderHelper<ITransfertStockCommercialisableService>.Instance.Sauver(this.CurrentItem.UpdatingEntity);
            finalViolations.Merge(violations);
            // Lot registration is called only when the save succeeded and returned at least one
            // lot id. The cache is invalidated so lot lists reload the new state.
            if (finalViolations.IsSuccess && violations.Value.Count > 0)
            {
                finalViolations.Merge(LotInteropServiceProxy.Instance.InscrireLotComptaMatiere(violations.Value));
                this.InstanceFor<LotUIService>(UIAncServiceCacheBase<LotUIService, Guid, Lot>.DefaultDescription).InvaliderCache();
            }

            if (finalViolations.IsSuccess)
            {
                // Looks up non-commercialisable lots at zero for the transfer's Dt date.
                // Violations from this lookup are recast as warnings before being merged.
                BusinessResult<List<Guid>> idLotsAZero = ServiceProviderHelper<IStockService>.Instance.DonnerLotNonCommercialisableAZero(CurrentItem.UpdatingEntity.Dt);
                if (idLotsAZero.HasViolations())
                {
                    RemplacerParAvertissements(idLotsAZero);
                    finalViolations.Merge(idLotsAZero);
                }
                finalViolations.Merge(idLotsAZero);
                // Lots are made unusable only when the lookup returned ids. Any violations from
                // that call are likewise merged as warnings.
                if (finalViolations.IsSuccess && idLotsAZero.Value.Count > 0)
                {
                    BusinessResult violationLotsInutilisable = LotInteropServiceProxy.Instance.RendreLotInutilisable(idLotsAZero.Value);
                    RemplacerParAvertissements(violationLotsInutilisable);
                    finalViolations.Merge(violationLotsInutilisable);
                }
            }

            this.CheckBusinessResult(finalViolations);
        }

        /// <summary>
        /// Rebuilds the result in place. Each violation is copied as a warning with the same kind
        /// and message. The list is then cleared and the warnings merged back, so callers holding
        /// this instance see only warnings.
        /// </summary>
        private static void RemplacerParAvertissements(BusinessResult resultat)
        {
            BusinessResult avertissements = new BusinessResult();
            foreach (BusinessViolation violation in resultat.Violations)
            {
                avertissements.AddWarning(violation.ErrorKind, violation.Message);
            }
            resultat.Violations.Clear();
            resultat.Merge(avertissements);
        }
	}
}
