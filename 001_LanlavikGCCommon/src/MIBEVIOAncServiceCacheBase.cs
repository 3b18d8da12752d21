using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
	#region Interfaces
	/// <summary>
	/// Inteface générique des services de la couche UI.
	/// </summary>
	/// <typeparam name="TTechnicalKey">Type de la clef technique.</typeparam>
	/// <typeparam name="TEntity">Types des entités gérées par le cache.</typeparam>
    public interface MIBEVIOAncServiceCacheBase<TTechnicalKey, TEntity> where TEntity : class
	{
		/// <summary>
		/// Méthode retournant un élément du cache.
		/// </summary>
		/// <param name="key">Clef de l'élément à charger.</param>
		/// <param name="br">Resultat de l'opération : message d'erreur si le retour est null ...</param>
		/// <returns>TypeElement à récupérer.</returns>
		TEntity DonnerElement(TTechnicalKey key, out BusinessResult br);
	}

    /// <summary>
    /// Interface pour un UIAncServiceCache avec CALead fixé.
    /// </summary>
    public interface MIBEVIOAncServiceCacheBase
	{

        /// <summary>
        /// Méthode permettant de récupérer le type d'entité que gère le cache
        /// </summary>
        /// <returns>Le type géré par le cache.</returns>
        Type TypeEntite();
    }
	#endregion
}
