namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// Contrôle gérant la saisie des informations d'identifiants liés à un tiers qui est une personne physique
    /// </summary>
    public partial class IdentifiantsPersonnePhysiqueControl : UIControl
    {
        #region Membres statiques

        /// <summary>
        /// Déclaration de la propriété <see cref="CodeRightType"/>.
        /// </summary>
        public static readonly DependencyProperty CodeRightTypeProperty = DependencyProperty.Register("CodeRightType", typeof(RightType), typeof(IdentifiantsPersonnePhysiqueControl), new PropertyMetadata(RightType.Readable));

        /// <summary>
        /// Déclaration de la propriété <see cref="Code"/>.
        /// </summary>
        public static readonly DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(IdentifiantsPersonnePhysiqueControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="TitreId"/>.
        /// </summary>
        public static readonly DependencyProperty TitreIdProperty = DependencyProperty.Register("TitreId", typeof(Guid?), typeof(IdentifiantsPersonnePhysiqueControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="NomUsage"/>.
        /// </summary>
        public static readonly DependencyProperty NomUsageProperty = DependencyProperty.Register("NomUsage", typeof(string), typeof(IdentifiantsPersonnePhysiqueControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="Prenom"/>.
        /// </summary>
        public static readonly DependencyProperty PrenomProperty = DependencyProperty.Register("Prenom", typeof(string), typeof(IdentifiantsPersonnePhysiqueControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentifiantsPersonnePhysiqueControl"/> class.
        /// </summary>
        public IdentifiantsPersonnePhysiqueControl()
            : base()
        {
            this.InitializeComponent();
            // Bindings inside the panel resolve against this control, while the control's own
            // DataContext is left to the host.
            this.xIdentifiantsPersonnePhysiqueControl.DataContext = this;
            this.CreateDataLink(this.xTextBoxCode, TextBox.TextProperty, "Code");
            // The title lookup binds its selected key, not text, to the nullable TitreId. Null
            // means no title is selected.
            this.CreateDataLink(this.xLookupTitre, Lanlavik.Windows.Controls.Lookup.SelectedKeyProperty, "TitreId");
            // The name box is linked to NomUsage, the registered property name, not to a "Nom"
            // property.
            this.CreateDataLink(this.xTextBoxNom, TextBox.TextProperty, "NomUsage");
            // Each link name must match a name given to DependencyProperty.Register, or the field
            // stays unbound.
            this.CreateDataLink(this.xTextBoxPrenom, TextBox.TextProperty, "Prenom");
        }

        #region Liaisons propriétés UI - propriétés de dépendances

        /// <summary>
        /// type des droits pour le code tiers
        /// </summary>
        public RightType CodeRightType
        {
            // Defaults to Readable. The constructor links no control to this property, so any
            // effect depends on bindings set elsewhere.
            get { return (RightType)GetValue(CodeRightTypeProperty); }
            set { SetValue(CodeRightTypeProperty, value); }
        }

        /// <summary>
        /// Récupère ou met à jour le code du tiers.
        /// </summary>
        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        /// <summary>
        /// Demande l'identifiant du titre du tiers.
        /// </summary>
        public Guid? TitreId
        {
            // Two-way by default with a null start, so the control reports no title until one is
            // picked.
            get { return (Guid?)GetValue(TitreIdProperty); }
            set { SetValue(TitreIdProperty, value); }
        }

        /// <summary>
        /// Demande le Nom du tiers.
        /// </summary>
        public string NomUsage
        {
            get { return (string)GetValue(NomUsageProperty); }
            set { SetValue(NomUsageProperty, value); }
        }

        /// <summary>
        /// Demande le Prénom du tiers.
        /// </summary>
        public string Prenom
        {
            get { return (string)GetValue(PrenomProperty); }
            set { SetValue(PrenomProperty, value); }
        }
        #endregion
    }
}
