// The subscriptions of the record's view that ClientFournisseurUI.representation.cs makes in its static constructor (that
// file, a repeat of the descriptors that ClientFournisseurUIView.cs declares, stays out of the build): the handlers of the
// pieces (Initialized, SetDefaultValues, Changed, Changing, LoadingValueOnVisible) and the input rules (code casing,
// allowed characters and length limits), carried over as they stand there.
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur {
    
    public partial class ClientFournisseurUIView {
        
        static ClientFournisseurUIView() {
            // Initialized and SetDefaultValues are subscribed on the type-wide descriptor, so they
            // run for every instance of this view.
            ClientFournisseurUIViewInstance.Initialized += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_Initialized);
            ClientFournisseurUIViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView>>(ClientFournisseurUIViewInstance_SetDefaultValues);
            // Changed handlers run after a new value has been stored. The value-changing hook for
            // TypeDenomination is attached separately at the end.
            NePasMontrerDansLesListesProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, bool>>(NePasMontrerDansLesListesProperty_Changed);
            FamilleTiersIdProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Guid>>(FamilleTiersIdProperty_Changed);
            TypeDenominationProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>(TypeDenominationProperty_Changed);
            TitreProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>>(TitreProperty_Changed);
            NomProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>>(NomProperty_Changed);
            PrenomProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>>(PrenomProperty_Changed);
            ComiteEntrepriseIdProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>>(ComiteEntrepriseIdProperty_Changed);
            CodeProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, string>>(CodeProperty_Changed);
            InutilisableProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>>(InutilisableProperty_Changed);
            // LoadingValueOnVisible defers loading each linked record until its part of the screen
            // becomes visible. Until then the reference may not be loaded yet.
            InformationsFacturationProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsFacturationProperty_LoadingValueOnVisible);
            ClientFournisseurEntrepriseUIProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ClientFournisseurEntrepriseUIProperty_LoadingValueOnVisible);
            InformationsComptablesProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsComptablesProperty_LoadingValueOnVisible);
            InformationsAccisesProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsAccisesProperty_LoadingValueOnVisible);
            ListeFormesDocumentsProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeFormesDocumentsProperty_LoadingValueOnVisible);
            BlocNotesProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(BlocNotesProperty_LoadingValueOnVisible);
            ListeValeursZonesLibresTiersProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeValeursZonesLibresTiersProperty_LoadingValueOnVisible);
            InformationsEDIProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsEDIProperty_LoadingValueOnVisible);
            ListeAdressesLivraisonsProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeAdressesLivraisonsProperty_LoadingValueOnVisible);
            InformationsGRCUIProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(InformationsGRCUIProperty_LoadingValueOnVisible);
            // The relationship list is loaded lazily too. Opening a record does not fetch its
            // contact history until the list is shown.
            ListeRelationsGRCProperty.LoadingValueOnVisible += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.LoadingOnVisibleEventArgs<ClientFournisseurUIView>>(ListeRelationsGRCProperty_LoadingValueOnVisible);
            // Codes are forced to upper case while typing, then filtered to the allowed character
            // set.
            CodeProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            CodeProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_AUTORISES_CODE_TIERS;
            // Codes are limited to 7 characters, so a typed value such as "ABCDEFGH" is cut off at
            // "ABCDEFG".
            CodeProperty.MaxLength = 7;
            // These lines set MaxLength on descriptors that belong to other views. The descriptors
            // are static, so the limits apply wherever those views are used, not only on this
            // screen. They take effect once this type has been initialized.
            Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView.NomProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;
            Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionView.PrenomProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            // A person's usual surname is given the same length limit as the company name field
            // above.
            Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueDescriptionView.NomUsageProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;
            Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView.PrenomProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            // The address line and its complement share a single length limit.
            Lanlavik.CFGIP.General.Tiers.AdresseView.LibelleAdresseProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.ADRESSE_TAILLE;
            Lanlavik.CFGIP.General.Tiers.AdresseView.ComplementProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.ADRESSE_TAILLE;
            Lanlavik.CFGIP.General.Tiers.TiersExportView.NrIdentificationProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.NRIDENTIFICATIONCIFNIFTAILLE;
            // The contact details views get their field sizes from shared rules, so these limits
            // are set outside this class.
            Lanlavik.GC.GestionCom.Tiers.CoordonneesViewRules.EtablirTailleChamps();
            // Global Location Numbers on delivery addresses are capped at the GLN size constant.
            AdresseLivraisonView.GLNLivraisonProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.GLN_TAILLE;
            // The Changing handler runs before a new denomination type is stored, so it can act
            // while the previous value is still in place. It is subscribed last, after all the
            // length rules have been set.
            TypeDenominationProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>(TypeDenominationProperty_Changing);
        }
    }
}
