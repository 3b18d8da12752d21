/*
 * Attaches handlers to property and instance events of the client/supplier entry view and the
 * views nested in it: addresses, delivery addresses, GRC, billing, excise, accounting, bank
 * accounts, bank lists and mandate references. The constructor only subscribes; the work happens
 * in the named handler methods of the partial class, which the framework calls when a property
 * changes or an instance is initialized, defaulted, validated, filtered or deleted. A static
 * handler raises a business error when the denomination type is changed while the code is hidden
 * and the site is not central. Two named State fields hold flags for the delivery-address node and
 * for an active/closed checkbox change.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Tiers.Lookup;

using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Time;
using Lanlavik.Data;
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI>
    {
        #region Code personnalisant la classe générée pour la vue de l'entité UI ClientFournisseurUIView.

        #region Code personnalisant la méthode static _TypeDenominationProperty_Changing

        /// <summary>
        /// Adds an error only when both conditions hold: the view's code visibility is Masquee and
        /// the default InfosDossierUIContext is not on a central site. A central site, or any other
        /// visibility, lets the change through without a result. The constructor below does not
        /// subscribe this handler.
        /// </summary>
        private static void TypeDenominationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ClientFournisseurUI, ClientFournisseurUIView, TypeDenomination> e)
        {
            // Only the Masquee rights value leads to the site check, so every other visibility
            // value skips the error entirely.
            if (e.EntityView.VisibiliteCode == RightType.Masquee)
            {
                // The central-site flag comes from the shared default context rather than the
                // entity, so all views see the same answer for the current folder.
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral == false)
                {
                    var error = new BusinessResult();

                    // The lambda ties the error to the TypeDenomination member, so the message is
                    // attached to that field; kind and text come from the gestion com business
                    // error catalogues.
                    error.AddError(() => e.EntityView.TypeDenomination, BusinessErrorKindsGestionCom.SaisieClientFournisseur.ChangementDenominationInterdit, BusinessErrorResGestionCom.ClientFournisseur.ChangementDenominationInterdit);

                    // A fresh BusinessResult is handed over holding just this one error.
                    e.EntityView.CheckBusinessResult(error);
                }
            }
        }

        #endregion

        #endregion

        #region Code personnalisant la classe

        #region Code personnalisant le constructeur

        /// <summary>
        /// Subscription order does not matter to the compiler, but every handler must exist with
        /// the exact signature of its event args type, or the method group conversion fails to
        /// compile.
        /// </summary>
        public ClientFournisseurUIView()
        {
            // ClientFournisseurUIView_Initialize is also bound below for the bank account lookup.
            // The two delegate types differ by filter type argument (FamTiersLookupFilter here),
            // so overload resolution picks the matching overload.
            UILookupModuleBase<FamTiersLookupModule, FamilleTiers, EntityViewBase<FamilleTiers>, Guid, FamTiersLookupFilter, EntityViewBase<FamTiersLookupFilter>>.LookupEvents[FamilleTiersIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<FamTiersLookupFilter>>(ClientFournisseurUIView_Initialize);

            // Subscribed on AdresseView, so it reacts to the country of any Adresse shown through
            // that view type, not only one address.
            AdresseView.PaysProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Adresse, AdresseView, string>>(PaysProperty_Changed);

            // Traitement des événements au niveau des propriétés car plusieurs
            // dépendances ajoutées/supprimées
            LivrerAAdresseFactProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, GestionMultiAdressesEnum>>(this.LivrerAAdresseFactProperty_Changed);
            // Fires with the new bool of the billing-address flag, alongside the
            // GestionMultiAdressesEnum handler just above.
            AdresseFacturanteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, bool>>(this.AdresseFacturanteProperty_Changed);
            // These three nullable flags (consignes, remarques, shipping values for all delivery
            // addresses) each get their own handler. A null value is a third state the handlers
            // receive as is.
            ConsignesToutesAdrLivrProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, bool?>>(this.ConsignesToutesAdrLivrProperty_Changed);
            RemarquesToutesAdrLivrProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, bool?>>(this.RemarquesToutesAdrLivrProperty_Changed);
            ValeursExpedToutesAdrLivrProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, bool?>>(this.ValeursExpedToutesAdrLivrProperty_Changed);
            // From here to the remarques line, the handlers track edits to a single delivery
            // address: carrier, days, port billing type, default packaging, instructions and
            // remarks.
            AdresseLivraisonView.TransporteurIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<AdresseLivraison, AdresseLivraisonView, Guid?>>(TransporteurIdProperty_Changed);
            // Days of the week form a collection of PrimitiveView<DayOfWeek>, so the event used is
            // CurrentItemChange on the list rather than a value Changed event.
            AdresseLivraisonView.JoursSemaineProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<PrimitiveView<DayOfWeek>>>(JoursSemaineProperty_CurrentItemChange);
            AdresseLivraisonView.TypeFacturationPortIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<AdresseLivraison, AdresseLivraisonView, string>>(TypeFacturationPortIdProperty_Changed);
            AdresseLivraisonView.EmballageParDefautIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<AdresseLivraison, AdresseLivraisonView, Guid?>>(EmballageParDefautIdProperty_Changed);
            AdresseLivraisonView.ConsignesProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<AdresseLivraison, AdresseLivraisonView, string>>(ConsignesProperty_Changed);
            AdresseLivraisonView.RemarquesProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<AdresseLivraison, AdresseLivraisonView, string>>(RemarquesProperty_Changed);
            // Reacts to ticking or unticking a fair/show line; the value is bool?, so null can
            // arrive too.
            FoireSalonUIView.EstSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FoireSalonUI, FoireSalonUIView, bool?>>(EstSelectionneProperty_Changed);
            // GRC handlers cover consent to commercial contact, creation date and commercial
            // profile id, each with its own nullable type.
            InformationsGRCView.AccepteContactsCommerciauxProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<InformationsGRC, InformationsGRCView, bool?>>(AccepteContactsCommerciauxProperty_Changed);
            InformationsGRCView.DtCreationProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<InformationsGRC, InformationsGRCView, DateTime?>>(DtCreationProperty_Changed);
            InformationsGRCView.ProfilCommercialIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<InformationsGRC, InformationsGRCView, Guid?>>(ProfilCommercialIdProperty_Changed);
            // The tax country id is a string here, unlike the Guid ids used for carrier, packaging
            // or profile.
            InformationsFacturationView.PaysTaxationIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<InformationsFacturation, InformationsFacturationView, string>>(PaysTaxationIdProperty_Changed);
            // Runs when an InformationsAccises instance is initialized, not when one of its
            // properties changes.
            InformationsAccisesView.InformationsAccisesViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<InformationsAccises, InformationsAccisesView>>(InformationsAccisesViewInstance_Initialized);
            // Reacts to the note text of the bloc-notes entity.
            BlocNotesUIView.CommentaireProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BlocNotesUI, BlocNotesUIView, string>>(CommentaireProperty_Changed);

            // Gestion bouton inactif/vu
            CompteBancaireUIView.CompteBancaireUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<CompteBancaireUI, CompteBancaireUIView>>(this.CompteBancaireUIViewInstance_SetDefaultValues);

            // SetDefaultValues lets the handler fill a new accounting-info instance before it is
            // edited.
            InformationsComptablesView.InformationsComptablesViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<InformationsComptables, InformationsComptablesView>>(InformationsComptablesViewInstance_SetDefaultValues);
            // Follows the nullable auto-liquidation flag of the accounting info.
            InformationsComptablesView.AutoLiquidationProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<InformationsComptables, InformationsComptablesView, bool?>>(AutoLiquidationProperty_Changed);

            // PreviewDelete runs before a bank account line is removed, giving the handler a
            // chance to act before deletion.
            CompteBancaireUIView.CompteBancaireUIViewInstance.PreviewDelete += new EventHandler<EntityInstancePropertyBaseEventArgs<CompteBancaireUI, CompteBancaireUIView>>(CompteBancaireUIViewInstance_PreviewDelete);

            //Bug #19075 - Message d'erreur Compte bancaire invalide avec le code 40367
            CompteBancaireUIView.ClotureProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CompteBancaireUI, CompteBancaireUIView, bool>>(ClotureProperty_Changed);

            // Delegations vers le reference unique de mandat
            // Copie de méthodes

            // Gestion Code tiers
            ReferenceUniqueMandatView.ReferenceUniqueMandatViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView>>(ReferenceUniqueMandatViewInstance_SetDefaultValues);

            // Bank list handlers: showing closed accounts, picking an account id, moving the
            // current row, lookup setup, instance initialization, list filtering and the active
            // flag.
            BanquesUIView.VoirCompteCloturesProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BanquesUI, BanquesUIView, bool>>(VoirCompteCloturesProperty_Changed);
            // The selected account id is a non-nullable Guid here, while the other ids in this
            // constructor are Guid?.
            BanquesUIView.CompteBancaireIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BanquesUI, BanquesUIView, Guid>>(CompteBancaireIdProperty_Changed);
            BanquesUIView.ListeComptesBancairesUIProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<CompteBancaireUIView>>(ListeComptesBancairesUIProperty_CurrentItemChange);
            UILookupModuleBase<CompteBancaireLookupModule, CompteBancaireUI, EntityViewBase<CompteBancaireUI>, Guid, CompteBancaireUILookupFilterUI, EntityViewBase<CompteBancaireUILookupFilterUI>>.LookupEvents[BanquesUIView.CompteBancaireIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CompteBancaireUILookupFilterUI>>(ClientFournisseurUIView_Initialize);
            BanquesUIView.BanquesUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<BanquesUI, BanquesUIView>>(BanquesUIViewInstance_Initialized);
            // PreviewFilter is raised on the bank account list itself, so the handler decides
            // which CompteBancaireUIView rows it shows.
            BanquesUIView.ListeComptesBancairesUIProperty.PreviewFilter += new EventHandler<PreviewFilterEventArgs<CompteBancaireUIView>>(ListeComptesBancairesUIProperty_PreviewFilter);
            // Tied to the active/closed confirmation flow that _enChangementActifClotureState
            // tracks.
            CompteBancaireUIView.ActifProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<CompteBancaireUI, CompteBancaireUIView, bool?>>(ActifProperty_Changed);

            // Mandate reference hooks: Validating on the instance, Changing on company id,
            // signature date, number and authorization start date, Changed on the default flag,
            // and PreviewDelete.
            ReferenceUniqueMandatView.ReferenceUniqueMandatViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView>>(ReferenceUniqueMandatViewInstance_Validating);
            ReferenceUniqueMandatView.IdEntrepriseProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView, Guid>>(IdEntrepriseProperty_Changing);
            ReferenceUniqueMandatView.DateSignatureProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?>>(DateSignatureProperty_Changing);
            ReferenceUniqueMandatView.NumeroProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView, string>>(NumeroProperty_Changing);
            ReferenceUniqueMandatView.DateDebutAutorisationProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView, DateTime?>>(DateDebutAutorisationProperty_Changing);
            // Only the default flag uses Changed; the other mandate fields are hooked on Changing.
            ReferenceUniqueMandatView.DefautProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView, bool?>>(DefautProperty_Changed);
            ReferenceUniqueMandatView.ReferenceUniqueMandatViewInstance.PreviewDelete += new EventHandler<EntityInstancePropertyBaseEventArgs<ReferenceUniqueMandat, ReferenceUniqueMandatView>>(ReferenceUniqueMandatViewInstance_PreviewDelete);

            // Delegations vers le compte bancaire
            // Copie de méthodes
            CompteBancaireView.CodeBanqueProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaire, CompteBancaireView, string>>(CodeBanqueProperty_Changing);
            // Bank code, branch, domiciliation, BIC, masked IBAN, RIB key and account number all
            // go through Changing handlers.
            CompteBancaireView.CodeGuichetProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaire, CompteBancaireView, string>>(CodeGuichetProperty_Changing);
            CompteBancaireView.DomiciliationProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaire, CompteBancaireView, string>>(DomiciliationProperty_Changing);
            CompteBancaireView.CodeBicProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaire, CompteBancaireView, string>>(CodeBicProperty_Changing);
            // The masked IBAN entry lives on CompteBancaireUIView, unlike its neighbours, which
            // are on CompteBancaireView.
            CompteBancaireUIView.IbanPourSaisieMasqueProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaireUI, CompteBancaireUIView, string>>(IbanPourSaisieMasqueProperty_Changing);
            CompteBancaireView.CleRibProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaire, CompteBancaireView, string>>(CleRibProperty_Changing);
            CompteBancaireView.NumeroCompteProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<CompteBancaire, CompteBancaireView, string>>(NumeroCompteProperty_Changing);

            // New delivery addresses get their defaults from this handler, like new accounting
            // info, bank accounts and mandate references above.
            AdresseLivraisonView.AdresseLivraisonViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<AdresseLivraison, AdresseLivraisonView>>(AdresseLivraisonViewInstance_SetDefaultValues);
        }

        #endregion

        #region Code personnalisant la propriété ADejaOuvertNoeudAdresseLivraison

        /// <summary>
        /// Field initializers run before the constructor body, so the state exists before any
        /// handler subscribed there can fire. The name passed to State is its only label.
        /// </summary>
        private State _aDejaOuvertNoeudAdresseLivraison = new State("aDejaOuvertNoeudAdresseLivraison");

        #endregion

        #region Code personnalisant la propriété EnChangementActifClotureState

        /// <summary>
        /// Indique si la case a cocher active ou cloture (active seulement) est entrain de changer,
        /// afin de gérer le popup de confirmation
        /// </summary>
        private State _enChangementActifClotureState = new State("_enChangementActifClotureState");

        #endregion

        #endregion
    }
}
