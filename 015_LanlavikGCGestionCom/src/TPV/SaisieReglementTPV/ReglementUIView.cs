/*
 * Wraps a ReglementUI entity for WPF binding, declaring one static descriptor per bound member and
 * plain getters and setters that read and write through those descriptors. The static constructor
 * sets limits on shared descriptors and subscribes to instance initialization, which sets the
 * monetary display format of Montant from the current currency. LibelleReglement and
 * IconeReference are computed on read and are refreshed when ModeReglementCode or Reference
 * change, as their DependOn attributes declare. A view command lets the user type a new Reference
 * in a touch input box.
 */
#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV
{
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.Common;
    using System.Collections.Generic;
    using System;
    using System.Windows.Media;
    using Lanlavik.Data;
    using Lanlavik.ApplicationResources_GC.GestionCom;
    using System.Windows;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.InputBox;
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.GestionCom.Parametrage;
    using System.Text;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Lanlavik.GC.GestionCom.Wpf.Configurations;
    using Lanlavik.WPF.Bindings;
    using Lanlavik.WPF.Commands;
    using Lanlavik.GC.Common.ViewID;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.Common.ObjetsDeplacables;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.InteractionService;
    using Lanlavik.Windows.Command.ExecutionContext;
    using Lanlavik.Windows.Command.Activation;
    using Lanlavik.Windows.Composition;


    


    /// <summary>
    /// Gets a <see cref="ReglementUI"/> view.
    /// </summary>
    public class ReglementUIView : EntityViewBase<ReglementUI>
    {
        #region Views behaviors

        /// <summary>
        /// Binds the command name to the static handler below; each view exposes it through the
        /// read-only RenseignerReferenceCommand property.
        /// </summary>
        public static readonly ViewCommandProperty<ReglementUIView> RenseignerReferenceCommandProperty = new ViewCommandProperty<ReglementUIView>("RenseignerReferenceCommand", RenseignerReferenceCommandProperty_Execute);

        /// <summary>
        /// Static handler, so it works on e.EntityView. It opens the input box pre-filled with the
        /// current Reference and writes back whatever string the box returns, including after
        /// Cancel, with no further check.
        /// </summary>
        static void RenseignerReferenceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ReglementUIView> e) {
            var inputBox = new InputBoxTouchService();
            // The length limit of 30 matches ReferenceProperty.MaxLength set in the static
            // constructor, so both must change together or the box will accept text the property
            // does not allow.
            string newReference = inputBox.ShowInputBox(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieReglementTPVForm.Reference"), string.Empty, e.EntityView.Reference, MessageBoxResult.Cancel, 30, Lanlavik.Rights.RightType.RightRead, DialogHostButton.Cancel | DialogHostButton.OK);
            // Goes through SetValueWithoutEdit rather than SetValue, the call the Reference setter
            // uses.
            e.EntityView.SetValueWithoutEdit(ReferenceProperty, newReference);
        }

        #endregion

        #region Property descriptors

        /// <summary>
        /// Instance descriptor whose Initialized event the static constructor subscribes to.
        /// </summary>
        public static readonly EntityInstanceProperty<ReglementUI, ReglementUIView> ReglementUIViewInstance = new EntityInstanceProperty<ReglementUI, ReglementUIView>();

        /// <summary>
        /// Each string argument names the ReglementUI member the descriptor is bound to, so it must
        /// match that member's name exactly.
        /// </summary>
        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, Guid> IdProperty = new EntityValueProperty<ReglementUI, ReglementUIView, Guid>("Id");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, int?> NrReglementProperty = new EntityValueProperty<ReglementUI, ReglementUIView, int?>("NrReglement");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, Guid> SocieteIdProperty = new EntityValueProperty<ReglementUI, ReglementUIView, Guid>("SocieteId");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, Guid> TiersIdProperty = new EntityValueProperty<ReglementUI, ReglementUIView, Guid>("TiersId");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, string> ModeReglementCodeProperty = new EntityValueProperty<ReglementUI, ReglementUIView, string>("ModeReglementCode");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, decimal?> MontantProperty = new EntityValueProperty<ReglementUI, ReglementUIView, decimal?>("Montant");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, decimal?> EcartProperty = new EntityValueProperty<ReglementUI, ReglementUIView, decimal?>("Ecart");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, DateTime?> DtProperty = new EntityValueProperty<ReglementUI, ReglementUIView, DateTime?>("Dt");

        /// <summary>
        /// List descriptor that exposes each MvtAffectation item as an MvtAffectationView. The
        /// Affectations property below only reads it.
        /// </summary>
        public static readonly EntityListProperty<ReglementUI, ReglementUIView, MvtAffectation, MvtAffectationView> AffectationsProperty = new EntityListProperty<ReglementUI, ReglementUIView, MvtAffectation, MvtAffectationView>("Affectations");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, string> DeviseCodeProperty = new EntityValueProperty<ReglementUI, ReglementUIView, string>("DeviseCode");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, string> CptBqProperty = new EntityValueProperty<ReglementUI, ReglementUIView, string>("CptBq");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, Guid> SiteIdProperty = new EntityValueProperty<ReglementUI, ReglementUIView, Guid>("SiteId");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, string> ModeSaisieProperty = new EntityValueProperty<ReglementUI, ReglementUIView, string>("ModeSaisie");

        public static readonly EntityValueProperty<ReglementUI, ReglementUIView, string> ReferenceProperty = new EntityValueProperty<ReglementUI, ReglementUIView, string>("Reference");

        /// <summary>
        /// Runs once per type, before first use, so these settings apply to the shared static
        /// descriptors and therefore to every ReglementUIView instance.
        /// </summary>
        static ReglementUIView()
        {
            ReferenceProperty.MaxLength = 30;
            // The long literal is converted to the bound Montant may not exceed.
            MontantProperty.MaxValue = 9999999999L;
            // The Initialized handler is registered once for all views. It acts on e.EntityView,
            // the view that was initialized.
            ReglementUIViewInstance.Initialized += (sender, e) => e.EntityView.ReglementUIViewInstance_Initialized(sender, e);
        }

        #endregion

        #region Custom code

        /// <summary>
        /// Called once for each view instance when it is initialized.
        /// </summary>
        private void ReglementUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ReglementUI, ReglementUIView> e)
        {
            BusinessResult businessResult;
            // The currency service reports its outcome through businessResult instead of through
            // its return value, so the value is used only after the IsSuccess check.
            var devise = this.CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out businessResult);
            if (businessResult.IsSuccess)
                MontantProperty.FormatText = StringFormatHelperGC.FormatTextMonetaire(devise, false);
            // The result goes to ThrowBusinessResult whether it succeeded or not; on failure
            // FormatText keeps whatever value it had before.
            e.EntityView.ThrowBusinessResult(businessResult);
        }

        [DependOn("ModeReglementCode")]
        public string LibelleReglement
        {
            get
            {
                // The parent view must be a SaisieReglementUIView. With any other parent the as
                // cast gives null and the Entity access throws.
                List<ModeReglement> lesModes = (this.ParentView as SaisieReglementUIView).Entity.ModesReglements;
                if (lesModes != null)
                {
                    // Find returns the first mode whose code matches, ignoring case, so a code
                    // stored as "cb" finds a mode with code "CB". A null ModeReglementCode matches
                    // only a mode whose Code is null.
                    var modeReglement = lesModes.Find(l => string.Equals(l.Code, this.ModeReglementCode, StringComparison.OrdinalIgnoreCase));
                    if (modeReglement != null)
                        return modeReglement.Libelle;
                }
                // Empty when the parent has no list of modes or when no mode matches the code.
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the DataProviderGC CommonDataProvider
        /// </summary>
        public CommonDataProvider CommonDataProvider
        {
            // Resolved from the module on every read, using the provider's default description,
            // rather than cached in a field.
            get { return this.Module.InstanceFor<CommonDataProvider>(DataProviderGCBase<CommonDataProvider, CommonRequetesCache>.DefaultDescription); }
        }

        /// <summary>
        /// Gets the icon to display depending on Reference value
        /// </summary>
        [DependOn("Reference")]
        public ImageSource IconeReference {
            get {
                // Null and empty both select the empty-comment icon. Either lookup gives null if
                // the resource is missing or is not an ImageSource.
                if (string.IsNullOrEmpty(this.Reference))
                    return Application.Current.Resources["IconeCommentaire"] as ImageSource; 
                else
                 return  Application.Current.Resources["IconeCommentairePlein"] as ImageSource; 
            }
        }


        #endregion

        #region Values

        /// <summary>
        /// View command with description.
        /// </summary>
        public ViewCommand RenseignerReferenceCommand
        {
            // Read-only; the command object comes from the descriptor.
            get { return this.GetValue(RenseignerReferenceCommandProperty); }
        }

        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        public int? NrReglement
        {
            get { return this.GetValue(NrReglementProperty); }
            set { this.SetValue(NrReglementProperty, value); }
        }

        public Guid SocieteId
        {
            get { return this.GetValue(SocieteIdProperty); }
            set { this.SetValue(SocieteIdProperty, value); }
        }

        public Guid TiersId
        {
            get { return this.GetValue(TiersIdProperty); }
            set { this.SetValue(TiersIdProperty, value); }
        }

        public string ModeReglementCode
        {
            get { return this.GetValue(ModeReglementCodeProperty); }
            set { this.SetValue(ModeReglementCodeProperty, value); }
        }

        public decimal? Montant
        {
            get { return this.GetValue(MontantProperty); }
            set { this.SetValue(MontantProperty, value); }
        }

        public decimal? Ecart
        {
            get { return this.GetValue(EcartProperty); }
            set { this.SetValue(EcartProperty, value); }
        }

        public DateTime? Dt
        {
            get { return this.GetValue(DtProperty); }
            set { this.SetValue(DtProperty, value); }
        }

        public ListView<MvtAffectationView> Affectations
        {
            // No setter: the list view is owned by the descriptor, and callers change its
            // contents, not the reference.
            get { return this.GetValue<ListView<MvtAffectationView>>(AffectationsProperty); }
        }

        public string DeviseCode
        {
            get { return this.GetValue(DeviseCodeProperty); }
            set { this.SetValue(DeviseCodeProperty, value); }
        }

        public string CptBq
        {
            get { return this.GetValue(CptBqProperty); }
            set { this.SetValue(CptBqProperty, value); }
        }

        public Guid SiteId
        {
            get { return this.GetValue(SiteIdProperty); }
            set { this.SetValue(SiteIdProperty, value); }
        }

        public string ModeSaisie
        {
            get { return this.GetValue(ModeSaisieProperty); }
            set { this.SetValue(ModeSaisieProperty, value); }
        }

        public string Reference
        {
            get { return this.GetValue(ReferenceProperty); }
            // Uses SetValue, unlike the command handler, which writes Reference through
            // SetValueWithoutEdit.
            set { this.SetValue(ReferenceProperty, value); }
        }

        #endregion
    }
}
