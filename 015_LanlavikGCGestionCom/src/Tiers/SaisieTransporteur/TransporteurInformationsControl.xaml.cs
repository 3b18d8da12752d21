/*
 * Code-behind for a XAML-defined control that holds no logic beyond building its layout when
 * created.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    using Lanlavik.Windows;

    /// <summary>
    /// Classe
    /// </summary>
    public partial class TransporteurInformationsControl : UIControl
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public TransporteurInformationsControl()
        {
            // Builds the elements declared in the XAML markup; they do not exist until this call
            // runs.
            this.InitializeComponent();
        }
    }
}
