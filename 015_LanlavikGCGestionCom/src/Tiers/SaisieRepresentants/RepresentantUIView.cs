using System.Windows;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.UIContracts.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common.UI.Constants;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants
{

    /// <summary>
    ///     Vue de l'entité représentant destinée à être utilisée dans le formulaire de saisie de l'entité métier.
    /// </summary>
    /// <remarks>
    ///     Cette classe permet d'accéder aux propriétés et éléments de validation de l'entité métier à travers une interface qui
    ///     inclue des informations pour l'affichage et la navigation dans l'application : traductions, unités de mesure, colonnes
    ///     d'une grille de données, etc.
    /// </remarks>
    /// <seealso cref="Representant" />
    public class RepresentantUIView : EntityViewBase<RepresentantUI>
    {
        #region Propriétés

        #region Déclarations

        /// <summary>
        /// Instancie une variable ViewInstance qui permet d'Instancier une vue de l'object métier qui appel cette entitéView 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RepresentantUI, RepresentantUIView> RepresentantUIViewInstance;
        /// <summary>
        /// Instancie la propriété Visibility de la propriété ViewValueProperty
        /// </summary>
        public static readonly ViewValueProperty<RepresentantUIView, Visibility> NrTVAVisibilityProperty;
        #endregion

        #region Constructeur statique
        /// <summary>
        /// Permet d'initialiser une propriété déjà Instancié
        /// </summary>
        static RepresentantUIView()
        {
            RepresentantUIViewInstance = new EntityInstanceProperty<RepresentantUI, RepresentantUIView>();
            NrTVAVisibilityProperty = new ViewValueProperty<RepresentantUIView, Visibility>("NrTVAVisibility");
            CommentaireProperty = new EntityValueProperty<RepresentantUI, RepresentantUIView, string>("Commentaire");
            TiersProperty = new EntityReferenceProperty<RepresentantUI, RepresentantUIView, Representant, RepresentantView>("Tiers");

            RepresentantUIViewInstance.SetDefaultValues += RepresentantUIViewInstance_SetDefaultValues;
            RepresentantUIViewInstance.Initialized += RepresentantUIViewInstance_Initialized;
            RepresentantView.TypeDenominationProperty.Changed += TypeDenominationProperty_ChangedStatique;
        }
        #endregion

        #region Constructeur d'instance
        /// <summary>
        /// Constructeur pour la classe RepresentantUIView
        /// </summary>
        public RepresentantUIView()
        {
            TiersExportView.NrIdentificationProperty.MaxLength = CommonCst.TailleDonnees.NRIDENTIFICATIONCIFNIFTAILLE;
        }
        #endregion

        #endregion
        #region Méthodes

        #region Méthodes statiques

        /// <summary>
        /// Transmet le changement de type de dénomination à la vue qui possède le représentant concerné.
        /// </summary>
        private static void TypeDenominationProperty_ChangedStatique(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Representant, RepresentantView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> e)
        {
            RepresentantUIView vue = e.EntityView.Owner as RepresentantUIView;
            if (vue != null)
            {
                vue.TypeDenominationProperty_Changed(sender, e);
            }
        }

        /// <summary>
        ///  Met à jour la visibilité du numéro de TVA et reporte les adresses, coordonnées et noms entre la personne physique et l'entreprise lors du changement de type de dénomination.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TypeDenominationProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Representant, RepresentantView, Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> e)
        {
            if (e.CurrentValue == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.PP)
            {
                NrTVAVisibility = Visibility.Collapsed;
            }
            else
            {
                NrTVAVisibility = Visibility.Visible;
            }

            bool Edition = false;
            // Si le tiers passe à 'Personne physique', il faut reprendre les adresses de l'entreprise pour la personne physique
            if (e.CurrentValue == TypeDenomination.PP)
            {
                if (!e.EntityView.PersonnePhysique.Description.IsEditing)
                {
                    e.EntityView.PersonnePhysique.Description.BeginEdit();
                    Edition = true;
                }

                Adresse nouvelleAdresse = Lanlavik.Data.CloneableManager.DeepCopy(e.EntityView.Entreprise.Description.AdresseSiegeSocial.UpdatingEntity);
                e.EntityView.PersonnePhysique.Description.Adresse.SetValues(nouvelleAdresse, true);

                Coordonnees nouvelleCoordonnees = Lanlavik.Data.CloneableManager.DeepCopy(e.EntityView.Entreprise.Coordonnees.UpdatingEntity);
                e.EntityView.PersonnePhysique.Coordonnees.SetValues(nouvelleCoordonnees, true);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.Entreprise.Id))
                {
                    e.EntityView.PersonnePhysique.Id = e.EntityView.Entreprise.Id;
                }

                e.EntityView.Prenom = e.EntityView.Entreprise.Description.Prenom;
                e.EntityView.Nom = e.EntityView.Entreprise.Description.Nom;
                e.EntityView.Titre = e.EntityView.Entreprise.Description.Titre;

                e.EntityView.PersonnePhysique.Prenom = e.EntityView.Entreprise.Description.Prenom;
                e.EntityView.PersonnePhysique.Description.NomUsage = e.EntityView.Entreprise.Description.Nom;
                e.EntityView.PersonnePhysique.Description.Titre = e.EntityView.Entreprise.Description.Titre;

                if (Edition)
                {
                    e.EntityView.PersonnePhysique.Description.EndEdit();
                }
            }
            else if ((e.OldValue != TypeDenomination.SARL) && (e.OldValue != TypeDenomination.EURL))
            {
                // Si le tiers passe à 'Entreprise', il faut reprendre les adresses de l'objet PersonnePhysique_PersonnePhysique pour l'entreprise 
                // Si l'utilisateur revient sans enregistrer l'ancien type, on affiche l'existant et non les infos saisies dans l'entreprise
                if (!e.EntityView.Entreprise.Description.IsEditing)
                {
                    e.EntityView.Entreprise.Description.BeginEdit();
                    Edition = true;

                }
                Adresse nouvelleAdresse = Lanlavik.Data.CloneableManager.DeepCopy(e.EntityView.PersonnePhysique.Description.Adresse.UpdatingEntity);
                e.EntityView.Entreprise.Description.AdresseSiegeSocial.SetValues(nouvelleAdresse, true);

                Coordonnees nouvelleCoordonnees = Lanlavik.Data.CloneableManager.DeepCopy(e.EntityView.PersonnePhysique.Coordonnees.UpdatingEntity);
                e.EntityView.Entreprise.Coordonnees.SetValues(nouvelleCoordonnees, true);


                if (!Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.PersonnePhysique.Id))
                {
                    e.EntityView.Entreprise.Id = e.EntityView.PersonnePhysique.Id;
                    e.EntityView.Entreprise.Description.TypeEntreprise = e.EntityView.TypeDenomination;
                    e.EntityView.Entreprise.Description.EntrepriseId = e.EntityView.Entreprise.Id;

                    if (e.CurrentValue == TypeDenomination.SARL)
                    {
                        e.EntityView.Prenom = e.EntityView.PersonnePhysique.Prenom;
                        e.EntityView.Nom = e.EntityView.PersonnePhysique.Description.NomUsage;
                        e.EntityView.Titre = e.EntityView.PersonnePhysique.Description.Titre;

                        e.EntityView.Entreprise.Description.Prenom = e.EntityView.PersonnePhysique.Prenom;
                        e.EntityView.Entreprise.Description.Nom = e.EntityView.PersonnePhysique.Description.NomUsage;
                        e.EntityView.Entreprise.Description.Titre = e.EntityView.PersonnePhysique.Description.Titre;
                    }

                    else
                    {
                        e.EntityView.Prenom = null;
                        e.EntityView.Nom = null;
                    }
                }
                if (Edition)
                {
                    e.EntityView.Entreprise.Description.EndEdit();
                }
            }

            if ((e.OldValue != TypeDenomination.PP) && (e.EntityView.TypeDenomination != TypeDenomination.PP))
            {
                if (!e.EntityView.Entreprise.Description.IsEditing)
                {
                    e.EntityView.Entreprise.Description.BeginEdit();
                    Edition = true;
                }

                e.EntityView.Entreprise.Description.TypeEntreprise = e.EntityView.TypeDenomination;
                e.EntityView.Entreprise.Description.Denomination = null;

                e.EntityView.Prenom = null;
                e.EntityView.Nom = null;
                if (Edition)
                {
                    e.EntityView.Entreprise.Description.EndEdit();
                }
            }
        }

        /// <summary>
        /// Permet d'initialiser un nouveau représentant après la  création d'un nouveau représentant
        /// </summary>
        /// <param name="sender">event RepresentantUIViewInstance</param>
        /// <param name="e">représente un objet de type EntityInstancePropertyInitializedEventArgs QUI contient les arguments et l'état de l'évènement de type RepresentantUI et RepresentantUIView</param>
        private static void RepresentantUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RepresentantUI, RepresentantUIView> e)
        {
            if (e.EntityView.Tiers.TypeDenomination != TypeDenomination.PP) 
            {
                e.EntityView.NrTVAVisibility = Visibility.Visible;
                e.EntityView.Tiers.Entity.PersonnePhysique = new PersonnePhysique();
                PersonnePhysiqueRules.Initialiser(e.EntityView.Tiers.PersonnePhysique.Entity);
            }
            else
            {                
                e.EntityView.NrTVAVisibility = Visibility.Collapsed;
                e.EntityView.Tiers.Entity.Entreprise = new Entreprise();
                EntrepriseRules.Initialiser(e.EntityView.Tiers.Entreprise.Entity);
                    e.EntityView.Tiers.Entreprise.TiersExport.Entity.Id = e.EntityView.Tiers.Id;
            }
        }

        /// <summary>
        /// Iniatialiser les valeurs par dafaut de la variable représentant
        /// </summary>
        /// <param name="sender">event représentant</param>
        /// <param name="e">représente un objet de type EntityInstancePropertySetDefaultValuesEventArgs QUI contient les arguments et l'état de l'évènement de type RepresentantUI et RepresentantUIView</param>
        private static void RepresentantUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepresentantUI, RepresentantUIView> e)
        {
            e.NewEntity.Tiers = new Representant();
            
            e.NewEntity.Tiers.PersonnePhysique = new PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(e.NewEntity.Tiers.PersonnePhysique);

            e.NewEntity.Tiers.Entreprise = new Entreprise();
            EntrepriseRules.Initialiser(e.NewEntity.Tiers.Entreprise);
        }
        #endregion

        #endregion

        #region Propriétés

        #region Commentaire

        /// <summary>
        /// Déclaration de la propriété Commentaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantUI, RepresentantUIView, string> CommentaireProperty;

        /// <summary>
        /// Cette fonction permet d'obtenir le String Commentaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]

        public string Commentaire
        {
            get
            {
                return this.GetValue(CommentaireProperty);
            }
            set
            {
                this.SetValue(CommentaireProperty, value);
            }
        }
        #endregion

        #region Tiers

        /// <summary>
        /// Déclaration de la propriété Tiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RepresentantUI, RepresentantUIView, Representant, RepresentantView> TiersProperty;

        /// <summary>
        /// Cette fonction permet d'obtenir le RepresentantView Tiers
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]

        public RepresentantView Tiers
        {
            get
            {
                return this.GetValue(TiersProperty);
            }
        }
        #endregion
        #region NrTVAVisibility

        /// <summary>
        /// Visibilité du numéro de TVA
        /// </summary>  
        public Visibility NrTVAVisibility           
        {
            get
            {
                return GetValue(NrTVAVisibilityProperty);
            }
            set
            {
                SetValue(NrTVAVisibilityProperty, value);
            }
        }
        #endregion
        #region ImmatriculationLibelle
        /// <summary>
        /// Permet d'obtenir le libellé de l'immatriculation selon le pays de l'application
        /// </summary>
        public static string ImmatriculationLibelle
        {
            get
            {
                string Value;
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance == true || InfosAppliUIContext.DefaultContext.EstAppliEspagne == true)
                {
                    Value = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.NrAccisesTVA");
                }
                else
                {
                    Value = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.Immatriculation");
                }

                return Value;
            }
        }
        #endregion

        #region CouleurTexteListeNavigation
        /// <summary>
        /// Modifie la couleur du texte de la liste de naviagation en fonction de l'utilisation de l'entité 
        /// </summary>
        [DependOn("Tiers.Inutilisable")]
        [DependOn("Tiers.Visibilite")]
        public string CouleurTexteListeNavigation
        {
            get
            {
                if (Tiers != null)
                {
                    return CouleurUIHelper.DonnerCouleurTexteInutilisableOuInvisible(Tiers.Inutilisable.Value, Tiers.Visibilite.Value);
                }
                else
                {
                    return "Black";
                }
            }
        }
        #endregion

        #region EstCodeModifiable
        /// <summary>
        /// Permet de savoir si le code est modifiable ou non
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        [DependOn("IsModifying")]
        public RightType EstCodeModifiable
        {

            get
            {
                if (IsAdding || (IsAdded && IsModifying))
                {
                    return RightType.Edit;
                }
                else
                {
                    return RightType.Read;
                }
            }
        }
        #endregion

        #endregion
        public bool CommentaireCharge
        {
            get;
            set;
        }
    }
}
