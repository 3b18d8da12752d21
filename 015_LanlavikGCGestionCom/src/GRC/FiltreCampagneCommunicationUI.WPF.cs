/*
 * Drives the filter panel of the communication campaign list: it holds a banner display mode, the
 * tiers type the list works with, and the visibility of the commercial-action criteria derived
 * from that type. Handlers on the static filter view descriptors switch the banner to Information
 * whenever a criterion changes, and the FilterChanged event switches it back to Description, so
 * the banner alternates between the two modes as criteria are edited and the filter changes.
 * Because the descriptors are static and outlive any one module, a static field remembers the last
 * subscribed module and each constructor moves every subscription from that module to itself. The
 * campaign-name lookup on the campaign field also gets an Initialize handler that hands it the
 * module's tiers type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    using Common = Lanlavik.GC.Common;

    public class FiltreCampagneCommunicationModule : Common.FiltreListeModule<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView>
    {
        #region "Template"

        /// <summary>
        /// Déclaration de la propriété ViewValueProperty
        /// </summary>
        public static readonly ViewValueProperty<FiltreCampagneCommunicationModule, Windows.Controls.DataInformationBlockDisplayMode> BandeauInformationProperty = new ViewValueProperty<FiltreCampagneCommunicationModule, Windows.Controls.DataInformationBlockDisplayMode>("BandeauInformation");

        /// <summary>
        /// Banner display mode stored through BandeauInformationProperty; the handlers below set it
        /// to Information on any criterion edit and to Description on FilterChanged.
        /// </summary>
        public Windows.Controls.DataInformationBlockDisplayMode BandeauInformation
        {
            get
            {
                return GetValue(BandeauInformationProperty);
            }
            set
            {
                SetValue(BandeauInformationProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Plain auto-property rather than a descriptor-backed value; it is read by
        /// VisibiliteActionCommerciale and copied into the campaign lookup's parameters each time
        /// that lookup initializes.
        /// </summary>
        public Tiers.TypeTiersEnum TypeTiers
        {
            get;
            set;
        }

        #region "Template"
        /// <summary>
        /// Déclaration de la propriété ViewValueProperty
        /// </summary>
        public static readonly ViewValueProperty<FiltreCampagneCommunicationModule, Visibility> VisibiliteActionCommercialeProperty = new ViewValueProperty<FiltreCampagneCommunicationModule, Visibility>("VisibiliteActionCommerciale");

        public Visibility VisibiliteActionCommerciale
        {
            // Computed from TypeTiers on each read: TiersCLIENT and LEAD make the
            // commercial-action criteria Visible.
            get
            {
                if (TypeTiers == Tiers.TypeTiersEnum.TiersCLIENT) return Visibility.Visible;
                if (TypeTiers == Tiers.TypeTiersEnum.LEAD) return Visibility.Visible;
                // Any other tiers type falls through to Collapsed.
                return Visibility.Collapsed;
            }
            set
            {
                SetValue(VisibiliteActionCommercialeProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Module currently subscribed to the static descriptors below.
        /// </summary>
        private static FiltreCampagneCommunicationModule _moduleAbonne;

        /// <summary>
        /// The handlers below are attached to static property descriptors. The campaign list is
        /// opened one at a time, so each new module first detaches the previous module's
        /// handlers, which would otherwise keep it reachable and still running.
        /// </summary>
        public FiltreCampagneCommunicationModule()
        {
            // Skipped on the first construction, when no module is subscribed yet. Removing
            // _moduleAbonne's delegates detaches only that module's handlers, since delegate
            // removal matches both the target instance and the method.
            if (_moduleAbonne != null)
            {
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.ActionCommercialesPeriodesIdsProperty.Changed -= _moduleAbonne.ActionCommercialesPeriodesIdsProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagneIdProperty.Changed -= _moduleAbonne.CampagneIdProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagnesNonEnvoyeesProperty.Changed -= _moduleAbonne.CampagnesNonEnvoyeesProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CanalEnvoiProperty.Changed -= _moduleAbonne.CanalEnvoiProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtCreationDebutProperty.Changed -= _moduleAbonne.DtCreationDebutProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtCreationFinProperty.Changed -= _moduleAbonne.DtCreationFinProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtEnvoiDebutProperty.Changed -= _moduleAbonne.DtEnvoiDebutProperty_Changed;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtEnvoiFinProperty.Changed -= _moduleAbonne.DtEnvoiFinProperty_Changed;
                // The company ids criterion is watched through CurrentItemChange rather than
                // Changed, and it must be removed through the same event it is added to in the
                // matching line below.
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.EntrepriseIdsProperty.CurrentItemChange -= _moduleAbonne.EntrepriseIdsProperty_CurrentItemChange;
                SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.TypeTiersProperty.Changed -= _moduleAbonne.TypeTiersProperty_Changed;
                // Lookup events are keyed by the CampagneId descriptor, so this removes the
                // previous module's Initialize handler from the campaign-name lookup tied to that
                // field.
                Windows.Lookups.Internal.UILookupModuleBase<GRC.Lookup.NomCampagneLookupModule, CampagneCommunication, global::Lanlavik.Windows.Data.EntityViewBase<CampagneCommunication>, Guid, FiltreCampagneCommunication, Windows.Data.EntityViewBase<FiltreCampagneCommunication>>.LookupEvents[SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagneIdProperty].Initialize -= _moduleAbonne.FiltreCampagneCommunicationModule_Initialize;
            }
            // Must follow the detach block; assigning first would lose the reference needed to
            // unsubscribe the previous module.
            _moduleAbonne = this;
            // Not part of the detach block above; its handler resets the banner to Description.
            FilterChanged += FiltreCampagneCommunicationModule_FilterChanged;

            // Each of these ten subscriptions has a matching removal in the block above; a
            // criterion added here without its removal there would leave an older module attached
            // to the static descriptor.
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.ActionCommercialesPeriodesIdsProperty.Changed += ActionCommercialesPeriodesIdsProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagneIdProperty.Changed += CampagneIdProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagnesNonEnvoyeesProperty.Changed += CampagnesNonEnvoyeesProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CanalEnvoiProperty.Changed += CanalEnvoiProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtCreationDebutProperty.Changed += DtCreationDebutProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtCreationFinProperty.Changed += DtCreationFinProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtEnvoiDebutProperty.Changed += DtEnvoiDebutProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtEnvoiFinProperty.Changed += DtEnvoiFinProperty_Changed;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.EntrepriseIdsProperty.CurrentItemChange += EntrepriseIdsProperty_CurrentItemChange;
            SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.TypeTiersProperty.Changed += TypeTiersProperty_Changed;

            // Registers this module with the campaign-name lookup attached to CampagneIdProperty,
            // keyed by that descriptor just as in the removal above.
            Windows.Lookups.Internal.UILookupModuleBase<GRC.Lookup.NomCampagneLookupModule, CampagneCommunication, global::Lanlavik.Windows.Data.EntityViewBase<CampagneCommunication>, Guid, FiltreCampagneCommunication, Windows.Data.EntityViewBase<FiltreCampagneCommunication>>.LookupEvents[SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagneIdProperty].Initialize += FiltreCampagneCommunicationModule_Initialize;
        }

        /// <summary>
        /// Called when that lookup initializes; copies this module's TypeTiers into the lookup
        /// parameters so the lookup is set up with the tiers type current at that moment.
        /// </summary>
        private void FiltreCampagneCommunicationModule_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<FiltreCampagneCommunication> e)
        {
             e.Params.TypeTiers = TypeTiers;
        }

        /// <summary>
        /// Resets the banner to Description when FilterChanged is raised; the criterion handlers
        /// below move it back to Information on the next edit.
        /// </summary>
        private void FiltreCampagneCommunicationModule_FilterChanged(object sender, EventArgs e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Description;
        }

        #region "Template"
        /// <summary>
        /// Reacts to the tiers type criterion of the filter view, not to this module's TypeTiers
        /// property; like every handler below, it ignores the event arguments and only switches the
        /// banner to Information.
        /// </summary>
        private void TypeTiersProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, Tiers.TypeTiersEnum?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }
        #endregion

        /// <summary>
        /// Fires on a change of the current item in the company id list rather than on a Changed
        /// event.
        /// </summary>
        private void EntrepriseIdsProperty_CurrentItemChange(object sender, Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<global::Lanlavik.Windows.Data.PrimitiveView<Guid>> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }

        private void DtEnvoiFinProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, DateTime?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }

        private void DtEnvoiDebutProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, DateTime?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }

        private void DtCreationFinProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, DateTime?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }

        private void DtCreationDebutProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, DateTime?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }

        private void CanalEnvoiProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, CanalEnvoiEnum?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }


        private void CampagnesNonEnvoyeesProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, bool?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }

        private void CampagneIdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, Guid?> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }


        /// <summary>
        /// Receives the list of commercial-action period ids as the new value, but its content is
        /// not inspected here.
        /// </summary>
        private void ActionCommercialesPeriodesIdsProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<FiltreCampagneCommunication, SaisieListeCampagneCommunication.FiltreCampagneCommunicationView, List<Guid?>> e)
        {
            BandeauInformation = Windows.Controls.DataInformationBlockDisplayMode.Information;
        }
    }
}
