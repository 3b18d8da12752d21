using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe métier liée à la déclaration d'alcool individuelle
    /// </summary>
    public static class DAIRules
    {

        /// <summary>
        /// Affecter Ordre Tri au Vin Alcool
        /// Les vins suspendus sont placés après les vins acquittés
        /// </summary>
        /// <param name="listeVinAlc">Liste des Vins</param>
        /// <param name="listeVinAlcArrete">Liste des Vins Arrêtés</param>
        /// <param name="listeIterationSTOCKFINCPG">Liste des Itérations Vins</param>
        /// <param name="statutDeclarant">Statut Déclarant</param>
        public static void AffecterOrdreTriAIterationsFinCampagne (List<VinAlc> listeVinAlc, List<Guid> listeVinAlcArrete, List<DAIIterationSTOCKFINCPG> listeIterationSTOCKFINCPG, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // If any of the three lists is null, nothing is reordered and the iterations keep
            // their current OrdreTri.
            if (listeVinAlc == null || listeVinAlcArrete == null || listeIterationSTOCKFINCPG == null)
            {
                return;
            }

            // Only wines that are not in the stopped list get a rank, so stopped wines do not
            // leave gaps in the numbering.
            List<Guid> listVinActif = new List<Guid>();
            //Process vins actifs
            foreach (VinAlc item in listeVinAlc)
            {
                if (listeVinAlcArrete.IndexOf (item.Id) == -1)
                {
                    listVinActif.Add(item.Id);
                }
            }

            //Process iteration
            foreach (DAIIterationSTOCKFINCPG item in listeIterationSTOCKFINCPG)
            {
                // The rank is the wine's 1-based position among active wines. A wine that is
                // stopped or unknown gets IndexOf = -1, so OrdreTri becomes 0.
                item.OrdreTri = listVinActif.IndexOf(item.VinAlcId) + 1;

                if (statutDeclarant != ParametreCst.StatutDeclarantEnum.AucunStatutDeclarant)
                {
                    if (String.Compare(item.DetentionDroitCode, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Half the list size is added on the assumption that each wine has one
                        // suspended and one paid line. For example, 3 wines give 6 lines, so
                        // suspended lines move from 1..3 to 4..6 and sort after the paid ones.
                        item.OrdreTri += listeIterationSTOCKFINCPG.Count / 2;
                    }
                }
               
            }
        }

        /// <summary>
        /// Alimenter List Iteration Stock Fin Campagne
        /// Les vins suspendus peuvent être créés ou acquittés ; il peut n'y avoir qu'un seul type de vin
        /// </summary>
        /// <param name="listeVinAlc">Liste des Vins</param>
        /// <param name="listeIterationSTOCKFINCPG">Liste des Itérations Vins</param>
        /// <param name="statutDeclarant">Statut Déclarant</param>
        public static void CompleterListeIterationStockFinCampagneParDefaut(List<VinAlc> listeVinAlc, List<DAIIterationSTOCKFINCPG> listeIterationSTOCKFINCPG, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            if (listeVinAlc == null || listeIterationSTOCKFINCPG == null)
                return;

            foreach (VinAlc vinAlc in listeVinAlc)
            {
                // An existing line for this wine, of either holding type, means the wine is taken
                // as already covered and no line is added.
                DAIIterationSTOCKFINCPG item = listeIterationSTOCKFINCPG.Find(delegate(DAIIterationSTOCKFINCPG s) { return GuidHelper.IsEqual(s.VinAlcId, vinAlc.Id); });
                if (item == null)//Rattrapage si vinAlc a été créé entre temps
                {
                    item = new DAIIterationSTOCKFINCPG {
                        VinAlcId = vinAlc.Id,
                        VinAlcCode = vinAlc.Code
                    };
                    // With a declarant status, the first missing line is the suspended one. With
                    // no status, the line is left without a holding code.
                    if (statutDeclarant != ParametreCst.StatutDeclarantEnum.AucunStatutDeclarant)
                        item.DetentionDroitCode = ParametreCst.DetentionDroitCode.Suspendu;
  
                    listeIterationSTOCKFINCPG.Add(item);

                    // With a declarant status, each wine added here gets a pair: one suspended
                    // line and one paid line. This matches the half-list offset used when sorting.
                    if (statutDeclarant != ParametreCst.StatutDeclarantEnum.AucunStatutDeclarant)
                    {
                        // point 4 du besoin 11.
                        item = new DAIIterationSTOCKFINCPG {
                            VinAlcId = vinAlc.Id,
                            VinAlcCode = vinAlc.Code,
                            DetentionDroitCode = ParametreCst.DetentionDroitCode.Acquitte
                        };
                        listeIterationSTOCKFINCPG.Add(item);
                    }
                }
            }



        }
        

        /// <summary>
        ///  Donner le nombre de mois à prendre en compte en fonction du moi de création du premier mouvement pour calculer le volume
        /// </summary>
        /// <param name="datePremierMouvement">La date du premier mouvement</param>
        /// <param name="campagne">Campagne</param>
        /// <returns>Le nombre de mois à prendre en compte entre la date de création du mouvement et la fin de campagne</returns>
        public static int DeterminerNombreMoisAvecStockSelonPremierMouvement(DateTime datePremierMouvement, Campagne campagne)
        {
            Requires.NotNull(campagne, "campagne");
            // A first movement before the season start counts as a full 12-month season.
            if (datePremierMouvement < campagne.DtDebut)
            {
                //Si date de sortie est anterieur à dt debut campagne,on renvoie le nombre de mois de la campagne
                return 12;
            }

            // A first movement after the season end means no month carries stock.
            if (datePremierMouvement > campagne.DtFin)
            {
                //Si date premier mouvemenet est après la fin de campagne on renvoie nul
                return 0;
            }

            // dans les autres cas, on renvoie le nombre de mois absolu entre les deux dates
            return DateTimeHelper.DonnerNombreAbsoluMoisEntreDeuxDates(datePremierMouvement, campagne.DtFin) + 1;
        }

        /// <summary>
        /// Supprime des itérations de fin de campagne les vins arrêtés
        /// </summary>
        /// <param name="listeIdVinAlcArrete">Id des vins arrêtés</param>
        /// <param name="listeIterationStockFinCpg">Itérations fin campagne</param>
        public static void RetirerVinsAlcoolsArreteDesIterationsFinDeCampagne(List<Guid> listeIdVinAlcArrete, List<DAIIterationSTOCKFINCPG> listeIterationStockFinCpg)
        {
            Requires.NotNull(listeIdVinAlcArrete, "listeIdVinAlcArrete");
            Requires.NotNull(listeIterationStockFinCpg, "listeIterationStockFinCpg");

            // RemoveAll drops every line of a stopped wine, both the suspended and the paid one.
            if(listeIdVinAlcArrete.Count > 0)
            {
                foreach(Guid vinAlcArrete in listeIdVinAlcArrete)
                {
                    listeIterationStockFinCpg.RemoveAll(v => GuidHelper.IsEqual(v.VinAlcId, vinAlcArrete));
                }
            }
        }
    }
}
