using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    /// Permet de comparer deux mesures historiques au niveau de leur date et de leur heure.
    /// </summary>
    public class ComparerMesureHistoriqueParDateEtHeure : IComparer<MesureHistorique>
    {
        #region Méthode de l'interface IComparer

        /// <summary>
        /// Méthode permettant de comparer deux mesures historiques au niveau de leur date et de leur heure.
        /// </summary>
        /// <param name="x">Première mesure historique (1 représente une des mesures historiques pour la comparaison)</param>
        /// <param name="y">Deuxième mesure historique (2 représente une des mesures historiques pour la comparaison)</param>
        /// <returns>-1 si la mesure_1 &lt; mesure_2, 0 si la mesure_1 = mesure_2 ou 1 si la mesure_1 &gt; mesure_2</returns>
        /// <version>MIA 9.71</version>
        public int Compare(MesureHistorique x, MesureHistorique y)
        {
            // Ordering is by date first; the time only breaks ties.
            if (x.Dt < y.Dt)
            {
                return -1;
            }
            else if (x.Dt > y.Dt)
            {
                return 1;
            }
            else
            {
                //dates égales donc on compare les heures (une valeur nulle n'est ni inférieure ni supérieure à une autre)
                if (x.Heure < y.Heure)
                {
                    return -1;
                }
                else if (x.Heure > y.Heure)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion
    }
}
