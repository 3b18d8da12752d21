/*
 * Holds one counted line of a cash-count aid (quantity, unit value, amount, label, resource,
 * currency, country code, resource type) as bindable properties, each backed by a static
 * descriptor shared by every BilletUIView. The constructor wires two handlers onto those
 * descriptors. A change of Qt recomputes Mt from Valeur. Instance initialization sets the display
 * formats of Mt and Qt from the current currency and the quantity settings read through
 * CommonDataProvider. Errors from either lookup are gathered into one BusinessResult and raised on
 * the view at the end of initialization.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse
{
    public class BilletUIView : EntityViewBase<BilletUI>
    {
        #region Constructeurs
        public BilletUIView()
        {
            // Mt follows Qt only; a later change to Valeur alone leaves Mt unchanged until Qt
            // changes again.
            QtProperty.Changed += QtProperty_Changed;
            // The initialization handler fills FormatText for Mt and Qt and reports lookup errors
            // through the initialized view.
            BilletUIViewInstance.Initialized += BilletUIViewInstance_Initialized;
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Resolved through Module.InstanceFor on every read, so the initialization handler fetches
        /// it twice.
        /// </summary>
        public CommonDataProvider CommonDataProvider
        {
            get { return Module.InstanceFor<CommonDataProvider>((IObjectDescription<CommonDataProvider>)CommonDataProvider.DefaultDescription); }
        }

        public decimal Qt
        {
            get { return GetValue<decimal>(QtProperty); }
            set { SetValue<decimal>(QtProperty, value); }
        }

        public decimal Valeur
        {
            get { return GetValue<decimal>(ValeurProperty); }
            set { SetValue<decimal>(ValeurProperty, value); }
        }

        public decimal Mt
        {
            get { return GetValue<decimal>(MtProperty); }
            set { SetValue<decimal>(MtProperty, value); }
        }

        public string Libelle
        {
            get { return GetValue<string>(LibelleProperty); }
            set { SetValue<string>(LibelleProperty, value); }
        }

        public string Ressource
        {
            get { return GetValue<string>(RessourceProperty); }
            set { SetValue<string>(RessourceProperty, value); }
        }

        public string Devise
        {
            get { return GetValue<string>(DeviseProperty); }
            set { SetValue<string>(DeviseProperty, value); }
        }

        public string CodePays
        {
            get { return GetValue<string>(CodePaysProperty); }
            set { SetValue<string>(CodePaysProperty, value); }
        }

        public ReglementCst.TypeRessource TypeRessourceId
        {
            get { return GetValue<ReglementCst.TypeRessource>(TypeRessourceIdProperty); }
            set { SetValue<ReglementCst.TypeRessource>(TypeRessourceIdProperty, value); }
        }

        public static readonly EntityInstanceProperty<BilletUI, BilletUIView> BilletUIViewInstance = new EntityInstanceProperty<BilletUI, BilletUIView>();
        /// <summary>
        /// These descriptors are static, so a FormatText assigned to them during initialization
        /// applies to every BilletUIView, not just the one being initialized.
        /// </summary>
        public static readonly EntityValueProperty<BilletUI, BilletUIView, decimal> QtProperty = new EntityValueProperty<BilletUI, BilletUIView, decimal>("Qt");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, decimal> ValeurProperty = new EntityValueProperty<BilletUI, BilletUIView, decimal>("Valeur");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, decimal> MtProperty = new EntityValueProperty<BilletUI, BilletUIView, decimal>("Mt");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, string> LibelleProperty = new EntityValueProperty<BilletUI, BilletUIView, string>("Libelle");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, string> RessourceProperty = new EntityValueProperty<BilletUI, BilletUIView, string>("Ressource");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, string> DeviseProperty = new EntityValueProperty<BilletUI, BilletUIView, string>("Devise");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, string> CodePaysProperty = new EntityValueProperty<BilletUI, BilletUIView, string>("CodePays");
        public static readonly EntityValueProperty<BilletUI, BilletUIView, ReglementCst.TypeRessource> TypeRessourceIdProperty = new EntityValueProperty<BilletUI, BilletUIView, ReglementCst.TypeRessource>("TypeRessourceId");
        #endregion

        #region Méthodes privées
        private void BilletUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BilletUI, BilletUIView> e)
        {
            BusinessResult result;

            // If the currency lookup fails, Mt keeps its existing format and the failure stays in
            // result.
            Devise deviseCourante = CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out result);

            if (result.IsSuccess)
            {
                MtProperty.FormatText = StringFormatHelperGC.FormatTextMonetaire(deviseCourante, true);
            }

            BusinessResult result2;
            ParamQuantite paramQuantite = CommonDataProvider.ParamQuantiteUIService.DonnerElement(out result2);
            // Merging folds the quantity lookup's outcome into result, so the check below needs
            // both lookups to succeed; a failed currency lookup also skips the Qt format even when
            // paramQuantite was read.
            result.Merge(result2);

            if (result.IsSuccess)
            {
                QtProperty.FormatText = StringFormatHelperGC.FormatTextQuantite(paramQuantite.QuantiteMonetaire, true);
            }
            // Hands the combined result to the initialized view's ThrowBusinessResult after
            // whichever formats could be set were applied.
            e.EntityView.ThrowBusinessResult(result);
        }

        private void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BilletUI, BilletUIView, decimal> e)
        {
            // Uses e.EntityView, the view whose Qt changed, and e.CurrentValue, the new quantity:
            // Qt 3 with Valeur 20 gives Mt 60.
            e.EntityView.Mt = e.CurrentValue * e.EntityView.Valeur;
        }
        #endregion
    }
}
