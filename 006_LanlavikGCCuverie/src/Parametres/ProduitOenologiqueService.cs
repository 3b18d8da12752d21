using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Winemaking product service. Saving checks stock through the shared stock service, and
    /// modification is tested against detailed stock movements.
    /// </summary>
    public class ProduitOenologiqueService : Lanlavik.ServiceModel.ServiceBase, IProduitOenologiqueService
    {
        /// <summary>
        /// Charger le produit oenologique à partir de son Id
        /// </summary>
        /// <param name="pdtOenoId">Id du produit oenologique à charger.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Produit oenologique si trouvé dans la BD, null sinon</returns>
        public PdtOeno ChargerProduitOenologiqueParId(Guid pdtOenoId, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger l'entité
            br = new BusinessResult(); 

            // Appel de la méthode charger pdtOeno par Id
            return ProduitOenologiqueDAL.ChargerProduitOenologiqueParId(pdtOenoId, br);
        }

        /// <summary>
        /// Récupère la liste de tous les produits oenologiques de cuverie.
        /// </summary>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des produits oenologiques de cuverie</returns>
        public List<PdtOeno> ChargerProduitsOenologiques(out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger les entités
            br = new BusinessResult();
            // Full list from the DAL.
            return ProduitOenologiqueDAL.ChargerProduitsOenologiques(br);
        }

        /// <summary>
        /// Récupère la liste des produits oenologiques de cuverie correspondant au filtre.
        /// </summary>
        /// <param name="filtre">Filtre pour la recherche de produits oenologiques.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des produits oenologiques de cuverie filtrés</returns>
        public List<PdtOeno> ChargerProduitsOenologiquesAvecFiltre(PdtOenoLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            // The filter goes unchanged to the DAL.
            return ProduitOenologiqueDAL.ChargerProduitsOenologiquesAvecFiltre(filtre, br);
        }

        /// <summary>
        /// Enregistre les informations d'un produit dans la base de données. Si le produit n'existe pas encore, un nouveau enregistrement est inséré.
        /// </summary>
        /// <param name="pdtOeno">PdtOeno à enregistrer.</param>
        /// <param name="br">Data access session</param>
        public void SauverProduitOenologique(PdtOeno pdtOeno, out BusinessResult br)
        {
            // ARGUMENTS CHECK
            Requires.NotNull(pdtOeno, "pdtOeno");

            //Création d'un BR propre à la fonction pour sauver l'entité
            br = new BusinessResult();

            // on recherche si on trouve un stock à zero pour l'article ou le depot
            var brResultProductionService = SharedServiceProviderHelper<IStockService>.Instance.ControleStockAZeroPourProduit(pdtOeno.Id);

            // A stock service failure stops the save entirely, because the modify step below runs
            // only on success.
            br.Merge(brResultProductionService);
            if(brResultProductionService.IsSuccess)
            { 
                // The product rules run only when the stock service returns a value. With no
                // value, the stock rules are skipped.
                if (brResultProductionService.Value.HasValue)
                {
                    var brPdtOeno = PdtOenoRules.ControlerProduitAvecNotionStock(pdtOeno, brResultProductionService.Value);
                    // Rule violations are merged into br. Modify still runs and receives this br,
                    // so any effect of the violations depends on the DAL checking br.
                    br.Merge(brPdtOeno);
                }
            }

            if (brResultProductionService.IsSuccess)
            {
                // Modification produitOenologique 
                if (!ProduitOenologiqueDAL.ModifierProduitOenologique(pdtOeno, br))
                {
                    // The insert happens only when no row was updated and br has no error so far.
                    if (br.IsSuccess)
                    {
                        // Ajout produitOenologique 
                        ProduitOenologiqueDAL.AjouterProduitOenologique(pdtOeno, br);
                    }
                }
            }
        }

        /// <summary>
        /// Supprime un produit oenologique dans la base de données.
        /// </summary>
        /// <param name="pdtOenoId">Id du produit oenologique à supprimer</param>
        /// <param name="br">Data access session</param>
        public void SupprimerProduitOenologiqueParId(Guid pdtOenoId, out BusinessResult br)
        {
            br = new BusinessResult();
            // No stock or usage control runs before deletion.
            ProduitOenologiqueDAL.SupprimerProduitOenologiqueParId(pdtOenoId, br);
        }

        /// <summary>
        /// Test si le produit oenologique est modifiable
        /// </summary>
        /// <param name="produitOenologique">produit oenologique à tester</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult TesterValiditeModificationProduitOenologique(PdtOeno produitOenologique)
        {
            var br = new BusinessResult();
            // Only a product with detailed stock movements is compared with its stored version.
            // Otherwise any change is allowed.
            var brRetourAppelService = SharedServiceProviderHelper<IMvtStockService>.Instance.EstMvtStockDetail(produitOenologique.Id);
            br.Merge(brRetourAppelService);

            if (br.IsSuccess && brRetourAppelService.Value)
            {
                var produitOenologiqueEnBase = this.ChargerProduitOenologiqueParId(produitOenologique.Id, out var brCharger);
                br.Merge(brCharger);

                // A product that is not found in the database yields success with no comparison.
                if (br.IsSuccess && produitOenologiqueEnBase != null)
                {
                    var brRetourContrôle = PdtOenoRules.ValiditeModificationProduitOenologique(produitOenologique, produitOenologiqueEnBase);
                    br.Merge(brRetourContrôle);
                }
            }

            // The result gathers failures from the service, the load and the rules.
            return br;
        }

        /// <summary>
        /// Charger la liste des types de traitement du produit oenologique
        /// </summary>
        public BusinessResult<List<TypeTraitementPdtOeno>> ChargerListeTypeTraitementPdtOeno()
        {
            // The DAL result is returned directly.
            return ProduitOenologiqueDAL.ChargerListeTypeTraitementPdtOeno();
        }
    }
}
