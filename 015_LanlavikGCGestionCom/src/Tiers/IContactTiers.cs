namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Interface pour les vues ListViewContactTiers.
    /// </summary>
    public interface IContactTiers
    {
        /// <summary>
        /// Permet de gérer les actions UI quand la liste des contacts est chargée mais qu'elle ne contient pas d'élément.
        /// </summary>
        void ListeChargeeVide();
    }
}
