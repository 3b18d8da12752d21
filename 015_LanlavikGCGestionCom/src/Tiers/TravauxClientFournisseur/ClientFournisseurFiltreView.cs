/*
 * Backs the customer/supplier filter screen. It keeps two pairs of view-only checkboxes in step
 * with two tri-state entity filter values, PossedeMail and EstVisible, and narrows the family
 * lookup to the tiers type of the current module. When a checkbox changes, a static handler folds
 * the pair into a bool? and passes it to the matching MettreAJour method. That method stores the
 * value on the entity and then rewrites both checkboxes from it. A State placed in the module's
 * state set marks each update in progress, so the checkbox writes it makes are not handled again.
 * Only the most recently constructed view stays subscribed to the shared family lookup event.
 */
namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Lanlavik;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Tiers.Lookup;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    
    public class ClientFournisseurFiltreView : EntityViewBase<ClientFournisseurFiltre>
    {
        /// <summary>
        /// Each flag is an instance of this view, but it is switched on in Module.States, so the
        /// guard is read through the module. There is one flag per checkbox pair, so an e-mail
        /// update never blocks a visibility update and the reverse.
        /// </summary>
        private readonly State _enChangementPossedeMail = new State("enChangementPossedeMail");
        private readonly State _enChangementEstVisible = new State("enChangementEstVisible");

        /// <summary>
        /// View whose handler is currently attached to the shared family lookup event.
        /// </summary>
        private static ClientFournisseurFiltreView _vueAbonneeLookupFamille;

        /// <summary>
        /// Runs once for the type, after the static field initializers further down, so the four
        /// view properties already exist when the handlers are attached. The handlers are static
        /// and reach the view that changed through e.EntityView.
        /// </summary>
        static ClientFournisseurFiltreView()
        {
            ((UpdatablePropertyDescriptor<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool>)TiersPossedeEmailProperty).Changed += TiersPossedeEmailProperty_Changed;
            ((UpdatablePropertyDescriptor<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool>)TiersSansEmailProperty).Changed += TiersSansEmailProperty_Changed;
            ((UpdatablePropertyDescriptor<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool>)TiersVisibleProperty).Changed += TiersVisibleProperty_Changed;
            ((UpdatablePropertyDescriptor<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool>)TiersNonVisibleProperty).Changed += TiersNonVisibleProperty_Changed;
        }

        public ClientFournisseurFiltreView()
        {
            // Hooks the family lookup so that its filter is set up when the lookup opens. Without
            // this, the family list would not be narrowed to customer or supplier families.
            // The handler of the previously created view is detached first, so only one view
            // stays subscribed to the shared event.
            if (_vueAbonneeLookupFamille != null)
            {
                // Removal uses the previous view's own bound delegate, because a handler bound to
                // this new instance would not match the one that is registered.
                FamTiersLookupModule.LookupEvents[ListeFamilleIdProperty].Initialize -= _vueAbonneeLookupFamille.FiltrageLookupFamilleClientFournisseurFiltreView_Initialize;
            }
            FamTiersLookupModule.LookupEvents[ListeFamilleIdProperty].Initialize += FiltrageLookupFamilleClientFournisseurFiltreView_Initialize;
            // The field is recorded after subscribing so the next constructed view can detach this
            // one. An older view then no longer receives Initialize and stops setting the lookup's
            // tiers type.
            _vueAbonneeLookupFamille = this;
        }

        /// <summary>
        /// Any module other than TravauxClientModule gets the supplier type, and so does a null
        /// Module, since the is test is false for null.
        /// </summary>
        private void FiltrageLookupFamilleClientFournisseurFiltreView_Initialize(object sender, InitializeLookupModuleEventArgs<FamTiersLookupFilter> e)
        {
            // Client
            if (Module is TravauxClientModule)
            {
                e.Params.TypeTiers = TypeTiersEnum.Client;
            }
            else
            {
                e.Params.TypeTiers = TypeTiersEnum.Fournisseur;
            }
        }

        /// <summary>
        /// Mettre à jour le filtre "Possède mail" en fonction des colonnes cochées ou décochées
        /// </summary>
        /// <param name="possedeMail">Type de possession des mails</param>
        /// <param name="estDeclencheParUI">Identifie si le changement provient de l'utilisateur ou d'une synchronisation automatique</param>
        public void MettreAJourPossedeMail(bool? possedeMail, bool estDeclencheParUI)
        {
            // A call made while an e-mail update is already running does nothing, so the checkbox
            // assignments below cannot start a nested update of the same pair.
            if (!Module.States.IsActive(_enChangementPossedeMail))
            {
                Module.States.Include(_enChangementPossedeMail);
                try
                {
                    // The entity value is written before any edit starts. Only a user-triggered
                    // change then opens an edit, so an automatic synchronisation leaves the view
                    // out of edit mode.
                    SetValueWithoutEdit(PossedeMailProperty, possedeMail);

                    // Dans le cas où le changement provient de l'utilisateur, on souhaite enregistrer la valeur de ce filtre
                    if (estDeclencheParUI && !IsEditing)
                    {
                        BeginEdit();
                    }

                    // Worked mapping: null checks both boxes, true checks only TiersPossedeEmail
                    // and false checks only TiersSansEmail, so both boxes are never unchecked
                    // after this runs. These assignments raise the Changed handlers, which return
                    // at once because the flag is still active.
                    TiersPossedeEmail = possedeMail == null || possedeMail == true;
                    TiersSansEmail = possedeMail == null || possedeMail == false;
                }
                finally
                {
                    // The flag is cleared in finally so an exception here cannot leave it set. A
                    // flag left set would make this method and both e-mail handlers ignore every
                    // later change.
                    Module.States.Exclude(_enChangementPossedeMail);
                }
            }
        }

        private static void TiersSansEmailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool> e)
        {
            // Skipped while MettreAJourPossedeMail is writing the checkboxes, so its own
            // assignments are not folded back into the filter.
            if (!e.EntityView.Module.States.IsActive(e.EntityView._enChangementPossedeMail))
            {
                // When TiersSansEmail is being cleared, e.CurrentValue is false and the first
                // argument is forced to true. Example: with both boxes checked, clearing
                // TiersSansEmail passes (true, TiersSansEmail) rather than letting the e-mail side
                // count as cleared too.
                bool? possedeMail = BooleanHelper.SynthetiserBooleen(e.EntityView.TiersPossedeEmail || !e.CurrentValue, e.EntityView.TiersSansEmail);

                // Only a change whose trigger is Ui counts as made by the user, so only that kind
                // can begin an edit in MettreAJourPossedeMail.
                e.EntityView.MettreAJourPossedeMail(possedeMail, (e.PropertyChangeTrigger == PropertyChangeTrigger.Ui));
            }
        }
        private static void TiersPossedeEmailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool> e)
        {
            // Same guard as the other e-mail handler: writes made by MettreAJourPossedeMail are
            // ignored here.
            if (!e.EntityView.Module.States.IsActive(e.EntityView._enChangementPossedeMail))
            {
                // Mirror of the other handler. Clearing TiersPossedeEmail makes e.CurrentValue
                // false, so sansEmail is forced to true and the pair passed on keeps the no-e-mail
                // side set.
                bool sansEmail = e.EntityView.TiersSansEmail || !e.CurrentValue;

                bool? possedeMail = BooleanHelper.SynthetiserBooleen(e.EntityView.TiersPossedeEmail, sansEmail);

                e.EntityView.MettreAJourPossedeMail(possedeMail, (e.PropertyChangeTrigger == PropertyChangeTrigger.Ui));
            }
        }

        /// <summary>
        /// Mettre à jour le filtre "Est visible" en fonction des boutons cochés ou décochés
        /// </summary>
        /// <param name="estVisible">Type de visibilité vis à vis du synthétiseur à afficher/masquer</param>
        /// <param name="estDeclencheParUI">Identifie si le changement provient de l'utilisateur ou d'une synchronisation automatique</param>
        public void MettreAJourEstVisible(bool? estVisible, bool estDeclencheParUI)
        {
            // Same re-entry guard as MettreAJourPossedeMail, using the visibility flag, so the
            // checkbox writes below cannot restart this update.
            if (!Module.States.IsActive(_enChangementEstVisible))
            {
                Module.States.Include(_enChangementEstVisible);
                try
                {
                    // As with the e-mail filter, the entity value is stored first and an edit is
                    // started only when the user made the change.
                    SetValueWithoutEdit(EstVisibleProperty, estVisible);

                    // Dans le cas où le changement provient de l'utilisateur, on souhaite enregistrer la valeur de ce filtre
                    if (estDeclencheParUI && !IsEditing)
                    {
                        BeginEdit();
                    }

                    // Worked mapping: null checks both visibility boxes, true checks only
                    // TiersVisible and false checks only TiersNonVisible. The handlers these
                    // assignments raise return early while the flag is active.
                    TiersVisible = estVisible == null || estVisible == true;
                    TiersNonVisible = estVisible == null || estVisible == false;
                }
                finally
                {
                    // Cleared in finally for the same reason as the e-mail flag: a flag left set
                    // after an exception would block every later visibility change.
                    Module.States.Exclude(_enChangementEstVisible);
                }
            }
        }

        /// <summary>
        /// Méthode appelée lorsqu'un bouton de visibilité est modifié
        /// </summary>
        private static void TiersNonVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool> e)
        {
            // Ignores the writes made by MettreAJourEstVisible, so only outside changes to
            // TiersNonVisible are folded into EstVisible.
            if (!e.EntityView.Module.States.IsActive(e.EntityView._enChangementEstVisible))
            {
                // Clearing TiersNonVisible makes e.CurrentValue false, which forces the visible
                // side to true. Example: both boxes checked, TiersNonVisible cleared, arguments
                // become (true, TiersNonVisible).
                bool? estVisible = BooleanHelper.SynthetiserBooleen(e.EntityView.TiersVisible || !e.CurrentValue, e.EntityView.TiersNonVisible);

                // The Ui trigger decides whether MettreAJourEstVisible may begin an edit.
                e.EntityView.MettreAJourEstVisible(estVisible, (e.PropertyChangeTrigger == PropertyChangeTrigger.Ui));
            }
        }

        /// <summary>
        /// Méthode appelée lorsqu'un bouton de visibilité est modifié
        /// </summary>
        private static void TiersVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool> e)
        {
            // Same guard as the other visibility handler, keyed on the visibility flag.
            if (!e.EntityView.Module.States.IsActive(e.EntityView._enChangementEstVisible))
            {
                // Clearing TiersVisible forces nonVisible to true, so the pair passed on keeps the
                // non-visible side set rather than both sides cleared.
                bool nonVisible = e.EntityView.TiersNonVisible || !e.CurrentValue;

                bool? estVisible = BooleanHelper.SynthetiserBooleen(e.EntityView.TiersVisible, nonVisible);

                // Only a change raised from the user interface begins an edit; other triggers
                // update the entity value without one.
                e.EntityView.MettreAJourEstVisible(estVisible, (e.PropertyChangeTrigger == PropertyChangeTrigger.Ui));
            }
        }

        #region Properties

        /// <summary>
        /// Représente l'état de la checkbox Par E-mail - Coché
        /// </summary>
        public static readonly ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool> TiersPossedeEmailProperty = new ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool>("TiersPossedeEmail");
        /// <summary>
        /// Représente l'état de la checkbox Par E-mail - Coché
        /// </summary>
        public bool TiersPossedeEmail { get { return GetValue(TiersPossedeEmailProperty); } set { SetValue(TiersPossedeEmailProperty, value); } }

        /// <summary>
        /// Représente l'état de la checkbox Par E-mail - Décoché
        /// </summary>
        public static readonly ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool> TiersSansEmailProperty = new ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool>("TiersSansEmail");
        /// <summary>
        /// Représente l'état de la checkbox Par E-mail - Décoché
        /// </summary>
        public bool TiersSansEmail { get { return GetValue(TiersSansEmailProperty); } set { SetValue(TiersSansEmailProperty, value); } }

        /// <summary>
        /// Représente l'état de la checkbox Tiers visible synthétiseur
        /// </summary>
        public static readonly ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool> TiersVisibleProperty = new ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool>("TiersVisible");
        /// <summary>
        /// Représente l'état de la checkbox Tiers visible synthétiseur
        /// </summary>
        public bool TiersVisible { get { return GetValue(TiersVisibleProperty); } set { SetValue(TiersVisibleProperty, value); } }

        /// <summary>
        /// Représente l'état de la checkbox Tiers non visible synthétiseur
        /// </summary>
        public static readonly ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool> TiersNonVisibleProperty = new ViewBase<ClientFournisseurFiltre>.ViewValueProperty<ClientFournisseurFiltreView, bool>("TiersNonVisible");
        /// <summary>
        /// Représente l'état de la checkbox Tiers non visible synthétiseur
        /// </summary>
        public bool TiersNonVisible { get { return GetValue(TiersNonVisibleProperty); } set { SetValue(TiersNonVisibleProperty, value); } }
        #endregion

        #region Entity properties

        /// <summary>
        /// The entity properties below are stored on the ClientFournisseurFiltre entity, whereas
        /// the four checkbox properties above exist only on the view.
        /// </summary>
        public static readonly EntityInstanceProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView> ClientFournisseurFiltreViewInstance = new EntityInstanceProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView>();

        public static readonly EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?> ChargerContactsProperty = new EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?>("ChargerContacts");
        public bool? ChargerContacts { get { return GetValue(ChargerContactsProperty); } set { SetValue(ChargerContactsProperty, value); } }

        public static readonly EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?> EstUtilisableProperty = new EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?>("EstUtilisable");
        public bool? EstUtilisable { get { return GetValue(EstUtilisableProperty); } set { SetValue(EstUtilisableProperty, value); } }

        /// <summary>
        /// Written by MettreAJourEstVisible through SetValueWithoutEdit. Null corresponds to both
        /// visibility checkboxes checked.
        /// </summary>
        public static readonly EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?> EstVisibleProperty = new EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?>("EstVisible");
        public bool? EstVisible { get { return GetValue(EstVisibleProperty); } set { SetValue(EstVisibleProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, string> ListeCategorieTarifaireProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, string>("ListeCategorieTarifaire");
        public IList<string> ListeCategorieTarifaire { get { return GetValue<IList<string>>(ListeCategorieTarifaireProperty); } set { SetValue<IList<string>>(ListeCategorieTarifaireProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeCEIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeCEId");
        public IList<Guid> ListeCEId { get { return GetValue<IList<Guid>>(ListeCEIdProperty); } set { SetValue<IList<Guid>>(ListeCEIdProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeDepotIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeDepotId");
        public IList<Guid> ListeDepotId { get { return GetValue<IList<Guid>>(ListeDepotIdProperty); } set { SetValue<IList<Guid>>(ListeDepotIdProperty, value); } }

        /// <summary>
        /// Also serves as the key into FamTiersLookupModule.LookupEvents in the constructor, which
        /// ties the family lookup's Initialize event to this list.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeFamilleIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeFamilleId");
        public IList<Guid> ListeFamilleId { get { return GetValue<IList<Guid>>(ListeFamilleIdProperty); } set { SetValue<IList<Guid>>(ListeFamilleIdProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeParrainIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeParrainId");
        public IList<Guid> ListeParrainId { get { return GetValue<IList<Guid>>(ListeParrainIdProperty); } set { SetValue<IList<Guid>>(ListeParrainIdProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, string> ListePaysProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, string>("ListePays");
        public IList<string> ListePays { get { return GetValue<IList<string>>(ListePaysProperty); } set { SetValue<IList<string>>(ListePaysProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeRepresentantIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeRepresentantId");
        public IList<Guid> ListeRepresentantId { get { return GetValue<IList<Guid>>(ListeRepresentantIdProperty); } set { SetValue<IList<Guid>>(ListeRepresentantIdProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeTiersIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeTiersId");
        public IList<Guid> ListeTiersId { get { return GetValue<IList<Guid>>(ListeTiersIdProperty); } set { SetValue<IList<Guid>>(ListeTiersIdProperty, value); } }

        public static readonly EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid> ListeTransporteurIdProperty = new EntityListPrimitiveProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, Guid>("ListeTransporteurId");
        public IList<Guid> ListeTransporteurId { get { return GetValue<IList<Guid>>(ListeTransporteurIdProperty); } set { SetValue<IList<Guid>>(ListeTransporteurIdProperty, value); } }

        /// <summary>
        /// Written by MettreAJourPossedeMail through SetValueWithoutEdit. Null corresponds to both
        /// e-mail checkboxes checked.
        /// </summary>
        public static readonly EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?> PossedeMailProperty = new EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, bool?>("PossedeMail");
        public bool? PossedeMail { get { return GetValue(PossedeMailProperty); } set { SetValue(PossedeMailProperty, value); } }

        public static readonly EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, string> PrefixesCodePostalProperty = new EntityValueProperty<ClientFournisseurFiltre, ClientFournisseurFiltreView, string>("PrefixesCodePostal");
        public string PrefixesCodePostal { get { return GetValue(PrefixesCodePostalProperty); } set { SetValue(PrefixesCodePostalProperty, value); } }
        #endregion
    }
}
