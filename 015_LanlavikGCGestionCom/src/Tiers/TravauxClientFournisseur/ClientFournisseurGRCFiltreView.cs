/*
 * Filter view for customer or supplier CRM criteria, built on the framework's entity view: it
 * exposes the filter entity's fields as bindable properties and adds display-only values for a
 * filter screen. Two view-only checkboxes (with contact, without contact) are kept in step with
 * the entity's nullable EstAvecContact. Static change handlers call MettreAJourEstAvecContact, and
 * the state _enChangementEstAvecContact blocks the echo changes that method raises itself. Setting
 * AccepteContactsCommerciaux to true fills ListeMoyensContact from the contact-means service;
 * false or null empties it. Labels and visibilities depend on whether the owning module is a
 * TravauxClientModule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.Properties;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    /// <summary>
    /// Entity properties are declared as static descriptors, and each CLR property below reads or
    /// writes through GetValue or SetValue with its descriptor.
    /// </summary>
    public class ClientFournisseurGRCFiltreView : EntityViewBase<ClientFournisseurGRCFiltre>
    {
        /// <summary>
        /// View-only flag with no entity field behind it. Together with ClientAvecContactProperty
        /// it is both the input for and the output of EstAvecContact.
        /// </summary>
        public static readonly ViewValueProperty<ClientFournisseurGRCFiltreView, Boolean> ClientSansContactProperty =
            new ViewValueProperty<ClientFournisseurGRCFiltreView, Boolean>("ClientSansContact");

        public static readonly ViewValueProperty<ClientFournisseurGRCFiltreView, Boolean> ClientAvecContactProperty =
            new ViewValueProperty<ClientFournisseurGRCFiltreView, Boolean>("ClientAvecContact");

        /// <summary>
        /// Descriptor linking the entity type to this view type; nothing in this class reads it.
        /// </summary>
        public static readonly EntityInstanceProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView> ClientFournisseurGRCFiltreViewInstance =
            new EntityInstanceProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView>();

        /// <summary>
        /// Nullable flag whose Changed handler fills or clears ListeMoyensContact, and which drives
        /// TypeContactRightType.
        /// </summary>
        public static readonly EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?> AccepteContactsCommerciauxProperty =
            new EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?>("AccepteContactsCommerciaux");

        public static readonly EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?> EnvoyerMailDocTPVProperty =
            new EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?>("EnvoyerMailDocTPV");

        /// <summary>
        /// Tri-state value behind the two contact checkboxes. It is written only through
        /// SetValueWithoutEdit in MettreAJourEstAvecContact.
        /// </summary>
        public static readonly EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?> EstAvecContactProperty =
            new EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?>("EstAvecContact");

        public static readonly EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?> InclusFiltreSurDocumentProperty =
            new EntityValueProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?>("InclusFiltreSurDocument");

        /// <summary>
        /// Lists of primitive values (Guid ids or String codes) held on the entity. The getters
        /// return the live list, so callers such as SelectionnerTousMoyensContact change it in
        /// place.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid> ListeActionCommercialePeriodeIdProperty =
            new EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid>("ListeActionCommercialePeriodeId");

        public static readonly EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid> ListeEvenementielsIdProperty =
            new EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid>("ListeEvenementielsId");

        public static readonly EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, String> ListeMoyensContactProperty =
            new EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, String>("ListeMoyensContact");

        public static readonly EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid> ListeProfilCommercialIdProperty =
            new EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid>("ListeProfilCommercialId");

        public static readonly EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid> ListeSujetIdProperty =
            new EntityListPrimitiveProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Guid>("ListeSujetId");

        /// <summary>
        /// Nested relation filters, exposed read-only below as child views.
        /// </summary>
        public static readonly EntityReferenceProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, GRCRelationFiltre, GRCRelationFiltreView> FiltreInclusifRelationProperty =
            new EntityReferenceProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, GRCRelationFiltre, GRCRelationFiltreView>("FiltreInclusifRelation");

        public static readonly EntityReferenceProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, GRCRelationFiltre, GRCRelationFiltreView> FiltreExclusifRelationProperty =
            new EntityReferenceProperty<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, GRCRelationFiltre, GRCRelationFiltreView>("FiltreExclusifRelation");

        /// <summary>
        /// Re-entrancy guard held in Module.States while MettreAJourEstAvecContact rewrites the two
        /// checkboxes. The Changed handlers check it so their own writes do not start another
        /// update.
        /// </summary>
        private State _enChangementEstAvecContact = new State("enChangementEstAvecContact");

        /// <summary>
        /// Subscriptions are static and made once per type. Each handler reaches its instance
        /// through e.EntityView.
        /// </summary>
        static ClientFournisseurGRCFiltreView()
        {
            ClientSansContactProperty.Changed += OnClientSansContactChanged;
            ClientAvecContactProperty.Changed += OnClientAvecContactChanged;
            AccepteContactsCommerciauxProperty.Changed += AccepteContactProperty_Changed;
        }

        public ClientFournisseurGRCFiltreView()
        {
        }

        /// <summary>
        /// Runs when the with-contact checkbox changes. Unchecking it (CurrentValue false) forces
        /// the without-contact input to true, so the user can never clear both boxes.
        /// </summary>
        private static void OnClientAvecContactChanged(Object sender,
            UpdatablePropertyChangedEventArgs<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean> e)
        {
            // Skipped while MettreAJourEstAvecContact is assigning ClientAvecContact itself.
            if (!e.EntityView.Module.States.IsActive(e.EntityView._enChangementEstAvecContact))
            {
                var sansContact = (e.EntityView.ClientSansContact || !e.CurrentValue);
                // The two flags are combined by SynthetiserBooleen into the nullable value that is
                // stored.
                var estAvecContact = e.EntityView.ClientAvecContact.SynthetiserBooleen(sansContact);
                // A user edit (trigger UserInput) may open an edit session. Changes from code only
                // update the value.
                e.EntityView.MettreAJourEstAvecContact(estAvecContact, e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput);
            }
        }

        /// <summary>
        /// Mirror of OnClientAvecContactChanged. Unchecking without-contact forces the with-contact
        /// input to true before the two flags are combined.
        /// </summary>
        private static void OnClientSansContactChanged(Object sender,
            UpdatablePropertyChangedEventArgs<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean> e)
        {
            if (!e.EntityView.Module.States.IsActive(e.EntityView._enChangementEstAvecContact))
            {
                var estAvecContact = (e.EntityView.ClientAvecContact || !e.CurrentValue).SynthetiserBooleen(e.EntityView.ClientSansContact);

                e.EntityView.MettreAJourEstAvecContact(estAvecContact, e.PropertyChangeTrigger == PropertyChangeTrigger.UserInput);
            }
        }

        /// <summary>
        /// Stores estAvecContact, then rewrites both checkboxes from it: null sets both to true,
        /// true sets only ClientAvecContact, and false sets only ClientSansContact. Calls made
        /// while the guard is active do nothing.
        /// </summary>
        public void MettreAJourEstAvecContact(Boolean? estAvecContact, Boolean estDeclencheParUI)
        {
            if (!this.Module.States.IsActive(this._enChangementEstAvecContact))
            {
                // The guard must be active before the checkbox setters below run. Otherwise their
                // Changed handlers would call back here with values that are not final yet.
                Module.States.Include(this._enChangementEstAvecContact);
                try
                {
                    // The entity value is written without opening an edit, so a change made from
                    // code does not start an edit session.
                    this.SetValueWithoutEdit(EstAvecContactProperty, estAvecContact);

                    // For user input only, an edit session is opened if none is open.
                    if (estDeclencheParUI && !IsEditing)
                    {
                        BeginEdit();
                    }
                    // These assignments raise the Changed handlers, which return at once because
                    // the guard is still active.
                    ClientAvecContact = !estAvecContact.HasValue || estAvecContact.Value;
                    ClientSansContact = !estAvecContact.HasValue || !estAvecContact.Value;
                }
                finally
                {
                    // Runs in finally so an exception cannot leave the guard active, which would
                    // block every later checkbox change.
                    this.Module.States.Exclude(this._enChangementEstAvecContact);
                }
            }
        }

        public Boolean ClientSansContact
        {
            get { return GetValue(ClientSansContactProperty); }
            set { SetValue(ClientSansContactProperty, value); }
        }

        public Boolean ClientAvecContact
        {
            get { return GetValue(ClientAvecContactProperty); }
            set { SetValue(ClientAvecContactProperty, value); }
        }

        public Boolean? AccepteContactsCommerciaux
        {
            get { return GetValue<Boolean?>(AccepteContactsCommerciauxProperty); }
            set { SetValue<Boolean?>(AccepteContactsCommerciauxProperty, value); }
        }

        public Boolean? EnvoyerMailDocTPV
        {
            get { return GetValue<Boolean?>(EnvoyerMailDocTPVProperty); }
            set { SetValue<Boolean?>(EnvoyerMailDocTPVProperty, value); }
        }

        /// <summary>
        /// The setter goes through SetValue, unlike MettreAJourEstAvecContact. A value set here
        /// does not update the two checkboxes.
        /// </summary>
        public Boolean? EstAvecContact
        {
            get { return GetValue<Boolean?>(EstAvecContactProperty); }
            set { SetValue<Boolean?>(EstAvecContactProperty, value); }
        }

        public Boolean? InclusFiltreSurDocument
        {
            get { return GetValue<Boolean?>(InclusFiltreSurDocumentProperty); }
            set { SetValue<Boolean?>(InclusFiltreSurDocumentProperty, value); }
        }

        public IList<Guid> ListeActionCommercialePeriodeId
        {
            get { return GetValue<IList<Guid>>(ListeActionCommercialePeriodeIdProperty); }
            set { SetValue<IList<Guid>>(ListeActionCommercialePeriodeIdProperty, value); }
        }

        public IList<Guid> ListeEvenementielsId
        {
            get { return GetValue<IList<Guid>>(ListeEvenementielsIdProperty); }
            set { SetValue<IList<Guid>>(ListeEvenementielsIdProperty, value); }
        }

        public IList<String> ListeMoyensContact
        {
            get { return GetValue<IList<String>>(ListeMoyensContactProperty); }
            set { SetValue<IList<String>>(ListeMoyensContactProperty, value); }
        }

        public IList<Guid> ListeProfilCommercialId
        {
            get { return GetValue<IList<Guid>>(ListeProfilCommercialIdProperty); }
            set { SetValue<IList<Guid>>(ListeProfilCommercialIdProperty, value); }
        }

        public IList<Guid> ListeSujetId
        {
            get { return GetValue<IList<Guid>>(ListeSujetIdProperty); }
            set { SetValue<IList<Guid>>(ListeSujetIdProperty, value); }
        }

        /// <summary>
        /// Read-only because the reference is owned by the entity. Callers edit the child view
        /// rather than replace it.
        /// </summary>
        public GRCRelationFiltreView FiltreInclusifRelation
        {
            get { return GetValue<GRCRelationFiltreView>(FiltreInclusifRelationProperty); }
        }

        public GRCRelationFiltreView FiltreExclusifRelation
        {
            get { return GetValue<GRCRelationFiltreView>(FiltreExclusifRelationProperty); }
        }

        /// <summary>
        /// Any value other than true (false or null) clears the list of contact-means codes.
        /// </summary>
        private static void AccepteContactProperty_Changed(Object sender,
                                                    UpdatablePropertyChangedEventArgs<ClientFournisseurGRCFiltre, ClientFournisseurGRCFiltreView, Boolean?> e)
        {
            // On ajoute tous les moyens de contact
            if (e.CurrentValue.HasValue && e.CurrentValue.Value)
            {
                e.EntityView.SelectionnerTousMoyensContact();
            }
            else
            // on vide la liste
            {
                // Clears the live list in place, so it assumes ListeMoyensContact is not null.
                e.EntityView.ListeMoyensContact.Clear();
            }
        }

        /// <summary>
        /// Appends the code of each visible contact means to ListeMoyensContact. It does not clear
        /// the list first.
        /// </summary>
        private void SelectionnerTousMoyensContact()
        {
            // The data provider comes from the module instance registered under the default
            // description.
            var resultat = this.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).MoyenContactUIService.DonnerListeVisible();
            // A failed business result or a null list adds nothing. The existing list stays as it
            // is.
            if (CheckBusinessResult(resultat) && resultat.Value != null)
            {
                foreach (var codeMoyen in resultat.Value.Select(moyenContact => moyenContact.Code))
                {
                    ListeMoyensContact.Add(codeMoyen);
                }
            }
        }

        /// <summary>
        /// Liste des foires et salons sélectionnés sous forme de libellé concaténé séparé par des virgules.
        /// </summary>
        [DependOn("ListeEvenementielsId")]
        public string ListeFoiresEtSalonsSelectionnes
        {
            get
            {
                var libellesFoiresEtSalons = String.Empty;

                // A null or empty id list returns the localized "none" label instead of an empty
                // string.
                if (ListeEvenementielsId.IsNullOrEmpty())
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.Aucun");
                }

                // Each id is looked up one at a time, so this getter makes one service call per
                // selected event.
                foreach (var evenementielId in this.ListeEvenementielsId)
                {
                    var foireResult = this.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).FoireUIService.DonnerElement(evenementielId);
                    // Ids whose lookup fails or returns nothing are skipped. If every lookup
                    // fails, the result is an empty string, not the "none" label.
                    if (CheckBusinessResult(foireResult) && foireResult.Value != null)
                    {
                        libellesFoiresEtSalons = StringHelperGc.CompleteStringWithSeparator(
                            libellesFoiresEtSalons, foireResult.Value.Libelle, ", ");
                    }
                }
                // Example: two found events labelled A and B give "A, B".
                return libellesFoiresEtSalons;
            }
        }

        /// <summary>
        /// Label for the with-contact checkbox: the client text in a TravauxClientModule, otherwise
        /// the supplier text.
        /// </summary>
        public string TitreTiersAvecContact
        {
            get
            {
                // The as-cast is null for any other module type, which selects the supplier
                // resource.
                return (this.Module as TravauxClientModule != null ? Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.ClientAvecContact") : Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.FournisseurAvecContact"));
            }
        }

        public string TitreTiersSansContact
        {
            get
            {
                return (this.Module as TravauxClientModule != null ? Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.ClientSansContact")  : Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.FournisseurSansContact"));
            }
        }

        public string TitreTiersAccepteContacteCom
        {
            get
            {
                return (this.Module as TravauxClientModule != null ? Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.ClientAccepteContacteCom") : Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.TravauxClientFournisseur.OngletGRCTravauxClientFournisseurControl.FournisseurAccepteContacteCom"));
            }
        }

        /// <summary>
        /// Maps the nullable acceptance flag to a right type through GCRightTypeHelper. The
        /// attribute declares the dependency on AccepteContactsCommerciaux.
        /// </summary>
        [DependOn("AccepteContactsCommerciaux")]
        public RightType TypeContactRightType
        {
            get
            { 
                return  GCRightTypeHelper.IsEnabledToRightType(this.AccepteContactsCommerciaux);
            }
        }

        /// <summary>
        /// Visible only when the module is a TravauxClientModule. Any other module type gives the
        /// hidden value.
        /// </summary>
        public Visibility VisibiliteFournisseurRightType
        {
            get
            {
                return BoolToVisibility(this.Module as TravauxClientModule != null);
            }
        }



        /// <summary>
        /// Visible in a client module that has the TPV option active, or in any module when the
        /// standalone TPV module is active.
        /// </summary>
        public Visibility VisibiliteOptionTPVClient
        {
            get
            {
                return BoolToVisibility((this.Module as TravauxClientModule != null && InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive) || InfosDossierUIContext.DefaultContext.PossedeModuleTPVAutonomeActif);
            }
        }


    }
}
