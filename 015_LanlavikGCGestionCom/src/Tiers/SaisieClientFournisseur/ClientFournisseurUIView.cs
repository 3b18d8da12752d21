namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    using System;

    using Lanlavik.ComponentModel;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>Représente la vue du type d'entité <see cref="ClientFournisseurUI"/>.</summary>
    public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI>
    {
        /// <summary>
        /// Indique si le dispatch sur la sélection des rubriques est effectué pour le client / fournisseur courant.
        /// </summary>
        private bool _informationsGRCUIDejaCharge;

        private TiersDataProvider TiersDataProvider
        {
            get
            {
                return ((IObjectProvider)this.Module).InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }

        #region Propriete de présentation

        /// <summary>The <see cref="NePasMontrerDansLesListes"/> stocke la propriété Ne pas montrer dans les listes visible ou non pour un client / fournisseur</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> NePasMontrerDansLesListesProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("NePasMontrerDansLesListes");

        /// <summary>Gestion des droits d'accès à la propriété <see cref="ClientFournisseurUI.Code"/>.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, RightType> VisibiliteCodeProperty = CreateViewValueProperty<ClientFournisseurUIView, RightType>("VisibiliteCode");

        /// <summary>Indique si le conteneur Valeurs Expéd. est en cours de modification.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> ValeursExpedEnCoursModificationProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("ValeursExpedEnCoursModification");

        /// <summary>Indique si le conteneur Consignes est en cours de modification.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> ConsignesEnCoursModificationProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("ConsignesEnCoursModification");

        /// <summary> Indique si le conteneur des remarques est en cours de modification.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> RemarquesEnCoursModificationProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("RemarquesEnCoursModification");

        /// <summary>Stocke le <see cref="RightType"/> de l'adresse de livraison.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, RightType> AdresseLivraisonRightTypeProperty = CreateViewValueProperty<ClientFournisseurUIView, RightType>("AdresseLivraisonRightType");

        /// <summary>Stocke l'adresse facturante.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> AdresseFacturanteProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("AdresseFacturante");

        /// <summary>Indique que les propriétés peuvent être mise en édition.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> ProprietePourMiseEnEditionProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("ProprietePourMiseEnEdition", false);

        /// <summary>Propriété de la gestion du mandat SEPA.</summary>
        public static readonly ViewValueProperty<ClientFournisseurUIView, bool> MandatVisibleProperty = CreateViewValueProperty<ClientFournisseurUIView, bool>("MandatVisible");

        #endregion

        #region Commandes pour la GRC

        /// <summary>Correspond à la commande permettant à l'utilisateur de créer un RDV pour un contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> CreerRendezVousCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("CreerRendezVous");
        /// <summary>Correspond à la commande permettant à l'utilisateur de créer une tâche pour un contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> CreerTacheCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("CreerTache");
        /// <summary>Correspond à la commande permettant à l'utilisateur de créer un envoi de courrier pour un contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> CreerEnvoiCourrierCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("CreerEnvoiCourrier");
        /// <summary>Correspond à la commande permettant à l'utilisateur de créer un envoi de mail pour un contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> CreerEnvoiMailCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("CreerEnvoiMail");
        /// <summary>Correspond à la commande de création d'une autre relation pour le contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> CreerAutreRelationGRCCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("CreerAutreRelationGRC");
        /// <summary>Correspond à la commande de modification d'une relation pour le contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> ModifierRelationCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("ModifierRelation");
        /// <summary>Correspond à la commande de suppression d'une relation pour le contact.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> SupprimerRelationCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("SupprimerRelation");
        /// <summary>Correspond à la commande visualisation du stock.</summary>
        public static readonly ViewCommandProperty<ClientFournisseurUIView> VisualisationStockCommandProperty = CreateViewCommandProperty<ClientFournisseurUIView>("VisualisationStock");


        #endregion

        #region Champs statiques

        /// <summary>Description de l'instance du type d'entité <see cref="ClientFournisseurUI"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ClientFournisseurUI, ClientFournisseurUIView> ClientFournisseurUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ClientFournisseurUI, ClientFournisseurUIView>(x => x.ClientFournisseurUIViewInstance, 2003, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.BlocNotes"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.BlocNotesUI, BlocNotesUIView> BlocNotesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.BlocNotesUI, BlocNotesUIView>(x => x.BlocNotes, 2004, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Code"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string>(x => x.Code, 2005, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ComiteEntrepriseId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>> ComiteEntrepriseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>(x => x.ComiteEntrepriseId, 76355, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.CommentaireModifie"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>> CommentaireModifieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>(x => x.CommentaireModifie, 2006, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ConsignesToutesAdrLivr"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>> ConsignesToutesAdrLivrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>(x => x.ConsignesToutesAdrLivr, 2007, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.FamilleTiersId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Guid> FamilleTiersIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Guid>(x => x.FamilleTiersId, 2008, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.InformationsBanques"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsBanquesUI, InformationsBanquesUIView> InformationsBanquesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsBanquesUI, InformationsBanquesUIView>(x => x.InformationsBanques, 2009, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Id"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Guid>(x => x.Id, 2010, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Inutilisable"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>> InutilisableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>(x => x.Inutilisable, 2011, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ListeFormesDocuments"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView> ListeFormesDocumentsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView>(x => x.ListeFormesDocuments, 2012, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ListeValeursZonesLibresTiers"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView> ListeValeursZonesLibresTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView>(x => x.ListeValeursZonesLibresTiers, 2013, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.LivrerAAdresseFact"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.GestionMultiAdressesEnum> LivrerAAdresseFactProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.GestionMultiAdressesEnum>(x => x.LivrerAAdresseFact, 2014, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Nom"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string> NomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string>(x => x.Nom, 2015, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ParrainId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>> ParrainIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>(x => x.ParrainId, 76354, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Prenom"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string> PrenomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string>(x => x.Prenom, 2016, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.RemarquesToutesAdrLivr"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>> RemarquesToutesAdrLivrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>(x => x.RemarquesToutesAdrLivr, 2017, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Titre"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>> TitreProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<System.Guid>>(x => x.Titre, 2018, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.TypeDenomination"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> TypeDenominationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>(x => x.TypeDenomination, 2019, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ValeursExpedToutesAdrLivr"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>> ValeursExpedToutesAdrLivrProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>(x => x.ValeursExpedToutesAdrLivr, 2020, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Visibilite"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>> VisibiliteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, System.Nullable<bool>>(x => x.Visibilite, 2021, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.InformationsFacturation"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView> InformationsFacturationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView>(x => x.InformationsFacturation, 2022, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Telephones"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>(x => x.Telephones, 2023, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ListeRelationsGRC"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.GRC.EvenementGRCListe, Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning.EvenementGRCListeView> ListeRelationsGRCProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.GRC.EvenementGRCListe, Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning.EvenementGRCListeView>(x => x.ListeRelationsGRC, 2024, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ClientFournisseurEntrepriseUI"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView> ClientFournisseurEntrepriseUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView>(x => x.ClientFournisseurEntrepriseUI, 43750, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.PersonnePhysique"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView> PersonnePhysiqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.PersonnePhysique, Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueView>(x => x.PersonnePhysique, 43751, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.InformationsComptables"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsComptables, InformationsComptablesView> InformationsComptablesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsComptables, InformationsComptablesView>(x => x.InformationsComptables, 76189, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.BanquesUI"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.BanquesUI, Lanlavik.GC.GestionCom.Tiers.BanquesUIView> BanquesUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.BanquesUI, Lanlavik.GC.GestionCom.Tiers.BanquesUIView>(x => x.BanquesUI, 2025, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.GestionRolesTiers"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.RolesTiers, Lanlavik.GC.GestionCom.Tiers.RolesTiersView> GestionRolesTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.RolesTiers, Lanlavik.GC.GestionCom.Tiers.RolesTiersView>(x => x.GestionRolesTiers, 2026, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ListeTaxes"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView> ListeTaxesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView>(x => x.ListeTaxes, 2027, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.RegroupementsTransfertsDocuments"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView> RegroupementsTransfertsDocumentsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView>(x => x.RegroupementsTransfertsDocuments, 27156, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.InformationsEDI"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsEDI, InformationsEDIView> InformationsEDIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsEDI, InformationsEDIView>(x => x.InformationsEDI, 33458, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.InformationsGRCUI"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView> InformationsGRCUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView>(x => x.InformationsGRCUI, 35841, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.InformationsAccises"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView> InformationsAccisesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView>(x => x.InformationsAccises, 39862, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ListeAdressesLivraisons"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView> ListeAdressesLivraisonsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.GestionCom.Tiers.ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView>(x => x.ListeAdressesLivraisons, 43405, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.Emails"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>(x => x.Emails, 26202, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.ErreurImport"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string> ErreurImportProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientFournisseurUI, ClientFournisseurUIView, string>(x => x.ErreurImport, 26139, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.AdresseTemporaire"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView> AdresseTemporaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView>(x => x.AdresseTemporaire, 24875, false);

        /// <summary>Description de la propriété <see cref="ClientFournisseurUI.CoordonneesTemporaire"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView> CoordonneesTemporaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientFournisseurUI, ClientFournisseurUIView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView>(x => x.CoordonneesTemporaire, 25009, false);

        #endregion
    }
}
