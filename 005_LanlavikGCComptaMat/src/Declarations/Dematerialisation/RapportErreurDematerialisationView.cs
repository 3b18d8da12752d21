namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe For Stamp de "RapportErreur"
    /// </summary>
    public partial class RapportErreurDematerialisationView : Lanlavik.Windows.Data.EntityViewBase<RapportErreurDematerialisation>
    {
        /// <summary>
        /// Retourne le nom de la colonne en fonction du Booléen
        /// </summary>
        [Lanlavik.Data.DependOn("EstVolumeEnLitre")]
        public string TitreColonneVolume
        {
            get
            {
                // A null EstVolumeEnLitre counts as false, so the header falls back to the
                // hectolitre title until the flag is set.
                return (EstVolumeEnLitre.GetValueOrDefault())
                        ? Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ColonneVolumeL")
                        : Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ColonneVolumeHl");
            }
        }

        /// <summary>
        /// Retourne le titre de la colonne.
        /// </summary>
        public static string RapportErreurImpression
        {
            get
            {
                // This is static because the form XAML reads it through x:Static for the help
                // column header, where no instance binding is available.
                return Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ColonneAide");
            }
        }
    }
}
