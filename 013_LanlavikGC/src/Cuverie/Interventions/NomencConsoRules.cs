using System;

using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Règles pour <see cref="NomencConso"/>
    /// </summary>
    public static class NomencConsoRules
    {
        /// <summary>
        /// Initialiser
        /// </summary>
        /// <param name="saisieMetierId">Saisie métier </param>
        /// <param name="societeId">Société</param>
        /// <param name="depotParDefaut">Dépot par défaut</param>
        /// <param name="chgtMultiNomenclatures">Changement multi-nomenclatures</param>
        /// <param name="autoConsoCapsule">Auto conso capsule</param>
        /// <param name="autoConsoCondi">Auto conso condi</param>
        /// <param name="autoConsoEmbal">Auto conso embal</param>
        /// <param name="ligneVinAlcAutorisee">Ligne VinAlc Autorisée</param>
        /// <param name="nomencConso">Nomenclature Conso à Init</param>
        public static void InitialiserEntite(
            NomencConsoEnum.SaisieMetier saisieMetierId,
            Guid societeId,
            Guid depotParDefaut, 
            NomencConsoEnum.TypeChgtMultiNomenclatures chgtMultiNomenclatures,
            bool autoConsoCapsule,
            bool autoConsoCondi,
            bool autoConsoEmbal,
            bool ligneVinAlcAutorisee,
            NomencConso nomencConso)
        {
            // Copies every setting onto the existing entity without checks; the caller supplies
            // the instance.
            nomencConso.SaisieMetierId = saisieMetierId;
            nomencConso.DepotParDefautId = depotParDefaut;
            nomencConso.SocieteId = societeId;
            nomencConso.ChgtMultiNomenclatures = chgtMultiNomenclatures;
            nomencConso.AutoConsoCapsule = autoConsoCapsule;
            nomencConso.AutoConsoConditionnement = autoConsoCondi;
            nomencConso.AutoConsoEmballage = autoConsoEmbal;
            nomencConso.LigneVinAlcAutorisee = ligneVinAlcAutorisee;
        }

        /// <summary>
        /// Compile les données d'une nomenclatureConsoFourniture en MvtStockDetail.
        /// </summary>
        /// <param name="nomencConsoFourniture">Nomen à mapper.</param>
        /// <param name="societeId">Société</param>
        /// <returns><see cref="MvtStockDetail"/></returns>
        public static MvtStockDetail NomencConsoRulesVersMVtStockDetailFictif(NomencConsoFourniture nomencConsoFourniture, Guid societeId)
        {
            // Stops at once with a null supply line rather than failing midway through the copy.
            Requires.NotNull(nomencConsoFourniture, "nomencConsoFourniture");
            return new MvtStockDetail
            {
                SocieteId = societeId,
                DepotId = nomencConsoFourniture.DepotId,
                ProduitId = nomencConsoFourniture.ProduitId,
                UniteStockId = nomencConsoFourniture.UniteStockId,
                LotId = nomencConsoFourniture.LotId,
                CondiId = nomencConsoFourniture.CondiId,
                MillesimeId = nomencConsoFourniture.MillesimeId,
                DetentionDroitId = nomencConsoFourniture.DetentionDroitId,
                EtatFiscalLogeId = nomencConsoFourniture.EtatFiscalLogeId,
                CuveeId = nomencConsoFourniture.CuveeId,
                EmplacementId = nomencConsoFourniture.EmplacementId,
                Degre = nomencConsoFourniture.Degre
            };
        }
    }
}
