namespace Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC {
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
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.ServiceModel;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.GRC;
    using Lanlavik.GC.GestionCom.GRC.Entities;
    using Lanlavik.GC.GestionCom.GRC.Views;

    /// <summary>
    /// Ce fichier gen_ sert de base à la classe AutreGRCView
    /// <see cref="AutreGRCView"/>
    /// </summary>
    public class AutreGRCView : EvenementGRCView<AutreGRC> {
        #region <gen:view-entite-propriete-instance entiteViewNom="AutreGRC" entiteNom="AutreGRC" generateur="Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaitre la propriété décrivant l'<see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCView"/> sur l'instance <see cref="Lanlavik.GC.GestionCom.GRC.Views.EvenementGRCView{AutreGRC} AutreGRCView"/>.
        /// </summary>
        public static readonly new EntityInstanceProperty<AutreGRC, AutreGRCView> AutreGRCViewInstance = new EntityInstanceProperty<AutreGRC, AutreGRCView>();

        #endregion
        #region <gen:propiete-description entiteNomView="AutreGRC" nomPropriété="SensAutre" typePropriété="GRCSensAutreEnum">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionSensAutre de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.AutreGRC.SensAutre"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCView.SensAutre"/>
        /// </summary>
        public static readonly EntityValueProperty<AutreGRC, AutreGRCView, GRCSensAutreEnum> SensAutreProperty = new EntityValueProperty<AutreGRC, AutreGRCView, GRCSensAutreEnum>("SensAutre");
        /// <summary>
        /// Accède au champ de la propriété <see cref="SensAutre"/> sur les entités <see cref="AutreGRCView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GRCSensAutreEnum SensAutre {
            get { return GetValue(SensAutreProperty); }
            set { SetValue(SensAutreProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="AutreGRC" nomPropriété="Date" typePropriété="System.Nullable&lt;System.DateTime>">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionDate de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.AutreGRC.Date"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCView.Date"/>
        /// </summary>
        public static readonly EntityValueProperty<AutreGRC, AutreGRCView, System.Nullable<System.DateTime>> DateProperty = new EntityValueProperty<AutreGRC, AutreGRCView, System.Nullable<System.DateTime>>("Date");
        /// <summary>
        /// Accède au champ de la propriété <see cref="Date"/> sur les entités <see cref="AutreGRCView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Date {
            get { return GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }
        #endregion
        #region <gen:propiete-description entiteNomView="AutreGRC" nomPropriété="TypeAutre" typePropriété="GRCTypeAutreEnum">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionTypeAutre de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.AutreGRC.TypeAutre"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCView.TypeAutre"/>
        /// </summary>
        public static readonly EntityValueProperty<AutreGRC, AutreGRCView, GRCTypeAutreEnum> TypeAutreProperty = new EntityValueProperty<AutreGRC, AutreGRCView, GRCTypeAutreEnum>("TypeAutre");
        /// <summary>
        /// Accède au champ de la propriété <see cref="TypeAutre"/> sur les entités <see cref="AutreGRCView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GRCTypeAutreEnum TypeAutre {
            get { return GetValue(TypeAutreProperty); }
            set { SetValue(TypeAutreProperty, value); }
        }
        #endregion

        /// <summary>
        /// Limite la longueur du libellé
        /// </summary>
        static AutreGRCView() {
            LibelleProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
        }
    }
}
