/*
 * Runs a stock valuation from a start date up to today behind a cancellable progress gauge.
 * DemarrerValorisation sizes the gauge from the number of days to cover and starts a lazily
 * created WaitControllerAsync. Its DoWork handler calls IPmpaService.ValoriserStock in a loop,
 * merging each BusinessResult and moving the gauge by the date reached, until a step reports
 * completion, a step fails or the user cancels. The Finished handler then marks the item as
 * interrupted, or confirms completion, and closes the form. LigneJaugeValorisationStockRightType
 * is set to full access while a run is under way and to no access when it ends.
 */
using System;
using System.Windows;

using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.GC.Client;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Progiciel.Windows;
using Lanlavik.GC.Contracts;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Stock.AffichageValorisationInventaireview;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    using GC = System.GC;
    /// <summary>
    /// Module Affichage Valorisation Inventaire
    /// </summary>
    public class AffichageValorisationInventaireviewModule : UIItemModule<ValorisationInventaireUI, AffichageValorisationInventaireview.ValorisationInventaireUIView>, IDisposable
    {
        #region Constantes
        /// <summary>
        /// Resource prefix of this form; the message keys used below start with this same prefix
        /// written out in full.
        /// </summary>
        private const string AFFICHAGEVALORISATIONINVENTAIRE_FORMRESX = "GestionCom.Stock.AffichageValorisationInventaireviewForm";

        #endregion
        #region Variables
        #endregion
        #region Proprietes
        /// <summary>
        /// LigneJaugeValorisationStockRightType
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ItemOfEntity<ValorisationInventaireUI>>.ViewValueProperty<AffichageValorisationInventaireviewModule, Lanlavik.Rights.RightType> LigneJaugeValorisationStockRightTypeProperty;

        /// <summary>
        /// LigneJaugeValorisationStockRightType
        /// </summary>
        public Lanlavik.Rights.RightType LigneJaugeValorisationStockRightType
        {
            get { return GetValue<Rights.RightType>(LigneJaugeValorisationStockRightTypeProperty); }
            set { SetValue<Rights.RightType>(LigneJaugeValorisationStockRightTypeProperty, value); }
        }

        #endregion
        #region Constructeurs
        /// <summary>
        /// Constructor
        /// </summary>
        static AffichageValorisationInventaireviewModule()
		{
            // Registered once in the static constructor, so the property descriptor exists before
            // any instance reads or writes it.
            LigneJaugeValorisationStockRightTypeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ItemOfEntity<ValorisationInventaireUI>>.ViewValueProperty<AffichageValorisationInventaireviewModule, Lanlavik.Rights.RightType>
                ("LigneJaugeValorisationStockRightType",
                    Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.None);
		}
        
        /// <summary>
        /// ValorisationInventaireviewModule
        /// </summary>
        public AffichageValorisationInventaireviewModule()
        {
            // Gives the module an empty entity until InitialiserValorisation supplies the real
            // one.
            CurrentEntity = new ValorisationInventaireUI();
        }        
        #endregion
        #region Methodes
        /// <summary>
        /// WaitControlerAsync
        /// </summary>
        public WaitControllerAsync<ParamProgressValorisation> WaitControlerAsync
        {
            get
            {
                // The controller is built and its three handlers are attached only once, on first
                // access; Dispose nulls the field, so a later access builds a fresh one.
                if (this._waitControlerAsync == null)
                {
                    this._waitControlerAsync = new WaitControllerAsync<ParamProgressValorisation>();
                    this._waitControlerAsync.DoWork += _waitControlerAsync_DoWork;
                    this._waitControlerAsync.Canceled += _waitControlerAsync_Canceled;
                    this._waitControlerAsync.Finished += new EventHandler<WaitFinishedEventArgs>(_waitControlerAsync_Finished);
                }

                return _waitControlerAsync;
            }
        }

        /// <summary>
        /// _waitControlerAsync_Finished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _waitControlerAsync_Finished(object sender, WaitFinishedEventArgs e)
        {
            // Runs on every finish (cancelled, failed or completed), so the gauge right is always
            // taken back.
            LigneJaugeValorisationStockRightType = Rights.RightType.NoAccess;
            if (e.IsCanceled)
            {
                // Stops the wait dialog that the Canceled handler may have started.
                if (Wait.DefaultWaitService.Active)
                    Wait.DefaultWaitService.Stop();

                // Written without opening an edit, so recording the interruption does not leave
                // the item in edit mode before the form closes.
                CurrentItem.SetValueWithoutEdit(ValorisationInventaireUIView.EstTraitementInterrompuProperty, true);
                Progiciel.Windows.Commands.GenericCloseCommand.Execute(null);
            }
            else if (e.Result != null && CheckBusinessResult(e.Result))
            {
                DialogBox.ShowMessage("GestionCom.Stock.AffichageValorisationInventaireviewForm.ValorisationTerminee", System.Windows.MessageBoxButton.OK);
                Progiciel.Windows.Commands.GenericCloseCommand.Execute(null);
            }
        }

        /// <summary>
        /// _waitControlerAsync_Canceled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _waitControlerAsync_Canceled(object sender, EventArgs e)
        {
            // Once the controller is no longer active, an unlimited wait dialog covers the time
            // until Finished runs and stops it.
            if (!this._waitControlerAsync.IsActive)
            {
                Wait.DefaultWaitService.Start(WaitDialogMode.Unlimited, WaitOptions.None, 10, string.Empty, "GestionCom.Stock.AffichageValorisationInventaireviewForm.AttenteValorisationEnCours");
            }
        }

        /// <summary>
        /// WaitControlerAsync_WaitControlerAsync_DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _waitControlerAsync_DoWork(object sender, WaitWorkEventArgs<ParamProgressValorisation> e)
        {
            // The run starts from the date placed in the parameter by DemarrerValorisation; all
            // progress values are day counts measured from this date.
            DateTime dateDemarragevalorisation = e.Param.DerniereDateTraitee.Value;
            // The result is seeded with a value dated at the start date, so the loop below has a
            // BusinessResult value to test before the first service call.
            e.Result = new BusinessResult();
            ValorisationResult valorisationResult = new ValorisationResult { DateTraitee = e.Param.DerniereDateTraitee.Value };
            BusinessResult<ValorisationResult> valorisationResultBusinessResult = new BusinessResult<ValorisationResult> { Value = valorisationResult };
            e.Result.Merge(valorisationResultBusinessResult);

            // If merging the seed already fails, no service call is made and Finished receives the
            // failed result.
            if (!e.Result.IsSuccess)
                return;

            e.Param.Controller.ProgressTo(1);           
            // Each pass is one ValoriserStock call; the loop ends when a step reports EstTermine
            // or the merged result stops being successful.
            while (e.Result.IsSuccess && !valorisationResultBusinessResult.Value.EstTermine)
            {                
                // Vérifier annulation
                if (e.Param.Controller.IsCanceled)
                {
                    // Cancellation is checked only between service calls, so a step already in
                    // progress runs to its end first.
                    e.Cancel = true;
                    return;
                }
                valorisationResultBusinessResult = ServiceProviderHelper<IPmpaService>.Instance.ValoriserStock();
                e.Result.Merge(valorisationResultBusinessResult);

                if (e.Result.IsSuccess)
                {
                    if (valorisationResultBusinessResult.Value.EstTermine)
                    {
                        // On completion the gauge moves to the full span from the start date to
                        // now.
                        e.Param.Controller.ProgressTo((DateTime.Now - dateDemarragevalorisation).Days, "GestionCom.Stock.AffichageValorisationInventaireviewFormValorisationTerminee");
                        valorisationResultBusinessResult.Value.EstTermine = true;
                    }
                    else
                    {
                        // Example: start 1 March, step reached 11 March, so the gauge goes to 10
                        // and the reached date is shown as its text.
                        var jourTraites = (valorisationResultBusinessResult.Value.DateTraitee.Value - dateDemarragevalorisation).Days;
                        e.Param.Controller.ProgressTo(jourTraites, valorisationResultBusinessResult.Value.DateTraitee.Value.ToShortDateString());
                    }
                }
                else
                {
                    // The null check covers a failed step that carries no value; the loop then
                    // exits because the merged result is no longer successful.
                    if (valorisationResultBusinessResult.Value != null)
                        valorisationResultBusinessResult.Value.EstTermine = false;
                }

                
            }
        }

        #region public methodes
        /// <summary>
        /// InitialiserValorisation
        /// </summary>
        /// <param name="dtDebutparam"></param>
        public void InitialiserValorisation(ValorisationInventaireUI dtDebutparam)
        {
            // DemarrerValorisation reads DtDebut from the current item, so the entity given here
            // should carry a start date.
            this.CurrentEntity = dtDebutparam;
        }
        /// <summary>
        /// DemarrerValorisation
        /// </summary>
        public void DemarrerValorisation()
        {
            // Made full only while a run is in progress; the Finished handler sets it back to no
            // access.
            LigneJaugeValorisationStockRightType = Rights.RightType.AccessFull;
            var param = new ParamProgressValorisation(WaitControlerAsync){DerniereDateTraitee = this.CurrentItem.DtDebut.Value};
            // Sur quelle tranche de jour va travailler la valorisation (il faut au mini un jour )
            var nbDaysWorkingOn = (DateTime.Now - this.CurrentItem.DtDebut.Value).Days;
            // pourr que la barre de progression bouge on va reserver 5%de la barre de progression pour la phase de preparation/lancement
            var nbPourPhaseReservation = (nbDaysWorkingOn * 5) / 100;
            

            // The gauge maximum is the day count plus a 5% lead-in; integer division drops the
            // lead-in under 20 days. Example: 40 days gives 40 * 5 / 100 = 2, a maximum of 42, and
            // an initial position of 2; 19 days gives 0.
            WaitControlerAsync.Start(WaitOptions.EnableCancelButton, nbDaysWorkingOn + nbPourPhaseReservation, this.CurrentItem.DtDebut.Value.ToShortDateString(), param);
            WaitControlerAsync.ProgressTo(nbPourPhaseReservation);
            
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // GC is the System.GC alias declared inside the namespace, because the enclosing
            // Lanlavik.GC namespace would otherwise shadow it.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed controller is released, so there is nothing to do when disposing is
            // false.
            if (disposing && _waitControlerAsync != null)
            {
                _waitControlerAsync.Dispose();
                _waitControlerAsync = null;
            }
        }

        /// <summary>
        /// Backing field, created on demand by WaitControlerAsync and released by Dispose.
        /// </summary>
        private WaitControllerAsync<ParamProgressValorisation> _waitControlerAsync;
        #endregion
        #endregion
    }
}
