using System.Windows;

using Lanlavik.Windows.Controls;

using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    /// <summary>
    /// Logique d'interaction pour TransporteurCoordonneescontrol.xaml
    /// </summary>
    public partial class TransporteurCoordonneesControl : UIControl
    {
        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public TransporteurCoordonneesControl()
        {
            InitializeComponent();

            // Focus is given on Loaded because an element not yet in the visual tree cannot take
            // keyboard focus.
            Loaded += this.TransporteurCoordonneesControl_Loaded;
        }
        /// <summary>
        /// Evènement levé au chargement graphique de notre controle
        /// </summary>
        private void TransporteurCoordonneesControl_Loaded(object sender, RoutedEventArgs e)
        {
            DonnerFocusSurDenomination();
        }
        #endregion

        /// <summary>
        /// Donne le focus sur la dénomination
        /// </summary>
        public void DonnerFocusSurDenomination()
        {
            // The inner element is looked up by the name "xDenomination" inside the company-name
            // control, so renaming that element breaks this focus call without a compile error.
            GCUIFocusManager.DonnerFocusSurIInputElementAPartirDeSonNom(this.xDenominationEntreprise, "xDenomination");
        }
    }
}
