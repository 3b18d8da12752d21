using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC.UIControls
{
    /// <summary>
    /// Interaction logic for CliFourSocieteGRCControl.xaml
    /// </summary>
    public partial class CliFourSocieteGRCControl : UIControl, IComponentConnector
    {
        #region Constructeurs
        /// <summary>
        /// Constructeur d'un CliFourSocieteGRCControl
        /// </summary>
        public CliFourSocieteGRCControl()
        {
            InitializeComponent();
            // Only the inner panel gets this control as data context, so the group box headers
            // bind to the two title properties while the control's own context stays whatever the
            // host supplies.
            this.xCliFourSocieteGRC.DataContext = this;
            // The selected keys of the staff lookup are kept in sync with ListeCollaborateurId by
            // name, so renaming that property without changing this string breaks the link
            // silently.
            this.CreateDataLink(this.x_Lookup_Collaborateur,
                Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty,
                "ListeCollaborateurId");

            // Likewise the contacts lookup is linked to ListeContactId by its string name.
            this.CreateDataLink(this.x_Lookup_Contacts,
                Lanlavik.Windows.Controls.Lookup.SelectedKeysProperty,
                "ListeContactId");
        }
        #endregion

        #region Propriétés de dépendances
        /// <summary>
        /// Liste des collaborateurs identifiées par leurs Id
        /// </summary>
        public static readonly DependencyProperty ListeCollaborateurIdProperty =
            DependencyProperty.Register(
                "ListeCollaborateurId",
                typeof(IList<Guid>),
                typeof(CliFourSocieteGRCControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Liste des collaborateurs identifiées par leurs Id
        /// </summary>
        public IList<Guid> ListeCollaborateurId
        {
            get
            {
                // The default value is null, so callers must handle a missing list rather than
                // assume an empty one.
                return (IList<Guid>)GetValue(ListeCollaborateurIdProperty);
            }
            set
            {
                // Both identifier lists bind two-way by default, so a plain binding in a host form
                // receives the keys the user picks without setting a binding mode.
                SetValue(ListeCollaborateurIdProperty, value);
            }
        }

        /// <summary>
        /// Liste des contacts identifiés par leurs Id
        /// </summary>
        public static readonly DependencyProperty ListeContactIdProperty =
            DependencyProperty.Register(
                "ListeContactId",
                typeof(IList<Guid>),
                typeof(CliFourSocieteGRCControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Liste des contacts identifiés par leurs Id
        /// </summary>
        public IList<Guid> ListeContactId
        {
            get
            {
                return (IList<Guid>)GetValue(ListeContactIdProperty);
            }
            set
            {
                SetValue(ListeContactIdProperty, value);
            }
        }

        /// <summary>
        /// Intitulé de la liste des collaborateurs qui sera afféchée à l'utilisateur
        /// </summary>
        public static readonly DependencyProperty IntituleListeCollaCliFourProperty =
            DependencyProperty.Register(
                "IntituleListeCollaCliFour",
                typeof(string),
                typeof(CliFourSocieteGRCControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Intitulé de la liste des collaborateurs qui sera afféchée à l'utilisateur
        /// </summary>
        public string IntituleListeCollaCliFour
        {
            get
            {
                // The title properties default to an empty string and bind one-way by default;
                // they only feed group box headers.
                return (string)GetValue(IntituleListeCollaCliFourProperty);
            }
            set
            {
                SetValue(IntituleListeCollaCliFourProperty, value);
            }
        }

        /// <summary>
        /// Intitulé de la liste des collaborateurs de la société qui sera afféchée à l'utilisateur
        /// </summary>
        public static readonly DependencyProperty IntituleListeCollaSocieteProperty =
            DependencyProperty.Register(
                "IntituleListeCollaSociete",
                typeof(string),
                typeof(CliFourSocieteGRCControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Intitulé de la liste des collaborteurs de la société qui sera afféchée à l'utilisateur
        /// </summary>
        public string IntituleListeCollaSociete
        {
            get
            {
                return (string)GetValue(IntituleListeCollaSocieteProperty);
            }
            set
            {
                SetValue(IntituleListeCollaSocieteProperty, value);
            }
        }
        #endregion
    }
}
