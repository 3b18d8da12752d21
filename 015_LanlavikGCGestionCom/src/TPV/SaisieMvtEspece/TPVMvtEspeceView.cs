/*
 * Holds the entity view used to enter a TPVMvtEspece movement at a till, and checks and pre-fills
 * its values. A static constructor sets display limits on the shared property descriptors and
 * attaches the handler that pre-fills a new entity. That handler takes the site from the parent
 * view, loads the journee caisse for that site, picks the company, and copies in the caisse, date,
 * user's collaborateur, movement type, id and sync state. The instance constructor attaches
 * per-field checks for Montant and Quantite and a whole-entity check on CategorieId. RaisonSociale
 * and SocieteVisibilite are computed on each read by calling UI services.
 */
namespace Lanlavik.GC.GestionCom.TPV.SaisieMvtEspece
{
    using Common = Lanlavik.GC.Common;
    using Lanlavik.ComponentModel;
    using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.Data.Query;
    using Lanlavik.GC;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.Common.DossierConfig;
    using Lanlavik.GC.Common.Element;
    using Lanlavik.GC.Common.Facturable;
    using Lanlavik.GC.Common.facturable;
    using Lanlavik.GC.Common.InfosDossier.InfosFonctionnalitesCom;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.Balance.Etats;
    using Lanlavik.GC.GestionCom.Ciel;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.GestionCom.DossierConfig;
    using Lanlavik.GC.GestionCom.Produits.Fraicheur;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Stock.Entrepots;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Tiers.Etats;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Query;
    using Lanlavik.Windows.Rights;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Typed view over TPVMvtEspece; the generated properties read and write through the static
    /// descriptors declared below rather than through fields, and the hand-written members add
    /// defaults, input checks and two computed display properties.
    /// </summary>
    public class TPVMvtEspeceView : EntityViewBase<TPVMvtEspece>
    {
        /// <summary>
        /// Property descriptor for <see cref="TPVMvtEspeceView"/> instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TPVMvtEspece, TPVMvtEspeceView> TPVMvtEspeceViewInstance = new EntityInstanceProperty<TPVMvtEspece, TPVMvtEspeceView>();

        /// <summary>
        /// Property descriptor for <see cref="CaisseId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid> CaisseIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid>("CaisseId");

        /// <summary>
        /// Property descriptor for <see cref="CategorieId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid> CategorieIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid>("CategorieId");

        /// <summary>
        /// Property descriptor for <see cref="CollaborateurId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid> CollaborateurIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid>("CollaborateurId");

        /// <summary>
        /// Property descriptor for <see cref="Commentaire"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, string> CommentaireProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, string>("Commentaire");

        /// <summary>
        /// Property descriptor for <see cref="Dt"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<global::System.DateTime>> DtProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<global::System.DateTime>>("Dt");

        /// <summary>
        /// Property descriptor for <see cref="EtatSynchroId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.Common.CommonCst.EtatSynchro> EtatSynchroIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.Common.CommonCst.EtatSynchro>("EtatSynchroId");

        /// <summary>
        /// Property descriptor for <see cref="Id"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid> IdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid>("Id");

        /// <summary>
        /// Property descriptor for <see cref="JourneeCaisseId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid> JourneeCaisseIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid>("JourneeCaisseId");

        /// <summary>
        /// Property descriptor for <see cref="Libelle"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, string> LibelleProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, string>("Libelle");

        /// <summary>
        /// Property descriptor for <see cref="Montant"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<decimal>> MontantProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<decimal>>("Montant");

        /// <summary>
        /// Property descriptor for <see cref="Quantite"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<decimal>> QuantiteProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<decimal>>("Quantite");

        /// <summary>
        /// Property descriptor for <see cref="SensId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece> SensIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>("SensId");

        /// <summary>
        /// Property descriptor for <see cref="SocieteId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid> SocieteIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Guid>("SocieteId");

        /// <summary>
        /// Property descriptor for <see cref="TauxTva"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<decimal>> TauxTvaProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<decimal>>("TauxTva");

        /// <summary>
        /// Property descriptor for <see cref="TypeMvtEspeceId"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece> TypeMvtEspeceIdProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece>("TypeMvtEspeceId");

        /// <summary>
        /// Property descriptor for <see cref="Validation"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<bool>> ValidationProperty = new EntityValueProperty<TPVMvtEspece, TPVMvtEspeceView, global::System.Nullable<bool>>("Validation");

        /// <summary>
        /// Property descriptor for <see cref="Sens"/> property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView> SensProperty = new EntityReferenceProperty<TPVMvtEspece, TPVMvtEspeceView, global::Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView>("Sens");

        /// <summary>
        /// Runs once per type, so the default-values handler is attached a single time for all
        /// views, while the per-instance checks are attached in the instance constructor.
        /// </summary>
        static TPVMvtEspeceView()
        {
            // The handler is static because it receives the view and the new entity through its
            // event arguments instead of using this.
            TPVMvtEspeceViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView>>(MvtEspeceViewInstance_SetDefaultValues);
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, string>)CommentaireProperty).MaxLength = 30;
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)QuantiteProperty).MaxLength = 15;
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)MontantProperty).MaxLength = 15;
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)QuantiteProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)MontantProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)MontantProperty).FormatText = "#0.####";
            ((ValuePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)QuantiteProperty).FormatText = "#0.####";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPVMvtEspeceView"/> class.
        /// </summary>
        public TPVMvtEspeceView()
        {
            ((UpdatablePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)MontantProperty).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, decimal?>>(MontantProperty_Changing);
            ((UpdatablePropertyDescriptor<TPVMvtEspece, TPVMvtEspeceView, decimal?>)QuantiteProperty).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, decimal?>>(QuantiteProperty_Changing);
            // Montant and Quantite are checked as each value is proposed, while CategorieId is
            // only checked when the whole entity is validated, so a missing category surfaces at
            // save time rather than while typing.
            TPVMvtEspeceViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView>>(TPVMvtEspeceViewInstance_Validating);
        }

        /// <summary>
        /// Filled from the journee caisse found for the parent view's site when default values are
        /// set.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid CaisseId
        {
            get
            {
                return GetValue(CaisseIdProperty);
            }

            set
            {
                SetValue(CaisseIdProperty, value);
            }
        }

        /// <summary>
        /// Not defaulted here; the Validating handler passes it to
        /// MvtEspeceRules.ControlerCategorieId, whose result decides whether the entity passes
        /// validation.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid CategorieId
        {
            get
            {
                return GetValue(CategorieIdProperty);
            }

            set
            {
                SetValue(CategorieIdProperty, value);
            }
        }

        /// <summary>
        /// Defaulted to the collaborateur linked to the authenticated user, looked up through
        /// IUtilisateursService.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid CollaborateurId
        {
            get
            {
                return GetValue(CollaborateurIdProperty);
            }

            set
            {
                SetValue(CollaborateurIdProperty, value);
            }
        }

        /// <summary>
        /// Input is limited to 30 characters by the static constructor.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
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

        /// <summary>
        /// Defaulted to the Dt of the journee caisse, not to the current clock, so a movement is
        /// dated by the till's day.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> Dt
        {
            get
            {
                return GetValue(DtProperty);
            }

            set
            {
                SetValue(DtProperty, value);
            }
        }

        /// <summary>
        /// Defaulted to ASynchroniser on a central site and to Novo elsewhere.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.Common.CommonCst.EtatSynchro EtatSynchroId
        {
            get
            {
                return GetValue(EtatSynchroIdProperty);
            }

            set
            {
                SetValue(EtatSynchroIdProperty, value);
            }
        }

        /// <summary>
        /// Given a new Guid at default time only when still empty, so an id already set on the new
        /// entity is kept.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }

            set
            {
                SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Defaulted to the Id of the journee caisse loaded for the parent view's site.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid JourneeCaisseId
        {
            get
            {
                return GetValue(JourneeCaisseIdProperty);
            }

            set
            {
                SetValue(JourneeCaisseIdProperty, value);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return GetValue(LibelleProperty);
            }

            set
            {
                SetValue(LibelleProperty, value);
            }
        }

        /// <summary>
        /// Changes must be strictly positive and fit the TPVCst digit limits before and after the
        /// decimal point; null passes both checks.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<decimal> Montant
        {
            get
            {
                return GetValue(MontantProperty);
            }

            set
            {
                SetValue(MontantProperty, value);
            }
        }

        /// <summary>
        /// Unlike Montant, zero is accepted here; only negative values and values over the TPVCst
        /// digit limits are rejected.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<decimal> Quantite
        {
            get
            {
                return GetValue(QuantiteProperty);
            }

            set
            {
                SetValue(QuantiteProperty, value);
            }
        }

        /// <summary>
        /// Stored as an enum id; the matching reference view is exposed read-only through Sens.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece SensId
        {
            get
            {
                return GetValue(SensIdProperty);
            }

            set
            {
                SetValue(SensIdProperty, value);
            }
        }

        /// <summary>
        /// Computed, not stored: the attribute ties it to SocieteId so that a change of company is
        /// reflected in this value.
        /// </summary>
        [DependOn(nameof(SocieteId))]
        public string RaisonSociale
        {
            get
            {
                // The company is fetched again on each read, with no caching on this view.
                var entrepriseFacturante = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(SocieteId, out var businessResult);

                // A failed lookup is thrown before the null test, so an empty name means the
                // lookup succeeded but found nothing.
                ThrowBusinessResult(businessResult);

                if (entrepriseFacturante != null)
                {
                    return EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
                }
                else
                {
                    // No matching company gives an empty string rather than null.
                    return string.Empty;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid SocieteId
        {
            get
            {
                return GetValue(SocieteIdProperty);
            }

            set
            {
                SetValue(SocieteIdProperty, value);
            }
        }

        /// <summary>
        /// Computed on each read: the company field is visible only when more than one company
        /// exists and the journee caisse of the parent's site lists more than one company; for
        /// example three companies with a journee listing one company gives Collapsed.
        /// </summary>
        public RightType SocieteVisibilite
        {
            get
            {
                // Counts the full company list on each read; the list is enumerated only to get
                // its size.
                var nombreMagasin = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out var businessResult).ToList().Count;
                ThrowBusinessResult(businessResult);

                // With a single company or none the choice is fixed, so the field is hidden
                // without needing a site or journee caisse.
                if (nombreMagasin > 1)
                {
                    Guid siteId = Guid.Empty;

                    // The site is only known when the parent view implements ISiteCaisseTPV; any
                    // other parent leaves it empty.
                    if (ParentView is ISiteCaisseTPV)
                    {
                        siteId = (ParentView as ISiteCaisseTPV).SiteId;
                    }

                    // Only reached when several companies exist, so a missing site fails there but
                    // not in a single-company setup.
                    if (siteId.IsNullOrEmpty())
                    {
                        throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
                    }

                    var journeeCaisseResult = Module.InstanceFor<GestionCom.TPV.JourneeCaisseUIService>().DonnerElementParSiteId(siteId);
                    // The result must be checked before Value is read below.
                    CheckBusinessResult(journeeCaisseResult);

                    // A null journee caisse is treated like a single-company day and hides the
                    // field.
                    if (journeeCaisseResult.Value != null && journeeCaisseResult.Value.ListeJourneeCaisseSociete.Count > 1)
                    {
                        return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                    }
                    else
                    {
                        return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                    }
                }
                else
                {
                    return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                }
            }
        }

        /// <summary>
        /// Plain stored value; nothing in this view sets or checks it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<decimal> TauxTva
        {
            get
            {
                return GetValue(TauxTvaProperty);
            }

            set
            {
                SetValue(TauxTvaProperty, value);
            }
        }

        /// <summary>
        /// Defaulted to Encaissement for every new entity by the default-values handler.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece TypeMvtEspeceId
        {
            get
            {
                return GetValue(TypeMvtEspeceIdProperty);
            }

            set
            {
                SetValue(TypeMvtEspeceIdProperty, value);
            }
        }

        /// <summary>
        /// Plain stored value; not defaulted or checked by this view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> Validation
        {
            get
            {
                return GetValue(ValidationProperty);
            }

            set
            {
                SetValue(ValidationProperty, value);
            }
        }

        /// <summary>
        /// Read-only reference view matching SensId; it has no setter, so the direction is changed
        /// through SensId.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TPVMvtEspeceSensView Sens
        {
            get
            {
                return GetValue(SensProperty);
            }
        }

        /// <summary>
        /// Pre-fills a new entity in a fixed order: the site, then the journee caisse, then the
        /// domain info and company, then the collaborateur; each stage runs only when every earlier
        /// result succeeded, and all results are reported together at the end.
        /// </summary>
        private static void MvtEspeceViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TPVMvtEspece, TPVMvtEspeceView> e)
        {
            // Gathers every service result so one final check reports whichever step failed first.
            var totalBR = new BusinessResult();
            Guid siteId = Guid.Empty;

            // The site comes from the parent view, as in SocieteVisibilite; without an
            // ISiteCaisseTPV parent the next test throws.
            if (e.EntityView.ParentView is ISiteCaisseTPV)
            {
                siteId = (e.EntityView.ParentView as ISiteCaisseTPV).SiteId;
            }

            // Thrown directly instead of merged, because nothing below can run without a site.
            if (siteId.IsNullOrEmpty())
            {
                throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
            }

            var journeeCaisseResult = e.EntityView.Module.InstanceFor<GestionCom.TPV.JourneeCaisseUIService>().DonnerElementParSiteId(siteId);
            totalBR.Merge(journeeCaisseResult);

            // On failure here the domain info, company and other fields are all skipped, leaving
            // the new entity unfilled.
            if (totalBR.IsSuccess)
            {
                var infosDossierBR = e.EntityView.Module.InstanceFor<InfosDomaineUIService>().DonnerElement();
                totalBR.Merge(infosDossierBR);

                if (totalBR.IsSuccess)
                {
                    // With no domain info, SocieteId is not set from the journee caisse; only the
                    // ticket override on the next step can still fill it.
                    if (infosDossierBR.Value != null)
                    {
                        var societeIdFromInfosDossierBR = infosDossierBR.Value.SocieteId;

                        // Prefers the domain's own company when the journee caisse lists it;
                        // otherwise takes the first listed company, e.g. domain company B with a
                        // journee listing A then C gives A.
                        if (journeeCaisseResult.Value.ListeJourneeCaisseSociete.Any(x => x.SocieteId.IsEqual(societeIdFromInfosDossierBR)))
                        {
                            e.NewEntity.SocieteId = societeIdFromInfosDossierBR;
                        }
                        else
                        {
                            // Indexing the first entry requires the journee caisse to list at
                            // least one company.
                            e.NewEntity.SocieteId = journeeCaisseResult.Value.ListeJourneeCaisseSociete[0].SocieteId;
                        }
                    }

                    // Runs after the choice above, so a company already chosen on the ticket
                    // screen overrides the domain or journee caisse choice.
                    e.EntityView.AlimenterSocieteDepuisSaisieTicket(e.NewEntity);

                    // These three values are copied whether or not domain info was found, because
                    // they only depend on the journee caisse.
                    e.NewEntity.CaisseId = journeeCaisseResult.Value.CaisseId;
                    e.NewEntity.Dt = journeeCaisseResult.Value.Dt;
                    e.NewEntity.JourneeCaisseId = journeeCaisseResult.Value.Id;

                    // The collaborateur is looked up for the authenticated user's id on the
                    // current client context.
                    var collaborateurResult = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
                    totalBR.Merge(collaborateurResult);

                    // If this lookup fails, the collaborateur, type, id and sync state stay unset
                    // while the company, caisse, date and journee id are already written, so a
                    // failure can leave the entity partly filled.
                    if (totalBR.IsSuccess)
                    {
                        e.NewEntity.CollaborateurId = collaborateurResult.Value;
                        e.NewEntity.TypeMvtEspeceId = ReglementCst.TypeMvtEspece.Encaissement;

                        // Keeps an id that was already assigned and only generates one when none
                        // is set.
                        if (e.NewEntity.Id.IsNullOrEmpty())
                        {
                            e.NewEntity.Id = Guid.NewGuid();
                        }

                        // The sync state depends on whether the domain context reports a central
                        // site: ASynchroniser there, Novo otherwise.
                        if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                        {
                            e.NewEntity.EtatSynchroId = Common.CommonCst.EtatSynchro.ASynchroniser;
                        }
                        else
                        {
                            e.NewEntity.EtatSynchroId = Common.CommonCst.EtatSynchro.Novo;
                        }
                    }
                }
            }

            // Single point where failures from any merged step are handed to the view's result
            // check.
            e.EntityView.CheckBusinessResult(totalBR);
        }

        /// <summary>
        /// Alimente la société par la société sélectionné sur la saisie du ticket
        /// </summary>
        private void AlimenterSocieteDepuisSaisieTicket(TPVMvtEspece newEntity)
        {
            // Applies only when the parent is a TPVMvtEspeceUIView with a current ticket company
            // set; otherwise the company chosen by the default-values handler is left as is.
            if (ParentView is TPVMvtEspeceUIView && !(ParentView as TPVMvtEspeceUIView).SocieteCouranteTicket.IsNullOrEmpty())
            {
                newEntity.SocieteId = (ParentView as TPVMvtEspeceUIView).SocieteCouranteTicket.Value;
            }
        }

        /// <summary>
        /// Whole-entity check: adds the category rule's result to the event's business result, so
        /// its errors join those of any other validation.
        /// </summary>
        private void TPVMvtEspeceViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TPVMvtEspece, TPVMvtEspeceView> e)
        {
            e.BusinessResult.Merge(MvtEspeceRules.ControlerCategorieId(e.EntityView.UpdatingEntity.CategorieId));
        }

        /// <summary>
        /// Checks a proposed Montant before it is accepted; both checks below can add an error for
        /// the same value, and null passes both.
        /// </summary>
        private void MontantProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVMvtEspece, TPVMvtEspeceView, decimal?> e)
        {
            // Zero is rejected as well as negatives, e.g. 0 or -5 both raise MontantPositif.
            if (e.ProposedValue <= 0 && e.ProposedValue != null)
            {
                e.BusinessResult.AddError(() => Montant, BusinessErrorKindsGestionCom.MvtEspece.MontantPositif, BusinessErrorResGestionCom.MvtEspece.MontantPositif);
            }

            if (e.ProposedValue != null)
            {
                // Counts the characters before the decimal point by truncating and printing in
                // invariant culture, e.g. 1234.56 gives "1234", so 4; a minus sign would also be
                // counted.
                var valeurAvantVirguleCount = Math.Truncate((decimal)e.ProposedValue).ToString(CultureInfo.InvariantCulture).Length;

                // The decimal count is the full invariant string length minus the integer part
                // minus one for the point, e.g. "1234.56" gives 7 - 4 - 1 = 2; a whole number like
                // 100 gives 3 - 3 - 1 = -1 and always passes, while a decimal's stored scale
                // counts, so 1.50 has two decimals.
                if (!(valeurAvantVirguleCount <= TPVCst.LongueurMaxSaisieBloquant && ((decimal)e.ProposedValue).ToString(CultureInfo.InvariantCulture).Length - valeurAvantVirguleCount - 1 <= TPVCst.LongueurMaxBloquantApresVirgule))
                {
                    e.BusinessResult.AddError(() => Montant, BusinessErrorKindsCommon.ErreursCommunes.CapaciteZoneDepasse, BusinessErrorResGestionCom.MvtEspece.CapaciteZoneDepasse);
                }
            }
        }

        /// <summary>
        /// Same two checks as Montant except that zero is allowed; only values below zero raise
        /// QuantiteNegative.
        /// </summary>
        private void QuantiteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TPVMvtEspece, TPVMvtEspeceView, decimal?> e)
        {
            if (e.ProposedValue != null && e.ProposedValue < 0)
            {
                e.BusinessResult.AddError(() => Quantite, BusinessErrorKindsCommon.ErreursCommunes.QuantiteNegative, BusinessErrorResGestionCom.MvtEspece.QuantiteNegative);
            }

            if (e.ProposedValue != null)
            {
                // For a negative quantity the minus sign adds one to this count, e.g. -12.5 gives
                // "-12", so 3, which can also push it past the integer-digit limit.
                var valeurAvantVirguleCount = Math.Truncate((decimal)e.ProposedValue).ToString(CultureInfo.InvariantCulture).Length;

                // Decimals are counted as for Montant, e.g. 2.125 gives 5 - 1 - 1 = 3 places
                // compared against LongueurMaxBloquantApresVirgule.
                if (!(valeurAvantVirguleCount <= TPVCst.LongueurMaxSaisieBloquant && ((decimal)e.ProposedValue).ToString(CultureInfo.InvariantCulture).Length - valeurAvantVirguleCount - 1 <= TPVCst.LongueurMaxBloquantApresVirgule))
                {
                    e.BusinessResult.AddError(() => Quantite, BusinessErrorKindsCommon.ErreursCommunes.CapaciteZoneDepasse, BusinessErrorResGestionCom.MvtEspece.CapaciteZoneDepasse);
                }
            }
        }
    }
}
