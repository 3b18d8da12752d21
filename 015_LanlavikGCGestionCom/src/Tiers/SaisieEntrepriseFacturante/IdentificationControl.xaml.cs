using Lanlavik.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    /// <summary>
    /// Contrôle représentant les informations de l'entreprise facturante (identification, adresses et coordonnées)
    /// </summary>
    public partial class IdentificationControl : UIControl
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public IdentificationControl()
        {
            InitializeComponent();

            // Loaded can fire again each time the control re-enters the visual tree, so the code
            // field regains focus every time.
            this.Loaded += new RoutedEventHandler(IdentificationControl_Loaded);
        }

        void IdentificationControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set here rather than in the constructor because an element not yet in the
            // visual tree cannot take focus.
            DonnerFocusSurCode();
        }

        /// <summary>
        /// Donne le focus au champ "Code entreprise"
        /// </summary>
        public void DonnerFocusSurCode()
        {
            UIFocusManager.SetFocus(xCode);
        }
    }
}
