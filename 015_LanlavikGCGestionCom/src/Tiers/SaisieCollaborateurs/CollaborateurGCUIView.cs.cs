using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Lanlavik;
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs
{
    public class CollaborateurGCUIView : EntityViewBase<CollaborateurGCUI>
    {
        #region Constructeurs

        static CollaborateurGCUIView()
        {
            CollaborateurGCUIViewInstance.SetDefaultValues += CollaborateurGCUIViewInstance_SetDefaultValues;
            CollaborateurGCUIViewInstance.Initialized += CollaborateurGCUIViewInstance_Initialized;
            CommentaireProperty.Changed += CommentaireProperty_Changed;
        }

        public CollaborateurGCUIView()
        {
            RoleEntrepriseUIView.EstSelectionneProperty.Changed += EstSelectionneProperty_Changed;
            RolesProperty.AddItem += RolesProperty_AddItem;
        }

        #endregion

        #region Méthodes

        private static void CollaborateurGCUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CollaborateurGCUI, CollaborateurGCUIView> e)
        {
            // Initialisations
            e.NewEntity.Tiers = new CollaborateurGC();

            // Assignation des roles
            SaisieCollaborateursModule monModule = e.EntityView.Module as SaisieCollaborateursModule;
            if (monModule != null)
                monModule.CheckBusinessResult(monModule.AssignerRoles(e.NewEntity));
        }

        private static void CollaborateurGCUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CollaborateurGCUI, CollaborateurGCUIView> e)
        {
            // Actualiser la propriété calculée représentant les rôles sélectionnés sous forme de texte.
            e.EntityView.ActualiserDescriptionRolesPourAffichage();
        }

        private static void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CollaborateurGCUI, CollaborateurGCUIView, string> e)
        {
            // Marquer le champ commentaire comme modifié afin d'assurer le statut ismodified de l'entité 
            e.EntityView.CommentaireModifie = true;
        }

        private void EstSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RoleEntrepriseUI, RoleEntrepriseUIView, bool?> e)
        {
            ActualiserDescriptionRolesPourAffichage();
        }

        private void RolesProperty_AddItem(object sender, AddItemEventArgs<RoleEntrepriseUIView> e)
        {
            ActualiserDescriptionRolesPourAffichage();
        }

        #endregion

        #region Couleurs Texte Formulaire / Liste / Navigation
        /// <summary>
        /// Donne la couleur pour l'affichage dans la liste de navigation
        /// </summary>
        [DependOn("Tiers.Visibilite")]
        [DependOn("Tiers.Inutilisable")]
        public String CouleurTexteListeNavigation
        {
            get
            {
                return Lanlavik.GC.Common.CouleurUIHelper.DonnerCouleurTexteInutilisableOuInvisible(this.Tiers.Inutilisable.Value, this.Tiers.Visibilite.Value);
            }
        }
        #endregion
        #region Droits

        /// <summary>
        /// Droits pour le champ 'Code'
        /// </summary>
        /// <value>Le champ est activé en saisie</value>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        [DependOn("IsModifying")]
        public RightType EstCodeModifiable
        {
            get
            {
                if (this.IsAdding || this.IsAdded && this.IsModifying)
                    return RightType.Modification; // modification possible
                else
                    return RightType.Consultation; // champ identifiant automatique
            }
        }

        #endregion

        #region Propriétés

        #region CollaborateurGCUIViewInstance

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CollaborateurGCUI, CollaborateurGCUIView> CollaborateurGCUIViewInstance = new EntityInstanceProperty<CollaborateurGCUI, CollaborateurGCUIView>();

        #endregion

        /// <summary>
        /// UIProperty Commentaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Commentaire
        {
            get
            {
                return GetValue(CommentaireProperty);
            }
            set
            {
                SetValue(CommentaireProperty, value);
            }
        }

        #region Commentaire


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CollaborateurGCUI, CollaborateurGCUIView, String> CommentaireProperty =
            new EntityValueProperty<CollaborateurGCUI, CollaborateurGCUIView, String>(
                            "Commentaire");

        /// <summary>
        /// Rôles du collaborateur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CollaborateurGCUI, CollaborateurGCUIView, RoleEntrepriseUI, RoleEntrepriseUIView> RolesProperty =
            new EntityListProperty<CollaborateurGCUI, CollaborateurGCUIView, RoleEntrepriseUI, RoleEntrepriseUIView>(
                            "Roles");




        /// <summary>
        /// Rôles du collaborateur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<RoleEntrepriseUIView> Roles
        {
            get { return GetValue(RolesProperty); }
        }



        #endregion

        #region Tiers

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<CollaborateurGCUI, CollaborateurGCUIView, CollaborateurGC, CollaborateurGCView> TiersProperty =
            new EntityReferenceProperty<CollaborateurGCUI, CollaborateurGCUIView, CollaborateurGC, CollaborateurGCView>(
                            "Tiers");


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CollaborateurGCView Tiers
        {
            get { return GetValue(TiersProperty); }
        }

        #endregion
        #endregion
        #region Obsolete members
        #region Commentaire

        public bool CommentaireCharge { get; set; }

        public bool CommentaireModifie { get; set; }

        #endregion

        #endregion
        #region DescriptionRolesPourAffichage
        public static readonly ViewValueProperty<CollaborateurGCUIView, string> DescriptionRolesPourAffichageProperty = new ViewValueProperty<CollaborateurGCUIView, string>("DescriptionRolesPourAffichage", "");

        /// <summary>
        /// Descriptions des rôles à affichager dans la liste de navigation
        /// </summary>
        public string DescriptionRolesPourAffichage
        {
            get { return GetValue(DescriptionRolesPourAffichageProperty); }
            set { SetValue(DescriptionRolesPourAffichageProperty, value); }
        }

        private void ActualiserDescriptionRolesPourAffichage()
        {
            List<String> listeRolesSelectionnes = new List<string>();

            //Itération sur le rôle
            foreach (RoleEntrepriseUIView roleEntreprise in this.Roles)
            {
                if (roleEntreprise.EstSelectionne == true)
                    listeRolesSelectionnes.Add(roleEntreprise.LibelleRole);
            }

            this.DescriptionRolesPourAffichage = String.Join(", ", listeRolesSelectionnes);
        }
        #endregion
    }

    public class RoleEntrepriseUIView : EntityViewBase<RoleEntrepriseUI>
    {



        /// <summary>
        /// Constructeur
        /// </summary>
        public RoleEntrepriseUIView()
        {
        }






        #region RoleEntrepriseUIViewInstance


        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RoleEntrepriseUI, RoleEntrepriseUIView> RoleEntrepriseUIViewInstance = new EntityInstanceProperty<RoleEntrepriseUI, RoleEntrepriseUIView>();

        #endregion
        #region EstSelectionne

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RoleEntrepriseUI, RoleEntrepriseUIView, System.Nullable<Boolean>> EstSelectionneProperty =
            new EntityValueProperty<RoleEntrepriseUI, RoleEntrepriseUIView, System.Nullable<Boolean>>(
                            "EstSelectionne");


        /// <summary>
        /// UIProperty EstSelectionne
        /// Indique si le rôle qui correspond à l'entreprise est selectionné
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Boolean> EstSelectionne
        {
            get
            {
                return GetValue(EstSelectionneProperty);
            }
            set
            {
                SetValue(EstSelectionneProperty, value);
            }
        }

        #endregion
        #region LibelleRole

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RoleEntrepriseUI, RoleEntrepriseUIView, String> LibelleRoleProperty =
            new EntityValueProperty<RoleEntrepriseUI, RoleEntrepriseUIView, String>(
                            "LibelleRole");


        /// <summary>
        /// UIProperty LibelleRole
        /// Libelle du role
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String LibelleRole
        {
            get
            {
                return GetValue(LibelleRoleProperty);
            }
            set
            {
                SetValue(LibelleRoleProperty, value);
            }
        }

        #endregion
        #region ListeSocietes

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<RoleEntrepriseUI, RoleEntrepriseUIView, System.Guid> ListeSocietesProperty =
            new EntityListPrimitiveProperty<RoleEntrepriseUI, RoleEntrepriseUIView, System.Guid>(
                            "ListeSocietes");


        /// <summary>
        /// UIProperty ListeSocietes
        /// liste des sociétés rataché au rôle. La liste est valorisé si le role possède un droit d'entreprise et si l'entreprise possède des sociétés
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeSocietes
        {
            get
            {
                return GetValue(ListeSocietesProperty);
            }
            set
            {
                SetValue(ListeSocietesProperty, value);
            }
        }

        #endregion
        #region RoleId

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RoleEntrepriseUI, RoleEntrepriseUIView, System.Guid> RoleIdProperty =
            new EntityValueProperty<RoleEntrepriseUI, RoleEntrepriseUIView, System.Guid>(
                            "RoleId");


        /// <summary>
        /// UIProperty RoleId
        /// Identifiant du rôle
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid RoleId
        {
            get
            {
                return GetValue(RoleIdProperty);
            }
            set
            {
                SetValue(RoleIdProperty, value);
            }
        }

        #endregion



    }
}
