using System;

using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe dont les méthodes correspondent à des règles de gestion indépendantes du support (WPF, Web, etc)
    /// </summary>
    public static class InfosIntervDetailRules
    {
        #region Methodes Publiques

        /// <summary>
        /// Créer une InfosIntervDetail
        /// </summary>
        /// <param name="produitId">Produit Id</param>
        /// <param name="millesimeId">Millesime Id</param>
        /// <param name="stadeId">Stade Id</param>
        /// <param name="modeleBarriqueId">Modele Barrique Id</param>
        /// <param name="id">Iserv Détail</param>
        /// <param name="intervDetailEnum">Enum IntervDetail</param>
        /// <param name="zoneLibre1Id">zone libre 1 Id</param>
        /// <param name="zoneLibre2Id">zone libre 2 Id</param>
        /// <param name="zoneLibre3Id">zone libre 3 Id</param>
        /// <param name="zoneLibre4Id">zone libre 4 Id</param>
        /// <param name="zoneLibre5Id">zone libre 5 Id</param>
        /// <returns>L'InfosIntervDetail créée</returns>
        public static InfosIntervDetail CreerInfosIntervDetail(Guid? produitId, Guid? millesimeId, Guid? stadeId, Guid? modeleBarriqueId, Guid id, IntervDetailIdEnum intervDetailEnum, Guid? zoneLibre1Id, Guid? zoneLibre2Id, Guid? zoneLibre3Id, Guid? zoneLibre4Id, Guid? zoneLibre5Id)
        {
            // Plain mapping with no checks; any of the optional ids may stay null.
            return new InfosIntervDetail()
                {
                    ProduitId = produitId,
                    MillesimeId = millesimeId,
                    StadeId = stadeId,
                    ModeleBarriqueId = modeleBarriqueId,
                    IntervDetailId = id,
                    InfoIntervDetail = intervDetailEnum,
                    ZoneLibre1Id = zoneLibre1Id,
                    ZoneLibre2Id = zoneLibre2Id,
                    ZoneLibre3Id = zoneLibre3Id,
                    ZoneLibre4Id = zoneLibre4Id,
                    ZoneLibre5Id = zoneLibre5Id
                };
        }
        #endregion
    }
}
