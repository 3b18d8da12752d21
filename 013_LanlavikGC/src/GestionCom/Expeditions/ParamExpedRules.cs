using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Rules de paramétrage expédition
    /// </summary>
    public static class ParamExpedRules
    {
        /// <summary>
        /// Nettoyer la liaison entre le colis et la famille d'article.
        /// Elle est a null plutot qu'une chaine vide.
        /// </summary>
        /// <param name="famsArts">Les familles d'articles.</param>
        public static void NetoyerLibSubst(List<FamArt> famsArts)
        {
            Lanlavik.Requires.NotNull(famsArts, "famsArts");

            foreach (var fa in famsArts)
            {
                // Empty substitution labels are stored as null so there is one representation of
                // no label.
                if (string.IsNullOrEmpty(fa.LibSubst))
                {
                    fa.LibSubst = null;
                }
            }
        }

        /// <summary>
        /// Vérifier qu'il y a un unique condi/transporteur dans la grille des unités de transport.
        /// </summary>
        /// <param name="unitesTransporteurs">Unité de transports</param>
        /// <returns>True si il y a un unique couple condi/transport/tt transporteur false sinon</returns>
        public static bool VerifierUniciteTransporteurCondi(List<UniteTransporteur> unitesTransporteurs)
        {
            // Groups by packaging and carrier pair; any pair appearing more than once makes the
            // grid invalid. An empty list counts as unique.
            var dict = unitesTransporteurs.GroupBy(ut => new { ut.ConditionnementId, ut.TransporteurId})
                .Select(grp => new {grp, count = grp.Count()}).Select(a => new {a.grp.Key, a.count});
            
            foreach (var couple in dict)
            {
                if (couple.count > 1)    
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Renvoyer true si une impression est sélectionnée au moins
        /// </summary>
        /// <param name="paramExped">Paramétrage de l'expédition</param>
        /// <returns>true si une impression est sélectionnée au moins, false sinon.</returns>
        public static bool EstAuMoinsUneImpressionSelectionnee(ParamExped paramExped)

                {
            Lanlavik.Requires.NotNull(paramExped, "paramExped");
            if (paramExped.ImpAvisExpActif || paramExped.ImpBordExpActif || paramExped.ImpCMRActif || paramExped.ImpEtiquArtActif || paramExped.ImpEtiquColActif || paramExped.ImpEtiquPalActif || paramExped.ImpPackLstActif || paramExped.ImpPrepProdActif || paramExped.ImpPropColActif || paramExped.BonTransp)
            {
                return true;
            }
            return false;
        }
    }
}
