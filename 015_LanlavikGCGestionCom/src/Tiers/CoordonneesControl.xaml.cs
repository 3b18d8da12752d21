namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;

    /// <summary>
    /// Contrôle gérant la saisie des informations de coordonnées
    /// </summary>
    public partial class CoordonneesControl : UIControl
    {
        #region Membres statiques

        /// <summary>
        /// Déclaration de la propriété <see cref="OuvrirSaisieNumerosCommand"/>.
        /// </summary>
        public static readonly DependencyProperty OuvrirSaisieNumerosCommandProperty = DependencyProperty.Register("OuvrirSaisieNumerosCommand", typeof(ICommand), typeof(CoordonneesControl), new PropertyMetadata());

        /// <summary>
        /// Déclaration de la propriété <see cref="OuvrirSiteWebCommand"/>.
        /// </summary>
        public static readonly DependencyProperty OuvrirSiteWebCommandProperty = DependencyProperty.Register("OuvrirSiteWebCommand", typeof(ICommand), typeof(CoordonneesControl), new PropertyMetadata(null));

        /// <summary>
        /// Déclaration de la propriété <see cref="OuvrirSaisieEmailsCommand"/>.
        /// </summary>
        public static readonly DependencyProperty OuvrirSaisieEmailsCommandProperty = DependencyProperty.Register("OuvrirSaisieEmailsCommand", typeof(ICommand), typeof(CoordonneesControl), new PropertyMetadata());

        /// <summary>
        /// Déclaration de la propriété <see cref="TelephoneFixe"/>.
        /// </summary>
        public static readonly DependencyProperty TelephoneFixeProperty = DependencyProperty.Register("TelephoneFixe", typeof(string), typeof(CoordonneesControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="TelephonePortable"/>.
        /// </summary>
        public static readonly DependencyProperty TelephonePortableProperty = DependencyProperty.Register("TelephonePortable", typeof(string), typeof(CoordonneesControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="TelephoneFax"/>.
        /// </summary>
        public static readonly DependencyProperty TelephoneFaxProperty = DependencyProperty.Register("TelephoneFax", typeof(string), typeof(CoordonneesControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="Email"/>.
        /// </summary>
        public static readonly DependencyProperty EmailProperty = DependencyProperty.Register("Email", typeof(string), typeof(CoordonneesControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="SiteWeb"/>.
        /// </summary>
        public static readonly DependencyProperty SiteWebProperty = DependencyProperty.Register("SiteWeb", typeof(string), typeof(CoordonneesControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Déclaration de la propriété <see cref="VisibiliteSiteWeb"/>.
        /// </summary>
        public static readonly DependencyProperty VisibiliteSiteWebProperty = DependencyProperty.Register("VisibiliteSiteWeb", typeof(Visibility), typeof(CoordonneesControl), new PropertyMetadata(Visibility.Collapsed));

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordonneesControl"/> class.
        /// </summary>
        public CoordonneesControl()
            : base()
        {
            this.InitializeComponent();
            // The DataContext is set on the inner panel rather than on the control. The button
            // bindings to OuvrirSiteWebCommand and VisibiliteSiteWeb then resolve against this
            // control, while the control's own DataContext stays whatever the host screen sets.
            this.xCoordonnees.DataContext = this;
            // Each link ties a text box to a dependency property by its registered name. These
            // strings must match the names given to DependencyProperty.Register, or the field
            // silently stays unbound.
            this.CreateDataLink(this.xTelephoneFixe, TextBox.TextProperty, "TelephoneFixe");
            this.CreateDataLink(this.xTelephonePortable, TextBox.TextProperty, "TelephonePortable");
            this.CreateDataLink(this.xTelephoneFax, TextBox.TextProperty, "TelephoneFax");
            this.CreateDataLink(this.xEmail, TextBox.TextProperty, "Email");
            // OuvrirSaisieNumerosCommand and OuvrirSaisieEmailsCommand get no link here, unlike
            // OuvrirSiteWebCommand, which the markup binds to the button.
            this.CreateDataLink(this.xSiteWeb, TextBox.TextProperty, "SiteWeb");
        }

        #region Liaisons propriétés UI - propriétés de dépendances

        /// <summary>
        /// Commande déclenchant l'ouverture de la fenetre de saisie des numéros de téléphone.
        /// </summary>
        public ICommand OuvrirSaisieNumerosCommand
        {
            get { return (ICommand)GetValue(OuvrirSaisieNumerosCommandProperty); }
            set { SetValue(OuvrirSaisieNumerosCommandProperty, value); }
        }

        /// <summary>
        /// Commande déclenchant l'ouverture de la fenetre de saisie des emails.
        /// </summary>
        public ICommand OuvrirSaisieEmailsCommand
        {
            get { return (ICommand)GetValue(OuvrirSaisieEmailsCommandProperty); }
            set { SetValue(OuvrirSaisieEmailsCommandProperty, value); }
        }

        /// <summary>
        /// Commande déclenchant l'ouverture du site web.
        /// </summary>
        public ICommand OuvrirSiteWebCommand
        {
            // With the default of null, the web site button has no command until the host binds
            // one.
            get { return (ICommand)GetValue(OuvrirSiteWebCommandProperty); }
            set { SetValue(OuvrirSiteWebCommandProperty, value); }
        }

        /// <summary>
        /// Demande le numéro de téléphone fixe.
        /// </summary>
        public string TelephoneFixe
        {
            // Text properties bind two-way by default and start as an empty string, so an unbound
            // field reads "" rather than null.
            get { return (string)GetValue(TelephoneFixeProperty); }
            set { SetValue(TelephoneFixeProperty, value); }
        }

        /// <summary>
        /// Demande le numéro de téléphone portable.
        /// </summary>
        public string TelephonePortable
        {
            get { return (string)GetValue(TelephonePortableProperty); }
            set { SetValue(TelephonePortableProperty, value); }
        }

        /// <summary>
        /// Demande le numéro de fax.
        /// </summary>
        public string TelephoneFax
        {
            get { return (string)GetValue(TelephoneFaxProperty); }
            set { SetValue(TelephoneFaxProperty, value); }
        }

        /// <summary>
        /// Demande l'adresse email.
        /// </summary>
        public string Email
        {
            get { return (string)GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }

        /// <summary>
        /// Demande l'adresse du site web.
        /// </summary>
        public string SiteWeb
        {
            get { return (string)GetValue(SiteWebProperty); }
            set { SetValue(SiteWebProperty, value); }
        }

        /// <summary>
        /// Demande la visibilité du lien vers le site web
        /// </summary>
        public Visibility VisibiliteSiteWeb
        {
            // The default is Collapsed, so the web site button stays hidden until the host sets
            // this to Visible.
            get { return (Visibility)GetValue(VisibiliteSiteWebProperty); }
            set { SetValue(VisibiliteSiteWebProperty, value); }
        }

        #endregion
    }
}
