/*
 * Lets the user edit a subject and a rich-text body, and shows a caption on an attachments button.
 * The constructor builds the XAML, points the inner root element's DataContext at the control, and
 * links the button content, the subject text box and the rich text box to IntituleBtPieceJointe,
 * Objet and Libelle. Objet and Libelle bind two-way by default, so a parent binding receives user
 * edits without having to ask for TwoWay. The caption only flows inward. VoirPieceJointeCommand
 * holds an ICommand supplied from outside and is null by default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.GRC.UIControls
{
    /// <summary>
    /// Interaction logic for DescriptionGRCControl.xaml
    /// </summary>
    public partial class DescriptionGRCControl : UIControl
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur d'un DescriptionGRCForm
        /// </summary>
        public DescriptionGRCControl()
        {
            // Must run first, because the named elements used by the links below are only created
            // here.
            InitializeComponent();
            // The DataContext is set on the inner root element rather than on the control itself.
            // The control therefore keeps the DataContext it inherits from its parent, and outside
            // bindings on its properties still resolve there.
            this.xDescriptionGRCControl.DataContext = this;
            this.CreateDataLink(this.xBTPiecesJointes, 
                ContentControl.ContentProperty, "IntituleBtPieceJointe");
            this.CreateDataLink(this.xTBObjet,
                TextBox.TextProperty, "Objet");
            // Libelle is tied to the rich text box's formatted text rather than to plain text, so
            // it holds whatever format that box produces.
            this.CreateDataLink(this.XRTBLibelle,
                ExtendedRichTextBox.FormatedTextProperty, "Libelle");
        }
        #endregion

        #region Propriétés de dépendances
        /// <summary>
        /// Intitulé du bouton pièces jointes 
        /// </summary>
        public static readonly DependencyProperty IntituleBtPieceJointeProperty =
            DependencyProperty.Register(
                "IntituleBtPieceJointe",
                typeof(string),
                typeof(DescriptionGRCControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Intitulé du bouton pièces jointes
        /// </summary>
        public string IntituleBtPieceJointe
        {
            get
            {
                return (string)GetValue(IntituleBtPieceJointeProperty);
            }
            set
            {
                SetValue(IntituleBtPieceJointeProperty, value);
            }
        }

        /// <summary>
        /// Texte representatnt l'objet du courrier
        /// </summary>
        public static readonly DependencyProperty ObjetProperty =
            DependencyProperty.Register(
                "Objet",
                typeof(string),
                typeof(DescriptionGRCControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Texte representatnt l'objet du courrier
        /// </summary>
        public string Objet
        {
            get
            {
                return (string)GetValue(ObjetProperty);
            }
            set
            {
                // Bindings and styles set the value through the dependency property system without
                // calling this setter, so any logic added here would not run for them.
                SetValue(ObjetProperty, value);
            }
        }

        /// <summary>
        /// Texte libellé du courrier
        /// </summary>
        public static readonly DependencyProperty LibelleProperty =
            DependencyProperty.Register(
                "Libelle",
                typeof(string),
                typeof(DescriptionGRCControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Texte libellé du courrier
        /// </summary>
        public string Libelle
        {
            get
            {
                return (string)GetValue(LibelleProperty);
            }
            set
            {
                SetValue(LibelleProperty, value);
            }
        }

        /// <summary>
        /// Propriété liée à la commande VoirPieceJointe
        /// </summary>
        public static readonly DependencyProperty VoirPieceJointeCommandProperty =
            DependencyProperty.Register("VoirPieceJointeCommand", typeof(ICommand), typeof(DescriptionGRCControl), new PropertyMetadata());

        /// <summary>
        /// Propriété liée à la commande VoirPieceJointe
        /// </summary>
        public ICommand VoirPieceJointeCommand
        {
            get { return (ICommand)GetValue(VoirPieceJointeCommandProperty); }
            set { SetValue(VoirPieceJointeCommandProperty, value); }
        }
        #endregion
    }
}
