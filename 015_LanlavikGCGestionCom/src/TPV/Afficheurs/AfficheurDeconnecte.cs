/*
 * Display with no communication support: its connection check sends nothing and just returns a new
 * BusinessResult with no value set.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    public class AfficheurDeconnecte
        : MaterielAfficheurBase
    {
        #region Méthodes
        #region Publiques

        /// <summary>
        /// Permet de véréfier si l'afficheur est connecté
        /// </summary>
        public override BusinessResult<bool> EstConnecte()
        {
            return new BusinessResult<bool>();
        }

        #endregion Publiques
        #endregion Méthodes
    }
};
