namespace Lanlavik.GC.GestionCom.GRC.SaisieAdresse {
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
    using CFGIP.General.Tiers;
    using Lanlavik.GC.GestionCom.GRC.Views;
    using Lanlavik.GC.GestionCom;

    /// <summary>
    /// Objet View de l'entité AdresseUI
    /// </summary>
    public class AdresseUIView : EntityViewBase<AdresseUI> {

        #region <gen:view-entite-propriete-instance entiteViewNom="AdresseUI" entiteNom="AdresseUI" generateur="Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaitre la propriété décrivant l'<see cref="Lanlavik.GC.GestionCom.GRC.SaisieAdresse.AdresseUIView"/> sur l'instance <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAdresse.AdresseUIView AdresseUIView"/>.
        /// </summary>
        public static readonly EntityInstanceProperty<AdresseUI, AdresseUIView> AdresseUIViewInstance = new EntityInstanceProperty<AdresseUI, AdresseUIView>();

        #endregion
        #region <gen:propiete-description entiteNomView="AdresseUI" nomPropriété="AdresseCFGIP" typePropriété="Lanlavik.CFGIP.General.Tiers.Adresse">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionAdresseCFGIP de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAdresse.AdresseUI.AdresseCFGIP"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAdresse.AdresseUIView.AdresseCFGIP"/>
        /// </summary>
        public static readonly EntityReferenceProperty<AdresseUI, AdresseUIView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView> AdresseCFGIPProperty = new EntityReferenceProperty<AdresseUI, AdresseUIView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView>("AdresseCFGIP");
        /// <summary>
        /// Accède au champ de la propriété <see cref="AdresseCFGIP"/> sur les entités <see cref="AdresseUIView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.CFGIP.General.Tiers.AdresseView AdresseCFGIP {
            get { return GetValue(AdresseCFGIPProperty); }
        }
        #endregion
    }
}
