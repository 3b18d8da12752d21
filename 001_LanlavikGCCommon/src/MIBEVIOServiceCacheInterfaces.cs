using System;
using System.Collections.Generic;
using System.Collections;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    #region Interfaces
    /// <summary>
    /// Interface pour un service cache appelant un service GS possédant 
    /// une methode Lire qui retourne 1 élément.
    /// </summary>
    public interface MIBEVIOServiceEntityCacheBase : MIBEVIOAncServiceCacheBase
    {
        /// <summary>
        /// Méthode permettant d'ajouter une entité au cache, cette entité devra être castée au type attaché à ce
        /// cache pour pouvoir être ajoutée.
        /// </summary>
        /// <param name="element">Entité correspondante au type géré par ce cache.</param>
        bool AjouterElementAuCache(object element);
    }
    /// <summary>
    /// Interface pour un service cache appelant un service GS possédant 
    /// une methode Lire qui retourne une liste.
    /// </summary>
    public interface MIBEVIOServiceListeCacheBase : MIBEVIOAncServiceCacheBase
    {
        /// <summary>
        /// Méthode permettant d'ajouter et de trier une liste d'élément au cache, cette liste devra être castée 
        /// au type attaché à ce cache pour pouvoir être ajoutée.
        /// </summary>
        /// <param name="liste">Liste d'entités correspondantes au type géré par ce cache.</param>
        bool AjouterListeAuCache(IList liste);
    }
    #endregion
}
