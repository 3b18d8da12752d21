namespace Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication {
    //------------------------------------------------------------
    // <génération>
    // Ce code a été généré par l'outil Lanlavik.Build.CodeGenerator par le template
    // <IWSrcRootDirectory>/Lanlavik.Build.Core/CodeGeneration/FWGeneration/CodeSource/Templates/GenViewEntité.tt
    //
    // Les changements apportés à ce fichier peuvent provoquer un comportement
    // incorrect et seront perdus si le code est régénéré.
    // </génération>
    //------------------------------------------------------------

    using System;
    using System.Windows;
    using System.Collections.Generic;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.ServiceModel;
    using Lanlavik.GC.GestionCom.Tiers;

    /// <summary>
    /// Objet View de l'entité FiltreCampagneCommunication
    /// </summary>
    public class FiltreCampagneCommunicationView : EntityViewBase<FiltreCampagneCommunication> {

        #region <gen:view-entite-propriete-instance entiteViewNom="FiltreCampagneCommunication" entiteNom="FiltreCampagneCommunication" generateur="Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaitre la propriété décrivant l'<see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView"/> sur l'instance <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView FiltreCampagneCommunicationView"/>.
        /// </summary>
        public static readonly EntityInstanceProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView> FiltreCampagneCommunicationViewInstance = new EntityInstanceProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView>();

        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="ActionCommercialesPeriodesIds" typePropriété="System.Collections.Generic.List&lt;System.Nullable&lt;System.Guid>>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionActionCommercialesPeriodesIds de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.ActionCommercialesPeriodesIds"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.ActionCommercialesPeriodesIds"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Collections.Generic.List<System.Nullable<System.Guid>>> ActionCommercialesPeriodesIdsProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Collections.Generic.List<System.Nullable<System.Guid>>>("ActionCommercialesPeriodesIds");
        /// <summary>
        /// Accède au champ de la propriété <see cref="ActionCommercialesPeriodesIds"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.List<System.Nullable<System.Guid>> ActionCommercialesPeriodesIds {
            get { return GetValue(ActionCommercialesPeriodesIdsProperty); }
            set { SetValue(ActionCommercialesPeriodesIdsProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="CampagnesNonEnvoyees" typePropriété="System.Nullable&lt;System.Boolean>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionCampagnesNonEnvoyees de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.CampagnesNonEnvoyees"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagnesNonEnvoyees"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.Boolean>> CampagnesNonEnvoyeesProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.Boolean>>("CampagnesNonEnvoyees");
        /// <summary>
        /// Accède au champ de la propriété <see cref="CampagnesNonEnvoyees"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> CampagnesNonEnvoyees {
            get { return GetValue(CampagnesNonEnvoyeesProperty); }
            set { SetValue(CampagnesNonEnvoyeesProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="CanalEnvoi" typePropriété="System.Nullable&lt;CanalEnvoiEnum>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionCanalEnvoi de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.CanalEnvoi"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CanalEnvoi"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<CanalEnvoiEnum>> CanalEnvoiProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<CanalEnvoiEnum>>("CanalEnvoi");
        /// <summary>
        /// Accède au champ de la propriété <see cref="CanalEnvoi"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<CanalEnvoiEnum> CanalEnvoi {
            get { return GetValue(CanalEnvoiProperty); }
            set { SetValue(CanalEnvoiProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="DtCreationDebut" typePropriété="System.Nullable&lt;System.DateTime>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionDtCreationDebut de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.DtCreationDebut"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtCreationDebut"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>> DtCreationDebutProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>>("DtCreationDebut");
        /// <summary>
        /// Accède au champ de la propriété <see cref="DtCreationDebut"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtCreationDebut {
            get { return GetValue(DtCreationDebutProperty); }
            set { SetValue(DtCreationDebutProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="DtCreationFin" typePropriété="System.Nullable&lt;System.DateTime>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionDtCreationFin de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.DtCreationFin"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtCreationFin"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>> DtCreationFinProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>>("DtCreationFin");
        /// <summary>
        /// Accède au champ de la propriété <see cref="DtCreationFin"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtCreationFin {
            get { return GetValue(DtCreationFinProperty); }
            set { SetValue(DtCreationFinProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="DtEnvoiDebut" typePropriété="System.Nullable&lt;System.DateTime>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionDtEnvoiDebut de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.DtEnvoiDebut"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtEnvoiDebut"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>> DtEnvoiDebutProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>>("DtEnvoiDebut");
        /// <summary>
        /// Accède au champ de la propriété <see cref="DtEnvoiDebut"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtEnvoiDebut {
            get { return GetValue(DtEnvoiDebutProperty); }
            set { SetValue(DtEnvoiDebutProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="DtEnvoiFin" typePropriété="System.Nullable&lt;System.DateTime>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionDtEnvoiFin de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.DtEnvoiFin"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.DtEnvoiFin"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>> DtEnvoiFinProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.DateTime>>("DtEnvoiFin");
        /// <summary>
        /// Accède au champ de la propriété <see cref="DtEnvoiFin"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtEnvoiFin {
            get { return GetValue(DtEnvoiFinProperty); }
            set { SetValue(DtEnvoiFinProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="EntrepriseIds" typePropriété="System.Collections.Generic.IList&lt;System.Guid>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionEntrepriseIds de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.EntrepriseIds"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.EntrepriseIds"/>
        /// </summary>
        public static readonly EntityListPrimitiveProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Guid> EntrepriseIdsProperty = new EntityListPrimitiveProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Guid>("EntrepriseIds");
        /// <summary>
        /// Accède au champ de la propriété <see cref="EntrepriseIds"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> EntrepriseIds {
            get { return GetValue(EntrepriseIdsProperty); }
            set { SetValue(EntrepriseIdsProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="CampagneId" typePropriété="System.Nullable&lt;System.Guid>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionCampagneId de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.CampagneId"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.CampagneId"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.Guid>> CampagneIdProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<System.Guid>>("CampagneId");
        /// <summary>
        /// Accède au champ de la propriété <see cref="CampagneId"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CampagneId {
            get { return GetValue(CampagneIdProperty); }
            set { SetValue(CampagneIdProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="FiltreCampagneCommunication" nomPropriété="TypeTiers" typePropriété="System.Nullable&lt;Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionTypeTiers de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunication.TypeTiers"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieListeCampagneCommunication.FiltreCampagneCommunicationView.TypeTiers"/>
        /// </summary>
        public static readonly EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum>> TypeTiersProperty = new EntityValueProperty<FiltreCampagneCommunication, FiltreCampagneCommunicationView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum>>("TypeTiers");
        /// <summary>
        /// Accède au champ de la propriété <see cref="TypeTiers"/> sur les entités <see cref="FiltreCampagneCommunicationView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum> TypeTiers {
            get { return GetValue(TypeTiersProperty); }
            set { SetValue(TypeTiersProperty, value); }
        }
        #endregion
    }
}
