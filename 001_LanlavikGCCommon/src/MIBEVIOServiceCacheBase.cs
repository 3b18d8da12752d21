using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Interface générique d'un service cache permettant d'y ajouter des entités.
    /// </summary>
    /// <typeparam name="TTechnicalKey">Type de la clef technique.</typeparam>
    /// <typeparam name="TEntity">Types des entités gérées par le cache.</typeparam>
    public interface MIBEVIOServiceCacheBase<TTechnicalKey, TEntity> where TEntity : class
    {
        /// <summary>
        /// Méthode permettant d'ajouter une liste d'entités au cache.
        /// </summary>
        /// <param name="entites">Entités à ajouter.</param>
        void AjouterElements(IEnumerable<TEntity> entites);

        /// <summary>
        /// Méthode permettant d'ajouter une entité au cache.
        /// </summary>
        /// <param name="entite">Entité à ajouter.</param>
        void AjouterElement(TEntity entite);
    }
}
