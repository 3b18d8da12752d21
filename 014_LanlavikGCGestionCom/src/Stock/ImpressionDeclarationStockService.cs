/*
 * Gathers the data behind stock declaration prints for a fiscal entity: wine and alcohol stock
 * from the inventories taken on a given date, the one-off header fields for a campaign end, and
 * the stock of derived products. Each method collects the outcome of its steps in a BusinessResult
 * and sets a value only while that result is a success. Data comes from DAL queries and, for
 * derived products, from the advanced stock edition whose rows are converted into a DataTable.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Collections.Generic;
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Parametre.DAL;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock.DAL;
    using Lanlavik.ServiceModel;
    using System;

    /// <inheritdoc cref="IImpressionDeclarationStockService" />
    public class ImpressionDeclarationStockService : ServiceBase, IImpressionDeclarationStockService
    {
        /// <inheritdoc cref="IImpressionDeclarationStockService.ChargerDonneesDeclarationStockVinAlc(Guid, DateTime)" />
        public BusinessResult<DataTable> ChargerDonneesDeclarationStockVinAlc(Guid entrFiscId, DateTime date)
        {
            //// On prend en paramètre la date et pas le numéro d'inventaire
            var result = new BusinessResult<DataTable>();

            // récupération de tous les inventaires qui ont la même date que celui passé en paramètre pour la récupération ultérieure des tous les stocks
            BusinessResult<List<int>> resultAllNrInventaire = InventaireServices.DonnerNrInventaireExistant(date, entrFiscId, StockCst.TypeInventaireEnum.Vin);
            result.Merge(resultAllNrInventaire);

            // If no Vin inventory exists on that date, the result stays a success with no
            // DataTable, so callers must handle a null value.
            if (result.IsSuccess && resultAllNrInventaire.Value.Count > 0)
            {
                // All inventory numbers that share the date are passed together, so the stocks
                // from every such inventory end up in one table.
                BusinessResult<DataTable> resultCharger = ImpressionDeclarationStockDAL.ChargerDonneesDeclarationStockVinAlc(resultAllNrInventaire.Value);
                result.Merge(resultCharger);
                if (result.IsSuccess)
                {
                    result.Value = resultCharger.Value;
                }
            }

            return result;
        }

        /// <inheritdoc cref="IImpressionDeclarationStockService.ChargerDonneesChampsUniques(Guid, DateTime)" />
        public BusinessResult<ImpressionDeclarationStockChampsUniques> ChargerDonneesChampsUniques(Guid entrFiscId, DateTime dtFinCampagne)
        {
            // The value is created up front because both DAL calls fill this same object.
            BusinessResult<ImpressionDeclarationStockChampsUniques> results = new BusinessResult<ImpressionDeclarationStockChampsUniques>
            {
                Value = new ImpressionDeclarationStockChampsUniques()
            };

            results.Merge(ImpressionDeclarationStockDAL.ChargerChampsUniquesEntrFiscCampagne(results.Value, entrFiscId, dtFinCampagne));
            if (!results.IsSuccess)
            {
                return results;
            }

            // Reintegration volumes load only after the campaign fields succeed. If this step
            // fails, the result carries the error along with the partly filled object.
            results.Merge(ImpressionDeclarationStockDAL.ChargerChampsUniquesVolumesReintegration(results.Value, entrFiscId));
            return results;
        }

        /// <inheritdoc cref="IImpressionDeclarationStockService.ChargerDonneesDeclarationStockProduitDerive(Guid, DateTime)" />
        public BusinessResult<DataTable> ChargerDonneesDeclarationStockProduitDerive(Guid entrFiscId, DateTime dtInventaire)
        {
            var result = new BusinessResult<DataTable>();

            // Récupération des dépôts de l'entreprise
            DepotService depotService = new DepotService();
            // The depot and company pairs are passed to the filter criteria below together with
            // the fiscal entity and the inventory date.
            List<DepotSociete> listeDepotSociete = depotService.ChargerListeDepotsSocietes(out BusinessResult resultatDepot);
            result.Merge(resultatDepot);

            // Ten derived product kinds are turned into product ids, which restrict the stock
            // query to those products.
            BusinessResult<List<Guid>> resultatRecupererIdProduit = ProduitService.ChargerListeProduitIdParProduitDerive(new List<ParametreCst.ProduitDerive>
            {
                ParametreCst.ProduitDerive.VolumeRebus,
                ParametreCst.ProduitDerive.VolumeRebusMoitie,
                ParametreCst.ProduitDerive.LiesEnTas,
                ParametreCst.ProduitDerive.LiesEnReservoir,
                ParametreCst.ProduitDerive.LiesDuree,
                ParametreCst.ProduitDerive.DraAssemMouv,
                ParametreCst.ProduitDerive.BvDetails,
                ParametreCst.ProduitDerive.Souillage,
                ParametreCst.ProduitDerive.Melange,
                ParametreCst.ProduitDerive.BourbesContinu,
            });
            result.Merge(resultatRecupererIdProduit);

            // The selection type Aucun is used, so no advanced selection is applied.
            var dicAvecSelection = ImpressionStockRules.DonnerSelectionAvanceeComplete(StockCst.EditionJournalStockAvanceTypeSelection.Aucun);

            var stockService = new StockService();
            // Columns, filter criteria and options come from the declaration rules, and empty
            // regrouping and string lists are passed.
            List<ImpressionStockIterationARTICLE> listeDonnees = stockService.ChargerDonneesAImprimerPourEditionAvancee(
                                                                                        ImpressionDeclarationStockRules.InitialiserListeColonnePourDeclarationStockProduitDerive(),
                                                                                        new List<ImpressionStockAvanceColonneARegrouper>(),
                                                                                        new List<string>(),
                                                                                        ImpressionDeclarationStockRules.InitialiserCritereFiltrePourDeclarationStockProduitDerive(entrFiscId, dtInventaire, resultatRecupererIdProduit.Value, listeDepotSociete),
                                                                                        ImpressionDeclarationStockRules.InitialiserOptionsPourDeclarationStockProduitDerive(),
                                                                                        dicAvecSelection, 
                                                                                        out BusinessResult resultatCharger);
            result.Merge(resultatCharger);
            if (result.IsSuccess)
            {
                // The rows are converted into a DataTable only when every merged step succeeded.
                result.Value = ImpressionDeclarationStockRules.ConvertListeImpressionStockIterationARTICLEToDataTable(listeDonnees);
            }

            return result;
        }
    }
}
