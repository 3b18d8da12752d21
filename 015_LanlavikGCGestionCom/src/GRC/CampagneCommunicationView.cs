/*
 * Binds a communication campaign entity to a WPF screen. Static descriptors connect each entity
 * field to the view's GetValue/SetValue accessors, and a few view-only properties add step icons,
 * button colours and a message-access right. The static constructor subscribes four handlers once
 * for the whole type. A defaults handler fills the sender name and addresses, first from the
 * campaign parameters and then from the company record; a validation handler merges rule checks
 * with a service-side name-uniqueness check. Two more handlers colour the button of the current
 * creation step, on initialisation and whenever EtapeCreation changes. The icon getters and the
 * right getter are all computed from EtapeCreation alone, so that one value drives the step
 * presentation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Data;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;

using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.GRC
{
    using Application = System.Windows.Application;
    /// <summary>
    /// Classe de vue qui permet de faire la liaison entre l'IG et l'objet <see cref="CampagneCommunication"/> sous-jacent.
    /// </summary>
    /// <remarks>
    /// Cette classe de vue comprend les propriétés de façade de l'objet <see cref="CampagneCommunication"/> sous-jacent,
    /// mais aussi des propriétés propres aux besoins de présentation (les classes de mise en forme, an anglais "stylers",
    /// dont la responsabilité consiste à associer des couleurs, des images, des typographies, etc. aux valeurs affichées).
    /// </remarks>
    public class CampagneCommunicationView : EntityViewBase<CampagneCommunication>
    {
        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CampagneCommunicationView.CouleurBoutonCreation"/>.
        /// </summary>
        public static readonly ViewValueProperty<CampagneCommunicationView, Brush> CouleurBoutonCreationProperty =
                new ViewValueProperty<CampagneCommunicationView, Brush>("CouleurBoutonCreation");

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CampagneCommunicationView.CouleurBoutonListe"/>.
        /// </summary>
        public static readonly ViewValueProperty<CampagneCommunicationView, Brush> CouleurBoutonListeProperty =
                new ViewValueProperty<CampagneCommunicationView, Brush>("CouleurBoutonListe");

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CampagneCommunicationView.CouleurBoutonMessage"/>.
        /// </summary>
        public static readonly ViewValueProperty<CampagneCommunicationView, Brush> CouleurBoutonMessageProperty =
                new ViewValueProperty<CampagneCommunicationView, Brush>("CouleurBoutonMessage");

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CampagneCommunicationView.CouleurBoutonStats"/>.
        /// </summary>
        public static readonly ViewValueProperty<CampagneCommunicationView, Brush> CouleurBoutonStatsProperty =
                new ViewValueProperty<CampagneCommunicationView, Brush>("CouleurBoutonStats");
      
        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CampagneCommunicationView.BoutonMessageRightType"/>.
        /// </summary>
        public static readonly ViewValueProperty<CampagneCommunicationView, RightType> BoutonMessageRightTypeProperty =
                new ViewValueProperty<CampagneCommunicationView, RightType>("BoutonMessageRightType");

        #region Importées de la version 10

        /// <summary>
        /// Identifie la propriété liée à l'instance <see cref="CampagneCommunicationView"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView> CampagneCommunicationViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView>();

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.ActionCommercialePeriodeId"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.Guid>> ActionCommercialePeriodeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.Guid>>("ActionCommercialePeriodeId");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.CanalEnvoi"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, Lanlavik.GC.GestionCom.GRC.CanalEnvoiEnum> CanalEnvoiProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, Lanlavik.GC.GestionCom.GRC.CanalEnvoiEnum>("CanalEnvoi");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.CodeOdyssey"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string> CodeOdysseyProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string>("CodeOdyssey");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.DtCreation"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.DateTime>> DtCreationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.DateTime>>("DtCreation");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.DtEnvoi"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.DateTime>> DtEnvoiProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.DateTime>>("DtEnvoi");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EmailEmetteur"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string> EmailEmetteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string>("EmailEmetteur");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EmailReponse"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string> EmailReponseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string>("EmailReponse");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EntrepriseId"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Guid> EntrepriseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Guid>("EntrepriseId");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EstEnvoyee"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>> EstEnvoyeeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>>("EstEnvoyee");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EstTerminee"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>> EstTermineeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>>("EstTerminee");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EstVisible"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>> EstVisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>>("EstVisible");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.EtapeCreation"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, Lanlavik.GC.GestionCom.GRC.EtapeCreationEnum> EtapeCreationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, Lanlavik.GC.GestionCom.GRC.EtapeCreationEnum>("EtapeCreation");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.FiltreSauvegardeId"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.Guid>> FiltreSauvegardeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<global::System.Guid>>("FiltreSauvegardeId");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.GRCDestinataire"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>> GRCDestinataireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>>("GRCDestinataire");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.GRCDestinataireOuvert"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>> GRCDestinataireOuvertProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<bool>>("GRCDestinataireOuvert");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.Id"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Guid>("Id");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.NbDestinataires"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<int>> NbDestinatairesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<int>>("NbDestinataires");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.NbDestinatairesPrecedent"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<int>> NbDestinatairesPrecedentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, global::System.Nullable<int>>("NbDestinatairesPrecedent");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.NomCampagne"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string> NomCampagneProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string>("NomCampagne");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.NomEmetteur"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string> NomEmetteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, string>("NomEmetteur");

        /// <summary>
        /// Identifie la propriété <see cref="CampagneCommunicationView.TypeTiers"/>.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum> TypeTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView, Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum>("TypeTiers");

        /// <summary>
        /// The static constructor subscribes the default-value, validation, step-change and
        /// initialisation handlers once for the type; the step-change and initialisation handlers
        /// write the colour properties of the view passed in the event arguments. It also sets the
        /// length limits and allowed characters on the text descriptors, so every view shares them.
        /// </summary>
        static CampagneCommunicationView()
        {
            // The handler sits on the shared instance descriptor, so one static method serves
            // every view. It reaches the view and the entity under construction only through its
            // event arguments, never through an instance field.
            CampagneCommunicationViewInstance.SetDefaultValues
            += CampagneCommunicationViewInstance_SetDefaultValues;

            // A static constructor runs once per type, so each handler here is attached exactly
            // once however many views are created. A second subscription elsewhere would merge the
            // rule and uniqueness results twice.
            CampagneCommunicationViewInstance.Validating
            += CampagneCommunicationViewInstance_Validating;

            // The step-change and initialisation handlers are attached once for the type and run
            // on the view passed in the event arguments.
            ((UpdatablePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, EtapeCreationEnum>)EtapeCreationProperty).Changed +=
            new EventHandler<UpdatablePropertyChangedEventArgs<CampagneCommunication, CampagneCommunicationView, EtapeCreationEnum>>((sender, e) => e.EntityView.EtapeCreationProperty_Changed(sender, e));
            // This subscription is where a view gets its first button colour. Within this class,
            // DonnerCouleurBouton is called only from this handler and the step-change handler, so
            // without it no colour would be set before the first step change.
            CampagneCommunicationViewInstance.Initialized +=
            new EventHandler<EntityInstancePropertyInitializedEventArgs<CampagneCommunication, CampagneCommunicationView>>((sender, e) => e.EntityView.CampagneCommunicationViewInstance_Initialized(sender, e));

            ((ValuePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, string>)NomCampagneProperty).MaxLength = CommonCst.TailleDonnees.NOM_CAMPAGNECOMMUNICATION_TAILLE;
            ((ValuePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, string>)NomCampagneProperty).FilterChar = CommonCst.CARACTERES_AUTORISES_CAMPAGNES_COMMUNICATION;
            ((ValuePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, string>)NomEmetteurProperty).MaxLength = CommonCst.TailleDonnees.NOM_EMETTEURCAMPAGNECOMMUNICATION_TAILLE;
            ((ValuePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, string>)NomEmetteurProperty).FilterChar = CommonCst.CARACTERES_AUTORISES_CAMPAGNES_COMMUNICATION;
            ((ValuePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, string>)EmailEmetteurProperty).MaxLength = CommonCst.TailleDonnees.EMAIL_CFGIP_TAILLE;
            ((ValuePropertyDescriptor<CampagneCommunication, CampagneCommunicationView, string>)EmailReponseProperty).MaxLength = CommonCst.TailleDonnees.EMAIL_CFGIP_TAILLE;
        }

        #endregion

        /// <summary>
        /// Permet de récupérer le nom l'icône 'Modifier/Valider' de l'étape Création
        /// </summary> 
        [Data.DependOnAttribute("EtapeCreation")]
        public object IconeEtapeCreation
        {
            // Returns an object rather than a typed image because it hands back whatever the
            // application resource dictionary holds under the key.
            get
            {
                // Only the Creation step gets the edit icon on the first button; every later step,
                // and any enum value not named here, falls to the validated icon. Example:
                // EtapeCreation = Stats fails this test and yields IconeFlatValide.
                if (this.EtapeCreation == EtapeCreationEnum.Creation)
                {
                    // The WPF ResourceDictionary indexer returns null for a missing key instead of
                    // throwing, so a renamed resource shows as no icon rather than an error.
                    return Application.Current.Resources["IconeFlatModifierBlanc"];
                }
                else
                {
                    return Application.Current.Resources["IconeFlatValide"];
                }
            }
        }

        /// <summary>
        /// Permet de récupérer le nom l'icône 'Modifier/Valider' de l'étape Destinataire
        /// </summary> 
        [Data.DependOnAttribute("EtapeCreation")]
        public object IconeEtapeDestinataires
        {
            // Three-way choice: the current step gets the edit icon, the earlier Creation step
            // gets the empty-key lookup, and any later step gets the validated icon.
            get
            {
                // Example: EtapeCreation = Message fails this test and the Creation test below, so
                // the else branch returns IconeFlatValide, marking recipients as done.
                if (this.EtapeCreation == EtapeCreationEnum.Destinataire)
                {
                    return Application.Current.Resources["IconeFlatModifierBlanc"];
                }
                else if (this.EtapeCreation == EtapeCreationEnum.Creation)
                {
                    // Reached only while the campaign is still at Creation, before the recipient
                    // step has been reached.
                    return Application.Current.Resources[""];
                }
                else
                {
                    return Application.Current.Resources["IconeFlatValide"];
                }
            }
        }

        /// <summary>
        /// Permet de récupérer le nom l'icône 'Modifier/Valider' de l'étape Message
        /// </summary> 
        [Data.DependOnAttribute("EtapeCreation")]
        public object IconeEtapeMessages
        {
            // Mirrors the recipient getter one step further along, with the order of tests
            // reversed: it checks the final step first, then the two earlier steps, and leaves
            // Message to the else branch.
            get
            {
                // Stats is the only step after Message in this enum's handled values, so it alone
                // marks messages as validated.
                if (this.EtapeCreation == EtapeCreationEnum.Stats)
                {
                    return Application.Current.Resources["IconeFlatValide"];
                }
                else if (this.EtapeCreation == EtapeCreationEnum.Creation || this.EtapeCreation == EtapeCreationEnum.Destinataire)
                {
                    // Both earlier steps share this branch, because messages cannot be edited
                    // before creation and recipients are settled.
                    return Application.Current.Resources[""];
                }
                else
                {
                    // Reached for Message and for any enum value not tested above, so an
                    // unexpected step would show the edit icon here.
                    return Application.Current.Resources["IconeFlatModifierBlanc"];
                }
            }
        }

        /// <summary>
        /// Permet de récupérer le nom l'icône 'Edition/Voir' de l'étape Stats
        /// </summary> 
        [Data.DependOnAttribute("EtapeCreation")]
        public object IconeEtapeStats
        {
            // Unlike the other three icon getters, this one has only two outcomes, because the
            // statistics step has no earlier "edit" state.
            get
            {
                // Example: EtapeCreation = Message fails this test and takes the empty-key lookup
                // below; only Stats gets the statistics icon.
                if (this.EtapeCreation == EtapeCreationEnum.Stats)
                {
                    return Application.Current.Resources["IconeFlatStatistiquesBlanc"];
                }
                else
                {
                    return Application.Current.Resources[""];
                }
            }
        }

        //
        //  création
        //
        /// <summary>
        /// Couleur des boutons des étapes de création
        /// </summary>
        public Brush CouleurBoutonCreation
        {
            // Reads the brush stored on the view, not on the entity, so the colour is never saved
            // with the campaign.
            get
            {
                // Within this class, only DonnerCouleurBouton writes this value, and only when the
                // step is Creation. Until then the getter returns whatever default the descriptor
                // holds.
                return this.GetValue<Brush>(CouleurBoutonCreationProperty);
            }

            // Public so bindings or callers can override the colour; DonnerCouleurBouton writes
            // through this same setter.
            set
            {
                // Stores the brush through the view-value descriptor declared at the top of the
                // class.
                this.SetValue<Brush>(CouleurBoutonCreationProperty, value);
            }
        }

        //
        //  Liste
        //
        /// <summary>
        /// Couleur des boutons des étapes de liste
        /// </summary>
        public Brush CouleurBoutonListe
        {
            // Button colour for the recipient-list step, written by DonnerCouleurBouton when the
            // step is Destinataire.
            get
            {
                // Nothing in this class resets the brush, so once set it stays when the step moves
                // on.
                return this.GetValue<Brush>(CouleurBoutonListeProperty);
            }

            // DonnerCouleurBouton assigns through this setter when the step becomes Destinataire.
            set
            {
                // Stored on CouleurBoutonListeProperty, a view-only descriptor with no entity
                // field behind it.
                this.SetValue<Brush>(CouleurBoutonListeProperty, value);
            }
        }

        //
        // Message
        //
        /// <summary>
        /// Couleur des boutons des étapes de message
        /// </summary>
        public Brush CouleurBoutonMessage
        {
            // Button colour for the message step, written by DonnerCouleurBouton when the step is
            // Message.
            get
            {
                // As with the other step brushes, the value reflects the furthest steps reached
                // through this view, not only the current one.
                return this.GetValue<Brush>(CouleurBoutonMessageProperty);
            }

            // DonnerCouleurBouton assigns through this setter when the step becomes Message.
            set
            {
                // Stored on CouleurBoutonMessageProperty.
                this.SetValue<Brush>(CouleurBoutonMessageProperty, value);
            }
        }

        //
        // Stat
        //
        /// <summary>
        /// Couleur des boutons des étapes de stat
        /// </summary>
        public Brush CouleurBoutonStats
        {
            // Button colour for the statistics step, written by DonnerCouleurBouton when the step
            // is Stats.
            get
            {
                // Returns the stored brush; no colour is computed here.
                return this.GetValue<Brush>(CouleurBoutonStatsProperty);
            }

            // DonnerCouleurBouton assigns through this setter when the step becomes Stats.
            set
            {
                // Stored on CouleurBoutonStatsProperty.
                this.SetValue<Brush>(CouleurBoutonStatsProperty, value);
            }
        }

        //
        //  Droit
        //
        /// <summary>
        /// Droit pour l'accès aux messages
        /// </summary>
        public RightType BoutonMessageRightType
        {
            // The getter derives the right from EtapeCreation on each read instead of reading
            // BoutonMessageRightTypeProperty.
            get
            {
                // Example: at Message the button gets Lecture; at Creation, Destinataire or Stats
                // it gets None.
                if (this.EtapeCreation == EtapeCreationEnum.Message)
                {
                    return RightType.Lecture;
                }
                else
                {
                    return RightType.None;
                }
            }
            set
            {
                this.SetValue<RightType>(BoutonMessageRightTypeProperty, value);
            }
        }


        /// <summary>
        /// An instance method, but it works on e.EntityView, the view the static lambda in the
        /// constructor passes in, which is this same instance.
        /// </summary>
        private void CampagneCommunicationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CampagneCommunication, CampagneCommunicationView> e)
        {
            // Passes the step the entity was loaded with, so a campaign reopened at Message
            // colours the message button straight away.
            e.EntityView.DonnerCouleurBouton(e.EntityView.EtapeCreation);
        }

        /// <summary>
        /// Called through the static lambda whenever the EtapeCreation descriptor raises Changed.
        /// </summary>
        private void EtapeCreationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CampagneCommunication, CampagneCommunicationView, EtapeCreationEnum> e)
        {            
            // Reads the step back from the view rather than from the event arguments, so the
            // colour follows the value the view holds after the change.
            e.EntityView.DonnerCouleurBouton(e.EntityView.EtapeCreation);
        }

        /// <summary>
        /// Colours only the button matching the given step and leaves the other three brushes
        /// untouched. Example: moving from Creation to Destinataire sets CouleurBoutonCreation
        /// first and then CouleurBoutonListe, and both keep the colour.
        /// </summary>
        private void DonnerCouleurBouton(EtapeCreationEnum etape)
        {
            // An enum value without a case here changes no brush.
            switch (etape)
            {
                case EtapeCreationEnum.Creation:
                    // BrushConverter parses the shared colour constant into a new Brush on each
                    // call. A value it cannot parse makes ConvertFrom throw, so the step change
                    // would fail at this point.
                    this.CouleurBoutonCreation = (Brush)(new BrushConverter().ConvertFrom(CommonCst.COULEUR_CELLULE_CAMPAGNECOMMUNICATION)); break;

                case EtapeCreationEnum.Destinataire:
                    // Same shared colour constant, applied to the recipient-list button.
                    this.CouleurBoutonListe = (Brush)(new BrushConverter().ConvertFrom(CommonCst.COULEUR_CELLULE_CAMPAGNECOMMUNICATION)); break;

                case EtapeCreationEnum.Message:
                    // Same shared colour constant, applied to the message button.
                    this.CouleurBoutonMessage = (Brush)(new BrushConverter().ConvertFrom(CommonCst.COULEUR_CELLULE_CAMPAGNECOMMUNICATION)); break;

                case EtapeCreationEnum.Stats:
                    // Same shared colour constant, applied to the statistics button.
                    this.CouleurBoutonStats = (Brush)(new BrushConverter().ConvertFrom(CommonCst.COULEUR_CELLULE_CAMPAGNECOMMUNICATION)); break;                
            }            
        }

        #region Import 10

        /// <summary>
        /// Contrôle l'entité en cours de modification.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        private static void CampagneCommunicationViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView> e)
        {
            // Rule checks run on UpdatingEntity, the copy being edited, and their outcome is
            // merged into the result the framework inspects.
            e.BusinessResult.Merge(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationRules.Controler(e.EntityView.UpdatingEntity));

            // The uniqueness check goes through the service locator, so it needs a registered
            // ICampagneCommunicationService. It runs even when the rule checks above already
            // reported errors, because nothing inspects the merged result between the two calls.
            e.BusinessResult.Merge(ServiceProviderHelper<ICampagneCommunicationService>.Instance.ControlerUniciteNomCampagneCommunication(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// Initialiser les valeurs par défaut
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        private static void CampagneCommunicationViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.GRC.CampagneCommunication, Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView> e)
        {
            // Base defaults come first; every later assignment only overrides the sender fields
            // and EntrepriseId on top of them.
            CampagneCommunicationRules.Initialiser(e.NewEntity);

            // Without a Module the parameter and company services cannot be located, so the entity
            // keeps only the Initialiser defaults.
            if (e.EntityView.Module != null)
            {
                // The campaign parameter element is fetched through the module's cached UI
                // service. The cast to the cache base class is what exposes DonnerElement.
                BusinessResult<ParamCampagneCommunication> result = ((UIServiceEntityCacheBase<ParamCampagneCommunicationUIService, Guid, ParamCampagneCommunication>)e.EntityView.Module.InstanceFor<ParamCampagneCommunicationUIService>(UIServiceEntityCacheBase<ParamCampagneCommunicationUIService, Guid, ParamCampagneCommunication>.DefaultDescription)).DonnerElement();
                // A failed result skips only the parameter defaults; execution still goes on to
                // the domain lookup below.
                if (e.EntityView.CheckBusinessResult(result))
                {
                    // A successful call can still yield no parameter element, in which case the
                    // sender fields stay as Initialiser left them.
                    if (result.Value != null)
                    {
                        // These three values may themselves be blank; the company fallback below
                        // fills any field that is still blank after trimming.
                        e.NewEntity.NomEmetteur = result.Value.NomEmetteurDefaut;
                        e.NewEntity.EmailEmetteur = result.Value.EmailEmetteurDefaut;
                        e.NewEntity.EmailReponse = result.Value.EmailReponseDefaut;
                    }
                }
                // One result variable is reused for both the domain and the company lookups; each
                // out argument overwrites the previous outcome before it is checked.
                BusinessResult result2;
                // Domain information comes from the common data provider's own UI service, not
                // from a service located directly on the module.
                InfosDomaine domaine = ((UIServiceEntityCacheBase<InfosDomaineUIService, EntityKey, InfosDomaine>)e.EntityView.Module.InstanceFor<CommonDataProvider>(DataProviderGCBase<CommonDataProvider, CommonRequetesCache>.DefaultDescription).InfosDomaineUIService).DonnerElement(out result2);
                // If the domain lookup fails or returns nothing, EntrepriseId keeps its initial
                // value and the company fallback is skipped entirely.
                if (e.EntityView.CheckBusinessResult(result2) && domaine != null)
                {
                    // The campaign is tied to the domain's company identifier whether or not the
                    // sender fields still need filling.
                    e.NewEntity.EntrepriseId = domaine.SocieteId;
                    // The company is loaded only if at least one of the three fields is null,
                    // empty or whitespace. Example: parameters give a name and sender address but
                    // a reply address of "  ", so this test passes and only the reply address is
                    // filled below.
                    if (StringHelperGc.IsNullOrEmptyWithTrim(e.NewEntity.EmailReponse) || StringHelperGc.IsNullOrEmptyWithTrim(e.NewEntity.EmailEmetteur) || StringHelperGc.IsNullOrEmptyWithTrim(e.NewEntity.NomEmetteur))
                    {
                        // The company record is looked up by the same SocieteId just stored on the
                        // entity.
                        EntrepriseFacturante entreprise = ((UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>)e.EntityView.Module.InstanceFor<EntrepriseFacturanteUIService>(UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription)).DonnerElement(domaine.SocieteId, out result2);
                        if (e.EntityView.CheckBusinessResult(result2) && entreprise != null)
                        {
                            // Takes the first email flagged as default; the same address serves
                            // for both sender and reply.
                            Email email = entreprise.Emails.Find((Email x) => { return x.Defaut; });
                            // When the company has no default email, both addresses keep their
                            // earlier values, possibly blank.
                            if (email != null)
                            {
                                // Each address is filled on its own, so a value already taken from
                                // the parameters is never overwritten.
                                if (StringHelperGc.IsNullOrEmptyWithTrim(e.NewEntity.EmailEmetteur)) e.NewEntity.EmailEmetteur = email.Adresse;
                                if (StringHelperGc.IsNullOrEmptyWithTrim(e.NewEntity.EmailReponse)) e.NewEntity.EmailReponse = email.Adresse;
                            }
                            // Every link of the chain is checked, because any missing level leaves
                            // no name to copy.
                            if (entreprise.Dossier != null && entreprise.Dossier.Entreprise != null && entreprise.Dossier.Entreprise.Description != null) 
                            {
                                // The sender name is taken from the company only when neither
                                // Initialiser nor the parameters supplied one.
                                if (StringHelperGc.IsNullOrEmptyWithTrim(e.NewEntity.NomEmetteur))
                                {
                                    // The company's Denomination is preferred; Nom is used only
                                    // when Denomination is blank.
                                    if (!StringHelperGc.IsNullOrEmptyWithTrim(entreprise.Dossier.Entreprise.Description.Denomination))
                                    {
                                        e.NewEntity.NomEmetteur = entreprise.Dossier.Entreprise.Description.Denomination;
                                    }
                                    else
                                    {
                                        // Nom is copied without a blank check, so the sender name
                                        // can stay empty if both company names are.
                                        e.NewEntity.NomEmetteur = entreprise.Dossier.Entreprise.Description.Nom;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nullable link to a period of a commercial action; null means the campaign has none.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Guid> ActionCommercialePeriodeId
        {
            get
            {
                // Reads go through the entity-value descriptor, so the value comes from the
                // underlying entity, not from a field of the view.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.ActionCommercialePeriodeIdProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.ActionCommercialePeriodeIdProperty, value);
            }
        }
        /// <summary>
        /// Send channel of the campaign, held as an enum value and never null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.GRC.CanalEnvoiEnum CanalEnvoi
        {
            get
            {
                // Read through CanalEnvoiProperty.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.CanalEnvoiProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.CanalEnvoiProperty, value);
            }
        }
        /// <summary>
        /// Text field with no length limit or character filter set in the static constructor,
        /// unlike the name fields.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeOdyssey
        {
            get
            {
                // May return null, because nothing in this class gives it a default.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.CodeOdysseyProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.CodeOdysseyProperty, value);
            }
        }
        /// <summary>
        /// Nullable creation date; this class neither defaults nor checks it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DtCreation
        {
            get
            {
                // Null until the entity carries a date.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.DtCreationProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.DtCreationProperty, value);
            }
        }
        /// <summary>
        /// Nullable send date; this class neither defaults nor checks it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DtEnvoi
        {
            get
            {
                // Null until the entity carries a send date.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.DtEnvoiProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.DtEnvoiProperty, value);
            }
        }
        /// <summary>
        /// Sender address, limited by EMAIL_CFGIP_TAILLE in the static constructor but with no
        /// character filter. The defaults handler fills it from the parameters or from the
        /// company's default email.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EmailEmetteur
        {
            get
            {
                // The value is read through the descriptor whose MaxLength the static constructor
                // sets.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EmailEmetteurProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EmailEmetteurProperty, value);
            }
        }
        /// <summary>
        /// Reply address, with the same length limit and the same two-source defaulting as the
        /// sender address.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EmailReponse
        {
            get
            {
                // The value is read through the descriptor whose MaxLength the static constructor
                // sets.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EmailReponseProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EmailReponseProperty, value);
            }
        }
        /// <summary>
        /// Non-nullable company identifier, set by the defaults handler from the domain's SocieteId
        /// when the domain lookup succeeds.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid EntrepriseId
        {
            get
            {
                // Still holds whatever Initialiser gave it when there was no Module or the domain
                // lookup failed.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EntrepriseIdProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EntrepriseIdProperty, value);
            }
        }
        /// <summary>
        /// Nullable flag, so the field can be true, false or unset.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> EstEnvoyee
        {
            get
            {
                // Callers must handle null as a third state, distinct from false.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EstEnvoyeeProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EstEnvoyeeProperty, value);
            }
        }
        /// <summary>
        /// Nullable flag, so the field can be true, false or unset.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> EstTerminee
        {
            get
            {
                // Callers must handle null as a third state, distinct from false.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EstTermineeProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EstTermineeProperty, value);
            }
        }
        /// <summary>
        /// Nullable flag, so the field can be true, false or unset.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> EstVisible
        {
            get
            {
                // Callers must handle null as a third state, distinct from false.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EstVisibleProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EstVisibleProperty, value);
            }
        }
        /// <summary>
        /// The creation step drives the four icon getters, the message right and, through the
        /// Changed handler, the button colours.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.GRC.EtapeCreationEnum EtapeCreation
        {
            get
            {
                // Every icon getter and BoutonMessageRightType read this value, so they all
                // reflect the same step.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EtapeCreationProperty);
            }
            set
            {
                // Writes go through EtapeCreationProperty, the descriptor whose Changed event the
                // static constructor subscribes to recolour the buttons.
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.EtapeCreationProperty, value);
            }
        }
        /// <summary>
        /// Nullable reference to a saved filter; null when none is attached.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Guid> FiltreSauvegardeId
        {
            get
            {
                // Null when no saved filter is attached.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.FiltreSauvegardeIdProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.FiltreSauvegardeIdProperty, value);
            }
        }
        /// <summary>
        /// Nullable flag, so the field can be true, false or unset.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> GRCDestinataire
        {
            get
            {
                // Callers must handle null as a third state, distinct from false.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.GRCDestinataireProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.GRCDestinataireProperty, value);
            }
        }
        /// <summary>
        /// Nullable flag, so the field can be true, false or unset.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<bool> GRCDestinataireOuvert
        {
            get
            {
                // Callers must handle null as a third state, distinct from false.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.GRCDestinataireOuvertProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.GRCDestinataireOuvertProperty, value);
            }
        }
        /// <summary>
        /// Non-nullable identifier of the campaign; nothing in this class assigns it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            get
            {
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.IdProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.IdProperty, value);
            }
        }
        /// <summary>
        /// Nullable count; null and zero are distinct values, so callers must test for both.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<int> NbDestinataires
        {
            get
            {
                // Null when the entity carries no count.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NbDestinatairesProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NbDestinatairesProperty, value);
            }
        }
        /// <summary>
        /// Nullable count kept alongside NbDestinataires; it has the same null-versus-zero
        /// distinction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<int> NbDestinatairesPrecedent
        {
            get
            {
                // Null when the entity carries no count.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NbDestinatairesPrecedentProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NbDestinatairesPrecedentProperty, value);
            }
        }
        /// <summary>
        /// Campaign name, limited in length and to the allowed character set by the static
        /// constructor, and checked for uniqueness during validation.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomCampagne
        {
            get
            {
                // The returned value is subject to the descriptor limits set in the static
                // constructor.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NomCampagneProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NomCampagneProperty, value);
            }
        }
        /// <summary>
        /// Sender name, with the same length constant family and character filter as the campaign
        /// name. The defaults handler fills it from the parameters or from the company's names.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NomEmetteur
        {
            get
            {
                // Read through NomEmetteurProperty, whose limits the static constructor sets.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NomEmetteurProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.NomEmetteurProperty, value);
            }
        }
        /// <summary>
        /// Kind of third party addressed by the campaign, held as an enum value from the Tiers
        /// namespace and never null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum TypeTiers
        {
            get
            {
                // Read through TypeTiersProperty.
                return this.GetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.TypeTiersProperty);
            }
            set
            {
                this.SetValue(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationView.TypeTiersProperty, value);
            }
        }

        #endregion

    }
}
