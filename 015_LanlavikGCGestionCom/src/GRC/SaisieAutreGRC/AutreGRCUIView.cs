namespace Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC {
    using System.Collections.Generic;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.GRC.UIRules;
    using Lanlavik.GC.Common.Shared;
    using Lanlavik.GC.GestionCom.GRC.SaisieRendezVousGRC;

    //------------------------------------------------------------
    // <génération>
    // Ce code a été généré par l'outil Lanlavik.Build.CodeGenerator par le template
    // <IWSrcRootDirectory>/Lanlavik.Build.Core/CodeGeneration/FWGeneration/CodeSource/Templates/GenViewEntité.tt
    //
    // Les changements apportés à ce fichier peuvent provoquer un comportement
    // incorrect et seront perdus si le code est régénéré.
    // </génération>
    //------------------------------------------------------------

    /// <summary>
    /// Objet View de l'entité AutreGRCUI
    /// </summary>
    public class AutreGRCUIView : EntityViewBase<AutreGRCUI> {

        #region <gen:view-propriete-racine entiteView="AutreGRCView" propriete="Autre">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<AutreGRCUI, AutreGRCUIView, AutreGRC, AutreGRCView> AutreProperty = new EntityReferenceProperty<AutreGRCUI, AutreGRCUIView, AutreGRC, AutreGRCView>("Autre");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public AutreGRCView Autre {
            get { return GetValue(AutreProperty); }
        }
        #endregion
        #region <gen:view-entite-propriete-instance entiteViewNom="AutreGRCUI" entiteNom="AutreGRCUI" generateur="Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaitre la propriété décrivant l'<see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCUIView"/> sur l'instance <see cref="AutreGRCUIView"/>.
        /// </summary>
        public static readonly EntityInstanceProperty<AutreGRCUI, AutreGRCUIView> AutreGRCUIViewInstance = new EntityInstanceProperty<AutreGRCUI, AutreGRCUIView>();

        #endregion
        #region <gen:propiete-description entiteNomView="AutreGRCUI" nomPropriété="Heure" typePropriété="System.TimeSpan">
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        /// <summary>
        /// Permet de connaître la propriété descriptionHeure de l'entité
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCUI.Heure"/> exposée sur l'entité View
        /// <see cref="Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC.AutreGRCUIView.Heure"/>
        /// </summary>
        public static readonly EntityValueProperty<AutreGRCUI, AutreGRCUIView, System.TimeSpan> HeureProperty = new EntityValueProperty<AutreGRCUI, AutreGRCUIView, System.TimeSpan>("Heure");
        /// <summary>
        /// Accède au champ de la propriété <see cref="Heure"/> sur les entités <see cref="AutreGRCUIView"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.TimeSpan Heure {
            get { return GetValue(HeureProperty); }
            set { SetValue(HeureProperty, value); }
        }
        #endregion
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="AutreGRCUIView"/>
        /// </summary>
        public AutreGRCUIView() {
            // On force à charger l'adresse quand la liste des ids de tiers change
            AutreGRCView.ListeTiersIdProperty.CurrentItemChange += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<Lanlavik.Windows.Data.PrimitiveView<System.Guid>>>(ListeTiersIdProperty_CurrentItemChange);
        }

        /// <summary>
        /// Réagit au changement du premier tiers de la liste
        /// </summary>
        /// <param name="sender"> expéditeur de l'évenement</param>
        /// <param name="e"> evénement de changement d'id de tiers </param>
        private void ListeTiersIdProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<Lanlavik.Windows.Data.PrimitiveView<System.Guid>> e) {
            if (e.NewCurrentItem != null) {
                BusinessResult<string> r = GRCUIRules.ChargerAdresseCourteEtDroitLookup<AutreGRC>(this.Autre, e.NewCurrentItem.Value, this.Module);
                if (CheckBusinessResult(r)) {
                    AdresseCourte = r.Value;
                }
            }
        }

        /// <summary>
        /// Contrôle de sauvegarde de l'instance
        /// Vérifie que la liste des collaborateurs n'est pas vide
        /// </summary>
        /// <param name="sender"> expéditeur de l'évenement</param>
        /// <param name="e"> evénement de validation</param>
        private static void AutreGRCUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AutreGRCUI, AutreGRCUIView> e) {
            var r = new BusinessResult();
            if (e.EntityView.Autre.ListeCollaborateurId.IsNullOrEmpty()) {
                r.AddError<IList<System.Guid>>(() => e.EntityView.Autre.ListeCollaborateurId,
                     GestionCom.BusinessErrorKindsGestionCom.GestionRelationClient.CollaborateurObligatoire,
                     GestionCom.BusinessErrorResGestionCom.GestionRelationClient.CollaborateurObligatoire);
                e.Handled = true;
            }
            e.EntityView.CheckBusinessResult(r);
        }

        static AutreGRCUIView() {
            AutreGRCUIViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<AutreGRCUI, AutreGRCUIView>>(AutreGRCUIViewInstance_Validating);
        }

        /// <summary>
        /// AdresseCourte pour le lookup de l'entité structure
        /// </summary>
        #region <gen:valeur-de-vue entiteView="AutreGRCUI" propriété="string" nomValeur="AdresseCourte">
        public static readonly ViewValueProperty<AutreGRCUIView, string> AdresseCourteProperty = new ViewValueProperty<AutreGRCUIView, string>("AdresseCourte");
        /// <summary>
        /// AdresseCourte pour le lookup de l'entité structure
        /// </summary>
        public string AdresseCourte {
            get { return GetValue(AdresseCourteProperty); }
            set { SetValue(AdresseCourteProperty, value); }
        }
        #endregion

        /// <summary>
        /// Retourne le résumé de l'autre
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("Autre.Date")]
        [Lanlavik.Data.DependOnAttribute("AdresseCourte")]
        public string ResumeAutre {
            get {
                var r = GRCUIRules.ResumeAutre(Autre.Date.Value, AdresseCourte);
                return r;
            }
        }

        /// <summary>
        /// Retourne "reçue de" si cliFour, sinon "reçue au" 
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("Autre.TypeTiers")]
        public string Recue {
            get {
                return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieAutreGRCForm.Recue", this.Autre.IntituleCliFour);
            }
        }
        /// <summary>
        /// Retourne "envoyée à" si cliFour, sinon "envoyée chez" 
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("Autre.TypeTiers")]
        public string Envoyee {
            get {
                return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieAutreGRCForm.Envoyee", this.Autre.IntituleCliFour);
            }
        }

        /// <summary>
        /// Retourne le format de la date en fonction de cliFour et remplace {0} par l'intitule du cliFour
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("Autre.TypeTiers")]
        public string CliFourEtDate {
            get {
                var result = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieRendezVousGRCForm.CliFourEtDate", this.Autre.IntituleCliFour);
                return result;
            }
        }
    }
}
