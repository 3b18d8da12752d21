/*
 * Builds the default Champagne article families: it loads AOP wine types for the Champagne and
 * Champagne base-wine appellations, then pairs each product with fixed creation settings by
 * appellation and colour. Each match is entered through one family-entry module, which receives
 * the code, label, vintage, reserve, lot and commercialisation-month values and the taxes. The
 * families are collected into the business result, which stays without a value if loading fails.
 * The settings come from a private iterator of join objects whose two key properties (appellation
 * id, colour) are what the join compares.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Provider pour la création des nouvelles familles d'article de catégorie Vin alcool.
    /// </summary>
    public sealed class FamVinAlcDataProvider : IFamVinAlcDataProvider
    {
        #region Static Properties

        /// <summary>
        /// Description.
        /// </summary>
        public static readonly ObjectDescription<FamVinAlcDataProvider> Description = new ObjectDescription<FamVinAlcDataProvider>(ObjectScope.Global);

        #endregion

        /// <summary>
        /// Création des familles d'article de type Vin Alcool propres au cas Général des créateurs de famille d'article personnalisable.
        /// </summary>
        /// <returns>Résultat métier contenant les familles d'articles créées.</returns>
        BusinessResult<List<FamArt>> IFamVinAlcDataProvider.CreerFamArtChampagne()
        {
            // Service errors are merged into this result, and its Value is set only after every
            // matched product has become a family.
            var resultat = new BusinessResult<List<FamArt>>();
            List<FamArt> famillesArticles = new List<FamArt>();

            // Only AOP types of these two appellations are requested; every complement below uses
            // one of these two appellation ids.
            TypeVinAlcFiltre filtre = new TypeVinAlcFiltre
            {
                QualiteAlcId = ParametreCst.QualitesAlcCode.AOP
            };
            filtre.AppellationIds.Add(ParametreCst.InaoAppellation.AOP_CHAMPAGNE);
            filtre.AppellationIds.Add(ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);

            BusinessResult resultatChargement;
            // The load reports its status through the out parameter rather than the returned list,
            // so it is merged before the list is used.
            List<TypeVinAlc> typesVinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeINAOSuivantFiltre(filtre, out resultatChargement);
            resultat.Merge(resultatChargement);
            // On failure the result goes back with the load errors and no Value, and no module is
            // created.
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // A single module is reused for every family; each pass adds a new item to its manager
            // and fills module.CurrentItem.
            SaisieFamVinAlcModule module = UIModuleFactory.CreateModule<SaisieFamVinAlcModule>();
            // Flattens type, appellation, denomination and product, keeps products with no
            // RevendicationCruId, then inner-joins them to the complements on (appellation id,
            // product colour). A product with no complement is dropped: a red AOP_CHAMPAGNE
            // product has none. A product with several gives several families: a white base-wine
            // product matches both CCBL and RESB, and a white Champagne product both CHBM and
            // CHBN. ChargerComplementFamVinAlc is called again for each denomination.
            foreach (var element in typesVinAlc
                .SelectMany(typeVinAlc => typeVinAlc.Appellations
                .SelectMany(appellation => appellation.Denominations
                .SelectMany(denomination => denomination.Produits.Where(produit => produit.RevendicationCruId == null).Join(ChargerComplementFamVinAlc(),
                    produit => EntityKey.Create(new ComplementCreationFamVinAlcChampagne { InaoAppellationId = appellation.Id, CouleurId = produit.CouleurId }),
                    p => EntityKey.Create(p),
                    (produit, complement) => new { typeVinAlc, appellation, denomination, produit, complement })))))
            {
                // Add must come first so that CurrentItem is the new entry and not the one filled
                // on the previous pass.
                module.Manager.Add();
                module.CurrentItem.FamilleArticle.BeginEdit();
                // The same complement code is written on the family and on its VinAlc part.
                string code = element.complement.Code;
                module.CurrentItem.FamilleArticle.Code = code;
                module.CurrentItem.FamilleArticle.VinAlc.BeginEdit();
                module.CurrentItem.FamilleArticle.VinAlc.Code = code;
                module.CurrentItem.FamilleArticle.VinAlc.QualiteAlcId = ParametreCst.QualitesAlcCode.AOP;
                // The vintage, reserve and month values from the complement are written after this
                // call, so they are what VinAlc keeps.
                module.CurrentItem.FamilleArticle.VinAlc.AffecterTypeVinAppellationDenomination(element.typeVinAlc, element.appellation, element.denomination, element.produit);
                module.CurrentItem.FamilleArticle.VinAlc.Millesime = element.complement.EstMillesime;
                module.CurrentItem.FamilleArticle.VinAlc.EstReserve = element.complement.EstReserve;
                // Base-wine and reserve complements never set NbMoisCommercialisation, so they
                // carry the int default 0.
                module.CurrentItem.FamilleArticle.VinAlc.NbMoisAvantCommercialisation = element.complement.NbMoisCommercialisation;
                // For AOP_CHAMPAGNE, read here from VinAlc after the assignment above, the month
                // count follows Millesime: CHBM and CHSM (EstMillesime true) get the vintage
                // constant, CHBN and CHSN the plain one.
                if (module.CurrentItem.FamilleArticle.VinAlc.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE)
                {
                    if (module.CurrentItem.FamilleArticle.VinAlc.Millesime)
                    {
                        module.CurrentItem.FamilleArticle.VinAlc.NbMoisAvantCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagneMillesime;
                    }
                    else
                    {
                        module.CurrentItem.FamilleArticle.VinAlc.NbMoisAvantCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagne;
                    }
                }
                // Lot flags are true only for the four AOP_CHAMPAGNE complements; base-wine and
                // reserve families are created without lot stock.
                module.CurrentItem.FamilleArticle.StockDetailLot = element.complement.StockDetailLot;
                module.CurrentItem.FamilleArticle.LotObligatoire = element.complement.LotObligatoire;
                // The complement label is copied to both the family and VinAlc, as the code was.
                string libelle = element.complement.Libelle;
                module.CurrentItem.FamilleArticle.Libelle = libelle;
                module.CurrentItem.FamilleArticle.VinAlc.Libelle = libelle;
                // Taxes are picked from the VinAlc entity only after its code, appellation and
                // label are in place.
                module.RecupererDroitsTaxesSelectionnes(module.CurrentItem.FamilleArticle.VinAlc.Entity);

                // The edit is ended on the module before CurrentEntity is read, so the collected
                // family holds the values set above.
                module.EndEdit();

                // The family of the module's current entity is added, one per matched product and
                // complement pair.
                famillesArticles.Add(module.CurrentEntity.FamilleArticle);
            }

            // Only a successful result receives the list; with no matching product it is an empty
            // list.
            if (resultat.IsSuccess)
            {
                // The returned list holds the families built through the module in this call.
                resultat.Value = famillesArticles;
            }

            return resultat;
        }

        /// <summary>
        /// Lazily yields ten complements: three base-wine (white, rosé, red), four Champagne (white
        /// and rosé, each vintage and non-vintage) and three reserve base-wine. Resources are read
        /// again on every enumeration. (appellation, colour) is not unique, which is why one
        /// product can give two families.
        /// </summary>
        private static IEnumerable<ComplementCreationFamVinAlcChampagne> ChargerComplementFamVinAlc()
        {
            // complément vin
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE,
                CouleurId = ParametreCst.CouleurCode.Blanc,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CCBL"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CCBL"),
                EstMillesime = false,
                EstReserve = false,
                StockDetailLot = false,
                LotObligatoire = false
            };
            // Rosé base wine: same flags as the white one, with its own code and label resources.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE,
                CouleurId = ParametreCst.CouleurCode.Rose,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CCBS"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CCBS"),
                EstMillesime = false,
                EstReserve = false,
                StockDetailLot = false,
                LotObligatoire = false
            };
            // Red base wine has a complement here, whereas AOP_CHAMPAGNE has none for red.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE,
                CouleurId = ParametreCst.CouleurCode.Rouge,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CCBR"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CCBR"),
                EstMillesime = false,
                EstReserve = false,
                StockDetailLot = false,
                LotObligatoire = false
            };

            // complément Champagne
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE,
                CouleurId = ParametreCst.CouleurCode.Blanc,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CHBM"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CHBM"),
                EstMillesime = true,
                EstReserve = false,
                StockDetailLot = true,
                LotObligatoire = true,
                NbMoisCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagneMillesime
            };
            // White non-vintage Champagne shares its key with CHBM; only EstMillesime and the
            // month constant differ.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE,
                CouleurId = ParametreCst.CouleurCode.Blanc,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CHBN"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CHBN"),
                EstMillesime = false,
                EstReserve = false,
                StockDetailLot = true,
                LotObligatoire = true,
                NbMoisCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagne
            };
            // Rosé vintage Champagne, with lot tracking and the vintage month constant.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE,
                CouleurId = ParametreCst.CouleurCode.Rose,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CHSM"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CHSM"),
                EstMillesime = true,
                EstReserve = false,
                StockDetailLot = true,
                LotObligatoire = true,
                NbMoisCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagneMillesime
            };
            // Rosé non-vintage Champagne, the rosé counterpart of CHBN.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE,
                CouleurId = ParametreCst.CouleurCode.Rose,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_CHSN"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_CHSN"),
                EstMillesime = false,
                EstReserve = false,
                StockDetailLot = true,
                LotObligatoire = true,
                NbMoisCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagne
            };

            // complément Réserve du Chef de Cave
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE,
                CouleurId = ParametreCst.CouleurCode.Blanc,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_RESB"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_RESB"),
                EstMillesime = true,
                EstReserve = true,
                StockDetailLot = false,
                LotObligatoire = false
            };
            // Rosé reserve: base-wine appellation, marked both vintage and reserve, with no lot
            // tracking.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE,
                CouleurId = ParametreCst.CouleurCode.Rose,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_RESS"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_RESS"),
                EstMillesime = true,
                EstReserve = true,
                StockDetailLot = false,
                LotObligatoire = false
            };
            // Red reserve completes the three reserve entries, one per base-wine colour.
            yield return new ComplementCreationFamVinAlcChampagne
            {
                InaoAppellationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE,
                CouleurId = ParametreCst.CouleurCode.Rouge,
                Code = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Code_RESR"),
                Libelle = ApplicationResources.Instance.GetString("ComptaMat.Parametre.CreationFamVinAlcChampagne.Libelle_RESR"),
                EstMillesime = true,
                EstReserve = true,
                StockDetailLot = false,
                LotObligatoire = false
            };
        }

        /// <summary>
        /// Objet de jointure.
        /// </summary>
        private class ComplementCreationFamVinAlcChampagne
        {
            #region Properties

            /// <summary>
            /// Id de l'appellation INAO.
            /// </summary>
            [Key]
            public int InaoAppellationId { get; set; }

            /// <summary>
            /// Id de la couleur.
            /// </summary>
            [Key]
            public string CouleurId { get; set; }

            /// <summary>
            /// Code de la famille d'article à créer.
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Libellé de la famille d'article à créer.
            /// </summary>
            public string Libelle { get; set; }

            /// <summary>
            /// Est-ce une réserve ?
            /// </summary>
            public bool EstReserve { get; set; }

            /// <summary>
            /// Est-ce un millésime ?
            /// </summary>
            public bool EstMillesime { get; set; }

            /// <summary>
            /// Le lot est-il obligatoire ?
            /// </summary>
            public bool LotObligatoire { get; set; }

            /// <summary>
            /// La famille d'article a-t-elle besoin d'un stock par lot ?
            /// </summary>
            public bool StockDetailLot { get; set; }

            /// <summary>
            /// Nombre de mois pour la commercialisation.
            /// </summary>
            public int NbMoisCommercialisation { get; set; }

            #endregion
        }

    }
}
