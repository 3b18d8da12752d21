using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Expressions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Internal;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe contenant les logiques métiers des taxes gazoles.
    /// </summary>
    public static class TaxeGazoleRules
    {
        /// <summary>
        /// Complète la liste originelle avec des mois-années échus.
        /// </summary>
        /// <param name="listeOriginale">Liste originale.</param>
        /// <param name="listeAAjouter">Liste de taxes gazole que l'on doit forcer l'ajout dans la liste.</param>
        /// <param name="AnneeCourante">Début de la période dont on veut la liste (exemple : 31/12/2016).</param>
        /// <param name="transporteurId">Transporteur de la liste.</param>
        /// <returns>Liste mois-année + le mois présent dans la liste originale.</returns>
        public static List<TaxeGazole> CompleterListeMois(List<TaxeGazole> listeOriginale, List<TaxeGazole> listeAAjouter, DateTime AnneeCourante, Guid transporteurId)
        {
            var listeToReturn = new List<TaxeGazole>();

            if (listeAAjouter != null)
            {
                foreach (var item in listeAAjouter)
                {
                    // Entries to add are kept only when no original entry starts on the same date.
                    // Duplicates inside the list to add are not removed.
                    if (listeOriginale.IsNullOrEmpty() || listeOriginale.Find(taxe => taxe.DateDebut.IsEqualTo(item.DateDebut)) == null)
                    {
                        listeToReturn.Add(item);
                    }
                }
            }

            // This covers 36 monthly steps, from two years before the reference date up to one
            // year after it, not included. Example: reference date 31/12/2016 covers 31/12/2014 to
            // 30/11/2017.
            DateTime ancienneDateDebut = AnneeCourante.AddYears(-2);
            DateTime premiereDateDebut = ancienneDateDebut;
            int nombreMois = 0;
            var dateFin = AnneeCourante.AddYears(1);
            while (ancienneDateDebut.IsLessThan(dateFin))
            {
                // Missing months get a zero rate for the carrier, unless an original entry or a
                // forced entry already covers them. Months already in the original list are not
                // returned.
                if (listeOriginale.IsNullOrEmpty() || listeOriginale.Find(taxe => taxe.DateDebut.IsEqualTo(ancienneDateDebut)) == null)
                {
                    if (listeToReturn.Find(taxe => taxe.DateDebut.IsEqualTo(ancienneDateDebut)) == null)
                    {
                        TaxeGazole taxeGazole = new TaxeGazole();
                        taxeGazole.DateDebut = ancienneDateDebut;
                        taxeGazole.Taux = 0;
                        taxeGazole.TransporteurId = transporteurId;
                        listeToReturn.Add(taxeGazole);
                    }
                }

                // Each month is computed from the first date so that a clamped day, for example
                // the 28th of February, does not carry over to the following months.
                nombreMois++;
                ancienneDateDebut = premiereDateDebut.AddMonths(nombreMois);
            }

            return listeToReturn;
        }
    }
}
