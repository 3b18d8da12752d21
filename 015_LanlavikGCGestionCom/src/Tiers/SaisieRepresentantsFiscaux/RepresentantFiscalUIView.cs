using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

using Lanlavik.Windows.Data;

using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data.Business;
using Lanlavik.Rights;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.Tiers.CommonCst;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscaux
{
    /// <summary> 
    /// Représentant fiscal defined with the name <see cref="RepresentantFiscalUI"
    ///     /> 
    /// </summary> 
    public class RepresentantFiscalUIView : EntityViewBase<RepresentantFiscalUI>
    {
        private bool _commentaireCharge;

        /// <summary>
        /// Indique si le commentaire a été chargé
        /// </summary>
        public bool CommentaireCharge
        {
            get
            {
                return _commentaireCharge;
            }
            set
            {
                _commentaireCharge = value;
            }
        }

        #region CONSTRUCTOR / DESTRUCTOR
        /// <summary>Constructeur</summary>
        public RepresentantFiscalUIView()
        {
            // Registered on a static property with a static handler, removed first so that it
            // stays attached only once whatever the number of views created.
            RepresentantFiscalUIViewInstance.SetDefaultValues -= RepresentantFiscalUIViewInstance_SetDefaultValues;
            RepresentantFiscalUIViewInstance.SetDefaultValues += RepresentantFiscalUIViewInstance_SetDefaultValues;

            // These limits are written onto shared static property descriptions, so they apply to
            // every screen using EntrepriseDescriptionView and AdresseView, not only this one.
            EntrepriseDescriptionView.NomProperty.MaxLength = CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;
            EntrepriseDescriptionView.PrenomProperty.MaxLength = CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            // Clearing the description on a type change keeps fields from the previous naming type
            // (name and first name versus company name) from staying on the record.
            EntrepriseDescriptionView.TypeEntrepriseProperty.Changed -= new EventHandler<UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, TypeDenomination>>(TypeEntrepriseProperty_Changed);
            EntrepriseDescriptionView.TypeEntrepriseProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, TypeDenomination>>(TypeEntrepriseProperty_Changed);
            AdresseView.LibelleAdresseProperty.MaxLength = CommonCst.TailleDonnees.ADRESSE_TAILLE;
            AdresseView.ComplementProperty.MaxLength = CommonCst.TailleDonnees.COMPLEMENT_ADRESSE_TAILLE;
            CoordonneesViewRules.EtablirTailleChamps();
        }
        private static void TypeEntrepriseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseDescription, EntrepriseDescriptionView, TypeDenomination> e)
        {
            EntrepriseDescriptionViewUIRules.NettoyerEntrepriseDescriptionSelonType(e.EntityView);
        }
        /// <summary>
        /// Utilisé pour le filtrage du control Composite TypeDenomYomOui qui ne doit permettre
        /// que le choix entre Nom Prenom (A) et Denomination(Y)
        /// </summary>
        public static List<TypeDenomination> ListeTypeDenominationFiltree
        {
            get
            {
                // A new list on each read, so a caller that changes it cannot alter the filter for
                // other controls.
                return new List<TypeDenomination>()
                       {
                           TypeDenomination.ApparaitreNom,
                           TypeDenomination.ApparaitreDenomination
                       };
            }
        }

        private static void RepresentantFiscalUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepresentantFiscalUI, RepresentantFiscalUIView> e)
        {
            // The Tiers must exist before Initialiser runs, because the rules fill in the object
            // they are given.
            e.NewEntity.Tiers = new RepresentantFiscal();
            RepresentantFiscalRules.Initialiser(e.NewEntity.Tiers);
        }
        #endregion
        /// <summary>
        /// Retourne le titre (le libellé) concaténé avec Nom et prénom
        /// </summary>
        [DependOn("Tiers.Entreprise.Description.Denomination")]
        [DependOn("Tiers.Entreprise.Description.Titre")]
        [DependOn("Tiers.Entreprise.Description.Nom")]
        [DependOn("Tiers.Entreprise.Description.Prenom")]
        public string TitreNomPrenom
        {
            get
            {
                // An absent title gives an empty string here, so the result is then just
                // Tiers.NomPrenom, with no leading space.
                String titreNomPrenom = ObtenirLibelleTitre(Tiers.Entreprise.Description.Titre);

                // A space is added only when a title label exists, e.g. title "M." and NomPrenom
                // "DUPONT Jean" give "M. DUPONT Jean".
                if (!string.IsNullOrWhiteSpace(titreNomPrenom))
                    titreNomPrenom += " ";

                return titreNomPrenom + Tiers.NomPrenom;
            }
        }

        /// <summary>
        /// Retourne la couleur du texte dans la liste de navigation des représentants fiscaux.
        /// </summary>
        [DependOn("Tiers.Inutilisable")]
        [DependOn("Tiers.Visibilite")]
        public string CouleurDuTexteDansListeDeNavigationRepresentantsFiscaux
        {
            get
            {
                // Value is read without a null check, so Inutilisable and Visibilite must be set
                // on the Tiers before this binding is read.
                return CouleurUIHelper.DonnerCouleurTexteInutilisableOuInvisible(Tiers.Inutilisable.Value, Tiers.Visibilite.Value);
            }
        }

        /// <summary>
        /// Obtenir le libellé du titre à partir de son Id. Doit embarquer l'objet titre complet.
        /// On procède ainsi plutôt que de passer par les breaks classiques par mesure de simplicité 
        /// et surtout de performance (le coût lié à la serialization du RepresentantFiscal est 
        /// beaucoup plus élevé que le coût de l'appel ci-après).
        /// </summary>
        /// <param name="idTitre">Id du titre dont on souhaite obtenir le libellé</param>
        /// <returns>Le libellé du titre</returns>
        private string ObtenirLibelleTitre(Guid? idTitre)
        {
            // Stays empty when there is no title or the lookup fails, so callers always get a
            // string, never null.
            String libelleTitre = String.Empty;

            if (idTitre.HasValue)
            {
                // Calls the data provider on each read of TitreNomPrenom, which is re-read
                // whenever a name field or the title changes.
                BusinessResult<Titre> titreResult = Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre(){Id = idTitre.Value});
                // On a failed result the label stays empty and the display simply leaves out the
                // title.
                if (CheckBusinessResult(titreResult))
                    libelleTitre = titreResult.Value.Libelle;
            }
            return libelleTitre;
        }

        #region DROITS
        /// <summary>
        /// Droit de saisie pour les représentants fiscaux présents en décentralisé
        /// </summary>
        public static RightType DroitSaisieDecentralisee
        {
            get
            {
                // Read at each access, so the right follows the current file context rather than
                // the value at load time.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                    return RightType.ReadWrite;
                else
                    return RightType.ReadOnly;
            }
        }        
        
        /// <summary>
        /// Le code est modifiable uniquement à la création, le code est figé à la lecture et à la modification
        /// </summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        [DependOn("IsModifying")]
        public RightType EstCodeModifiable
        {
            get
            {
                // Writable while a new entity is being added, or after it has been added and is
                // modified again; an existing code read back from storage stays read-only.
                if (IsAdding || ( IsAdded && IsModifying ))
                    return RightType.ReadWrite;
                else
                    return RightType.ReadOnly;                
            } 
        }
        #endregion

        #region PROPRIETES
        public static readonly EntityInstanceProperty<RepresentantFiscalUI, RepresentantFiscalUIView> RepresentantFiscalUIViewInstance = new EntityInstanceProperty<RepresentantFiscalUI, RepresentantFiscalUIView>();

        public static readonly EntityValueProperty<RepresentantFiscalUI, RepresentantFiscalUIView, string> CommentaireProperty = new EntityValueProperty<RepresentantFiscalUI, RepresentantFiscalUIView, string>("Commentaire");

        public static readonly EntityReferenceProperty<RepresentantFiscalUI, RepresentantFiscalUIView, RepresentantFiscal, RepresentantFiscalView> TiersProperty = new EntityReferenceProperty<RepresentantFiscalUI, RepresentantFiscalUIView, RepresentantFiscal, RepresentantFiscalView>("Tiers");

        public string Commentaire
        {
            get
            {
                return GetValue<string>(CommentaireProperty);
            }
            set
            {
                SetValue<string>(CommentaireProperty, value);
            }
        }

        public RepresentantFiscalView Tiers
        {
            get
            {
                return GetValue<RepresentantFiscalView>(TiersProperty);
            }
        }
        #endregion
    }
}
