using System;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Cette classe contient des méthodes statiques pour gérer les nomenclatures de consommations sur les produits.
    /// </summary>
    public static class NomencConsoRules
    {
        #region Méthodes publiques
        /// <summary>
        /// Initialise une nomenclature de conso avec les valeurs passées en paramètres.
        /// </summary>
        /// <param name="saisieMetierId">Identifiant de la saisie métier sur laquelle appeler la nomenclature.</param>
        /// <param name="societeId">Identifiant de la société à utiliser par défaut.</param>
        /// <param name="depotParDefaut">Identifiant du dépot à utiliser par défaut.</param>
        /// <param name="chgtMultiNomenclatures">Type de changement de nomenclature autorisé.</param>
        /// <param name="autoConsoCapsule">Sous réserve de la nomenclature de conso associée à la capsule, 
        /// indique si la nomenclature actuelle peut être utilisée pour sortir les capsules vendues sur d'autres produits. 
        /// </param>
        /// <param name="autoConsoCondi">Sous réserve de la nomenclature de conso associée au conditionnement, 
        /// indique si à la conso de consommer le conditionnement dans le produit lié. 
        /// </param>
        /// <param name="autoConsoEmbal">Sous réserve de la nomenclature de conso associée à l'emballage, 
        /// indique si à la conso de consommer le l'emballage dans le produit lié. 
        /// </param>
        /// <param name="ligneVinAlcAutorisee">Indique si on utilise cette nomenclature sur une ligne de vin ou d'alcool en vente</param>
        /// <param name="nomencConso">La nomenclature à instancier.</param>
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
            // nomencConso is not checked for null; a null value throws on the first assignment.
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
        /// Permet de mettre à jour les informations du mouvement de stock détail factice avec celles de la fourniture pour les lignes d'articles et de celles de la nomenclature mère pour les lignes vins.
        /// </summary>
        /// <param name="nomencConsoFourniture">la nomenclaturesConsoFournitures à copier</param>
        /// <param name="societeId">l'id de la société concernée par le mouvement</param>
        /// <returns>Un MvtStockDetail avec les mêmes informations que la NomenclatureConsoFourniture.</returns>
        public static MvtStockDetail NomencConsoRulesVersMVtStockDetailFictif(NomencConsoFourniture nomencConsoFourniture, Guid societeId)
        {
            Requires.NotNull(nomencConsoFourniture, "nomencConsoFourniture");
            // Builds a movement detail that is never saved itself, copying the supply's stock
            // keys. The company comes from the parameter and not from the supply. Quantity,
            // direction, volume, date and Id are left at their defaults, so callers must fill them
            // in if they need them.
            return new MvtStockDetail
            {
                SocieteId = societeId,
                DepotId = nomencConsoFourniture.DepotId,
                ProduitId = nomencConsoFourniture.ProduitId,
                UniteStockId = nomencConsoFourniture.UniteStockId,
                LotId = nomencConsoFourniture.LotId,
                CondiId = nomencConsoFourniture.CondiId,
                MillesimeId = nomencConsoFourniture.MillesimeId,
                DetentionDroitId =  nomencConsoFourniture.DetentionDroitId,
                EtatFiscalLogeId = nomencConsoFourniture.EtatFiscalLogeId,
                CuveeId = nomencConsoFourniture.CuveeId,
                EmplacementId = nomencConsoFourniture.EmplacementId,
                Degre = nomencConsoFourniture.Degre
            };
        }
        #endregion
    }
}
