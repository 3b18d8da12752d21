using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Interface implémentée par un cache possédant la possibilité d'être chargé de manière asynchrone.
    /// </summary>
    /// <typeparam name="TEntity">Type d'entité représentant le cache.</typeparam>
    public interface IServiceListeAsyncCache<TEntity>
    {
        /// <summary>
        /// Méthode de chargement du cache.
        /// </summary>
        /// <param name="e">Paramètre passé lors de l'évènement de chargement.</param>
        /// <returns>Resultat de l'opération.</returns>
        BusinessResult<List<TEntity>> LoadInternal(AsyncFullCacheCallBackEventArgs e);
    }
}
