namespace Lanlavik.GC.GestionCom.Impressions
{
    /// <summary>
    /// Un élément de l'impression d'images (ImprimerImages) : l'élément d'écran dont l'image est imprimée, avec son titre et son détail.
    /// </summary>
    public class ImpressionChamps
    {
        /// <summary>L'élément d'écran à imprimer en image.</summary>
        public System.Windows.FrameworkElement ElementFramework { get; set; }

        /// <summary>Le titre imprimé avec l'image.</summary>
        public string Titre { get; set; }

        /// <summary>Le détail imprimé avec l'image.</summary>
        public string Detail { get; set; }
    }
}
