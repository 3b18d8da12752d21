/*
 * Builds, once per type, the static property descriptors that a ClientFournisseurUIView uses to
 * expose a ClientFournisseurUI entity to the screen. The static constructor first creates
 * view-only flags and commands, then descriptors bound to the entity's own values, child
 * references and lists. Next it attaches handlers to the instance descriptor, to selected Changed
 * events and to LoadingValueOnVisible events. Last it sets input limits, both on this view's Code
 * and on descriptors reached through other view types. Every descriptor has to be assigned before
 * any event is subscribed, because the subscription lines read those same fields.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur {
    
    
    public partial class ClientFournisseurUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI> {
        
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used. Every
        /// handler passed below is a method group named inside a static constructor, so each of
        /// those handlers must be a static method of this class. Instance state reaches them only
        /// through the event arguments or the view they receive.
        /// </summary>
        static ClientFournisseurUIView() {
            // View-only values start here; they are typed on ClientFournisseurUIView and are not
            // named as entity members. This flag is the only one given both a default (false) and
            // the NoChangeTracking option, and it is the one view value whose Changed event is
            // subscribed, at the end of the handler block.
            NePasMontrerDansLesListesProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("NePasMontrerDansLesListes", false, Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.NoChangeTracking);
            // Built with the name-only overload, so it carries no explicit default and no options.
            // Compare AdresseLivraisonRightType below, which uses the same RightType but starts at
            // Update.
            VisibiliteCodeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, Lanlavik.Rights.RightType>("VisibiliteCode");
            ValeursExpedEnCoursModificationProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("ValeursExpedEnCoursModification", false);
            ConsignesEnCoursModificationProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("ConsignesEnCoursModification", false);
            RemarquesEnCoursModificationProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("RemarquesEnCoursModification", false);
            // Passes ViewPropertyOptions.None explicitly, with a starting value of
            // RightType.Update. Any code that reads this before setting it gets Update, not the
            // enum's zero value.
            AdresseLivraisonRightTypeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, Lanlavik.Rights.RightType>("AdresseLivraisonRightType", Lanlavik.Rights.RightType.Update, Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.None);
            // Uses the name-only overload like VisibiliteCode and MandatVisible, so it has no
            // explicit starting value.
            AdresseFacturanteProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("AdresseFacturante");
            ProprietePourMiseEnEditionProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("ProprietePourMiseEnEdition", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.NoChangeTracking);
            MandatVisibleProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewValueProperty<ClientFournisseurUIView, bool>("MandatVisible");
            // Command descriptors begin here. Each binds a command name to its own static _Execute
            // handler, one per command, and none is given a separate can-execute delegate in these
            // calls.
            CreerRendezVousCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("CreerRendezVousCommand", CreerRendezVousCommandProperty_Execute);
            CreerTacheCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("CreerTacheCommand", CreerTacheCommandProperty_Execute);
            CreerEnvoiCourrierCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("CreerEnvoiCourrierCommand", CreerEnvoiCourrierCommandProperty_Execute);
            CreerEnvoiMailCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("CreerEnvoiMailCommand", CreerEnvoiMailCommandProperty_Execute);
            CreerAutreRelationGRCCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("CreerAutreRelationGRCCommand", CreerAutreRelationGRCCommandProperty_Execute);
            // Modify and delete commands for relations sit next to the creation commands. They
            // pair with the ListeRelationsGRC list declared further down, which is also the last
            // descriptor given a load-on-visible handler.
            ModifierRelationCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("ModifierRelationCommand", ModifierRelationCommandProperty_Execute);
            SupprimerRelationCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("SupprimerRelationCommand", SupprimerRelationCommandProperty_Execute);
            VisualisationStockCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI>.ViewCommandProperty<ClientFournisseurUIView>("VisualisationStockCommand", VisualisationStockCommandProperty_Execute);
            // The instance descriptor represents the view itself rather than a member of the
            // entity. Its Initialized and SetDefaultValues events are the first ones subscribed
            // below, so it must exist before the handler block.
            ClientFournisseurUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView>();
            // Entity-bound descriptors follow. Value descriptors carry a scalar type, reference
            // descriptors pair a child entity type with its view type (here BlocNotesUI with
            // BlocNotesUIView), and list descriptors pair an item type with its view type.
            BlocNotesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.BlocNotesUI, BlocNotesUIView>("BlocNotes");
            CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>("Code");
            ComiteEntrepriseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>("ComiteEntrepriseId");
            // Several edit-related values on the entity (this one, ConsignesToutesAdrLivr,
            // RemarquesToutesAdrLivr, ValeursExpedToutesAdrLivr, Visibilite, Inutilisable) are
            // Nullable<bool>. Null is therefore a third state besides true and false.
            CommentaireModifieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>("CommentaireModifie");
            ConsignesToutesAdrLivrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>("ConsignesToutesAdrLivr");
            // Non-nullable Guid with a Changed handler further down.
            FamilleTiersIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Guid>("FamilleTiersId");
            InformationsBanquesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsBanquesUI, InformationsBanquesUIView>("InformationsBanques");
            IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Guid>("Id");
            InutilisableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>("Inutilisable");
            ListeFormesDocumentsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView>("ListeFormesDocuments");
            ListeValeursZonesLibresTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView>("ListeValeursZonesLibresTiers");
            // Typed by GestionMultiAdressesEnum rather than bool, so it can hold more than two
            // delivery-address choices.
            LivrerAAdresseFactProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.GestionMultiAdressesEnum>("LivrerAAdresseFact");
            NomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>("Nom");
            ParrainIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>("ParrainId");
            PrenomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>("Prenom");
            RemarquesToutesAdrLivrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>("RemarquesToutesAdrLivr");
            // Titre holds a nullable Guid identifier, not text. Its Changed handler receives Guid?
            // old and new values.
            TitreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>("Titre");
            // TypeDenomination is the only descriptor here with both a Changed handler (attached
            // in the handler block) and a Changing handler (attached as the constructor's last
            // step).
            TypeDenominationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>("TypeDenomination");
            ValeursExpedToutesAdrLivrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>("ValeursExpedToutesAdrLivr");
            VisibiliteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>("Visibilite");
            InformationsFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView>("InformationsFacturation");
            // List descriptor, so the view exposes Telephones as a collection of TelephoneView
            // items rather than as a single reference.
            TelephonesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");
            // Its item view type comes from the GRC planning namespace, not from this one. This
            // list gets a load-on-visible handler, while the Telephones, Emails and ListeTaxes
            // lists do not.
            ListeRelationsGRCProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.GRC.EvenementGRCListe, Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning.EvenementGRCListeView>("ListeRelationsGRC");
            ClientFournisseurEntrepriseUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView>("ClientFournisseurEntrepriseUI");
            // PersonnePhysique and the other descriptors from here through CoordonneesTemporaire
            // that are not named in the load-on-visible block get no LoadingValueOnVisible handler
            // in this constructor.
            PersonnePhysiqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView>("PersonnePhysique");
            InformationsComptablesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsComptables, InformationsComptablesView>("InformationsComptables");
            BanquesUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.BanquesUI, Lanlavik.GC.GestionCom.Tiers.BanquesUIView>("BanquesUI");
            GestionRolesTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.RolesTiers, Lanlavik.GC.GestionCom.Tiers.RolesTiersView>("GestionRolesTiers");
            // Items are TaxeUI from the Documents namespace, but the view type is TaxeUIView,
            // resolved from this namespace.
            ListeTaxesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView>("ListeTaxes");
            RegroupementsTransfertsDocumentsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView>("RegroupementsTransfertsDocuments");
            InformationsEDIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsEDI, InformationsEDIView>("InformationsEDI");
            InformationsGRCUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView>("InformationsGRCUI");
            InformationsAccisesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView>("InformationsAccises");
            ListeAdressesLivraisonsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView>("ListeAdressesLivraisons");
            EmailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");
            // Plain string value. No Changed handler and no length limit are attached to it in
            // this constructor.
            ErreurImportProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>("ErreurImport");
            // The two temporary descriptors (address and coordinates) are built from the general
            // Tiers types rather than this module's UI types. They are not given handlers here.
            AdresseTemporaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView>("AdresseTemporaire");
            CoordonneesTemporaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView>("CoordonneesTemporaire");
            // Handler wiring starts here. Each field used with += must already be assigned above,
            // or the subscription throws a NullReferenceException while the static constructor
            // runs. That would leave the type unusable with a TypeInitializationException.
            ClientFournisseurUIViewInstance.Initialized += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_Initialized);
            // SetDefaultValues is subscribed separately from Initialized, so default values are
            // supplied by their own handler.
            ClientFournisseurUIViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_SetDefaultValues);
            // Nine Changed subscriptions follow (NePasMontrerDansLesListes, FamilleTiersId,
            // TypeDenomination, Titre, Nom, Prenom, ComiteEntrepriseId, Code, Inutilisable). Each
            // event-args type is closed over that property's exact value type, such as bool, Guid,
            // Guid? or string, so a handler signature must match it.
            NePasMontrerDansLesListesProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, bool>>(NePasMontrerDansLesListesProperty_Changed);
            FamilleTiersIdProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Guid>>(FamilleTiersIdProperty_Changed);
            TypeDenominationProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>(TypeDenominationProperty_Changed);
            TitreProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>>(TitreProperty_Changed);
            // Nom and Prenom get separate handlers with string arguments; a change to one does not
            // raise the other's event.
            NomProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>>(NomProperty_Changed);
            PrenomProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>>(PrenomProperty_Changed);
            ComiteEntrepriseIdProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>>(ComiteEntrepriseIdProperty_Changed);
            CodeProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>>(CodeProperty_Changed);
            InutilisableProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>>(InutilisableProperty_Changed);
            // Eleven LoadingValueOnVisible subscriptions follow, ten on reference descriptors and
            // one on the ListeRelationsGRC list. Each handler takes LoadingOnVisibleEventArgs
            // typed only on the view, not on the child entity.
            InformationsFacturationProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsFacturationProperty_LoadingValueOnVisible);
            ClientFournisseurEntrepriseUIProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ClientFournisseurEntrepriseUIProperty_LoadingValueOnVisible);
            InformationsComptablesProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsComptablesProperty_LoadingValueOnVisible);
            InformationsAccisesProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsAccisesProperty_LoadingValueOnVisible);
            ListeFormesDocumentsProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeFormesDocumentsProperty_LoadingValueOnVisible);
            // BlocNotes is hooked here even though it was the first reference declared.
            // Subscription order follows this block, not the declaration order above.
            BlocNotesProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(BlocNotesProperty_LoadingValueOnVisible);
            ListeValeursZonesLibresTiersProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeValeursZonesLibresTiersProperty_LoadingValueOnVisible);
            InformationsEDIProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsEDIProperty_LoadingValueOnVisible);
            ListeAdressesLivraisonsProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeAdressesLivraisonsProperty_LoadingValueOnVisible);
            InformationsGRCUIProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsGRCUIProperty_LoadingValueOnVisible);
            // Last load-on-visible hook. It is on the relations list that the Modifier and
            // Supprimer relation commands work with.
            ListeRelationsGRCProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeRelationsGRCProperty_LoadingValueOnVisible);
            // Code input rules are set together: upper casing, the allowed-character filter and a
            // length cap. For example, typing "dupont" shows "DUPONT", and with a cap of 7 the
            // input "DUPONTAB" stops at "DUPONTA".
            CodeProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            CodeProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
            // Hard cap of 7 characters for Code. A longer value entered or pasted cannot exceed it
            // through this descriptor's limit.
            CodeProperty.MaxLength = 7;
            Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView.NomProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;
            // Prenom is capped by PRENOM_TIERS_TAILLE both here on EntrepriseDescriptionView and
            // on PersonnePhysiqueView two lines down, so the two first-name fields share one
            // limit.
            Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView.PrenomProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueDescriptionView.NomUsageProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;
            Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView.PrenomProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            // The address label and its complement both use ADRESSE_TAILLE, so each line of an
            // address has the same maximum.
            Lanlavik.CFGIP.General.Tiers.AdresseView.LibelleAdresseProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.ADRESSE_TAILLE;
            Lanlavik.CFGIP.General.Tiers.AdresseView.ComplementProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.ADRESSE_TAILLE;
            // The identification number on TiersExportView gets its own constant, separate from
            // the name and address sizes.
            Lanlavik.CFGIP.General.Tiers.TiersExportView.NrIdentificationProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NRIDENTIFICATIONCIFNIFTAILLE;
            // A static helper of CoordonneesViewRules is called within the same one-time
            // initialization, between the explicit MaxLength assignments.
            Lanlavik.GC.GestionCom.Tiers.CoordonneesViewRules.EtablirTailleChamps();
            // GLNLivraison is reached through AdresseLivraisonView, resolved from this namespace,
            // and capped with GLN_TAILLE.
            AdresseLivraisonView.GLNLivraisonProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.GLN_TAILLE;
            // Attached as the last step, after all limits are set. TypeDenomination thus ends up
            // with two static handlers: this Changing one, whose args carry the proposed
            // TypeDenomination, and the Changed one subscribed in the handler block.
            TypeDenominationProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>(TypeDenominationProperty_Changing);
        }
    }
}
