using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.SaisieTableauBordPlanning
{
    using Application = System.Windows.Application;
    /// <summary>
    /// Écran affiche la liste des evenements
    /// </summary>
    public class EvenementGRCListeView : EntityViewBase<EvenementGRCListe>
    {

        #region ImageSource8 et Label

        #region Type de relation

        /// <summary>
        /// Retourne l'image en fonction du type de relation
        /// </summary>
        public ImageSource IconeTypeRelation
        {
            get
            {
                string option = string.Empty;
                switch (TypeEvenement)
                {
                    case GRCTypeEvenementEnum.Autre:
                        option = "IconeAutreRelations";
                        break;
                    case GRCTypeEvenementEnum.Courrier:
                        option = "IconeCourrierSortant";
                        break;
                    case GRCTypeEvenementEnum.Mail:
                        option = "IconeMailSortant";
                        break;
                    case GRCTypeEvenementEnum.RDV:
                        option = EstEvenementParadox != true ? "IconeHorloge" : "IconeTravail";
                        break;
                    case GRCTypeEvenementEnum.Tache:
                        option = "IconeTache";
                        break;
                    default:
                        option = null;
                        break;
                }

                if (!string.IsNullOrEmpty(option))
                {
                    return Application.Current.Resources[option] as ImageSource;
                }

                return null;
            }
        }

        /// <summary>
        /// retourner le texte du type d'relation
        /// </summary>
        public string TexteTypeRelation
        {
            get
            {
                return EnumHelper.GetResourceString(TypeEvenement);
            }
        }

        #endregion

        #region Sens d'relation

        /// <summary>
        /// Retourne l'image en fonction du sens d'relation
        /// </summary>
        public ImageSource IconeSensRelation
        {
            get
            {
                string option = string.Empty;
                switch (Sens)
                {
                    case GRCSensEnum.Entrant:
                        option = "IconeFlecheEntrante";
                        break;
                    case GRCSensEnum.Sortant:
                        option = "IconeFlecheSortante";
                        break;
                    default:
                        option = null;
                        break;
                }

                if (!string.IsNullOrEmpty(option))
                {
                    return Application.Current.Resources[option] as ImageSource;
                }

                return null;
            }
        }

        /// <summary>
        /// retourner le texte du sens d'relation
        /// </summary>
        public string TexteSensRelation
        {
            get
            {
                if (Sens.HasValue)
                {
                    return EnumHelper.GetResourceString(Sens);
                }

                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Retourne la couleur de la catégorie
        /// </summary>
        [DependOn("CategorieId")]
        public SolidColorBrush CouleurCategorie
        {
            get
            {
                SolidColorBrush solidColor = new SolidColorBrush();
                if (CategorieId.HasValue)
                {
                    BusinessResult<Categorie> result = Module.InstanceFor<CategorielUIService>(UIAncServiceCacheBase<CategorielUIService, Guid, Categorie>.DefaultDescription).DonnerElement(CategorieId.Value);
                    if (CheckBusinessResult(result) && result.Value != null)
                    {
                        ColorConverter converter = new ColorConverter();
                        Color color = (Color)converter.ConvertFromInvariantString(result.Value.Couleur);
                        solidColor.Color = color;
                    }
                }

                return solidColor;
            }
        }

        /// <summary>
        /// Retourne l'élément % + %
        /// </summary>
        [DependOn("EtatAvancement")]
        public string EtatAvancementPourcent
        {
            get
            {
                string pourcent = string.Empty;

                if (EtatAvancement.HasValue)
                {
                    pourcent = EtatAvancement.ToString() + " " + "%";
                }

                return pourcent;
            }
        }

        /// <summary>
        /// Retourne la couleur de l'état d'avancement
        /// </summary>
        [DependOn("EtatAvancement")]
        public SolidColorBrush CouleurAvancement
        {
            get
            {
                SolidColorBrush solidColorBrush;

                if (EtatAvancement.HasValue)
                {
                    switch (EtatAvancement.Value)
                    {
                        case 0:
                            solidColorBrush = new SolidColorBrush(Colors.Red);
                            break;
                        case 25:
                            solidColorBrush = new SolidColorBrush(Colors.OrangeRed);
                            break;
                        case 50:
                            solidColorBrush = new SolidColorBrush(Colors.Orange);
                            break;
                        case 75:
                            solidColorBrush = new SolidColorBrush(Colors.Olive);
                            break;
                        case 100:
                            solidColorBrush = new SolidColorBrush(Colors.Green);
                            break;
                        default:
                            solidColorBrush = new SolidColorBrush(Colors.Transparent);
                            break;
                    }
                }
                else
                {
                    solidColorBrush = new SolidColorBrush(Colors.Transparent);
                }

                return solidColorBrush;
            }
        }

        /// <summary>
        /// retourner le texte du type de RDV
        /// </summary>
        public string TexteTypeRDV
        {
            get
            {
                return EnumHelper.GetResourceString(TypeRDV);
            }
        }

        /// <summary>
        /// Prénom du tiers sans les éventuels espaces début et fin
        /// </summary>
        [DependOn("PrenomTiers")]
        public string PrenomSansEspace
        {
            get
            {
                string prenomSansEspace = string.Empty;
                if (PrenomTiers != null)
                {
                    prenomSansEspace = PrenomTiers.Trim();
                }
                return prenomSansEspace;
            }
        }
        #endregion

        #region Properties generated
        /// <summary>
        /// Description of the static instance property of current class
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<EvenementGRCListe, EvenementGRCListeView> EvenementGRCListeViewInstance = new EntityInstanceProperty<EvenementGRCListe, EvenementGRCListeView>();
        /// <summary>
        /// Description of IdEvenement property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid> IdEvenementProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid>("IdEvenement");
        /// <summary>
        /// Property Id Event
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdEvenement
        {
            get
            {
                #region Getter
                return GetValue(IdEvenementProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(IdEvenementProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of ActionCommercialeId property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.Guid>> ActionCommercialeIdProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.Guid>>("ActionCommercialeId");
        /// <summary>
        /// Property Id of the commercial action item
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.Guid> ActionCommercialeId
        {
            get
            {
                #region Getter
                return GetValue(ActionCommercialeIdProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(ActionCommercialeIdProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Adresse property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> AdresseProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("Adresse");
        /// <summary>
        /// Property Adress Text
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Adresse
        {
            get
            {
                #region Getter
                return GetValue(AdresseProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(AdresseProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of CategorieId property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.Guid>> CategorieIdProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.Guid>>("CategorieId");
        /// <summary>
        /// Property Id of the category item
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.Guid> CategorieId
        {
            get
            {
                #region Getter
                return GetValue(CategorieIdProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(CategorieIdProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of TiersID property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid> TiersIDProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid>("TiersID");
        /// <summary>
        /// Property tier id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TiersID
        {
            get
            {
                #region Getter
                return GetValue(TiersIDProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(TiersIDProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of CodeTiers property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> CodeTiersProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("CodeTiers");
        /// <summary>
        /// Property tier code
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTiers
        {
            get
            {
                #region Getter
                return GetValue(CodeTiersProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(CodeTiersProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of CodePostal property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> CodePostalProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("CodePostal");
        /// <summary>
        /// Property zip code
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePostal
        {
            get
            {
                #region Getter
                return GetValue(CodePostalProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(CodePostalProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of CollaborateurIds property. List Primitive. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid> CollaborateurIdsProperty = new EntityListPrimitiveProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid>("CollaborateurIds");
        /// <summary>
        /// Property Collaborator ids
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> CollaborateurIds
        {
            get
            {
                #region Getter
                return GetValue(CollaborateurIdsProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(CollaborateurIdsProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Date property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.DateTime>> DateProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.DateTime>>("Date");
        /// <summary>
        /// Property relation date. May have Date only when TimeZone is Local, Unspecified, or Utc
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.DateTime> Date
        {
            get
            {
                #region Getter
                return GetValue(DateProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(DateProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of DateEstTermine property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.DateTime>> DateEstTermineProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.DateTime>>("DateEstTermine");
        /// <summary>
        /// Property Date et heure du dernier événement modifié de type tâche. May have Date only when TimeZone is Local, Unspecified, or Utc
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.DateTime> DateEstTermine
        {
            get
            {
                #region Getter
                return GetValue(DateEstTermineProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(DateEstTermineProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Email property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> EmailProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("Email");
        /// <summary>
        /// Property email
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Email
        {
            get
            {
                #region Getter
                return GetValue(EmailProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(EmailProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of EstTermine property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<bool>> EstTermineProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<bool>>("EstTermine");
        /// <summary>
        /// Property Est terminé
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstTermine
        {
            get
            {
                #region Getter
                return GetValue(EstTermineProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(EstTermineProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of EtatAvancement property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<int>> EtatAvancementProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<int>>("EtatAvancement");
        /// <summary>
        /// Property Pourcentage avancement
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> EtatAvancement
        {
            get
            {
                #region Getter
                return GetValue(EtatAvancementProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(EtatAvancementProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Libelle property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> LibelleProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("Libelle");
        /// <summary>
        /// Property Libelle de lemevenement
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                #region Getter
                return GetValue(LibelleProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(LibelleProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of TypeRDV property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<GRCTypeRDVEnum>> TypeRDVProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<GRCTypeRDVEnum>>("TypeRDV");
        /// <summary>
        /// Property Type de RDV
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<GRCTypeRDVEnum> TypeRDV
        {
            get
            {
                #region Getter
                return GetValue(TypeRDVProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(TypeRDVProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of NomTiers property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> NomTiersProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("NomTiers");
        /// <summary>
        /// Property Tier name
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomTiers
        {
            get
            {
                #region Getter
                return GetValue(NomTiersProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(NomTiersProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Objet property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> ObjetProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("Objet");
        /// <summary>
        /// Property Event Object
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Objet
        {
            get
            {
                #region Getter
                return GetValue(ObjetProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(ObjetProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of PrenomTiers property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> PrenomTiersProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("PrenomTiers");
        /// <summary>
        /// Property Contact First Name
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PrenomTiers
        {
            get
            {
                #region Getter
                return GetValue(PrenomTiersProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(PrenomTiersProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Priorite property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<PrioriteEnum>> PrioriteProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<PrioriteEnum>>("Priorite");
        /// <summary>
        /// Property Priority
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<PrioriteEnum> Priorite
        {
            get
            {
                #region Getter
                return GetValue(PrioriteProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(PrioriteProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Rappel property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<bool>> RappelProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<bool>>("Rappel");
        /// <summary>
        /// Property Reminder
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> Rappel
        {
            get
            {
                #region Getter
                return GetValue(RappelProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(RappelProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Sens property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<GRCSensEnum>> SensProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<GRCSensEnum>>("Sens");
        /// <summary>
        /// Property Direction sens
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<GRCSensEnum> Sens
        {
            get
            {
                #region Getter
                return GetValue(SensProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(SensProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of DateFin property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.DateTime>> DateFinProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<System.DateTime>>("DateFin");
        /// <summary>
        /// Property End event date time. May have Date only when TimeZone is Local, Unspecified, or Utc
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<System.DateTime> DateFin
        {
            get
            {
                #region Getter
                return GetValue(DateFinProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(DateFinProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of SocieteId property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid> SocieteIdProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, System.Guid>("SocieteId");
        /// <summary>
        /// Property Company id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
        {
            get
            {
                #region Getter
                return GetValue(SocieteIdProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(SocieteIdProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of TelephoneFixe property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> TelephoneFixeProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("TelephoneFixe");
        /// <summary>
        /// Property Phone number
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephoneFixe
        {
            get
            {
                #region Getter
                return GetValue(TelephoneFixeProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(TelephoneFixeProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of TelephonePortable property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> TelephonePortableProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("TelephonePortable");
        /// <summary>
        /// Property Cell phone number
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TelephonePortable
        {
            get
            {
                #region Getter
                return GetValue(TelephonePortableProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(TelephonePortableProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of TypeEvenement property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, GRCTypeEvenementEnum> TypeEvenementProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, GRCTypeEvenementEnum>("TypeEvenement");
        /// <summary>
        /// Property Event type
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GRCTypeEvenementEnum TypeEvenement
        {
            get
            {
                #region Getter
                return GetValue(TypeEvenementProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(TypeEvenementProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of Commune property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string> CommuneProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, string>("Commune");
        /// <summary>
        /// Property city
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commune
        {
            get
            {
                #region Getter
                return GetValue(CommuneProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(CommuneProperty, value);
                #endregion
            }
        }
        /// <summary>
        /// Description of EstEvenementParadox property. Read Write
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<bool>> EstEvenementParadoxProperty = new EntityValueProperty<EvenementGRCListe, EvenementGRCListeView, Nullable<bool>>("EstEvenementParadox");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstEvenementParadox
        {
            get
            {
                #region Getter
                return GetValue(EstEvenementParadoxProperty);
                #endregion
            }
            set
            {
                #region Setter
                SetValue(EstEvenementParadoxProperty, value);
                #endregion
            }
        }
        #endregion
    }
}
